namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// The panel references of a workspace ribbon tab, under the name WSRibbonTabSourceReference
    /// gives them; the collection itself is WSRibbonPanelSourceReferenceCollection.
    /// </summary>
    public class WorkspaceRibbonPanelCollection : WSRibbonPanelSourceReferenceCollection
    {
        /// <summary>
        /// Creates a collection without an owner; the owner is set when the tab is
        /// post-processed.
        /// </summary>
        public WorkspaceRibbonPanelCollection()
            : base(null)
        {
        }

        internal WorkspaceRibbonPanelCollection(WSRibbonTabSourceReference owner)
            : base(owner)
        {
        }
    }
}
