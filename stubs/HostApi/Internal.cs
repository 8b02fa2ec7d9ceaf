// Stands in for the CAD host's internal helpers: its debug assertion and the ids and source of its
// task dialogs.
using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.Internal
{
    public static class DebugUtil
    {
        public static void Assert(bool condition)
        {
            Assert(condition, "");
        }

        /// <summary>
        /// A failed assertion is reported on the command line; the command goes on.
        /// </summary>
        public static void Assert(bool condition, string message)
        {
            if (!condition)
                Application.Output.Write("\nAssertion failed: " + message);
        }
    }

    /// <summary>
    /// The task dialogs of the host: their ids, and the file that defines them.
    /// </summary>
    public static class AcadTaskDialogs
    {
        public const string ExportLayoutFileCreated = "ExportLayoutFileCreated";
        public const string ExportLayoutFileCreatedSDI = "ExportLayoutFileCreatedSDI";
        public const string ExportLayoutUnsupportedObjectsFound = "ExportLayoutUnsupportedObjectsFound";

        /// <summary>
        /// The path of TaskDialogs.txt beside this assembly.
        /// </summary>
        public static string Source()
        {
            string assemblyPath = new Uri(typeof(AcadTaskDialogs).Assembly.CodeBase).LocalPath;
            return Path.Combine(Path.GetDirectoryName(assemblyPath), "TaskDialogs.txt");
        }
    }
}
