/*
 * Wraps one named value under the current user's application key. The key is opened writable in
 * the constructor and created if absent, so setting and getting act on that single value.
 */
using Microsoft.Win32;
using System.Windows.Forms;
using System.Runtime.Serialization.Json;

namespace SFAAdmin
{
    class RegistryParamterItem
    {
        private const string applicationSubKey = "Software\\SFAAdmin";
        private RegistryKey registryKey;
        private string keyName;

        public RegistryParamterItem(string name)
        {
            keyName = name;
            // The key is opened with write access because SetValue needs it, and CreateSubKey also
            // returns a writable key.
            registryKey = Registry.CurrentUser.OpenSubKey(applicationSubKey, true);

            if (registryKey == null)
            {
                registryKey = Registry.CurrentUser.CreateSubKey(applicationSubKey);
            }
        }

        public void SetValue(object value)
        {
            registryKey.SetValue(keyName, value);
        }

        /// <summary>
        /// Returns null when the value does not exist, and the list readers treat that as an empty
        /// list.
        /// </summary>
        public object GetValue()
        {
            return registryKey.GetValue(keyName);
        }
    }
}
