namespace Autodesk.AutoCAD.Customization;

using System;
using System.Xml.Serialization;

/// <summary>
/// Autodesk.AutoCAD.Customization.PanelSet
/// Analogous to <PanelSet> XML element
/// Child of MenuGroup
/// Child element Panel
/// </summary>
public class PanelSet : CustomizationElement, ICustomizationContainer
{
    #region Private Members

    private PanelCollection _panels;

    #endregion // Private Members

    #region Initialization, Finalization

    internal PanelSet()
        : base(null)
    {
        // Used by the XML serializer; the parent is set later, and the set is not added to any
        // collection.
        _panels = new PanelCollection(this);
    }

    /// <summary>
    /// Initializes a new instance of the PanelSet class.
    /// </summary>
    internal PanelSet(MenuGroup parent)
        : base(parent)
    {
        _panels = new PanelCollection(this);
        // Only add this panelSet into the MenuGroup PanelSets collection.
        // For an automatically constructed MenuGroup, this constructor
        // will never get called, so it is assumed that this is a programmatic
        // construction of a PanelSet.  It is appended.
        parent.PanelSets.Add(this);
    }

    /// <summary>
    /// Clone constructor
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="source"></param>
    /// <param name="index"></param>
    internal PanelSet(MenuGroup parent, PanelSet source, int index)
        : base(parent)
    {
        _panels = new PanelCollection(this);

        // Make sure the ElementIDs are the same
        if (!Util.IsEqualNoCase(ElementID, source.ElementID))
            ElementID = source.ElementID;

        // An out-of-range index, including -1, appends the clone instead of inserting it.
        if (index > -1 && index < parent.PanelSets.Count)
            parent.PanelSets.Insert(index, this);
        else
            parent.PanelSets.Add(this);
    }

    #endregion // Initialization, Finalization

    #region Properties, Methods

    /// <summary>
    /// Provides access to the Panels collection of a PanelSet.
    /// </summary>
#pragma warning disable CA1721 // Property names should not match get methods
    public PanelCollection Panels
#pragma warning restore CA1721 // Property names should not match get methods
    {
        get { return _panels; }
    }

    #endregion // Properties, Methods

    #region Overrides

    // IModified
    /// <summary>
    /// Set the modified status of the parent MenuGroup child element (the parent).
    /// Called by CustomziationElement when, well, *this* has been modified.
    /// </summary>
    public override void SetIsModified()
    {
        // Changes are reported to the MenuGroup under DashboardPanelSets; with no parent or a
        // non-MenuGroup parent they are not reported.
        if (null != Parent && Parent is MenuGroup)
            ((MenuGroup)Parent).SetModifiedItems(MenuGroup.ItemsCollection.DashboardPanelSets);
    }

    // ICustomizationContainer

    /// <summary>
    /// Property to retrieve CustomizationCollection from PanelSet
    /// </summary>
    public CustomizationCollection ContainerCollection
    {
        get
        {
            return Panels;
        }
    }

    // CustomizationElement

    internal override String GetUIDPrefix()
    {
        // The UID prefix is "PST" followed by the user prefix.
        return "PST" + UserPrefix();
    }

    // ElementBase
    internal override void PostProcess(ElementBase mg)
    {
        base.PostProcess(mg);

        // Pass custsec to children
        foreach (Panel pnl in Panels)
        {
            // Each Panel gets this set as its context so it can reach the section's tables.
            pnl.PostProcess(this);
        }
    }

    #endregion // Overrides
}
