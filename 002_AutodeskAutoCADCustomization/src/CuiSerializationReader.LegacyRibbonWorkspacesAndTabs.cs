/*
 * Reads the legacy ribbon sections of a CUI XML customization file through XmlSerializationReader
 * and turns them into the current object model. Workspace ribbon tabs are merged into Workspace
 * objects that already exist. Tab sets and tab sources become RibbonTabSource entries in a
 * RibbonRoot, and panel references get their ids remapped through mRenamedPanelIds. Every reader
 * follows one pattern: an optional xsi:type check, an attribute loop whose localReads flags take
 * each attribute once, a shortcut for an empty element, then a child loop up to the end tag in
 * which unexpected content goes to UnknownNode. PostProcessLegacyRibbonControls rewrites ids in
 * mRibbonControlItems from mLegacyRibbonMetaDataItems and changes nothing while either collection
 * is empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

#pragma warning disable 162, 219, 618, 1591

namespace Autodesk.AutoCAD.Customization
{
    internal partial class CuiSerializationReader : XmlSerializationReader
    {
        #region Helper Methods
        /// <summary>
        /// Converts the legacy ribbon data to be compatible with the post rio scheme.
        /// Part of the conversion involves updating the ribbon item ids to the
        /// new id scheme.
        /// </summary>
        private void PostProcessLegacyRibbonControls()
        {
            // Both collections must hold entries; if either is empty there is nothing to match
            // against, and every control keeps its id.
            if (mRibbonControlItems.Count > 0 && mLegacyRibbonMetaDataItems.Count > 0)
            {
                // Ids are changed in place on the existing items; the collection itself is not
                // added to or removed from, so enumerating it while writing Id is fine.
                foreach (RibbonItem item in mRibbonControlItems)
                {
                    // An item with a null or empty Id has no key to look up, so it keeps its id.
                    if (!string.IsNullOrEmpty(item.Id))
                    {
                        RibbonItem foundItem;
                        // The lookup uses the item's current id, but the new id is built from the
                        // matched metadata entry's Id, not from the item's own.
                        if (mLegacyRibbonMetaDataItems.TryGetValue(item.Id, out foundItem))
                        {
                            // The toggle-button test comes before the general control test, so a
                            // pair of toggle buttons always gets the toggle form of the id. When
                            // the item and the metadata entry are of kinds that fit neither
                            // branch, the id stays as it is.
                            if (item is RibbonToggleButton && foundItem is RibbonToggleButton)
                            {
                                RibbonToggleButton tgl = item as RibbonToggleButton;
                                RibbonToggleButton tglFound = foundItem as RibbonToggleButton;

                                // Example: a metadata entry whose Id is "Line" turns the toggle
                                // button's id into "AcLineCommandToggleButton".
                                tgl.Id = "Ac" + tglFound.Id + "CommandToggleButton";
                            }
                            else if (item is RibbonControl && foundItem is RibbonControl)
                            {
                                RibbonControl ctl = item as RibbonControl;
                                RibbonControl ctlFound = foundItem as RibbonControl;
                                // Example: a metadata entry whose Id is "Line" turns the control's
                                // id into "AcLine".
                                ctl.Id = "Ac" + ctlFound.Id;
                            }
                        }
                    }
                }
            }
        }
        #endregion Helper Methods

        #region Serialization Methods
        /// <summary>
        /// Reads a legacy container of RibbonWorkspace elements. Each child is handed the same
        /// workspaces collection, so the children merge tabs into workspaces that are already
        /// loaded; this method creates no workspaces.
        /// </summary>
        private void Read_LegacyRibbonWorkspaceCollection(string name, bool isNullable, bool checkType, WorkspaceCollection workspaces)
        {
            // An xsi:nil element leaves the workspaces untouched.
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                // With checkType set, an xsi:type that does not name this element makes
                // deserialization fail with an exception.
                if (Extensions.IsNotA(name, xsiType)) throw CreateUnknownTypeException(xsiType);
            }
            while (Reader.MoveToNextAttribute()) if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(workspaces);
            // The attribute loop leaves the reader on the last attribute; moving back to the
            // element is needed before IsEmptyElement can describe the element itself.
            Reader.MoveToElement();
            // A self-closing container has no children. Skip moves past it so the caller resumes
            // on the next sibling.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }
            // Consumes the start tag; MoveToContent then steps over whitespace and comments to the
            // first child or to the end tag.
            Reader.ReadStartElement();
            Reader.MoveToContent();

            // The loop stops on this container's end tag. Each branch must advance the reader;
            // UnknownNode consumes an unexpected node, so the loop cannot spin on it.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object)Reader.LocalName == (object)"RibbonWorkspace")
                    {
                        // Only children named RibbonWorkspace are read; each one merges its tabs
                        // into the matching entries of workspaces.
                        Read_LegacyRibbonWorkspace("RibbonWorkspace", false, true, workspaces);
                    }
                    else
                    {
                        UnknownNode(workspaces);
                    }
                }
                else
                {
                    UnknownNode(workspaces);
                }
                // Skips whitespace and comments between siblings, so the NodeType test at the top
                // of the loop sees an element or the end tag.
                Reader.MoveToContent();
            }
            // Consumes the closing tag, leaving the reader after this container for the caller.
            ReadEndElement();
        }

        /// <summary>
        /// Reads one legacy RibbonWorkspace. It collects the tabs nested under RibbonWorkspace.Tabs
        /// and, after the element is fully consumed, appends them to every workspace in workspaces
        /// whose ElementID equals the Id attribute or whose non-empty Name equals the Title
        /// attribute.
        /// </summary>
        private void Read_LegacyRibbonWorkspace(string name, bool isNullable, bool checkType, WorkspaceCollection workspaces)
        {
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) throw CreateUnknownTypeException(xsiType);
            }
            // Both default to empty strings when the attribute is absent. An empty _title matches
            // no workspace, because the name test also requires a non-empty Name.
            var _id = "";
            var _title = "";
            // Slot 1 guards the Id attribute and slot 2 guards Title, so each is taken at most
            // once.
            bool[] localReads = {false, false, false};
            while (Reader.MoveToNextAttribute())
            {
                if (!localReads[1]
                    && ((object) Reader.LocalName == (object) id_Id)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // Id is matched later against Workspace.ElementID.
                    _id = Reader.Value;
                    localReads[1] = true;
                }
                if (!localReads[2]
                    && ((object) Reader.LocalName == (object) id_Title)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // Title is matched later against Workspace.Name, the fallback when the ids
                    // differ.
                    _title = Reader.Value;
                    localReads[2] = true;
                }
                else
                {
                    // Namespace declarations are ignored; other attributes are reported through
                    // UnknownNode with no target object.
                    if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(null);
                }
            }
            Reader.MoveToElement();
            // A self-closing RibbonWorkspace carries no tabs, so the method returns before any
            // workspace is changed.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }

            // Stays null until the first non-empty RibbonWorkspaceTab is reached. A workspace
            // element without tabs therefore fails the check after the loop and merges nothing.
            WorkspaceRibbonTabCollection wsTabCollection = null;

            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // The expected nesting is RibbonWorkspace.Tabs, then
                    // RibbonWorkspaceTabCollection, then RibbonWorkspaceTab, then RibbonTab. Each
                    // level closes with its own ReadEndElement.
                    if ((object) Reader.LocalName == (object) "RibbonWorkspace.Tabs")
                    {
                        // An empty RibbonWorkspace.Tabs is skipped whole and adds no tabs.
                        if (!Reader.IsEmptyElement)
                        {
                            Reader.ReadStartElement();
                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
                            {
                                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                {
                                    if ((object) Reader.LocalName == (object) "RibbonWorkspaceTabCollection")
                                    {
                                        // An empty RibbonWorkspaceTabCollection is skipped whole
                                        // and adds no tabs.
                                        if (!Reader.IsEmptyElement)
                                        {
                                            Reader.ReadStartElement();
                                            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
                                            {
                                                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                                                {
                                                    if ((object) Reader.LocalName == (object) "RibbonWorkspaceTab")
                                                    {
                                                        // Only a RibbonWorkspaceTab with content can hold a
                                                        // RibbonTab; a self-closing one goes to the Skip
                                                        // branch below.
                                                        if (!Reader.IsEmptyElement)
                                                        {
                                                            Reader.ReadStartElement();
                                                            // The collection is created lazily on the first tab
                                                            // wrapper, so the null check after the loop means
                                                            // that no wrapper was seen.
                                                            if (wsTabCollection == null)
                                                            {
                                                                wsTabCollection = new WorkspaceRibbonTabCollection();
                                                            }
                                                            // The inner RibbonTab element is read as a workspace
                                                            // tab reference; a null result is dropped rather
                                                            // than added.
                                                            var wsTabRef = Read_RibbonWSRibbonTab("RibbonTab", false, true);
                                                            if (wsTabRef != null)
                                                            {
                                                                wsTabCollection.Add(wsTabRef);
                                                            }
                                                            // Closes the RibbonWorkspaceTab wrapper after its
                                                            // single RibbonTab has been read.
                                                            Reader.ReadEndElement();
                                                        }
                                                        else
                                                        {
                                                            // A self-closing RibbonWorkspaceTab contributes
                                                            // nothing.
                                                            Reader.Skip();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        UnknownNode(null);
                                                    }
                                                }
                                                else
                                                {
                                                    UnknownNode(null);
                                                }
                                                Reader.MoveToContent();
                                            }
                                            // Closes RibbonWorkspaceTabCollection.
                                            Reader.ReadEndElement();
                                        }
                                        else
                                        {
                                            Reader.Skip();
                                        }
                                    }
                                    else
                                    {
                                        UnknownNode(null);
                                    }
                                }
                                else
                                {
                                    UnknownNode(null);
                                }
                                Reader.MoveToContent();
                            }
                            // Closes RibbonWorkspace.Tabs.
                            Reader.ReadEndElement();
                        }
                        else
                        {
                            Reader.Skip();
                        }
                    }
                    else
                    {
                        UnknownNode(null);
                    }
                }
                else
                {
                    UnknownNode(null);
                }
                Reader.MoveToContent();
            }
            // The element is closed before merging, so _id, _title and every tab are known when
            // workspaces are searched.
            ReadEndElement();

            // Merges only when at least one tab reference was read.
            if (wsTabCollection != null && wsTabCollection.Count > 0)
            {
                // Every workspace that matches receives the tabs, not just the first. A workspace
                // matches on ElementID equal to the Id attribute, or on a non-empty Name equal to
                // the Title attribute.
                foreach (Workspace ws in workspaces)
                {
                    if (ws.ElementID == _id || (!string.IsNullOrEmpty(ws.Name) && ws.Name == _title))
                    {
                        // Convert the legacy Ribbon tabs into workspace tabs.
                        foreach (var tab in wsTabCollection)
                        {
                            // RibbonUtil.ExtractMenuGroupName looks for a menu group inside the
                            // stored TabId. When it finds none, the tab is attributed to the menu
                            // group of the customization section that owns the workspaces.
                            var groupName = RibbonUtil.ExtractMenuGroupName(tab.TabId);
                            if (string.IsNullOrEmpty(groupName))
                            {
                                tab.MenuGroup = workspaces.Owner.CustomizationSection.MenuGroupName;
                            }
                            else
                            {
                                tab.MenuGroup = groupName;
                                // When TabId does carry a group, that group moves into MenuGroup
                                // and TabId is reduced to the id part returned by
                                // RibbonUtil.ExtractId.
                                tab.TabId = RibbonUtil.ExtractId(tab.TabId);
                            }

                            // Gives the same result as the branch above: the extracted group when
                            // present, otherwise the owning section's menu group name.
                            tab.MenuGroup = string.IsNullOrEmpty(groupName) ? workspaces.Owner.CustomizationSection.MenuGroupName : groupName;
                            // The tab joins the workspace's ribbon root after any tabs already
                            // there.
                            ws.WorkspaceRibbonRoot.WorkspaceTabs.Add(tab);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads a legacy workspace panel reference into a WSRibbonPanelSourceReference. It returns
        /// null only when isNullable is set and the element is xsi:nil; otherwise it returns an
        /// object, even for an empty element.
        /// </summary>
        private WSRibbonPanelSourceReference Read_LegacyWSRibbonPanel(string name, bool isNullable, bool checkType)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType))
                    throw CreateUnknownTypeException(xsiType);
            }
            // Created before the attributes are read, so an empty element still yields a reference
            // that carries its attribute values.
            WSRibbonPanelSourceReference ribbonPanelRef = new WSRibbonPanelSourceReference();
            // Slot 0 guards the child Revision element; slots 1 to 7 guard SourceId,
            // IsVisibleInTab, IsFloating, InitialFloatingLocation and the three version
            // attributes.
            bool[] localReads = {false, false, false, false, false, false, false, false};
            // Built only when a version attribute is present, so without one the reference gets no
            // attribute-based revision.
            Revision _revision = null;
            while (Reader.MoveToNextAttribute())
            {
                if (!localReads[1]
                    && ((object) Reader.LocalName == (object) this.id_SourceId)
                    && ((object) Reader.NamespaceURI == (object) this.id54_Item))
                {
                    // "SourceId"
                    string renamedId;
                    // A legacy panel id listed in mRenamedPanelIds is replaced by its new id; any
                    // other id is kept as written.
                    if (mRenamedPanelIds.TryGetValue(Reader.Value, out renamedId))
                    {
                        // Update panel ids to new post rio ribbon scheme.
                        ribbonPanelRef.PanelId = renamedId;
                    }
                    else
                    {                    
                        ribbonPanelRef.PanelId = Reader.Value;
                    }
                    localReads[1] = true;
                }
                else if (!localReads[2]
                    && ((object) Reader.LocalName == (object) this.id_IsVisibleInTab)
                    && ((object) Reader.NamespaceURI == (object) this.id54_Item))
                {
                    // The value is lowercased first so that "True" or "FALSE" parse.
                    // XmlConvert.ToBoolean accepts only true, false, 1 and 0 and throws
                    // FormatException for anything else.
                    ribbonPanelRef.Show = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    localReads[2] = true;
                }
                else if (!localReads[3]
                    && ((object) Reader.LocalName == (object) this.id_IsFloating)
                    && ((object) Reader.NamespaceURI == (object) this.id54_Item))
                {
                    bool isFloating = XmlConvert.ToBoolean(Reader.Value.ToLower());
                    // A true IsFloating maps to Float and false maps to Docked; without the
                    // attribute, Orientation keeps its default.
                    ribbonPanelRef.Orientation = (isFloating ? RibbonPanelOrient.Float : RibbonPanelOrient.Docked);
                    localReads[3] = true;
                }
                else if (!localReads[4]
                    && ((object) Reader.LocalName == (object) this.id_InitialFloatingLocation)
                    && ((object) Reader.NamespaceURI == (object) this.id54_Item))
                {
                    // The value is expected as "x,y", split on the comma.
                    var splitVals = Reader.Value.Split(new char[] {','});
                    // Only exactly two parts set coordinates; a value such as "5" or "1,2,3"
                    // leaves XCoordinate and YCoordinate unchanged, but still marks the attribute
                    // as read.
                    if (splitVals != null && splitVals.Length == 2)
                    {
                        ribbonPanelRef.XCoordinate = (int) XmlConvert.ToDouble(splitVals[0]);
                        ribbonPanelRef.YCoordinate = (int) XmlConvert.ToDouble(splitVals[1]);
                    }

                    localReads[4] = true;
                }
                else if (!localReads[5]
                    && ((object) Reader.LocalName == (object) id56_MajorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // The Revision is created by whichever version attribute comes first; parts
                    // whose attribute is missing keep the Revision's default values.
                    if (_revision == null) _revision = new Revision();
                    // XmlConvert.ToInt32 throws FormatException for a non-integer value such as
                    // "1.5", and that aborts the read.
                    _revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[5] = true;
                }
                else if (!localReads[6]
                    && ((object) Reader.LocalName == (object) id57_MinorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[6] = true;
                }
                else if (!localReads[7]
                    && ((object) Reader.LocalName == (object) id58_UserVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[7] = true;
                }
                else
                {
                    if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(ribbonPanelRef);
                }
            }
            // The attribute-based revision is assigned before the children are read, so a child
            // Revision or ModifiedRev element can replace it.
            if (_revision != null) ribbonPanelRef.SerializedRevision = _revision;
            Reader.MoveToElement();
            // A self-closing element returns the reference with only its attribute values.
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return ribbonPanelRef;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!localReads[0]
                        && ((object) Reader.LocalName == (object) id3_Revision))
                    {
                        // Only the first Revision child is read. In files older than
                        // PostRioFileVer it is the element's own revision; in newer files it is
                        // kept apart as CompatibilityRevision. A second Revision child fails the
                        // flag test and goes to UnknownNode.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            ribbonPanelRef.SerializedRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                        else
                        {
                            ribbonPanelRef.CompatibilityRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                    }
                    else if ((object) Reader.LocalName == (object) id3_ModifiedRev)
                    {
                        // ModifiedRev always overwrites SerializedRevision, replacing any value
                        // taken from the attributes or from an earlier Revision child; when
                        // several appear, the last one wins.
                        ribbonPanelRef.SerializedRevision = Read3_Revision(false, true);
                    }
                    else
                    {
                        UnknownNode(ribbonPanelRef);
                    }
                }
                else
                {
                    UnknownNode(ribbonPanelRef);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            // Returned even when no attribute or child matched, in which case PanelId and the
            // other fields keep their defaults.
            return ribbonPanelRef;
        }

        /// <summary>
        /// Reads a legacy container of RibbonTabSet elements and adds each compatible tab source to
        /// ribbonRoot.RibbonTabSources. ribbonRoot.MenuGroup is passed down to the tab readers.
        /// </summary>
        private void Read_LegacyRibbonTabSetCollection(string name, bool isNullable, bool checkType, RibbonRoot ribbonRoot)
        {
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) throw CreateUnknownTypeException(xsiType);
            }
            while (Reader.MoveToNextAttribute()) if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(ribbonRoot.RibbonTabSources);
            // Back on the element so that the empty-element test refers to the container, not to
            // its last attribute.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object) Reader.LocalName == (object) "RibbonTabSet")
                    {
                        // The result is null when the set is self-closing or holds no RibbonTab
                        // child, hence the null test before IsCompatible.
                        var ribbonTabSource = Read_LegacyRibbonTabSet("RibbonTabSet", false, true, ribbonRoot.MenuGroup);
                        if (ribbonTabSource != null && ribbonTabSource.IsCompatible)
                        {
                            // Sources that fail IsCompatible are read but never added to the
                            // ribbon root.
                            ribbonRoot.RibbonTabSources.Add(ribbonTabSource);
                        }
                    }
                    else
                    {
                        UnknownNode(ribbonRoot.RibbonTabSources);
                    }
                }
                else
                {
                    UnknownNode(ribbonRoot.RibbonTabSources);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Reads a legacy RibbonTabSet wrapper. It returns the RibbonTabSource read from its
        /// RibbonTab child, with the set's Title taking the place of the tab's text, or null when
        /// no tab is present.
        /// </summary>
        private RibbonTabSource Read_LegacyRibbonTabSet(string name, bool isNullable, bool checkType, MenuGroup menugroup)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) throw CreateUnknownTypeException(xsiType);
            }
            // Stays null until a RibbonTab child is read, so an empty set returns null to the
            // caller.
            var ribbonTabSource = (RibbonTabSource)null;
            // The set's Title is held until the tab has been read, because the tab is created only
            // then.
            var _text = "";
            bool[] localReads = {false, false};
            while (Reader.MoveToNextAttribute())
            {
                if (!localReads[1]
                    && ((object) Reader.LocalName == (object) id_Title)
                    && ((object) Reader.NamespaceURI == (object) this.id54_Item))
                {
                    _text = Reader.Value;
                    localReads[1] = true;
                }
                else
                {
                    // No tab source exists yet during the attribute loop, so UnknownNode receives
                    // null as its object.
                    if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(ribbonTabSource);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                // A self-closing set has no tab, so null is returned.
                return ribbonTabSource;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object) Reader.LocalName == (object) "RibbonTab")
                    {
                        // Each RibbonTab child replaces the previous result; when a set holds
                        // several tabs, only the last one is returned.
                        ribbonTabSource = Read_LegacyRibbonTab("RibbonTab", false, true, menugroup);
                        // An empty or missing Title leaves the tab's own text in place. A Title of
                        // "Home" replaces whatever text the tab carried.
                        if (ribbonTabSource != null && !string.IsNullOrEmpty(_text))
                        {
                            // Overwrite the text in the tabsource with the text from the tabSet.
                            ribbonTabSource.Text = _text;
                        }
                    }
                    else
                    {
                        UnknownNode(ribbonTabSource);
                    }
                }
                else
                {
                    UnknownNode(ribbonTabSource);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return ribbonTabSource;
        }

        /// <summary>
        /// Reads a legacy RibbonTab into a new RibbonTabSource, taking its Id, version attributes,
        /// revision children and RibbonPanel children. It returns null only for an xsi:nil element
        /// when isNullable is set.
        /// </summary>
        private RibbonTabSource Read_LegacyRibbonTab(string name, bool isNullable, bool checkType, MenuGroup menugroup)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) throw CreateUnknownTypeException(xsiType);
            }

            // Created up front so that an empty element still yields a tab source with its
            // attribute values.
            RibbonTabSource tabSource = new RibbonTabSource();
            // Slot 0 guards the first Revision child; slots 1 to 4 guard Id and the three version
            // attributes.
            bool[] localReads = {false, false, false, false, false, false};
            Revision _revision = null;
            while (Reader.MoveToNextAttribute())
            {
                if (!localReads[1]
                    && ((object) Reader.LocalName == (object) id_Id)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // The legacy Id becomes the tab source's ElementID.
                    tabSource.ElementID = Reader.Value;
                    localReads[1] = true;
                }
                else if (!localReads[2]
                    && ((object) Reader.LocalName == (object) id56_MajorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[2] = true;
                }
                else if (!localReads[3]
                    && ((object) Reader.LocalName == (object) id57_MinorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[3] = true;
                }
                else if (!localReads[4]
                    && ((object) Reader.LocalName == (object) id58_UserVersion) && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[4] = true;
                }
                else
                {
                    if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(tabSource);
                }
            }
            // The attribute-based revision is set before the children, so a Revision or
            // ModifiedRev child replaces it.
            if (_revision != null) tabSource.SerializedRevision = _revision;
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return tabSource;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!localReads[0]
                        && ((object) Reader.LocalName == (object) id3_Revision))
                    {
                        // The first Revision child is the tab's own revision in pre-PostRioFileVer
                        // files and its CompatibilityRevision in later ones.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            tabSource.SerializedRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                        else
                        {
                            tabSource.CompatibilityRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                    }
                    else if ((object) Reader.LocalName == (object) id3_ModifiedRev)
                    {
                        // ModifiedRev always overwrites SerializedRevision, whatever was set
                        // before it.
                        tabSource.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if ((object) Reader.LocalName == (object) "RibbonPanel")
                    {
                        // Panels are read with Read_LegacyRibbonPanel and added in document order.
                        // With isNullable false, that reader returns an object for every element.
                        var panelRef = Read_LegacyRibbonPanel("RibbonPanel", false, true, menugroup);
                        if (panelRef != null)
                        {
                            tabSource.Items.Add(panelRef);
                        }
                    }
                    else
                    {
                        UnknownNode(tabSource);
                    }
                }
                else
                {
                    UnknownNode(tabSource);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return tabSource;
        }

        /// <summary>
        /// Reads a legacy RibbonPanel into a RibbonPanelSourceReference, taking SourceId (remapped
        /// through mRenamedPanelIds), the version attributes and the revision children. It returns
        /// null only for an xsi:nil element when isNullable is set.
        /// </summary>
        private RibbonPanelSourceReference Read_LegacyRibbonPanel(string name, bool isNullable, bool checkType, MenuGroup menugroup)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) throw CreateUnknownTypeException(xsiType);
            }
            // Created before the attributes are read, so an empty element still returns a
            // reference.
            RibbonPanelSourceReference ribbonPanelRef = new RibbonPanelSourceReference();
            bool[] localReads = {false, false, false, false, false, false};
            Revision _revision = null;
            while (Reader.MoveToNextAttribute())
            {
                if (!localReads[1]
                    && ((object) Reader.LocalName == (object) this.id_SourceId)
                    && ((object) Reader.NamespaceURI == (object) this.id54_Item))
                {
                    // "SourceId"
                    string renamedId;
                    // Legacy panel ids listed in mRenamedPanelIds take their new id; others are
                    // copied as they are.
                    if (mRenamedPanelIds.TryGetValue(Reader.Value, out renamedId))
                    {
                        // Update panel ids to new post rio ribbon scheme.
                        ribbonPanelRef.PanelId = renamedId;
                    }
                    else
                    {                    
                        ribbonPanelRef.PanelId = Reader.Value;
                    }
                    localReads[1] = true;
                }

                if (!localReads[2]
                    && ((object) Reader.LocalName == (object) id56_MajorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[2] = true;
                }
                else if (!localReads[3]
                    && ((object) Reader.LocalName == (object) id57_MinorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[3] = true;
                }
                else if (!localReads[4]
                    && ((object) Reader.LocalName == (object) id58_UserVersion) && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[4] = true;
                }
                else
                {
                    if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(ribbonPanelRef);
                }
            }
            // Assigned before the children are read, so a child Revision or ModifiedRev can
            // replace it.
            if (_revision != null) ribbonPanelRef.SerializedRevision = _revision;
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return ribbonPanelRef;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!localReads[0]
                        && ((object) Reader.LocalName == (object) id3_Revision))
                    {
                        // File version decides where the first Revision child lands:
                        // SerializedRevision for older files, CompatibilityRevision for
                        // PostRioFileVer and later.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            ribbonPanelRef.SerializedRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                        else
                        {
                            ribbonPanelRef.CompatibilityRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                    }
                    else if ((object) Reader.LocalName == (object) id3_ModifiedRev)
                    {
                        // Every ModifiedRev child overwrites SerializedRevision; the last one
                        // wins.
                        ribbonPanelRef.SerializedRevision = Read3_Revision(false, true);
                    }
                    else
                    {
                        UnknownNode(ribbonPanelRef);
                    }
                }
                else
                {
                    UnknownNode(ribbonPanelRef);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return ribbonPanelRef;
        }

        /// <summary>
        /// Reads a legacy container of RibbonTabSource elements into ribbonRoot.RibbonTabSources,
        /// passing the root's menu group down.
        /// </summary>
        private void Read_LegacyRibbonTabSourceCollection(string name, bool isNullable, bool checkType, RibbonRoot ribbonRoot)
        {
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) throw CreateUnknownTypeException(xsiType);
            }
            while (Reader.MoveToNextAttribute()) if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(ribbonRoot.RibbonTabSources);
            // Returns the reader to the element before the empty-element test.
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if ((object) Reader.LocalName == (object) "RibbonTabSource")
                    {
                        // With isNullable false, Read_LegacyRibbonTabSource always returns an
                        // object, so IsCompatible can be read without a null check.
                        var ribbonTabSource = Read_LegacyRibbonTabSource("RibbonTabSource", false, true, ribbonRoot.MenuGroup);
                        if (ribbonTabSource.IsCompatible)
                        {
                            // Only compatible sources reach the ribbon root; the rest are read and
                            // dropped.
                            ribbonRoot.RibbonTabSources.Add(ribbonTabSource);
                        }
                    }
                    else
                    {
                        UnknownNode(ribbonRoot.RibbonTabSources);
                    }
                }
                else
                {
                    UnknownNode(ribbonRoot.RibbonTabSources);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
        }

        /// <summary>
        /// Reads a legacy RibbonTabSource into a new RibbonTabSource, taking alias, title, name, id
        /// and version attributes, the revision children and the RibbonPanelSourceReference
        /// children.
        /// </summary>
        private RibbonTabSource Read_LegacyRibbonTabSource(string name, bool isNullable, bool checkType, MenuGroup menugroup)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType))
                    throw CreateUnknownTypeException(xsiType);
            }

            RibbonTabSource tabSource = new RibbonTabSource();
            // Slot 0 guards the first Revision child; slots 1 to 7 guard Alias, Title, Name, Id
            // and the three version attributes.
            bool[] localReads = {false, false, false, false, false, false, false, false, false};
            Revision _revision = null;
            while (Reader.MoveToNextAttribute())
            {
                if (!localReads[1]
                    && ((object) Reader.LocalName == (object) id123_Alias)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // The Alias attribute adds one entry to Aliases.
                    tabSource.Aliases.Add(Reader.Value);
                    localReads[1] = true;
                }
                else if (!localReads[2]
                    && ((object) Reader.LocalName == (object) id_Title)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // Title becomes the tab's display text.
                    tabSource.Text = Reader.Value;
                    localReads[2] = true;
                }
                else if (!localReads[3]
                    && ((object) Reader.LocalName == (object) id75_Name)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // The comparison is ordinal and case-sensitive. A value of exactly "{x:Null}"
                    // leaves SerializedName unset, while any other value, even "{x:null}", is
                    // wrapped in an XlateString.
                    if (0 != string.CompareOrdinal("{x:Null}", Reader.Value))
                    {
                        var value = new XlateString();
                        value.Text = Reader.Value;
                        tabSource.SerializedName = value;
                    }
                    localReads[3] = true;
                }
                else if (!localReads[4]
                    && ((object) Reader.LocalName == (object) id_Id)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // The legacy Id becomes the tab source's ElementID.
                    tabSource.ElementID = Reader.Value;
                    localReads[4] = true;
                }
                else if (!localReads[5]
                    && ((object) Reader.LocalName == (object) id56_MajorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[5] = true;
                }
                else if (!localReads[6]
                    && ((object) Reader.LocalName == (object) id57_MinorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[6] = true;
                }
                else if (!localReads[7]
                    && ((object) Reader.LocalName == (object) id58_UserVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[7] = true;
                }
                else
                {
                    if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(tabSource);
                }
            }
            // The attribute-based revision is applied before the children, which may replace it.
            if (_revision != null) tabSource.SerializedRevision = _revision;
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return tabSource;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!localReads[0]
                        && ((object) Reader.LocalName == (object) id3_Revision))
                    {
                        // The first Revision child goes to SerializedRevision in files older than
                        // PostRioFileVer and to CompatibilityRevision otherwise.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            tabSource.SerializedRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                        else
                        {
                            tabSource.CompatibilityRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                    }
                    else if ((object) Reader.LocalName == (object) id3_ModifiedRev)
                    {
                        // ModifiedRev always overwrites SerializedRevision.
                        tabSource.SerializedRevision = Read3_Revision(false, true);
                    }
                    else if ((object) Reader.LocalName == (object) "RibbonPanelSourceReference")
                    {
                        // With isNullable false, the reader always returns an object. Panel
                        // references that fail IsCompatible are left out of Items.
                        var legacyPanelRef = Read_LegacyRibbonPanelSourceReference("RibbonPanelSourceReference", false, true, menugroup);
                        if (legacyPanelRef.IsCompatible)
                        {
                            tabSource.Items.Add(legacyPanelRef);
                        }
                    }
                    else
                    {
                        UnknownNode(tabSource);
                    }
                }
                else
                {
                    UnknownNode(tabSource);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return tabSource;
        }

        /// <summary>
        /// Reads a legacy RibbonPanelSourceReference into a new RibbonPanelSourceReference.
        /// PanelSourceId is remapped through mRenamedPanelIds, and the version attributes and
        /// revision children fill in its revision.
        /// </summary>
        private RibbonPanelSourceReference Read_LegacyRibbonPanelSourceReference(string name, bool isNullable, bool checkType,
            MenuGroup menugroup)
        {
            if (isNullable && ReadNull()) return null;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType))
                    throw CreateUnknownTypeException(xsiType);
            }
            // Created up front so that a self-closing element still returns a reference with its
            // attributes.
            RibbonPanelSourceReference ribbonPanelRef = new RibbonPanelSourceReference();
            bool[] localReads = {false, false, false, false, false, false};
            Revision _revision = null;
            while (Reader.MoveToNextAttribute())
            {
                if (!localReads[1]
                    && ((object) Reader.LocalName == (object) id_PanelSourceId)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    // "PanelSourceId"
                    string renamedId;
                    // A PanelSourceId found in mRenamedPanelIds is replaced by the renamed id; an
                    // unknown one is kept verbatim.
                    if (mRenamedPanelIds.TryGetValue(Reader.Value, out renamedId))
                    {
                        // Update panel ids to new post rio ribbon scheme.
                        ribbonPanelRef.PanelId = renamedId;
                    }
                    else
                    {                    
                        ribbonPanelRef.PanelId = Reader.Value;
                    }
                    localReads[1] = true;
                }
                else if (!localReads[2]
                    && ((object) Reader.LocalName == (object) id56_MajorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMajorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[2] = true;
                }
                else if (!localReads[3]
                    && ((object) Reader.LocalName == (object) id57_MinorVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedMinorVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[3] = true;
                }
                else if (!localReads[4]
                    && ((object) Reader.LocalName == (object) id58_UserVersion)
                    && ((object) Reader.NamespaceURI == (object) id54_Item))
                {
                    if (_revision == null) _revision = new Revision();
                    _revision.SerializedUserVersion = XmlConvert.ToInt32(Reader.Value);
                    localReads[4] = true;
                }
                else
                {
                    if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(ribbonPanelRef);
                }
            }
            // Set before the children are read, so a Revision or ModifiedRev child can replace the
            // attribute-based revision.
            if (_revision != null) ribbonPanelRef.SerializedRevision = _revision;
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return ribbonPanelRef;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    if (!localReads[0]
                        && ((object) Reader.LocalName == (object) id3_Revision))
                    {
                        // Older files store the first Revision child as SerializedRevision;
                        // PostRioFileVer and later store it as CompatibilityRevision.
                        if (CUIParser.currentFileVersion < PostRioFileVer)
                        {
                            ribbonPanelRef.SerializedRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                        else
                        {
                            ribbonPanelRef.CompatibilityRevision = Read3_Revision(false, true);
                            localReads[0] = true;
                        }
                    }
                    else if ((object) Reader.LocalName == (object) id3_ModifiedRev)
                    {
                        // ModifiedRev overwrites SerializedRevision each time it appears.
                        ribbonPanelRef.SerializedRevision = Read3_Revision(false, true);
                    }
                    else
                    {
                        UnknownNode(ribbonPanelRef);
                    }
                }
                else
                {
                    UnknownNode(ribbonPanelRef);
                }
                Reader.MoveToContent();
            }
            ReadEndElement();
            return ribbonPanelRef;
        }

        /// <summary>
        /// Reads a legacy RibbonItemMetaData container into the items dictionary passed in, keyed
        /// by each item's Id.
        /// </summary>
        private void Read_LegacyRibbonItemMetaDataCollection(string name, bool isNullable, bool checkType, Dictionary<string, RibbonItem> items)
        {
            if (isNullable && ReadNull()) return;
            if (checkType)
            {
                System.Xml.XmlQualifiedName xsiType = GetXsiType();
                if (Extensions.IsNotA(name, xsiType)) throw CreateUnknownTypeException(xsiType);
            }
            // This container takes no attributes; each one that is not a namespace declaration
            // goes to UnknownNode with no target object.
            while (Reader.MoveToNextAttribute())
                if (!IsXmlnsAttribute(Reader.Name)) UnknownNode(null);
            Reader.MoveToElement();
            if (Reader.IsEmptyElement)
            {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();

            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // Element names here are compared by string value.
                    if (Reader.LocalName == "RibbonItemMetaData")
                    {
                        var ribbonItem = Read_LegacyRibbonItemMetaData("RibbonItemMetaData", false, true);
                        // Items that come back null or without an Id cannot be keyed, so they are
                        // dropped.
                        if (ribbonItem != null && !string.IsNullOrEmpty(ribbonItem.Id))
                        {
                            // The first item with a given Id is kept and later duplicates are
                            // ignored, which also keeps Dictionary.Add from throwing
                            // ArgumentException.
                            if (!items.ContainsKey(ribbonItem.Id))
                            {
                                items.Add(ribbonItem.Id, ribbonItem);
                            }
                        }
                    }
                    else
                    {
                        UnknownNode(null);
                    }
                }
                else
                {
                    UnknownNode(null);
                }
                Reader.MoveToContent();
            }
            // Consumes the container's closing tag so the caller continues after it.
            ReadEndElement();
        }
        #endregion Serialization Methods
    }
}
