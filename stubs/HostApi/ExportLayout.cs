// Stands in for the CAD host's layout export engine: it turns a paper layout into a new drawing.
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ExportLayout
{
    public enum EngineStatus
    {
        Succeeded,
        FoundProxies,
        XrefBindVetoed
    }

    public sealed class Engine
    {
        public string ProgressBarDescription { get; set; }

        public EngineStatus EngineStatus { get; private set; }

        /// <summary>
        /// Makes a new database whose model space holds the layout's entities. A proxy entity
        /// (class AcDbProxyEntity) cannot be carried over: then it returns null with FoundProxies.
        /// </summary>
        public Database ExportLayout(ObjectId layoutId)
        {
            Database exported = new Database();
            foreach (Entity entity in layoutId.Database.Entities)
            {
                if (!String.Equals(entity.Space, layoutId.Name, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (entity.ClassName == "AcDbProxyEntity")
                {
                    EngineStatus = EngineStatus.FoundProxies;
                    return null;
                }
                exported.Entities.Add(new Entity { Space = "Model", ClassName = entity.ClassName, Text = entity.Text });
            }
            EngineStatus = EngineStatus.Succeeded;
            return exported;
        }
    }
}
