/*
 * Declares entry points in a native library and marshals strings as UTF-16. The key generator
 * returns a BSTR, which the marshaller converts into a managed string.
 */
using System.Runtime.InteropServices;

namespace SFAAdmin
{
    class ProtectedFilesManager
    {
        /// <summary>
        /// Takes source and destination paths and a key, and returns an integer status.
        /// </summary>
        [DllImport("SFADataManager.dll", CharSet = CharSet.Unicode)]
        public static extern int ProtectFile(string srcFile, string dstFile, string key);

        [DllImport("SFADataManager.dll", CharSet = CharSet.Unicode)]
        public static extern int UnProtectFile(string srcFile, string dstFile, string key);

        [DllImport("SFADataManager.dll", CharSet = CharSet.Unicode)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public static extern string GenerateKey(string hardwareID);
    }
}
