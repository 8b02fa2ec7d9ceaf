// Stand-in for the host's Autodesk.AutoCAD.Runtime.RegistryKey: a registry key with the members the
// library calls. Each call hands on to the framework's Microsoft.Win32.RegistryKey it wraps.

using System;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// A registry key. Disposing it closes the wrapped key.
    /// </summary>
    public sealed class RegistryKey : IDisposable
    {
        private readonly Microsoft.Win32.RegistryKey mKey;

        internal RegistryKey(Microsoft.Win32.RegistryKey key)
        {
            mKey = key;
        }

        /// <summary>
        /// Number of values of the key.
        /// </summary>
        public int ValueCount
        {
            get { return mKey.ValueCount; }
        }

        /// <summary>
        /// Opens a sub key for reading; null when it does not exist.
        /// </summary>
        public RegistryKey OpenSubKey(string name)
        {
            return Wrap(mKey.OpenSubKey(name));
        }

        /// <summary>
        /// Opens a sub key, writable when asked; null when it does not exist.
        /// </summary>
        public RegistryKey OpenSubKey(string name, bool writable)
        {
            return Wrap(mKey.OpenSubKey(name, writable));
        }

        /// <summary>
        /// The value of the given name, or null when the key has no such value.
        /// </summary>
        public object GetValue(string name)
        {
            return mKey.GetValue(name);
        }

        /// <summary>
        /// The value of the given name, or defaultValue when the key has no such value.
        /// </summary>
        public object GetValue(string name, object defaultValue)
        {
            return mKey.GetValue(name, defaultValue);
        }

        public string[] GetValueNames()
        {
            return mKey.GetValueNames();
        }

        public string[] GetSubKeyNames()
        {
            return mKey.GetSubKeyNames();
        }

        public void Dispose()
        {
            mKey.Close();
        }

        private static RegistryKey Wrap(Microsoft.Win32.RegistryKey key)
        {
            return key == null ? null : new RegistryKey(key);
        }
    }
}
