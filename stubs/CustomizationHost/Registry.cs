// Stand-in for the host's Autodesk.AutoCAD.Runtime.Registry: the two root keys the library opens.
// It hands on to the framework's own Microsoft.Win32 registry (Mono keeps it in files on Linux).

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// The root keys of the registry, each wrapped in a host RegistryKey.
    /// </summary>
    public static class Registry
    {
        public static RegistryKey CurrentUser
        {
            get { return new RegistryKey(Microsoft.Win32.Registry.CurrentUser); }
        }

        public static RegistryKey LocalMachine
        {
            get { return new RegistryKey(Microsoft.Win32.Registry.LocalMachine); }
        }
    }
}
