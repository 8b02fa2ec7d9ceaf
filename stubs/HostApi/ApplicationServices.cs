// Stands in for the CAD host's application services: the application object with its system
// variables, the document manager, the documents and their locks, and the main window.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>
    /// The host application: documents, system variables and the host's input and command line.
    /// </summary>
    public static class Application
    {
        // The host's defaults; TILEMODE is not kept here, it follows the active database.
        private static readonly Dictionary<string, object> _systemVariables = new Dictionary<string, object>
        {
            { "BLOCKEDITOR", 0 },
            { "REFEDITNAME", "" },
            { "VPMAXIMIZEDSTATE", 0 },
            { "SDI", 0 },
            { "FILEDIA", 1 },
            { "DBMOD", 0 }
        };

        private static readonly DocumentCollection _documentManager = new DocumentCollection();
        private static readonly Window _mainWindow = new Window();

        /// <summary>
        /// Where prompts and dialogs take their answers, one line each; null means the input has
        /// ended. The host program reads the console, a test hands out lines from a queue.
        /// </summary>
        public static Func<string> Input = Console.ReadLine;

        /// <summary>
        /// The command line that messages, prompts and dialogs write to.
        /// </summary>
        public static TextWriter Output = Console.Out;

        public static DocumentCollection DocumentManager
        {
            get { return _documentManager; }
        }

        public static Window MainWindow
        {
            get { return _mainWindow; }
        }

        public static object GetSystemVariable(string name)
        {
            name = name.ToUpperInvariant();
            if (name == "TILEMODE")
                return _documentManager.MdiActiveDocument.Database.TileMode ? 1 : 0;

            object value;
            if (!_systemVariables.TryGetValue(name, out value))
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InvalidInput);
            return value;
        }

        /// <summary>
        /// Sets a system variable; the value is converted to the type of the variable's default.
        /// </summary>
        public static void SetSystemVariable(string name, object value)
        {
            name = name.ToUpperInvariant();
            if (name == "TILEMODE")
            {
                _documentManager.MdiActiveDocument.Database.TileMode = Convert.ToInt32(value, CultureInfo.InvariantCulture) != 0;
                return;
            }

            object oldValue;
            if (!_systemVariables.TryGetValue(name, out oldValue))
                throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.InvalidInput);
            _systemVariables[name] = Convert.ChangeType(value, oldValue.GetType(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when the file is open as a document.
        /// </summary>
        public static bool IsFileLocked(string fileName)
        {
            string fullName = Path.GetFullPath(fileName);
            foreach (Document doc in _documentManager.Documents)
            {
                if (String.Equals(doc.Name, fullName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// The open documents; the one opened last is the active one.
    /// </summary>
    public sealed class DocumentCollection
    {
        internal readonly List<Document> Documents = new List<Document>();

        internal DocumentCollection()
        {
        }

        public Document MdiActiveDocument { get; private set; }

        /// <summary>
        /// Reads the drawing file and makes it the new active document.
        /// </summary>
        public Document Open(string fileName, bool forReadOnly)
        {
            Document doc = new Document(Path.GetFullPath(fileName));
            Documents.Add(doc);
            MdiActiveDocument = doc;
            return doc;
        }
    }

    public sealed class Document
    {
        private readonly string _name;
        private readonly Database _database;
        private readonly Editor _editor = new Editor();

        internal Document(string fileName)
        {
            _name = fileName;
            _database = new Database(fileName);
        }

        /// <summary>
        /// The drawing's full path.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        public Database Database
        {
            get { return _database; }
        }

        public Editor Editor
        {
            get { return _editor; }
        }

        public DocumentLock LockDocument()
        {
            return new DocumentLock();
        }
    }

    /// <summary>
    /// A document lock; nothing else edits the documents here, so there is nothing to hold.
    /// </summary>
    public sealed class DocumentLock : IDisposable
    {
        internal DocumentLock()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The host's main window; the host program shows no window of its own, so it has no handle.
    /// </summary>
    public sealed class Window
    {
        internal Window()
        {
        }

        public IntPtr Handle
        {
            get { return IntPtr.Zero; }
        }
    }
}
