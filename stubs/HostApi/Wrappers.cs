// Stands in for the CAD host's wrappers of native services that the export uses: the class
// iterator over a database and the wait for a partial open.
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ExportLayout.Wrappers
{
    /// <summary>
    /// Walks the class names of a database's entities, each with its number of instances, in the
    /// order they first appear. Custom classes are those that are not the host's own (AcDb...).
    /// </summary>
    public sealed class ClassIterator
    {
        public enum Flags
        {
            All,
            CustomOnly
        }

        private readonly List<string> _names = new List<string>();
        private readonly Dictionary<string, int> _counts = new Dictionary<string, int>();
        private int _index;

        private ClassIterator()
        {
        }

        public static ClassIterator NewIterator()
        {
            return new ClassIterator();
        }

        /// <summary>
        /// Nothing native is held here, so there is nothing to free.
        /// </summary>
        public static void DeleteIterator(ClassIterator iterator)
        {
        }

        public void Start(Database database, Flags flags)
        {
            _names.Clear();
            _counts.Clear();
            _index = 0;
            foreach (Entity entity in database.Entities)
            {
                if (flags == Flags.CustomOnly && entity.ClassName.StartsWith("AcDb"))
                    continue;
                if (!_counts.ContainsKey(entity.ClassName))
                {
                    _names.Add(entity.ClassName);
                    _counts[entity.ClassName] = 0;
                }
                _counts[entity.ClassName]++;
            }
        }

        public bool Done
        {
            get { return _index >= _names.Count; }
        }

        public string Name
        {
            get { return _names[_index]; }
        }

        public int NumInstances
        {
            get { return _counts[_names[_index]]; }
        }

        public void Next()
        {
            _index++;
        }
    }

    public static class AcInternalSvc
    {
        /// <summary>
        /// Drawings here are always opened in full, so there is never a partial open to wait for.
        /// </summary>
        public static void WaitForPartialOpenToComplete(string statusBarMessage)
        {
        }
    }
}
