/*
 * Builds a destination path from a folder, a backslash and the source file's name alone. For
 * example, C:\Out and D:\In\a.txt give C:\Out\a.txt.
 */
using System.IO;

namespace SFAAdmin
{
    class FilePathManager
    {
        public string GenerateFileName(string folder, string filePath)
        {
            return folder + "\\" + Path.GetFileName(filePath);
        }
    }
}
