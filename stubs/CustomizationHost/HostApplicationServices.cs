// Stand-in for the host's Autodesk.AutoCAD.DatabaseServices.HostApplicationServices: the running
// host's services. No host runs here, so Current stays null unless a caller sets one.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class HostApplicationServices
    {
        private static HostApplicationServices mCurrent;

        /// <summary>
        /// The services of the running host; null when there is none.
        /// </summary>
        public static HostApplicationServices Current
        {
            get { return mCurrent; }
            set { mCurrent = value; }
        }

        /// <summary>
        /// The product's root key under HKEY_LOCAL_MACHINE.
        /// </summary>
        public string MachineRegistryProductRootKey { get; set; }

        /// <summary>
        /// The product's root key under HKEY_CURRENT_USER.
        /// </summary>
        public string UserRegistryProductRootKey { get; set; }
    }
}
