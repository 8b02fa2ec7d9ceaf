// Stand-in for the host's Autodesk.AutoCAD.Runtime.IExtensionApplication: the interface a loaded
// module implements so that the host can call it when the module is loaded and unloaded.

namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        /// <summary>
        /// Called by the host once the module is loaded.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Called by the host before it shuts down.
        /// </summary>
        void Terminate();
    }
}
