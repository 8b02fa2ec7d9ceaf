using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Exception types of the library.
    /// </summary>
    internal static class ExceptionHelper
    {
        /// <summary>
        /// An error found while a customization part is compiled.
        /// </summary>
        internal class CompiledException : Exception
        {
        }
    }
}
