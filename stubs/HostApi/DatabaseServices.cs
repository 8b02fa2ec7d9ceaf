// Stands in for the CAD host's drawing database. A drawing is a small text file: optional lines
// "Extmin|x,y,z" and "Extmax|x,y,z", then a line per entity "space|class name|free text", where the
// space is Model or a layout name. The first layout named is the current one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DwgVersion
    {
        Current
    }

    /// <summary>
    /// One entity of a drawing: the space that owns it, its class name and its free text.
    /// </summary>
    internal sealed class Entity
    {
        internal string Space;
        internal string ClassName;
        internal string Text;
    }

    public sealed class Database : IDisposable
    {
        internal readonly List<Entity> Entities = new List<Entity>();

        /// <summary>
        /// An empty database, in model space.
        /// </summary>
        internal Database()
        {
            TileMode = true;
        }

        /// <summary>
        /// Reads a drawing file; it opens on its first layout, or in model space when it has none.
        /// </summary>
        internal Database(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] fields = line.Split(new char[] { '|' }, 3);
                if (fields.Length == 2 && fields[0] == "Extmin")
                    Extmin = ParsePoint(fields[1]);
                else if (fields.Length == 2 && fields[0] == "Extmax")
                    Extmax = ParsePoint(fields[1]);
                else if (fields.Length == 3)
                    Entities.Add(new Entity { Space = fields[0].Trim(), ClassName = fields[1].Trim(), Text = fields[2] });
            }
            TileMode = FirstLayout() == null;
        }

        /// <summary>
        /// True while model space is current, false on a layout.
        /// </summary>
        public bool TileMode { get; set; }

        /// <summary>
        /// Drawings here are always read in full.
        /// </summary>
        public bool IsPartiallyOpened
        {
            get { return false; }
        }

        public Point3d Extmin { get; set; }
        public Point3d Extmax { get; set; }

        /// <summary>
        /// Model when model space is current, else the first layout (Layout1 when none is named).
        /// </summary>
        internal string CurrentLayout
        {
            get { return TileMode ? "Model" : (FirstLayout() ?? "Layout1"); }
        }

        public void SaveAs(string fileName, DwgVersion version)
        {
            List<string> lines = new List<string>();
            lines.Add("Extmin|" + FormatPoint(Extmin));
            lines.Add("Extmax|" + FormatPoint(Extmax));
            foreach (Entity entity in Entities)
                lines.Add(entity.Space + "|" + entity.ClassName + "|" + entity.Text);
            File.WriteAllLines(fileName, lines);
        }

        public void Dispose()
        {
        }

        internal static bool IsModelSpace(string space)
        {
            return String.Equals(space, "Model", StringComparison.OrdinalIgnoreCase);
        }

        private string FirstLayout()
        {
            foreach (Entity entity in Entities)
            {
                if (!IsModelSpace(entity.Space))
                    return entity.Space;
            }
            return null;
        }

        private static Point3d ParsePoint(string text)
        {
            string[] coords = text.Split(',');
            return new Point3d(Double.Parse(coords[0], CultureInfo.InvariantCulture),
                               Double.Parse(coords[1], CultureInfo.InvariantCulture),
                               Double.Parse(coords[2], CultureInfo.InvariantCulture));
        }

        private static string FormatPoint(Point3d point)
        {
            return String.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", point.X, point.Y, point.Z);
        }
    }

    /// <summary>
    /// Names an object of a database; here only layouts are named this way.
    /// </summary>
    public struct ObjectId
    {
        private readonly Database _database;
        private readonly string _name;

        internal ObjectId(Database database, string name)
        {
            _database = database;
            _name = name;
        }

        public Database Database
        {
            get { return _database; }
        }

        internal string Name
        {
            get { return _name; }
        }
    }

    /// <summary>
    /// The layouts of the active document's database.
    /// </summary>
    public sealed class LayoutManager
    {
        private readonly Database _database;

        private LayoutManager(Database database)
        {
            _database = database;
        }

        public static LayoutManager Current
        {
            get { return new LayoutManager(Application.DocumentManager.MdiActiveDocument.Database); }
        }

        public string CurrentLayout
        {
            get { return _database.CurrentLayout; }
        }

        public ObjectId GetLayoutId(string name)
        {
            return new ObjectId(_database, name);
        }
    }

    /// <summary>
    /// The arguments of a LISP function call.
    /// </summary>
    public sealed class ResultBuffer
    {
    }
}
