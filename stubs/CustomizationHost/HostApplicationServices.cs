// Stand-in for the host's Autodesk.AutoCAD.DatabaseServices.HostApplicationServices: the running
// host's services. No host runs here, so there are none.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class HostApplicationServices
    {
        /// <summary>
        /// The services of the running host; null, as no host runs.
        /// </summary>
        public static HostApplicationServices Current
        {
            get { return null; }
        }

        /// <summary>
        /// The product's root key under HKEY_LOCAL_MACHINE.
        /// </summary>
        public string MachineRegistryProductRootKey { get; }

        /// <summary>
        /// The product's root key under HKEY_CURRENT_USER.
        /// </summary>
        public string UserRegistryProductRootKey { get; }
    }
}
