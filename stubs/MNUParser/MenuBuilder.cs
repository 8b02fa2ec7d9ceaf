// Stands in for the host's legacy menu (.mnu) parser: the place where the menu builder registers
// the callback that receives the parsed records.
namespace Autodesk.AutoCAD.MNUParser
{
    /// <summary>
    /// Holds the callback that Parser hands each record to.
    /// </summary>
    public class MenuBuilder
    {
        internal static MenuCallback callback;

        /// <summary>
        /// Registers the callback for the records of the next menu source parsed.
        /// </summary>
        public static void SetCallback(MenuCallback cb)
        {
            callback = cb;
        }
    }
}
