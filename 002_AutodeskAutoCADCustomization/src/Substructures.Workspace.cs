namespace Autodesk.AutoCAD.Customization
{
    using System.Xml.Serialization;
    using System;
    using System.Collections.Specialized;

    [XmlType]
    public class WorkspaceCollection : CustomizationCollection
    {
        #region Properties

        private WorkspaceConfigurationCollection m_workspaceConfigurations;

        internal WorkspaceConfigurationCollection WorkspaceConfigurations
        {
            get { return m_workspaceConfigurations; }
        }

        [XmlIgnore()]
        public HeaderSection Owner
        {
            get { return (HeaderSection)base.Owner; }
            set { base.Owner = value; }
        }
        #endregion

        #region Constructors

        internal WorkspaceCollection()
            : base(null)
        {
            // Owner is null at this point, because the base was given null.
            m_workspaceConfigurations = new WorkspaceConfigurationCollection(Owner);

        }

        internal WorkspaceCollection(HeaderSection Owner)
            : base(Owner)
        {
            m_workspaceConfigurations = new WorkspaceConfigurationCollection(this.Owner);
        }

        #endregion
        #region Methods

        /// <summary>
        /// This function sets a given workspace to be the autocad default, and all others to non-default.
        /// Note that this operation does not immediately take effect.  The Cui file much first be saved and loaded,
        /// Making the change not immediate.
        /// </summary>
        /// <param name="elementId">The id of the workspace to serve as the new AutoCAD default</param>
        /// <returns>true if the function succeeds, false if the given id is not found in the workspace collection</returns>
        public bool SetDefaultWorkspace(string elementId)
        {
            bool found = false;
            // Only the target becomes default and all others are cleared. The loop stops early
            // only when the target was already default, which in that case has already cleared any
            // earlier defaults.
            foreach (Workspace ws in List)
            {
                bool isTargetItem = ws.ElementID == elementId;
                if (ws.DefaultWorkspace && !isTargetItem)
                    ws.SerializedDefaultWorkspace = false;
                else if (!ws.DefaultWorkspace && isTargetItem)
                {
                    ws.SerializedDefaultWorkspace = true;
                    found = true;
                }
                else if (ws.DefaultWorkspace && isTargetItem)
                {
                    found = true;
                    // Workspaces after this point are not visited. A second default stored after
                    // an already-default target stays set.
                    break;
                }
            }
            return found;
        }
        /// <summary>
        /// This function sets a given workspace to be the autocad default, and all others to non-default.
        /// Note that this operation does not immediately take effect.  The Cui file much first be saved and loaded,
        /// Making the change not immediate.
        /// </summary>
        /// <param name="name">The name of the workspace to serve as AutoCAD's new default.</param>
        /// <returns>true if the function succeeds, false if the given name is not found in the workspace collection</returns>
        public bool SetDefaultWorkspaceByName(string name)
        {
            bool found = false;
            System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
            foreach (Workspace ws in List)
            {
                // Name matching is case-insensitive and culture-invariant. If several names match,
                // each one is set as default.
                bool isTargetItem = (String.Compare(ws.Name, name, true, invariant) == 0);
                if (ws.DefaultWorkspace && !isTargetItem)
                    ws.SerializedDefaultWorkspace = false;
                else if (!ws.DefaultWorkspace && isTargetItem)
                {
                    ws.SerializedDefaultWorkspace = true;
                    found = true;
                }
                else if (ws.DefaultWorkspace && isTargetItem)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        #region Internal
        internal override void PostProcessCollection(CustomizationElement owner)
        {
            base.PostProcessCollection((HeaderSection)owner);
            // Collections created by deserialization may lack a config collection, so one is
            // created before PostProcess runs.
            if (WorkspaceConfigurations == null)
                m_workspaceConfigurations = new WorkspaceConfigurationCollection(this.Owner);
            WorkspaceConfigurations.PostProcess(Owner);
            foreach (Workspace w in List)
                w.PostProcess(Owner.CustomizationSection);
        }

        protected override void OnValidate(Object value)
        {
            base.OnValidate(value);
            if (!(value is Workspace))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
        #endregion

        /// <summary>
        /// Adds a workspace to the customization workspaces collection.
        /// </summary>
        /// <param name="workspace">The workspace to add.</param>
        public void Add(Workspace workspace)
        {
            // Duplicates are rejected by reference only outside parsing. While a file is being
            // parsed, the same object may be added twice.
            if (!CustomizationSection.IsParsing && Contains(workspace))
                return;
            // OnInsert is called here by hand because List.Add is used directly afterward.
            OnInsert(List.Count, workspace);
            List.Add(workspace);
        }
        /// <summary>
        /// Remove an workspace from this menu group using an index.
        /// </summary>
        /// <param name="index">The index of the workspace to remove from the collection.</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }
        /// <summary>
        /// Remove an workspace from this menu group.
        /// </summary>
        /// <param name="Workspace">The workspace to remove from the collection.</param>
        public void Remove(Workspace Workspace)
        {
            if (List.Contains(Workspace))
                List.Remove(Workspace);
        }
        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <value>The element at the specified index.</value>
        public Workspace this[int index]
        {
            get { return (Workspace)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Inserts an item into the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted. </param>
        /// <param name="value">The workspace to insert.</param>
        public void Insert(int index, Workspace value)
        {
            List.Insert(index, value);
        }
        protected override void OnInsertComplete(int idx, Object o)
        {
            base.OnInsertComplete(idx, o);
            // An inserted workspace takes its owner's Parent. Without an owner, Parent is left
            // unchanged.
            if (Owner != null && o is Workspace)
                (o as Workspace).Parent = Owner.Parent;
        }
        /// <summary>
        /// Gets the index in the collection of the specified workspace.
        /// </summary>
        /// <param name="value">The workspace to locate.</param>
        /// <returns>The zero-based index of the workspace,if found; otherwise, -1.</returns>
        public int IndexOf(Workspace value)
        {
            return List.IndexOf(value);
        }
        /// <summary>
        /// Gets the index in the collection of the workspace with the specified Name.
        /// </summary>
        /// <param name="workspaceName">The workspace to locate.</param>
        /// <returns>The zero-based index of the workspace,if found; otherwise, -1.</returns>
        public int IndexOfWorkspaceName(string workspaceName)
        {
            int count = List.Count;
            for (int i = 0; i < count; ++i)
            {
                if (Util.IsEqualNoCase(workspaceName, ((Workspace)List[i]).Name))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Determines whether a workspace is in the collection.
        /// </summary>
        /// <param name="value">The workspace to locate in the collection.</param>
        /// <returns>true if value is found in the collection; otherwise false.</returns>
        public bool Contains(Workspace value)
        {
            return List.Contains(value);
        }
        /// <summary>
        /// Copies the Workspace to a one-dimensional Array, starting at the specified index e array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(Workspace[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            Workspace workspace = source as Workspace;
            Workspace insertHere = insertBefore as Workspace;
            if (workspace == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            return Clone(workspace, insertHere, ref action);
        }

        /// <summary>
        /// This function copies the required information from the 128-workspace migration
        /// to ensure that all users at 128 and above have consistent and correct functionality.
        /// </summary>
        /// <param name="sourceWorkspace">The workspace to clone</param>
        /// <param name="insertBefore">The workspace to insert the clone before</param>
        /// <param name="cAction">The conflict resolution method</param>
        /// <returns></returns>
        public Workspace MigrateWorkspace(Workspace sourceWorkspace, Workspace insertBefore, ref ContainerCloneAction cAction)
        {
            // The steps run in the same order as Clone, apart from ribbon and QAT handling. The
            // object must exist and sit at its final index before its parts are attached.
            Workspace migratedWorkspace = CloneWorkspaceObject(sourceWorkspace, insertBefore, ref cAction);
            if (migratedWorkspace == null)
                return null;
            CloneWorkspaceDockableWindows(sourceWorkspace, migratedWorkspace);
            CloneWorkspacePopMenu(sourceWorkspace, migratedWorkspace);
            CloneWorkspaceToolbar(sourceWorkspace, migratedWorkspace);
            // Migration takes the ribbon through WSRibbonRoot's copy constructor instead of
            // CloneWorkspaceRibbon. Tab and panel ids are therefore not remapped into this file
            // here.
            migratedWorkspace.WorkspaceRibbonRoot.Clear();
            WSRibbonRoot dummyRoot = new WSRibbonRoot(migratedWorkspace, sourceWorkspace.WorkspaceRibbonRoot);

            if (sourceWorkspace.WorkspaceQuickAccessToolbar == null)
                migratedWorkspace.WorkspaceQuickAccessToolbar = null;
            else
            {
                //the source is specific to the cui from which it was migrated.
                //It must be re-mapped to the cui into which we're currently importing
                //the source is the pre-migration source -- but currently migrated workspaces don't have a Qat anyway
                QuickAccessToolbar srcQat = ((Owner.CustomizationSection.getMenuObj(sourceWorkspace.WorkspaceQuickAccessToolbar.ToolbarId)) as QuickAccessToolbar);
                if (srcQat != null)
                {
                    WorkspaceQuickAccessToolbar newQat = sourceWorkspace.WorkspaceQuickAccessToolbar.Clone();
                    newQat.MenuGroup = srcQat.CustomizationSection.MenuGroupName;
                    newQat.ToolbarId = srcQat.ElementID;
                    migratedWorkspace.WorkspaceQuickAccessToolbar = newQat;
                }
                else
                    migratedWorkspace.WorkspaceQuickAccessToolbar = null;
            }
            CloneWorkspaceProperties(sourceWorkspace, migratedWorkspace);
            // The workspace config is updated after all parts are cloned, and the file is marked
            // modified, so the copy is written when the file is saved.
            Owner.GetCUI().UpdateWorkspaceConfig(migratedWorkspace.Name, true, false);
            Owner.CustomizationSection.SetWorkspacesAreModified();
            return migratedWorkspace;
        }

        /// <summary>
        /// Copies One Workspace to another
        /// </summary>
        /// <param name="sourceWorkspace">The Workspace to be cloned.</param>
        /// <param name="insertBefore">The Workspace to insert before.</param>
        /// <param name="cAction">The cloning action in case of a name conflict</param>
        /// <returns>The cloned Workspace.</returns>
        public Workspace Clone(Workspace sourceWorkspace, Workspace insertBefore, ref ContainerCloneAction cAction)
        {
            // Steps run in order. The object is created or reused first, then its parts are
            // attached, then properties are copied, then the config is updated and the file is
            // marked modified.
            Workspace resultWorkspace = CloneWorkspaceObject(sourceWorkspace, insertBefore, ref cAction);
            if (resultWorkspace == null)
                return null;
            CloneWorkspaceDockableWindows(sourceWorkspace, resultWorkspace);
            CloneWorkspacePopMenu(sourceWorkspace, resultWorkspace);
            CloneWorkspaceToolbar(sourceWorkspace, resultWorkspace);
            CloneWorkspaceRibbon(sourceWorkspace, resultWorkspace);
            CloneWorkspaceQAT(sourceWorkspace, resultWorkspace);
            CloneWorkspaceProperties(sourceWorkspace, resultWorkspace);
            Owner.GetCUI().UpdateWorkspaceConfig(resultWorkspace.Name, true, false);
            Owner.CustomizationSection.SetWorkspacesAreModified();
            return resultWorkspace;
        }

        protected static bool IsEnterpriseCUI(CustomizationSection cust)
        {
            // With no host services, no file counts as the enterprise file.
            return (CustomizationSection.HostServices != null) && (cust == CustomizationSection.HostServices.EnterpriseCUIFile());
        }

        /// <summary>
        /// Returns null when insertBefore is given but is not in this collection. Callers treat
        /// that null as "nothing cloned" and stop.
        /// </summary>
        protected Workspace CloneWorkspaceObject(Workspace sourceWorkspace, Workspace insertBefore, ref ContainerCloneAction cAction)
        {
            //source is tested never null before this function is called
            int idx = -1;
            if (insertBefore != null)
            {
                idx = IndexOf(insertBefore);
                if (idx < 0)
                    return null;
            }

            bool isOrig = true;
            String BaseName = sourceWorkspace.Name;
            Workspace resultWorkspace = null;
            int counter;

            // The name check is case-insensitive, so "Drafting" and "drafting" count as a clash.
            foreach (Workspace ws in this)
            {
                if (Util.IsEqualNoCase(sourceWorkspace.Name, ws.Name))
                {//the iffy part is, what if the name of a toolbar in another menlgroup is the same as a workspace I have to copy in?
                    isOrig = false;
                    break;
                }
            }

            if (isOrig)
            {//doesn't contain the same name.  insert no problem
                // With no name clash, the new workspace is built from the name only. Its content
                // comes from the Clone* steps that follow.
                resultWorkspace = new Workspace(Owner.Parent, BaseName);
            }
            else
            {
                switch (cAction)
                {
                    case ContainerCloneAction.Rename:
                        counter = 1;
                        while (!isOrig)
                        {
                            // Each candidate name is built from the original name plus a counter,
                            // not from the previous candidate. The counter goes 1, 2, 3 until a
                            // name is free, giving the copy-of prefix plus "Work1", then "Work2"
                            // for a source named "Work".
                            BaseName = LocalAPIResources.GetString("CSTW_CopyOf") + sourceWorkspace.Name + counter;
                            isOrig = true;
                            foreach (Workspace ws in this)
                            {
                                if (Util.IsEqualNoCase(BaseName, ws.Name))
                                {
                                    isOrig = false;
                                    break;
                                }
                            }
                            ++counter;
                        }
                        resultWorkspace = new Workspace(Owner.Parent, sourceWorkspace);
                        resultWorkspace.Name = BaseName;
                        break;
                    // Replace matches names case-sensitively, unlike the clash check above. A
                    // clash found only by case therefore leaves resultWorkspace null and throws
                    // ArgumentNullException.
                    case ContainerCloneAction.Replace:
                        foreach (Workspace ws in this)
                        {
                            if (BaseName == ws.Name)
                            {
                                resultWorkspace = ws;
                                break;
                            }
                        }
                        if (resultWorkspace == null)
                            throw new System.ArgumentNullException();
                        // Replace reuses the existing workspace object and clears only its pop
                        // menus and toolbars here. Dockable windows and ribbon are reset by the
                        // later clone steps.
                        resultWorkspace.WorkspacePopMenus.Clear();
                        resultWorkspace.WorkspaceToolbars.Clear();
                        break;
                    // Check throws as soon as any name clashes, and nothing has been added at that
                    // point.
                    case ContainerCloneAction.Check:
                        throw new DuplicateContainerException();
                }
            }

            // Change 8-20-2004 -  Remove/Insert workspace to it's proper place in the method.
            if (idx > -1)
            {
                Remove(resultWorkspace);
                Insert(idx, resultWorkspace);
            }

            return resultWorkspace;
        }

        protected void CloneWorkspaceDockableWindows(Workspace sourceWorkspace, Workspace newWorkspace)
        {
            newWorkspace.DockableWindows.Clear();
            foreach (WorkspaceDockableWindow dw in sourceWorkspace.DockableWindows)
            {
                new WorkspaceDockableWindow(newWorkspace, dw);
            }
        }

        protected void CloneWorkspacePopMenu(Workspace sourceWorkspace, Workspace newWorkspace)
        {
            foreach (WorkspacePopMenu shmnu in sourceWorkspace.WorkspacePopMenus)
            {//125788 -- clone Shortcut menus as well.
                WorkspacePopMenu newShmnu = new WorkspacePopMenu(newWorkspace, shmnu);

                // The same rule as for toolbars applies: only displayed, top-level shortcut menus
                // from the source's own non-enterprise menu group are cloned and re-pointed.
                if (shmnu.Display == 1 &&
                     (sourceWorkspace.CustomizationSection != null) &&
                     (shmnu.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName) && !IsEnterpriseCUI(sourceWorkspace.CustomizationSection))
                {//The targeted menu is in the same menugroup as the containing workspace
                    PopMenu oldMenu = sourceWorkspace.CustomizationSection.getPopMenu(shmnu.PopMenuID);
                    if (oldMenu != null && oldMenu.TopLevelMenu)
                    {//the targeted menu exists... clone it to the new menu group, and adjust the shortcut name accordingly
                        PopMenu newMenu = null;
                        foreach (string alias in oldMenu.Aliases)
                        {//search for a potential cloned version of this toolbar -- don't make one if we can find one
                            newMenu = Owner.CustomizationSection.MenuGroup.PopMenus.FindPopWithAlias(alias);
                            if (newMenu != null)
                                break;
                        }
                        ContainerCloneAction act = ContainerCloneAction.Rename;
                        if (newMenu == null)
                            newMenu = Owner.CustomizationSection.MenuGroup.PopMenus.Clone(oldMenu, null, ref act);
                        newShmnu.MenuGroup = Owner.CustomizationSection.MenuGroupName;
                        newShmnu.PopMenuID = newMenu.ElementID;
                    }
                }
            }
        }

        protected void CloneWorkspaceToolbar(Workspace sourceWorkspace, Workspace newWorkspace)
        {
            foreach (WorkspaceToolbar tbar in sourceWorkspace.WorkspaceToolbars)
            {
                WorkspaceToolbar newTb = null;
                // A reference whose id contains "ID_QAT" is not re-pointed. Its buttons are copied
                // instead into a regular hidden toolbar in the target file, keyed by the new
                // workspace's ElementID.
                if (!tbar.ToolbarId.Contains("ID_QAT"))
                {
                    //	 125788 - Clone the toolbars too!
                    newTb = new WorkspaceToolbar(newWorkspace, tbar);
                    // Only displayed toolbars from the source workspace's own menu group are
                    // cloned into this file, and never those from the enterprise file. Every other
                    // reference is copied unchanged and still points at its original menu group.
                    if (tbar.Display == 1 &&
                         (sourceWorkspace.CustomizationSection != null) &&
                         (tbar.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName) && !IsEnterpriseCUI(sourceWorkspace.CustomizationSection))
                    {//The targeted toolbar is in the same menugroup as the containing workspace
                        int idx = sourceWorkspace.CustomizationSection.MenuGroup.Toolbars.IndexOf(tbar.ToolbarId);
                        Toolbar oldTb = null;
                        if (idx > -1)
                            oldTb = sourceWorkspace.CustomizationSection.MenuGroup.Toolbars[idx];
                        if (oldTb != null)
                        {//the targeted toolbar exists... clone it to the new menu group, and adjust the shortcut name accordingly
                            Toolbar newTbar = null;
                            // Searching by alias means an earlier clone of the same toolbar is
                            // reused. Importing several workspaces that share a toolbar then
                            // yields one copy instead of one per workspace.
                            foreach (string alias in oldTb.Aliases)
                            {//search for a potential cloned version of this toolbar -- don't make one if we can find one
                                newTbar = Owner.CustomizationSection.MenuGroup.Toolbars.FindToolbarWithAlias(alias);
                                if (newTbar != null)
                                    break;
                            }
                            // Clones made here always use Rename, so a toolbar name clash never
                            // throws or overwrites an existing toolbar.
                            ContainerCloneAction act = ContainerCloneAction.Rename;
                            if (newTbar == null)
                                newTbar = Owner.CustomizationSection.MenuGroup.Toolbars.Clone(oldTb, null, ref act);
                            newTb.MenuGroup = Owner.CustomizationSection.MenuGroupName;
                            newTb.ToolbarId = newTbar.ElementID;
                        }
                    }
                }
                else
                {
                    //Take a copy of the target QAT toolbar, and cast it onto the target cui file as a regular toolbar
                    string newToolbarId = "ID_QAT" + newWorkspace.ElementID;
                    Toolbar newTb2 = null;
                    CustomizationSection cust = Owner.CustomizationSection;
                    newTb2 = cust.getToolbar(newToolbarId);
                    if (newTb2 == null)
                    {
                        newTb2 = new Toolbar(cust.MenuGroup);
                        newTb2.Name = LocalAPIResources.GetString("TV_QAT");
                        newTb2.ElementID = newToolbarId;
                        newTb2.Aliases.Clear();
                        newTb2.Aliases.Add("AC_QUICK_ACCESS_TOOLBAR_" + newWorkspace.ElementID);
                        newTb2.ToolbarVisible = ToolbarVisible.hide;
                        cust.CustomizationSection.MenuGroup.Toolbars.Add(newTb2);
                    }
                    if (newTb2 != null)
                    {//this will trigger the tb to be added to the workspace toolbars collection.
                        cust.CreateWSToolbar(newWorkspace, newTb2, cust);

                        //this will show the data in the toolbar -culled from the qat toolbar
                        tbar.Display = 1;

                        //Copy the toolbar items from the regular toolbar to the newly created toolbar
                        //these are AcadButtons mostly, but muenus may appear
                        Toolbar stb = tbar.CustomizationSection.getToolbar(tbar.ToolbarId);
                        if (stb != null)
                        {
                            // Only ToolbarButton items are copied. Flyouts and controls in the
                            // source toolbar are skipped, and each copied button is placed at its
                            // original index i.
                            for (int i = 0; i < stb.ToolbarItems.Count; ++i)
                            {
                                ToolbarItemBase toolbarItemBase = stb.ToolbarItems[i];
                                if (toolbarItemBase != null && toolbarItemBase is ToolbarButton)
                                {
                                    new ToolbarButton(toolbarItemBase as ToolbarButton, newTb2, i);
                                }
                            }
                        }
                    }
                }
            }
        }
        protected void CloneWorkspaceRibbon(Workspace sourceWorkspace, Workspace newWorkspace)
        {
            // The new ribbon root is cleared first, so a workspace reused through Replace does not
            // keep its old tabs.
            WSRibbonRoot sourceWorkspaceRibbonRoot = sourceWorkspace.WorkspaceRibbonRoot;
            WSRibbonRoot newWorkspaceRibbonRoot = newWorkspace.WorkspaceRibbonRoot;

            newWorkspaceRibbonRoot.Clear();

            foreach (WSRibbonTabSourceReference tab in sourceWorkspaceRibbonRoot.WorkspaceTabs)
            {
                WSRibbonTabSourceReference tabRef = null;
                if ((sourceWorkspace.CustomizationSection != null) &&
                     (tab.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName) && !IsEnterpriseCUI(sourceWorkspace.CustomizationSection))
                {//The targeted toolbar is in the same menugroup as the containing workspace
                    // A reference that is dropped by the continue below is still constructed
                    // against newWorkspaceRibbonRoot here. Its constructor alone does not place it
                    // in WorkspaceTabs; only the Add at the end of the loop does.
                    tabRef = new WSRibbonTabSourceReference(newWorkspaceRibbonRoot);

                    RibbonTabSource oldTab = tab.TabSource;
                    if (oldTab == null)
                    {
                        oldTab = sourceWorkspace.CustomizationSection.MenuGroup.RibbonRoot.FindTab(tab.TabId);
                    }

                    // When the tab source cannot be found, the reference is skipped and never
                    // added to the new workspace.
                    if (oldTab == null)
                        continue;

                    RibbonTabSource newTab = null;
                    foreach (string alias in oldTab.Aliases)
                    {//search for a potential cloned version of this toolbar -- don't make one if we can find one
                        RibbonTabSource tempTabSource = Owner.CustomizationSection.MenuGroup.RibbonRoot.FindTabWithAlias(alias);
                        // An alias match is accepted only when the panel counts agree. Otherwise
                        // the search goes on to the next alias or falls through to cloning.
                        if ((tempTabSource != null) && (tempTabSource.Items.Count == oldTab.Items.Count))
                        {
                            newTab = tempTabSource;
                            break;
                        }
                    }
                    bool createNewTab = false;
                    ContainerCloneAction cloneAction = ContainerCloneAction.Rename;
                    if (newTab == null)
                    {
                        // A tab is cloned only when no tab reached through one of its aliases has
                        // the same item count. Without that count check, a reused tab with fewer
                        // panels could not be indexed panel by panel below.
                        newTab = Owner.CustomizationSection.MenuGroup.RibbonRoot.RibbonTabSources.Clone(oldTab, (CustomizationElement)null, ref cloneAction) as RibbonTabSource;
                        createNewTab = true;
                    }                    

                    tabRef.CopyFrom(tab);                    
                    tabRef.MenuGroup = Owner.CustomizationSection.MenuGroupName;
                    tabRef.TabSource = newTab;
                    tabRef.TabId = newTab.ElementID;

                    // Panel ids are remapped only for a freshly cloned tab. This pairing assumes
                    // the clone keeps the source tab's panel order and count, so item i of oldTab
                    // matches item i of newTab.
                    if (createNewTab)
                    {
                        // If here then we just created a new copy of a tabSource, so we need to
                        // update the tabSourceIds in the workspace

                        // Build a dictionary of the ids of the new tabSource panels 
                        StringDictionary panelIdMap = new StringDictionary();
                        for (int i = 0; i < oldTab.Items.Count; ++i)
                        {
                            string oldId = oldTab.Items[i].PanelId;
                            string newPanelId = newTab.Items[i].PanelId;
                            // Only ids that actually changed go into the map. Panel references
                            // whose ids stayed the same are left untouched by the loop below.
                            if (string.CompareOrdinal(oldId, newPanelId) != 0)
                            {
                                panelIdMap[oldId] = newPanelId;
                            }
                        }

                        // Go through the list of panels in the workspace and update their tabSourceIds
                        // with the new ids of the cloned panels if necessary
                        foreach (WSRibbonPanelSourceReference panel in tabRef.Panels)
                        {
                            if (panelIdMap.ContainsKey(panel.PanelId))
                            {
                                panel.PanelId = panelIdMap[panel.PanelId];
                            }
                        }
                    }
                }
                else
                {// just make an exact copy of the workspaceTab to the newWorkspaceRibbonRoot
                    tabRef = new WSRibbonTabSourceReference(newWorkspaceRibbonRoot);
                    tabRef.CopyFrom(tab);
                    // NOTE: We want to use tab.TabId here instead of the tabSource coming from the new workspace
                    // we're trying to match the OLD workspace as much as possible
                }
                // Have to force this to avoid the CUI loader's duplicate/invalid tab detection
                newWorkspaceRibbonRoot.WorkspaceTabs.Add(tabRef);
            }
        }
        protected void CloneWorkspaceQAT(Workspace sourceWorkspace, Workspace newWorkspace)
        {
            if (sourceWorkspace.WorkspaceQuickAccessToolbar == null)
                newWorkspace.WorkspaceQuickAccessToolbar = null;
            else
            {
                // The new QAT reference copies the source's values. It is re-pointed only when the
                // QAT belongs to the source's own non-enterprise menu group and exists there.
                WorkspaceQuickAccessToolbar newQatRef = new WorkspaceQuickAccessToolbar(newWorkspace, sourceWorkspace.WorkspaceQuickAccessToolbar);

                if ((sourceWorkspace.CustomizationSection != null) &&
                     (sourceWorkspace.WorkspaceQuickAccessToolbar.MenuGroup == sourceWorkspace.CustomizationSection.MenuGroupName) && !IsEnterpriseCUI(sourceWorkspace.CustomizationSection))
                {//The targeted QAT is in the same menugroup as the containing workspace
                    int idx = sourceWorkspace.CustomizationSection.MenuGroup.QuickAccessToolbars.IndexOf(sourceWorkspace.WorkspaceQuickAccessToolbar.ToolbarId);
                    QuickAccessToolbar oldTb = null;
                    if (idx > -1)
                        oldTb = sourceWorkspace.CustomizationSection.MenuGroup.QuickAccessToolbars[idx];
                    if (oldTb != null)
                    {//the targeted toolbar exists... clone it to the new menu group, and adjust the shortcut name accordingly
                        QuickAccessToolbar newQat = null;
                        foreach (string alias in oldTb.Aliases)
                        {//search for a potential cloned version of this toolbar -- don't make one if we can find one
                            newQat = Owner.CustomizationSection.MenuGroup.QuickAccessToolbars.FindToolbarWithAlias(alias);
                            if (newQat != null)
                                break;
                        }
                        ContainerCloneAction action = ContainerCloneAction.Rename;
                        if (newQat == null)
                            newQat = Owner.CustomizationSection.MenuGroup.QuickAccessToolbars.CloneQuickAccessToolbar(oldTb, null, ref action);
                        newQatRef.MenuGroup = Owner.CustomizationSection.MenuGroupName;
                        newQatRef.ToolbarId = newQat.ElementID;
                    }
                }
            }
        }
        protected void CloneWorkspaceProperties(Workspace sourceWorkspace, Workspace newWorkspace)
        {
            // These are plain property copies made after the structural clone, so they overwrite
            // values on a workspace reused through Replace.
            newWorkspace.ScreenMenus = sourceWorkspace.ScreenMenus;
            newWorkspace.ScrollBars = sourceWorkspace.ScrollBars;
            newWorkspace.LayoutModelTabs = sourceWorkspace.LayoutModelTabs;
            newWorkspace.StartOn = sourceWorkspace.StartOn;
            newWorkspace.StatusBar = sourceWorkspace.StatusBar;
            newWorkspace.NavigationBar = sourceWorkspace.NavigationBar;
            newWorkspace.MenuBar = sourceWorkspace.MenuBar;
            newWorkspace.Description = sourceWorkspace.Description;
            newWorkspace.Script = sourceWorkspace.Script;
        }
        #endregion
    }

    [XmlType]
    public class WorkspaceToolbarCollection : CustomizationCollection
    {
        #region Properties
        /// <summary>
        /// Retrieves the Owning workspace
        /// </summary>
        public Workspace Owner
        {
            get { return (Workspace)base.Owner; }
            set { base.Owner = value; }
        }
        #endregion
        #region Constructors

        internal WorkspaceToolbarCollection()
            : base(null)
        {
        }

        internal WorkspaceToolbarCollection(Workspace owner)
            : base(owner)
        {
        }
        #endregion
        #region Methods

        public WorkspaceToolbar FindWorkspaceToolbar(string toolbarElementId, string menuGroup)
        {
            foreach (WorkspaceToolbar wsToolbar in List)
            {
                // Both the menu group and the toolbar id are compared case-insensitively, and the
                // first match is returned.
                if (Util.IsEqualNoCase(wsToolbar.MenuGroup, menuGroup) && Util.IsEqualNoCase(wsToolbar.ToolbarId, toolbarElementId))
                {
                    return wsToolbar;
                }
            }
            return null;
        }

        #region Internal

        internal override void PostProcessCollection(CustomizationElement ws)
        {
            base.PostProcessCollection((Workspace)ws);
            foreach (Object o in List)
                ((WorkspaceToolbar)o).PostProcess(ws);
        }

        protected override void OnValidate(Object value)
        {
            base.OnValidate(value);
            if (!(value is WorkspaceToolbar))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
        #endregion

        /// <summary>
        /// Adds a workspaceToolbar to the menu group workspaceToolbars.
        /// </summary>
        /// <param name="workspaceToolbar">The workspaceToolbar to add.</param>
        public void Add(WorkspaceToolbar workspaceToolbar)
        {
            // Duplicates are rejected by reference only when not parsing.
            if (!CustomizationSection.IsParsing && Contains(workspaceToolbar))
                return;
            OnInsert(List.Count, workspaceToolbar);
            List.Add(workspaceToolbar);
        }
        /// <summary>
        /// Remove an workspaceToolbar from this menu group using an index.
        /// </summary>
        /// <param name="index">The index of the workspaceToolbar to remove from the collection.</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }
        /// <summary>
        /// Remove a workspaceToolbar from this menu group.
        /// </summary>
        /// <param name="workspaceToolbar">The workspaceToolbar to remove from the collection.</param>
        public void Remove(WorkspaceToolbar workspaceToolbar)
        {
            if (List.Contains(workspaceToolbar))
                List.Remove(workspaceToolbar);
        }
        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <value>The element at the specified index.</value>
        public WorkspaceToolbar this[int index]
        {
            get { return (WorkspaceToolbar)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Inserts an item into the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted. </param>
        /// <param name="value">The workspaceToolbar to insert.</param>
        public void Insert(int index, WorkspaceToolbar value)
        {
            List.Insert(index, value);
        }
        /// <summary>
        /// Gets the index in the collection of the specified workspaceToolbar.
        /// </summary>
        /// <param name="value">The workspaceToolbar to locate.</param>
        /// <returns>The zero-based index of the workspaceToolbar,if found; otherwise, -1.</returns>
        public int IndexOf(WorkspaceToolbar value)
        {
            return List.IndexOf(value);
        }
        /// <summary>
        /// Determines whether a workspaceToolbar is in the collection.
        /// </summary>
        /// <param name="value">The workspaceToolbar to locate in the collection.</param>
        /// <returns>true if value is found in the collection; otherwise false.</returns>
        public bool Contains(WorkspaceToolbar value)
        {
            return List.Contains(value);
        }
        /// <summary>
        /// Copies the WorkspaceToolbar to a one-dimensional Array, starting at the specified index e array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(WorkspaceToolbar[] array, int index)
        {
            List.CopyTo(array, index);
        }
        #endregion
    }

    public class ToolbarItemCollection : CustomizationCollection
    {
        #region Constructors

        public ToolbarItemCollection(CustomizationElement owner)
            : base(owner)
        {
        }
        #endregion

        #region Methods
        protected override void OnValidate(Object value)
        {
            base.OnValidate(value);
            if (!(value is ToolbarItemBase))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
        /// <summary>
        /// Adds a toolbarItem to the fly-out's toolbar item collection.
        /// </summary>
        /// <param name="toolbarItem">The toolbarItem to add.</param>
        public void Add(ToolbarItemBase toolbarItem)
        {
            // Duplicates are rejected by reference only when not parsing.
            if (!CustomizationSection.IsParsing && Contains(toolbarItem))
                return;
            OnInsert(List.Count, toolbarItem);
            List.Add(toolbarItem);
        }
        /// <summary>
        /// Remove an toolbarItem from this fly-out using an index.
        /// </summary>
        /// <param name="index">The index of the toolbarItem to remove from the collection.</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }
        /// <summary>
        /// Remove a toolbarItem from this fly-out.
        /// </summary>
        /// <param name="element">The toolbarItemBase to remove from the collection.</param>
        public void Remove(ToolbarItemBase element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }
        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <value>The element at the specified index.</value>
        public ToolbarItemBase this[int index]
        {
            get { return (ToolbarItemBase)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Inserts an item into the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted. </param>
        /// <param name="value">The toolbarItem to insert.</param>
        public void Insert(int index, ToolbarItemBase value)
        {
            List.Insert(index, value);
        }
        /// <summary>
        /// Gets the index in the collection of the specified toolbarItem.
        /// </summary>
        /// <param name="value">The toolbarItem to locate.</param>
        /// <returns>The zero-based index of the toolbarItem,if found; otherwise, -1.</returns>
        public int IndexOf(ToolbarItemBase value)
        {
            return List.IndexOf(value);
        }
        /// <summary>
        /// Determines whether a toolbarItem is in the collection.
        /// </summary>
        /// <param name="value">The toolbarItem to locate in the collection.</param>
        /// <returns>true if value is found in the collection; otherwise false.</returns>
        public bool Contains(ToolbarItemBase value)
        {
            return List.Contains(value);
        }
        /// <summary>
        /// Copies the ToolbarItemBase to a one-dimensional Array, starting at the specified index e array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(ToolbarItemBase[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public ToolbarItemBase Clone(ToolbarItemBase sourceMenuItem, ToolbarItemBase insertBefore)
        {
            int idx = -1;
            ToolbarItemBase newMenuItem = null;
            if (insertBefore != null)
            {
                idx = IndexOf(insertBefore);
            }

            if (sourceMenuItem is ToolbarButton)
            {
                // When insertBefore is not found, idx is -1, which is passed the same way as when
                // no insertBefore is given. Item types other than the three listed return null
                // without marking the collection modified.
                newMenuItem = new ToolbarButton((ToolbarButton)sourceMenuItem, (Toolbar)Owner, idx);
            }
            else if (sourceMenuItem is ToolbarFlyout)
            {
                newMenuItem = new ToolbarFlyout((ToolbarFlyout)sourceMenuItem, (Toolbar)Owner, idx);
            }
            else if (sourceMenuItem is ToolbarControl)
            {
                newMenuItem = new ToolbarControl((ToolbarControl)sourceMenuItem, (Toolbar)Owner, idx);
            }

            if (newMenuItem != null)
                OnModified();

            return newMenuItem;
        }

        #endregion
    }

    public class ImageMenuItemCollection : CustomizationCollection
    {
        #region Properties

        protected ImageMenu Owner
        {
            get { return base.Owner as ImageMenu; }
        }
        #endregion
        #region Constructors

        internal ImageMenuItemCollection(CustomizationElement owner)
            : base(owner)
        {
        }
        internal ImageMenuItemCollection(CustomizationElement owner, CustomizationCollection nodes)
            : base(owner)
        {
            // The items are added through List directly, so OnInsert, duplicate checks and
            // OnModified are not triggered by the constructor.
            foreach (ImageMenuItem item in nodes)
                List.Add(item);
        }
        #endregion

        #region Methods
        protected override void OnValidate(Object value)
        {
            base.OnValidate(value);
            if (!(value is ImageMenuItem))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }

        /// <summary>
        /// Adds a imageItem to the collection.
        /// </summary>
        /// <param name="imageMenuItem">The image item to add</param>
        public void Add(ImageMenuItem imageMenuItem)
        {
            // Duplicates are rejected by reference only when not parsing.
            if (!CustomizationSection.IsParsing && Contains(imageMenuItem))
                return;
            OnInsert(List.Count, imageMenuItem);
            List.Add(imageMenuItem);
        }
        /// <summary>
        /// Remove an imageMenuItem from the collection using an index.
        /// </summary>
        /// <param name="index">The index of the imageMenuItem to remove from the collection.</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }
        /// <summary>
        /// Remove a imageMenuItem from this menu group.
        /// </summary>
        /// <param name="element">The ImageMenuItem to remove from the collection.</param>
        public void Remove(ImageMenuItem element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }
        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <value>The element at the specified index.</value>
        public ImageMenuItem this[int index]
        {
            get { return (ImageMenuItem)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Inserts an item into the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted. </param>
        /// <param name="value">The imageMenuItem to insert.</param>
        public void Insert(int index, ImageMenuItem value)
        {
            List.Insert(index, value);
        }
        /// <summary>
        /// Gets the index in the collection of the specified imageMenuItem.
        /// </summary>
        /// <param name="value">The imageMenuItem to locate.</param>
        /// <returns>The zero-based index of the imageMenuItem,if found; otherwise, -1.</returns>
        public int IndexOf(ImageMenuItem value)
        {
            return List.IndexOf(value);
        }
        /// <summary>
        /// Determines whether a imageMenuItem is in the collection.
        /// </summary>
        /// <param name="value">The imageMenuItem to locate in the collection.</param>
        /// <returns>true if value is found in the collection; otherwise false.</returns>
        public bool Contains(ImageMenuItem value)
        {
            return List.Contains(value);
        }
        /// <summary>
        /// Copies the ImageMenuItem to a one-dimensional Array, starting at the specified index e array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(ImageMenuItem[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public ImageMenuItem Clone(ImageMenuItem sourceMenuItem, ImageMenuItem insertBefore)
        {
            int idx = -1;
            ImageMenuItem newMenuItem = null;
            // Unlike the toolbar item clone, a missing insertBefore produces no item and returns
            // null.
            if (insertBefore != null)
            {
                idx = IndexOf(insertBefore);
                if (idx != -1)
                {
                    newMenuItem = new ImageMenuItem(Owner, sourceMenuItem, idx);
                }
            }
            else
            {
                newMenuItem = new ImageMenuItem(Owner, sourceMenuItem, -1);
            }
            if (newMenuItem != null)
                OnModified();
            return newMenuItem;
        }

        #endregion
    }

    public class ImageMenuCollection : MenuGroupItemsCollection
    {
        #region Constructors

        internal ImageMenuCollection()
            : base(null)
        {
        }
        internal ImageMenuCollection(MenuGroup owner)
            : base(owner)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds an imageMenu to the imageMenu collection.
        /// </summary>
        /// <param name="imageMenu">The imageMenu to add.</param>
        public void Add(ImageMenu imageMenu)
        {
            // Unlike the other collections, Add here calls neither OnInsert nor a duplicate check.
            List.Add(imageMenu);
        }
        /// <summary>
        /// Remove an imageMenu from this menu group using an index.
        /// </summary>
        /// <param name="index">The index of the ImageMenu to remove from the collection.</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }
        /// <summary>
        /// Remove an imageMenu from this menu group.
        /// </summary>
        /// <param name="element">The ImageMenu to remove from the collection.</param>
        public void Remove(ImageMenu element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }
        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <value>The element at the specified index.</value>
        public new ImageMenu this[int index]
        {
            get { return (ImageMenu)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Inserts an item into the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted. </param>
        /// <param name="value">The ImageMenu to insert.</param>
        public void Insert(int index, ImageMenu value)
        {
            List.Insert(index, value);
        }
        /// <summary>
        /// Gets the index in the collection of the specified imageMenu.
        /// </summary>
        /// <param name="value">The Image Menu to locate.</param>
        /// <returns>The zero-based index of the Image Menu,if found; otherwise, -1.</returns>
        public int IndexOf(ImageMenu value)
        {
            return List.IndexOf(value);
        }
        /// <summary>
        /// Determines whether a imageMenu is in the collection.
        /// </summary>
        /// <param name="value">The imageMenu to locate in the collection.</param>
        /// <returns>true if value is found in the collection; otherwise false.</returns>
        public bool Contains(ImageMenu value)
        {
            return List.Contains(value);
        }
        /// <summary>
        /// Copies the ImageMenu to a one-dimensional Array, starting at the specified index e array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(ImageMenu[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            ImageMenu imageMenu = source as ImageMenu;
            ImageMenu insertHere = insertBefore as ImageMenu;
            if (imageMenu == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            return Clone(imageMenu, insertHere, ref action);
        }

        public ImageMenu Clone(ImageMenu sourceImageMenu, ImageMenu insertBefore, ref ContainerCloneAction cAction)
        {
            int idx = -1;
            if (insertBefore != null)
                idx = IndexOf(insertBefore);

            bool isOrig = true;
            String BaseName = sourceImageMenu.DialogTitle;
            String BaseTitle;

            // Title clashes are compared case-sensitively.
            foreach (ImageMenu m in this)
            {
                if (BaseName == m.DialogTitle)
                {
                    isOrig = false;
                    break;
                }
            }
            BaseTitle = sourceImageMenu.DialogTitle;
            ImageMenu resultMenu = null;
            if (isOrig)
            {
                resultMenu = new ImageMenu(sourceImageMenu, Owner, idx);
                resultMenu.DialogTitle = BaseTitle;
            }
            else
            {
                switch (cAction)
                {
                    case ContainerCloneAction.Rename:
                        // The copy-of prefix is added once, and the counter is appended to that
                        // prefixed name: prefix + "Menu" + 1, 2, and so on.
                        BaseName = LocalAPIResources.GetString("CSTW_CopyOf") + BaseName;
                        int counter = 1;
                        while (!isOrig)
                        {
                            BaseTitle = BaseName + counter;
                            isOrig = true;
                            foreach (ImageMenu m in this)
                            {
                                if (BaseTitle == m.DialogTitle)
                                {
                                    isOrig = false;
                                    break;
                                }
                            }
                            ++counter;
                        }
                        resultMenu = new ImageMenu(sourceImageMenu, Owner, idx);
                        resultMenu.DialogTitle = BaseTitle;
                        break;
                    case ContainerCloneAction.Replace:
                        foreach (ImageMenu m in this)
                        {
                            if (BaseTitle == m.DialogTitle)
                            {
                                resultMenu = m;
                                break;
                            }
                        }
                        if (resultMenu == null)
                            throw new System.ArgumentNullException();
                        // Replace overwrites the existing menu in place. Source items are still
                        // cloned onto it below, so its items may be added to rather than replaced,
                        // depending on what Replace does.
                        resultMenu.Replace(sourceImageMenu);
                        break;
                    case ContainerCloneAction.Check:
                        throw new DuplicateContainerException();
                }
            }
            if (resultMenu != null)
            {
                // Sub-items are cloned after the menu exists, in source order, each appended at
                // the end.
                foreach (ImageMenuItem subItem in sourceImageMenu.ImageMenuItems)
                {
                    resultMenu.ImageMenuItems.Clone(subItem, null);
                }
            }
            return resultMenu;
        }

        #region Internal

        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);
            foreach (Object o in List)
                ((ImageMenu)o).PostProcess(owner);
        }
        #endregion
        #endregion
    }

    public class ScreenMenuItemCollection : CustomizationCollection
    {
        #region Properties

        protected ScreenMenu Owner
        {
            get { return base.Owner as ScreenMenu; }
        }
        #endregion

        #region Constructors

        internal ScreenMenuItemCollection(CustomizationElement owner)
            : base(owner)
        {
        }
        internal ScreenMenuItemCollection(CustomizationElement owner, CustomizationCollection nodes)
            : base(owner)
        {
            // The items are added through List directly, so neither duplicate checks nor OnInsert
            // run.
            foreach (ScreenMenuItem item in nodes)
                List.Add(item);
        }

        #endregion

        #region Methods
        protected override void OnValidate(Object value)
        {
            base.OnValidate(value);
            if (!(value is ScreenMenuItem))
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
        }
        /// <summary>
        /// Adds a screenItem to the screen menu collection.
        /// </summary>
        /// <param name="screenMenuItem">The item to add</param>
        public void Add(ScreenMenuItem screenMenuItem)
        {
            // Duplicates are rejected by reference only when not parsing.
            if (!CustomizationSection.IsParsing && Contains(screenMenuItem))
                return;
            OnInsert(List.Count, screenMenuItem);
            List.Add(screenMenuItem);
        }
        /// <summary>
        /// Remove an screenMenuItem from the collection using an index.
        /// </summary>
        /// <param name="index">The index of the ScreenMenuItem to remove from the collection.</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }
        /// <summary>
        /// Remove a screenMenuItem from this collection.
        /// </summary>
        /// <param name="element">The ScreenMenuItem to remove from the collection.</param>
        public void Remove(ScreenMenuItem element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }
        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <value>The element at the specified index.</value>
        public ScreenMenuItem this[int index]
        {
            get { return (ScreenMenuItem)List[index]; }
            set { List[index] = value; }
        }
        /// <summary>
        /// Inserts an item into the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted. </param>
        /// <param name="value">The ScreenMenuItem to insert.</param>
        public void Insert(int index, ScreenMenuItem value)
        {
            List.Insert(index, value);
        }
        /// <summary>
        /// Gets the index in the collection of the specified ScreenMenuItem.
        /// </summary>
        /// <param name="value">The ScreenMenuItem to locate.</param>
        /// <returns>The zero-based index of the screenMenuItem,if found; otherwise, -1.</returns>
        public int IndexOf(ScreenMenuItem value)
        {
            return List.IndexOf(value);
        }
        /// <summary>
        /// Determines whether a screenMenuItem is in the collection.
        /// </summary>
        /// <param name="value">The screenMenuItem to locate in the collection.</param>
        /// <returns>true if value is found in the collection; otherwise false.</returns>
        public bool Contains(ScreenMenuItem value)
        {
            return List.Contains(value);
        }
        /// <summary>
        /// Copies the ScreenMenuItem to a one-dimensional Array, starting at the specified index e array.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(ScreenMenuItem[] array, int index)
        {
            List.CopyTo(array, index);
        }

        public ScreenMenuItem Clone(ScreenMenuItem sourceMenuItem, ScreenMenuItem insertBefore)
        {
            int idx = -1;
            ScreenMenuItem newMenuItem = null;
            if (insertBefore != null)
            {
                idx = IndexOf(insertBefore);
                // A missing insertBefore yields null and no modification, rather than an append.
                if (idx != -1)
                {
                    newMenuItem = new ScreenMenuItem(Owner, sourceMenuItem, idx);
                }
            }
            else
            {
                newMenuItem = new ScreenMenuItem(Owner, sourceMenuItem, -1);
            }
            if (newMenuItem != null)
                OnModified();
            return newMenuItem;
        }

        /// <summary>
        /// Removes screen menu items that fall between two indices, inclusive
        /// </summary>
        /// <param name="startIndex">The index of the first screen menu item to remove</param>
        /// <param name="endIndex">The index of the las screen menu item to remove</param>
        public void RemoveRange(int startIndex, int endIndex)
        {
            // ok, sometimes is simpler to repeat yourself
            int start, end;
            // The bounds may be given in either order; RemoveRange(4, 2) and RemoveRange(2, 4)
            // both remove items 2 through 4.
            if (startIndex > endIndex)
            {
                start = endIndex;
                end = startIndex;
            }
            else
            {
                start = startIndex;
                end = endIndex;
            }
            // Indices are clamped to the list, so a range reaching past either end removes only
            // the items that exist. It walks downward so each RemoveAt leaves the lower indices
            // still to be removed unshifted. Example: with 5 items, RemoveRange(3, 10) removes
            // indices 4 and 3, and RemoveRange(7, 9) removes nothing.
            for (var i = Math.Min(end, List.Count - 1); i >= Math.Max(start, 0); --i)
                List.RemoveAt(i);

        }
        #endregion
    }
}
