#pragma warning disable 1591
namespace Autodesk.AutoCAD.Customization {

    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;
    using System;
    using System.Xml.Schema;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.IO;
    using System.Windows;
    
    
    internal class CuiSerializationWriter : System.Xml.Serialization.XmlSerializationWriter {
        internal bool _writingObjectTypeWithSubtypes = false;
        public bool WriteFullContents { get; set; }
        public CuiSerializationWriter(bool menuPackageIO)
        {
            WriteFullContents = !menuPackageIO;
        }

        public void Write_GenericRootElement(object o, string rootElemName) 
        {    
            WriteStartDocument();

            // This try-catch block serves the only purpose its protecting the rest of the code from failing.
            try
            { 
                Writer.WriteComment(LocalAPIResources.GetString("Cui_edit_warning"));
            } 
            catch(System.IO.IOException) 
            { 
                System.Text.StringBuilder sb = new System.Text.StringBuilder(420);
                sb.AppendLine("Warning! Do not edit the contents of this file.");
                sb.AppendLine("If you attempt to edit this file using an XML editor, you could lose");
                sb.AppendLine("customization and migration functionality. If you need to change");
                sb.AppendLine("information in the customization file, use the Customize User Interface");
                sb.AppendLine("dialog in the product.");
                sb.AppendLine("To access the Customize User  dialog, click the Tools menu,");
                sb.AppendLine("Customization panel, User Interface button, or enter CUI on the command line.");
                
                Writer.WriteComment(sb.ToString()); 
            }

            if ((o == null)) {
                WriteEmptyTag(global::Autodesk.AutoCAD.Customization.CUIParser.id_CustSection, null);
                return;
            }
            TopLevelElement();
            if (((o is CustomizationSection) 
                        || (rootElemName == null))) {
                 this.Write1_CustSection(global::Autodesk.AutoCAD.Customization.CUIParser.id_CustSection, null, ((CustomizationSection)(o)), false, false);
                return;
            }
            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_WorkspaceRoot))
            {
                Write8_WorkspaceRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_WorkspaceRoot, null, ((WorkspaceCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_MenuGroup))
            {
                Write23_MenuGroup(global::Autodesk.AutoCAD.Customization.CUIParser.id_MenuGroup, null, ((MenuGroup)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_AcceleratorRoot)) {
                 this.Write30_AcceleratorRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_AcceleratorRoot, null, ((AcceleratorCollection)(o)), false, false);
                return;
            }
            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_OverrideRoot)) {
                 this.Write37_OverrideRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_OverrideRoot, null, ((TemporaryOverrideCollection)(o)), false, false);
                return;
            }
            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_MouseButtonRoot)) {
                 this.Write41_ButtonRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_MouseButtonRoot, null, ((ButtonGroupCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_DigitizerButtonRoot)) {
                 this.Write41_ButtonRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_DigitizerButtonRoot, null, ((ButtonGroupCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_PopMenuRoot)) {
                 this.Write44_PopMenuRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_PopMenuRoot, null, ((PopMenuCollection)(o)), false, false);
                return;
            }
            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_ToolbarRoot)) {
                 this.Write48_ToolbarRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_ToolbarRoot, null, ((ToolbarCollection)(o)), false, false);
                return;
            }
            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_ScreenMenuRoot)) {
                 this.Write55_ScreenMenuRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_ScreenMenuRoot, null, ((ScreenMenuCollection)(o)), false, false);
                return;
            }
            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_ImageMenuRoot)) {
                 this.Write58_ImageMenuRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_ImageMenuRoot, null, ((ImageMenuCollection)(o)), false, false);
                return;
            }
            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_TabletMenuRoot)) {
                 this.Write61_TabletMenuRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_TabletMenuRoot, null, ((TabletMenuCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_DoubleClickRoot))
            {
                Write_DoubleClickRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_DoubleClickRoot, null, ((DoubleClickCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_ToolPanelRoot))
            {
                Write_ToolPanelRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_ToolPanelRoot, null, ((ToolPanelCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_PanelSetRoot))
            {
                Write_PanelSetRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_PanelSetRoot, null, ((PanelSetCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_QuickPropertiesRoot))
            {
                Write_QuickPropertiesRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_QuickPropertiesRoot, null, ((ObjectTypeCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_RolloverTooltipRoot))
            {
                Write_QuickPropertiesRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_RolloverTooltipRoot, null, ((ObjectTypeCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_RibbonRoot))
            {
                Write_RibbonRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_RibbonRoot, ((RibbonRoot)(o)));
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_QuickAccessToolbarRoot))
            {
                Write_QuickAccessToolbarRoot(global::Autodesk.AutoCAD.Customization.CUIParser.id_QuickAccessToolbarRoot, null, ((QuickAccessToolbarCollection)(o)), false, false);
                return;
            }

            if ((rootElemName == global::Autodesk.AutoCAD.Customization.CUIParser.id_LSPFiles))
            {
                Write_LSPFiles(global::Autodesk.AutoCAD.Customization.CUIParser.id_LSPFiles, null, ((LspFileCollection)(o)), false, false);
                return;
            }

            throw CreateUnknownTypeException(o);
        }

        private void Write1_CustSection(string n, string ns, global::Autodesk.AutoCAD.Customization.CustomizationSection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.CustomizationSection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"CustSection", null);
            Write3_FileVersion(@"FileVersion", null, ((global::Autodesk.AutoCAD.Customization.FileVersion)((FileVersion)o.FileVersionInternal)), false, false);
            this.Write5_Header(@"Header", null, o.HeaderSection, false, false);
            if (WriteFullContents)
            {
                 this.Write23_MenuGroup(@"MenuGroup", null, o.MenuGroup, false, false);
            }
            WriteEndElement(o);
        }

        private void Write3_Revision(string n, string ns, global::Autodesk.AutoCAD.Customization.Revision o, bool isNullable, bool needType) {
            if (((object)o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.Revision)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ModifiedRev", null);
            WriteAttribute(@"MajorVersion", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.SerializedMajorVersion))));
            WriteAttribute(@"MinorVersion", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.SerializedMinorVersion))));
            WriteAttribute(@"UserVersion", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.SerializedUserVersion))));
            if ((o.SerializedUpdateVersion != 0)) WriteAttribute(@"UpdateVersion", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.SerializedUpdateVersion))));
            if ((o.SerializedUpdateType != default(global::Autodesk.AutoCAD.Customization.UpdateType))) WriteAttribute(@"UpdateType", "", o.SerializedUpdateType.ToString());
            if (!global::System.String.IsNullOrEmpty(o.SerializedUpdateSource)) WriteAttribute(@"UpdateSource", @"", ((global::System.String)(o.SerializedUpdateSource)));
            WriteEndElement(o);
        }

        private void Write3_FileVersion(string n, string ns, global::Autodesk.AutoCAD.Customization.FileVersion o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.FileVersion)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"FileVersion", null);
            WriteAttribute(@"MajorVersion", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.SerializedMajorVersion))));
            WriteAttribute(@"MinorVersion", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.SerializedMinorVersion))));
            WriteAttribute(@"IncrementalVersion", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.SerializedIncrementalVersion))));
            WriteAttribute(@"UserVersion", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.SerializedUserVersion))));
            WriteEndElement(o);
        }

        private void Write5_Header(string n, string ns, global::Autodesk.AutoCAD.Customization.HeaderSection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.HeaderSection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Header", null);
            if ((o.FileReferences != null)) {
                 this.Write_FileReferences(@"FileReferences", null, ((global::Autodesk.AutoCAD.Customization.FileReferences)(o.FileReferences == null ? null : ((global::Autodesk.AutoCAD.Customization.FileReferences)(o.FileReferences)))), false, false);
            }
            this.Write6_CommonConfiguration(@"CommonConfiguration", null, ((global::Autodesk.AutoCAD.Customization.CommonConfiguration)(o.CommonConfiguration == null ? null : ((global::Autodesk.AutoCAD.Customization.CommonConfiguration)(o.CommonConfiguration)))), false, false);

            if (this.WriteFullContents)
            {
                this.Write8_WorkspaceRoot(@"WorkspaceRoot", null, o.Workspaces, false, false);
            }
            WriteEndElement(o);
        }
        
        private void Write_FileReferences(string n, string ns, global::Autodesk.AutoCAD.Customization.FileReferences o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.FileReferences)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"FileReferences", null);
            if ((o.ToolTipFileReferences != null)) {
                 this.Write_ToolTipFileReferences(@"ToolTipFileReferences", null, ((global::Autodesk.AutoCAD.Customization.ToolTipFileReferences)(o.ToolTipFileReferences == null ? null : ((ToolTipFileReferences)o.ToolTipFileReferences))), false, false);
            }
            WriteEndElement(o);
        }
        
        private void Write_ToolTipFileReferences(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolTipFileReferences o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolTipFileReferences)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolTipFileReferences", null);
            if ((o.ContentSources != null)) {
                 this.WriteToolTipDefaultContentSources(@"ContentSources", null, ((global::Autodesk.AutoCAD.Customization.ToolTipDefaultContentSources)(o.ContentSources == null ? null : ((global::Autodesk.AutoCAD.Customization.ToolTipDefaultContentSources)(o.ContentSources)))), false, false);
            }
            WriteEndElement(o);
        }
        
        private void WriteToolTipDefaultContentSources(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolTipDefaultContentSources o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolTipDefaultContentSources)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ContentSources", null);
            foreach (global::System.String s in o.ContentSources) {
                WriteElementString(@"ContentSource", null, s);
            }
            WriteEndElement(o);
        }

        private void Write6_CommonConfiguration(string n, string ns, global::Autodesk.AutoCAD.Customization.CommonConfiguration o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.CommonConfiguration)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"CommonConfiguration", null);
            this.Write7_CommonItems(@"CommonItems", null, o.CommonItems, false, false);
            WriteEndElement(o);
        }

        private void Write7_CommonItems(string n, string ns, global::Autodesk.AutoCAD.Customization.CommonItems o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.CommonItems)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"CommonItems", null);
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);

            PartialCuiFileCollection partials = o.PartialMenuCollection;
            int len = partials == null ? 0 : partials.Count;
            for (int i = 0; i < len; ++i)
            {
                global::System.String s = partials[i];
                string partialFileName = System.IO.Path.GetFileName(s);
                string similarName = null;
                
                if (global::Autodesk.AutoCAD.Customization.CustomizationSection.HostServices != null)
                {
                    similarName = global::Autodesk.AutoCAD.Customization.CustomizationSection.HostServices.FindFile(partialFileName);
                }
                 
                if (similarName != null)
                {
                    s = partialFileName;
                }
                 
                WriteElementString(@"PartialMenuFile", null, s.ToLower());
            }
                        
            WriteEndElement(o);
        }

        private void Write8_WorkspaceRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspaceCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspaceCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WorkspaceRoot", null);
            this.Write9_WorkspaceConfigRoot(@"WorkspaceConfigRoot", null, ((global::Autodesk.AutoCAD.Customization.WorkspaceConfigurationCollection)(o.WorkspaceConfigurations == null ? null : ((global::Autodesk.AutoCAD.Customization.WorkspaceConfigurationCollection)(o.WorkspaceConfigurations)))), false, false);
            
            foreach (Workspace o_Workspace in o)
            {
                Write12_Workspace("Workspace", null, o_Workspace, false, false);
            }
            WriteEndElement(o);
        }

        private void Write9_WorkspaceConfigRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspaceConfigurationCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspaceConfigurationCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WorkspaceConfigRoot", null);
            {
                global::System.Collections.ArrayList a = ((global::System.Collections.ArrayList)(o.WorkspaceConfigs));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        this.Write10_WorkspaceConfig(@"WorkspaceConfig", null, ((global::Autodesk.AutoCAD.Customization.WorkspaceConfig)(a[ia])), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }

        private void Write10_WorkspaceConfig(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspaceConfig o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspaceConfig)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WorkspaceConfig", null);
            WriteAttribute(@"Display", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.Display))));
            WriteAttribute(@"myWorkspace", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.myWorkspace))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            WriteEndElement(o);
        }
        
        private void Write11_XlateString(string n, string ns, global::Autodesk.AutoCAD.Customization.XlateString o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.XlateString)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"XlateString", null);
            WriteAttribute(@"xlate", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.xlate))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.UID)));
            WriteValue(((global::System.String)(o.Text)));
            WriteEndElement(o);
        }


        private void Write12_Workspace(string n, string ns, global::Autodesk.AutoCAD.Customization.Workspace o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.Workspace)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Workspace", null);
            WriteAttribute(@"StartOn", "", this.Write65_ModelLayoutIgnoreToggle(((global::Autodesk.AutoCAD.Customization.ModelLayoutIgnoreToggle)(o.StartOn))));
            WriteAttribute(@"ScrollBars", "", this.Write22_OnOffIgnoreToggle(((global::Autodesk.AutoCAD.Customization.OnOffIgnoreToggle)(o.ScrollBars))));
            WriteAttribute(@"ScreenMenus", "", this.Write22_OnOffIgnoreToggle(((global::Autodesk.AutoCAD.Customization.OnOffIgnoreToggle)(o.ScreenMenus))));
            WriteAttribute(@"StatusBar", "", this.Write_ApplicationAndDrawingStatusBarsToggle(((global::Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle)(o.StatusBar))));
            WriteAttribute(@"NavigationBar", "", this.Write22_OnOffIgnoreToggle(((global::Autodesk.AutoCAD.Customization.OnOffIgnoreToggle)(o.NavigationBar))));
            WriteAttribute(@"MenuBar", "", this.Write_MenuBarToggle(((global::Autodesk.AutoCAD.Customization.MenuBarToggle)(o.MenuBar))));
            WriteAttribute(@"LayoutModelTabs", "", this.Write22_OnOffIgnoreToggle(((global::Autodesk.AutoCAD.Customization.OnOffIgnoreToggle)(o.LayoutModelTabs))));
            if ((o.SerializedDefaultWorkspace != false)) WriteAttribute(@"DefaultWorkspace", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.SerializedDefaultWorkspace))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            WriteAttribute(@"Script", @"", ((global::System.String)(o.Script)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            this.Write13_WSPopRoot(@"WSPopRoot", null, ((global::Autodesk.AutoCAD.Customization.WorkspacePopMenuCollection)(o.WorkspacePopMenus == null ? null : ((global::Autodesk.AutoCAD.Customization.WorkspacePopMenuCollection)(o.WorkspacePopMenus)))), false, false);
            this.Write15_WSToolbarRoot(@"WSToolbarRoot", null, ((global::Autodesk.AutoCAD.Customization.WorkspaceToolbarCollection)(o.WorkspaceToolbars == null ? null : ((global::Autodesk.AutoCAD.Customization.WorkspaceToolbarCollection)(o.WorkspaceToolbars)))), false, false);
            this.Write_WSQuickAccessToolbarRoot(@"WSQuickAccessToolbarRoot", null, o.WorkspaceQuickAccessToolbar, false, false);
            this.Write18_WSESWRoot(@"WSESWRoot", null, ((global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindowCollection)(o.DockableWindows == null ? null : ((global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindowCollection)(o.DockableWindows)))), false, false);
            this.Write_WSRibbonRoot(@"WSRibbonRoot", null, o.WorkspaceRibbonRoot, false, false);
            WriteEndElement(o);
        }
        
        private void Write13_WSPopRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspacePopMenuCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspacePopMenuCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSPopRoot", null);
            
            foreach (WorkspacePopMenu o_WorkspacePopMenu in o)
            {
                Write14_WSPop(@"WSPop", null, o_WorkspacePopMenu, false, false);
            }
            WriteEndElement(o);
        }
        
        private void Write14_WSPop(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspacePopMenu o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspacePopMenu)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSPop", null);
            WriteAttribute(@"MenuGroup", @"", ((global::System.String)(o.MenuGroup)));
            WriteAttribute(@"pUID", @"", ((global::System.String)(o.PopMenuID)));
            WriteAttribute(@"RevisionLabel", @"", ((global::System.String)(o.RevisionLabel)));
            WriteAttribute(@"Display", @"", global::System.Xml.XmlConvert.ToString(((global::System.Int32)(o.Display))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write15_WSToolbarRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspaceToolbarCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspaceToolbarCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSToolbarRoot", null);
            
            foreach (WorkspaceToolbar o_WorkspaceToolbar in o)
            {
                Write16_WSToolbar(@"WSToolbar", null, o_WorkspaceToolbar, false, false);
            }
            WriteEndElement(o);
        }
        
        private void Write16_WSToolbar(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspaceToolbar o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspaceToolbar)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSToolbar", null);
            WriteAttribute(@"MenuGroup", @"", ((global::System.String)(o.MenuGroup)));
            WriteAttribute(@"pUID", @"", ((global::System.String)(o.ToolbarId)));
            WriteAttribute(@"RevisionLabel", @"", ((global::System.String)(o.RevisionLabel)));
            WriteAttribute(@"Display", @"", global::System.Xml.XmlConvert.ToString(((global::System.Int32)(o.Display))));
            WriteAttribute(@"ToolbarOrient", "", this.Write17_ToolbarOrient(((global::Autodesk.AutoCAD.Customization.ToolbarOrient)(o.ToolbarOrient))));
            WriteAttribute(@"xval", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.XCoordinate))));
            WriteAttribute(@"yval", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.YCoordinate))));
            WriteAttribute(@"rows", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.Rows))));
            WriteAttribute(@"dockrow", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.DockRow))));
            WriteAttribute(@"dockcolumn", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.DockColumn))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }

        private string Write17_ToolbarOrient(global::Autodesk.AutoCAD.Customization.ToolbarOrient v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.ToolbarOrient.floating: s = @"floating"; break;
                case global::Autodesk.AutoCAD.Customization.ToolbarOrient.top: s = @"top"; break;
                case global::Autodesk.AutoCAD.Customization.ToolbarOrient.bottom: s = @"bottom"; break;
                case global::Autodesk.AutoCAD.Customization.ToolbarOrient.left: s = @"left"; break;
                case global::Autodesk.AutoCAD.Customization.ToolbarOrient.right: s = @"right"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private string Write17_ESWOrient(global::Autodesk.AutoCAD.Customization.DockableWindowOrient v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.DockableWindowOrient.floating: s = @"floating"; break;
                case global::Autodesk.AutoCAD.Customization.DockableWindowOrient.top: s = @"top"; break;
                case global::Autodesk.AutoCAD.Customization.DockableWindowOrient.bottom: s = @"bottom"; break;
                case global::Autodesk.AutoCAD.Customization.DockableWindowOrient.left: s = @"left"; break;
                case global::Autodesk.AutoCAD.Customization.DockableWindowOrient.right: s = @"right"; break;
                case global::Autodesk.AutoCAD.Customization.DockableWindowOrient.ignore: s = @"ignore"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write18_WSESWRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindowCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindowCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSESWRoot", null);
            WriteAttribute(@"Name", @"", ((global::System.String)(o.Name)));
            
            foreach (WorkspaceDockableWindow o_WorkspaceDockableWindow in o)
            {
                Write19_WSESW(@"WSESW", null, o_WorkspaceDockableWindow, false, false);
            }
            WriteEndElement(o);
        }

        private void Write19_WSESW(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindow o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspaceDockableWindow)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSESW", null);
            WriteAttribute(@"Display", "", this.Write21_YesNoIgnoreToggle(((global::Autodesk.AutoCAD.Customization.YesNoIgnoreToggle)(o.Display))));
            WriteAttribute(@"DockFloat", "", this.Write20_DockedFloatingIgnoreToggle(((global::Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle)(o.DockFloat))));
            if ((o.AnchorPosition != ((uint)(0)))) WriteAttribute(@"AnchorPosition", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.AnchorPosition))));
            WriteAttribute(@"Orientation", "", this.Write17_ESWOrient(((global::Autodesk.AutoCAD.Customization.DockableWindowOrient)(o.Orientation))));
            WriteAttribute(@"AllowDock", "", this.Write21_YesNoIgnoreToggle(((global::Autodesk.AutoCAD.Customization.YesNoIgnoreToggle)(o.AllowDock))));
            WriteAttribute(@"AutoHide", "", this.Write22_OnOffIgnoreToggle(((global::Autodesk.AutoCAD.Customization.OnOffIgnoreToggle)(o.AutoHide))));
            WriteAttribute(@"UseTransparency", "", this.Write21_YesNoIgnoreToggle(((global::Autodesk.AutoCAD.Customization.YesNoIgnoreToggle)(o.UseTransparency))));
            if ((o.TransparencyAmount != (0))) WriteAttribute(@"TransparencyAmount", @"", global::System.Xml.XmlConvert.ToString(((global::System.Int32)(o.TransparencyAmount))));
            WriteAttribute(@"xval", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.XCoordinate))));
            WriteAttribute(@"yval", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.YCoordinate))));
            WriteAttribute(@"Height", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.Height))));
            WriteAttribute(@"Width", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.Width))));
            WriteAttribute(@"dockxval", @"", global::System.Xml.XmlConvert.ToString(((global::System.Int32)(o.DockColumn))));
            WriteAttribute(@"dockyval", @"", global::System.Xml.XmlConvert.ToString(((global::System.Int32)(o.DockRow))));
            WriteAttribute(@"dockwidth", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.DockWidth))));
            WriteAttribute(@"dockheight", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.DockHeight))));
            WriteAttribute(@"DefaultGroup", @"", ((global::System.String)(o.DefaultGroup)));
            WriteAttribute(@"ClassName", @"", ((global::System.String)(o.ClassName)));
            WriteAttribute(@"CommandName", @"", ((global::System.String)(o.CommandName)));
            WriteAttribute(@"CommandPosition", @"", global::System.Xml.XmlConvert.ToString(((global::System.Int32)(o.CommandPosition))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            WriteEndElement(o);
        }

        private string Write20_DockedFloatingIgnoreToggle(global::Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle.docked: s = @"docked"; break;
                case global::Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle.floating: s = @"floating"; break;
                case global::Autodesk.AutoCAD.Customization.DockedFloatingIgnoreToggle.ignore: s = @"ignore"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private string Write21_YesNoIgnoreToggle(global::Autodesk.AutoCAD.Customization.YesNoIgnoreToggle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.YesNoIgnoreToggle.yes: s = @"yes"; break;
                case global::Autodesk.AutoCAD.Customization.YesNoIgnoreToggle.no: s = @"no"; break;
                case global::Autodesk.AutoCAD.Customization.YesNoIgnoreToggle.ignore: s = @"ignore"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private string Write22_OnOffIgnoreToggle(global::Autodesk.AutoCAD.Customization.OnOffIgnoreToggle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.OnOffIgnoreToggle.on: s = @"on"; break;
                case global::Autodesk.AutoCAD.Customization.OnOffIgnoreToggle.off: s = @"off"; break;
                case global::Autodesk.AutoCAD.Customization.OnOffIgnoreToggle.ignore: s = @"ignore"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private string Write_ApplicationAndDrawingStatusBarsToggle(global::Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle.AllOff: s = @"AllOff"; break;
                case global::Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle.ApplicationOnly: s = @"ApplicationOnly"; break;
                case global::Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle.AllOn: s = @"AllOn"; break;
                case global::Autodesk.AutoCAD.Customization.ApplicationAndDrawingStatusBarsToggle.DrawingStatusBarOnly: s = @"DrawingStatusBarOnly"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private string Write_MenuBarToggle(global::Autodesk.AutoCAD.Customization.MenuBarToggle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.MenuBarToggle.off: s = @"off"; break;
                case global::Autodesk.AutoCAD.Customization.MenuBarToggle.on: s = @"on"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write23_MenuGroup(string n, string ns, global::Autodesk.AutoCAD.Customization.MenuGroup o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.MenuGroup)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"MenuGroup", null);
            WriteAttribute(@"Name", @"", ((global::System.String)(o.Name)));
            if (o.DisplayName != null)
            {
                WriteAttribute(@"DisplayName", @"", ((global::System.String)(o.DisplayName)));
            }
            {
                global::Autodesk.AutoCAD.Customization.MacroGroupCollection a = ((global::Autodesk.AutoCAD.Customization.MacroGroupCollection)(o.MacroGroups));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        this.Write24_MacroGroup(@"MacroGroup", null, ((global::Autodesk.AutoCAD.Customization.MacroGroup)(a[ia])), false, false);
                    }
                }
            }
            if (WriteFullContents)
            {
                this.Write29_MenuRoot(@"MenuRoot", null, o, false, false);
            }

            WriteEndElement(o);
        }

        private void Write24_MacroGroup(string n, string ns, global::Autodesk.AutoCAD.Customization.MacroGroup o, bool isNullable, bool needType) 
        {
            if ((o == null)) {
                if (isNullable)
                {
                    WriteNullTagLiteral(n, ns);
                }
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.MacroGroup)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"MacroGroup", null);
            WriteAttribute(@"Name", @"", ((global::System.String)(o.Name)));
            WriteAttribute(@"Citizen", @"", ((global::System.String)(o.Citizen)));
            {
                global::Autodesk.AutoCAD.Customization.MenuMacroCollection a = ((global::Autodesk.AutoCAD.Customization.MenuMacroCollection)(o.MenuMacros));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        this.Write25_MenuMacro(@"MenuMacro", null, ((global::Autodesk.AutoCAD.Customization.MenuMacro)(a[ia])), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private void Write25_MenuMacro(string n, string ns, global::Autodesk.AutoCAD.Customization.MenuMacro o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.MenuMacro)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"MenuMacro", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            WriteAttribute(@"UserData", @"", ((global::System.String)(o.UserData)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            {
                global::Autodesk.AutoCAD.Customization.MacroCollection a = ((global::Autodesk.AutoCAD.Customization.MacroCollection)(o.Macros));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        this.Write26_Macro(@"Macro", null, ((global::Autodesk.AutoCAD.Customization.Macro)(a[ia])), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private void Write26_Macro(string n, string ns, global::Autodesk.AutoCAD.Customization.Macro o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.Macro)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Macro", null);
            WriteAttribute(@"type", "", this.Write28_MacroType(((global::Autodesk.AutoCAD.Customization.MacroType)(o.type))));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                global::System.Collections.Specialized.StringCollection a = ((global::System.Collections.Specialized.StringCollection)(o.Tags));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        WriteElementString(@"Tags", null, a[ia]);
                    }
                }
            }
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);

            WriteElementString(@"Command", null, o.Command);
            this.Write11_XlateString(@"HelpString", null, o.SerializedHelpString, false, false);
            this.WriteImage(@"SmallImage", null, ((global::System.String)(o.SmallImage == null ? null : ((global::System.String)(o.SmallImage)))), false, false);
            this.WriteImage(@"LargeImage", null, ((global::System.String)(o.LargeImage == null ? null : ((global::System.String)(o.LargeImage)))), false, false);
            this.Write11_XlateString(@"CLICommand", null, o.SerializedCLICommand, false, false);
            this.Write_ToolTip(@"ToolTip", null, ((global::Autodesk.AutoCAD.Customization.ToolTip)(o.ToolTip == null ? null : ((global::Autodesk.AutoCAD.Customization.ToolTip)(o.ToolTip)))), false, false);
            WriteEndElement(o);
        }
        
        private void WriteImage(string n, string ns, string imageName, bool isNullable, bool needType) 
        {
            if (imageName == null) 
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"Image", null);
            WriteAttribute("Name", @"", imageName);
            WriteEndElement();
        }
        
        private void Write_ToolTip(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolTip tooltip, bool isNullable, bool needType) 
        {
            if ((tooltip == null))
            {
                if (isNullable)
                {
                   WriteNullTagLiteral(n, ns);
                }
                return;
            }

            if ((!needType && (tooltip.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolTip)))) throw CreateUnknownTypeException(tooltip);

            if (! tooltip.HasContent)
            {
                return;
            }

            WriteStartElement(n, ns, tooltip);
            
            if (needType)
           {
               WriteXsiType(@"ToolTip", null);
            }

            if (tooltip.HasCommandName)
            {
                WriteAttribute(@"CommandName", @"", tooltip.CommandName);
            }

            if (tooltip.HasEnableHelp)
            {
                WriteAttribute(@"EnableHelp", @"", XmlConvert.ToString(tooltip.EnableHelp));
            }

            if (tooltip.HasHelpSource)
            {
                WriteAttribute(@"HelpSource", @"", tooltip.HelpSource);
            }

            if (tooltip.HasHelpTopic)
            {
                WriteAttribute(@"HelpTopic", @"", tooltip.HelpTopic);
            }

            if (tooltip.HasBasicContent)
            {
                this.Write11_XlateString(@"BasicContent", @"", tooltip.SerializedBasicContent, false, false);
            }

            this.Write_ExtendedContent(@"ExtendedContent", @"", tooltip.ExtendedContent, false, false);
            
            WriteEndElement(tooltip);
        }
        
        private void Write_ExtendedContent(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolTipContent o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolTipContent)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"ExtendedContent", null);
            WriteAttribute(@"UriSource", @"", ((global::System.String)(o.UriSource)));
            WriteAttribute(@"SourceKey", @"", ((global::System.String)(o.SourceKey)));
            WriteEndElement();
        }
        
        private string Write28_MacroType(global::Autodesk.AutoCAD.Customization.MacroType v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.MacroType.Any: s = @"Any"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.File: s = @"File"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Edit: s = @"Edit"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.View: s = @"View"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Insert: s = @"Insert"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Format: s = @"Format"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Tools: s = @"Tools"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Draw: s = @"Draw"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Dimension: s = @"Dimension"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Modify: s = @"Modify"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Window: s = @"Window"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Help: s = @"Help"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Overrides: s = @"Overrides"; break;
                case global::Autodesk.AutoCAD.Customization.MacroType.Legacy: s = @"Legacy"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write29_MenuRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.MenuGroup o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.MenuGroup)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"MenuRoot", null);
            this.Write30_AcceleratorRoot(@"AcceleratorRoot", null, ((global::Autodesk.AutoCAD.Customization.AcceleratorCollection)(o.Accelerators == null ? null : ((global::Autodesk.AutoCAD.Customization.AcceleratorCollection)(o.Accelerators)))), false, false);
            this.Write37_OverrideRoot(@"OverrideRoot", null, ((global::Autodesk.AutoCAD.Customization.TemporaryOverrideCollection)(o.TemporaryOverrides == null ? null : ((global::Autodesk.AutoCAD.Customization.TemporaryOverrideCollection)(o.TemporaryOverrides)))), false, false);
            this.Write41_ButtonRoot(@"MouseButtonRoot", null, ((global::Autodesk.AutoCAD.Customization.ButtonGroupCollection)(o.MouseButtons == null ? null : ((global::Autodesk.AutoCAD.Customization.ButtonGroupCollection)(o.MouseButtons)))), false, false);
            this.Write41_ButtonRoot(@"DigitizerButtonRoot", null, ((global::Autodesk.AutoCAD.Customization.ButtonGroupCollection)(o.DigitizerButtons == null ? null : ((global::Autodesk.AutoCAD.Customization.ButtonGroupCollection)(o.DigitizerButtons)))), false, false);
            this.Write44_PopMenuRoot(@"PopMenuRoot", null, ((global::Autodesk.AutoCAD.Customization.PopMenuCollection)(o.PopMenus == null ? null : ((global::Autodesk.AutoCAD.Customization.PopMenuCollection)(o.PopMenus)))), false, false);
            this.Write48_ToolbarRoot(@"ToolbarRoot", null, ((global::Autodesk.AutoCAD.Customization.ToolbarCollection)(o.Toolbars == null ? null : ((global::Autodesk.AutoCAD.Customization.ToolbarCollection)(o.Toolbars)))), false, false);
            this.Write55_ScreenMenuRoot(@"ScreenMenuRoot", null, ((global::Autodesk.AutoCAD.Customization.ScreenMenuCollection)(o.ScreenMenus == null ? null : ((global::Autodesk.AutoCAD.Customization.ScreenMenuCollection)(o.ScreenMenus)))), false, false);
            this.Write58_ImageMenuRoot(@"ImageMenuRoot", null, ((global::Autodesk.AutoCAD.Customization.ImageMenuCollection)(o.ImageMenus == null ? null : ((global::Autodesk.AutoCAD.Customization.ImageMenuCollection)(o.ImageMenus)))), false, false);
            this.Write61_TabletMenuRoot(@"TabletMenuRoot", null, ((global::Autodesk.AutoCAD.Customization.TabletMenuCollection)(o.TabletMenus == null ? null : ((global::Autodesk.AutoCAD.Customization.TabletMenuCollection)(o.TabletMenus)))), false, false);
            this.Write_DoubleClickRoot(@"DoubleClickRoot", null, o.DoubleClickActions, false, false);
            this.Write_ToolPanelRoot(@"ToolPanelRoot", null, o.ToolPanels, false, false);
            this.Write_PanelSetRoot(@"PanelSetRoot", null, o.PanelSets, false, false);
            this.Write_QuickPropertiesRoot(@"QuickPropertiesRoot", null, o.QuickPropertiesObjectTypes, false, false);
            this.Write_QuickPropertiesRoot(@"RolloverTooltipRoot", null, o.RolloverTooltipObjectTypes, false, false);
            this.Write_RibbonRoot(@"RibbonRoot", o.RibbonRoot);
            this.Write_QuickAccessToolbarRoot(@"QuickAccessToolbarRoot", null, o.QuickAccessToolbars, false, false);
            this.Write_LSPFiles(@"LSPFiles", null, o.LspFiles, false, false);

            if (o.LspFiles != null)
            {
                foreach (string lspFileName in o.LspFiles)
                    WriteElementString(@"LSPFile", null, lspFileName);
            }

            WriteEndElement();
        }

        private void Write30_AcceleratorRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.AcceleratorCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.AcceleratorCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"AcceleratorRoot", null);
            if ((o != null)) {
                foreach (MenuAccelerator o_acc in o) 
                {
                    Write31_MenuAccelerator(@"MenuAccelerator", null, o_acc, false, false);
                }
            }
            WriteEndElement(o);
        }

        private void Write31_MenuAccelerator(string n, string ns, global::Autodesk.AutoCAD.Customization.MenuAccelerator o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.MenuAccelerator)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"MenuAccelerator", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write32_Accelerator(@"Accelerator", null, ((global::Autodesk.AutoCAD.Customization.MenuAccelerator)(o == null ? null : ((global::Autodesk.AutoCAD.Customization.MenuAccelerator)(o)))), false, false);
            WriteEndElement(o);
        }

        private void Write32_Accelerator(string n, string ns, global::Autodesk.AutoCAD.Customization.MenuAccelerator o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.MenuAccelerator)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"Accelerator", null);
            this.Write33_AccelKeyCombo(@"KeyCombo", null, ((global::Autodesk.AutoCAD.Customization.AcceleratorKeyCombo)(o.KeyCombo == null ? null : ((global::Autodesk.AutoCAD.Customization.AcceleratorKeyCombo)(o.KeyCombo)))), false, false);
            this.WriteMacroID(o.MacroID);
            WriteEndElement();
        }
        
        private void Write33_AccelKeyCombo(string n, string ns, global::Autodesk.AutoCAD.Customization.AcceleratorKeyCombo o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.AcceleratorKeyCombo)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"AccelKeyCombo", null);
            WriteAttribute(@"accKeys", "", this.Write34_AccelKeys(((global::Autodesk.AutoCAD.Customization.AcceleratorKey)(o.ModifierKey))));
            WriteAttribute(@"AccelChar", @"", ((global::System.String)(o.AcceleratorCharacter)));
            WriteAttribute(@"VirtualChar", @"", ((global::System.String)(o.VirtualCharacter)));
            WriteAttribute(@"bUseVirtual", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.bUseVirtual))));

            WriteEndElement(o);
        }
        
        private string Write34_AccelKeys(global::Autodesk.AutoCAD.Customization.AcceleratorKey v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.AcceleratorKey.NONE: s = @"NONE"; break;
                case global::Autodesk.AutoCAD.Customization.AcceleratorKey.SHIFT: s = @"SHIFT"; break;
                case global::Autodesk.AutoCAD.Customization.AcceleratorKey.CTRL: s = @"CTRL"; break;
                case global::Autodesk.AutoCAD.Customization.AcceleratorKey.ALT: s = @"ALT"; break;
                case global::Autodesk.AutoCAD.Customization.AcceleratorKey.SHIFTCTRL: s = @"SHIFT+CTRL"; break;
                case global::Autodesk.AutoCAD.Customization.AcceleratorKey.SHIFTALT: s = @"SHIFT+ALT"; break;
                case global::Autodesk.AutoCAD.Customization.AcceleratorKey.CTRLALT: s = @"CTRL+ALT"; break;
                case global::Autodesk.AutoCAD.Customization.AcceleratorKey.SHIFTCTRLALT: s = @"SHIFT+CTRL+ALT"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void WriteMacroID(string macroID)
        {
            if (!Util.IsEmpty(macroID))
            {
                WriteStartElement(@"MenuItem");

                WriteStartElement(@"MacroRef");
                WriteAttribute(@"MenuMacroID", @"", macroID);
                WriteEndElement();

                WriteEndElement();
            }
       }

        private void Write37_OverrideRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.TemporaryOverrideCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.TemporaryOverrideCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"OverrideRoot", null);
            if (o != null)
            {
                foreach (TemporaryOverride o_TemporaryOverride in o)
                {
                    Write38_Override(@"Override", null, o_TemporaryOverride, false, false);
                }
            }
            WriteEndElement(o);
        }
        
        private void Write38_Override(string n, string ns, global::Autodesk.AutoCAD.Customization.TemporaryOverride o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.TemporaryOverride)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Override", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write39_OverrideKey(@"Key", null, ((global::Autodesk.AutoCAD.Customization.OverrideKey)(o.Key == null ? null : ((global::Autodesk.AutoCAD.Customization.OverrideKey)(o.Key)))), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            this.Write40_OverrideItem(@"OverrideItem", null, ((global::Autodesk.AutoCAD.Customization.OverrideItem)(o.DownOverride == null ? null : ((global::Autodesk.AutoCAD.Customization.OverrideItem)(o.DownOverride)))), false, false);
            this.Write40_OverrideItem(@"OverrideItem", null, ((global::Autodesk.AutoCAD.Customization.OverrideItem)(o.UpOverride == null ? null : ((global::Autodesk.AutoCAD.Customization.OverrideItem)(o.UpOverride)))), false, false);
            WriteEndElement(o);
        }

        private void Write39_OverrideKey(string n, string ns, global::Autodesk.AutoCAD.Customization.OverrideKey o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.OverrideKey)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"OverrideKey", null);
            WriteAttribute(@"Code", @"", ((global::System.String)(o.Code)));
            WriteEndElement(o);
        }
        
        private void Write40_OverrideItem(string n, string ns, global::Autodesk.AutoCAD.Customization.OverrideItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.OverrideItem)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"OverrideItem", null);
            WriteAttribute(@"KeyState", @"", ((global::System.String)(o.SerializedKeyState)));
            this.WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }
        
        private void Write41_ButtonRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.ButtonGroupCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (!o.GetType().IsSubclassOf(typeof(global::Autodesk.AutoCAD.Customization.ButtonGroupCollection))))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ButtonRoot", null);
            if ((o != null))
            {
                foreach (ButtonGroup o_ButtonGroup in o)
                {
                    Write42_ButtonGroup(@"ButtonGroup", null, o_ButtonGroup, false, false);
                }
            }
            WriteEndElement(o);
        }

        private void Write42_ButtonGroup(string n, string ns, global::Autodesk.AutoCAD.Customization.ButtonGroup o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ButtonGroup)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ButtonGroup", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                if ((o.Aliases != null)) {
                    foreach (global::System.String s in o.Aliases) {
                        WriteElementString(@"Alias", null, s);
                    }
                }
            }
            {
                if ((o.ButtonItems != null)) {
                    foreach (global::Autodesk.AutoCAD.Customization.ButtonItem buttonItem in o.ButtonItems) {
                        Write43_ButtonItem(@"ButtonItem", null, buttonItem, false, false);
                    }
                }
            }
            WriteEndElement(o);
        }

        private void Write43_ButtonItem(string n, string ns, global::Autodesk.AutoCAD.Customization.ButtonItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ButtonItem)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ButtonItem", null);
            WriteAttribute(@"BlankLine", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.BlankLine))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }
        
        private void Write44_PopMenuRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.PopMenuCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.PopMenuCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PopMenuRoot", null);
            {
                foreach (global::Autodesk.AutoCAD.Customization.PopMenu a in o) 
                {
                    if (a != null)
                    {
                        Write45_PopMenu(@"PopMenu", null, ((global::Autodesk.AutoCAD.Customization.PopMenu)(a)), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }

        private void Write45_PopMenu(string n, string ns, global::Autodesk.AutoCAD.Customization.PopMenu o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.PopMenu)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PopMenu", null);
            WriteAttribute(@"hasDiesel", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.HasDiesel))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                global::Autodesk.AutoCAD.Customization.AliasCollection a = ((global::Autodesk.AutoCAD.Customization.AliasCollection)(o.Aliases));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        WriteElementString(@"Alias", null, a[ia]);
                    }
                }
            }
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            {
                global::Autodesk.AutoCAD.Customization.PopMenuItemCollection a = ((global::Autodesk.AutoCAD.Customization.PopMenuItemCollection)(o.PopMenuItems));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        global::System.Object item = ((global::System.Object)(a[ia]));
                        if ((item is global::Autodesk.AutoCAD.Customization.PopMenuItem)) {
                            Write46_PopMenuItem(@"PopMenuItem", null, ((global::Autodesk.AutoCAD.Customization.PopMenuItem)(item)), false, false);
                        }
                        else if ((item is global::Autodesk.AutoCAD.Customization.PopMenuRef)) {
                            Write47_PopMenuRef(@"PopMenuRef", null, ((global::Autodesk.AutoCAD.Customization.PopMenuRef)(item)), false, false);
                        }
                        else if ((item != null)) {
                            throw CreateUnknownTypeException(((global::System.Object)(item)));
                        }
                    }
                }
            }
            WriteEndElement(o);
        }

        private void Write46_PopMenuItem(string n, string ns, global::Autodesk.AutoCAD.Customization.PopMenuItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.PopMenuItem)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PopMenuItem", null);
            WriteAttribute(@"IsSeparator", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.IsSeparator))));
            WriteAttribute(@"hasDiesel", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.HasDiesel))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            WriteAttribute(@"Loader", @"", ((global::System.String)(o.Loader == null ? null : ((global::System.String)(o.Loader)))));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.WriteMM_XlateStringRef(@"NameRef", null, ((global::Autodesk.AutoCAD.Customization.XlateStringRef)(o.SerializedNameRef == null ? null : ((global::Autodesk.AutoCAD.Customization.XlateStringRef)(o.SerializedNameRef)))), false, false);
            this.WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }
        
        private void WriteMM_XlateStringRef(string n, string ns, global::Autodesk.AutoCAD.Customization.XlateStringRef o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.XlateStringRef)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"XlateStringRef", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.UID == null ? null : ((global::System.String)(o.UID)))));
            WriteAttribute(@"xlate", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.xlate))));
            WriteValue(((global::System.String)(o.Text)));
            WriteEndElement(o);
        }
        
        private void Write47_PopMenuRef(string n, string ns, global::Autodesk.AutoCAD.Customization.PopMenuRef o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.PopMenuRef)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PopMenuRef", null);
            WriteAttribute(@"pUID", @"", ((global::System.String)(o.MenuReference == null ? null : ((global::System.String)(o.MenuReference)))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_ToolPanelRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolPanelCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolPanelCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolPanelRoot", null);
            if ((o != null))
            {
                foreach (ToolPanel o_ToolPanelItem in o)
                {
                    Write_ToolPanel(@"ToolPanel", null, ((global::Autodesk.AutoCAD.Customization.ToolPanel)(o_ToolPanelItem)), false, false);
                }
            }
            WriteEndElement(o);
        }
        
        private void Write_LSPFiles(string n, string ns, global::Autodesk.AutoCAD.Customization.LspFileCollection o, bool isNullable, bool needType) {
            if ((o == null))
            {
                if (isNullable)
                    WriteNullTagLiteral(n, ns);
                return;
            }

            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.LspFileCollection))))
                throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o);

            if (needType)
                WriteXsiType(@"LSPFiles", null);

            for (int ia = 0; (ia < o.Count); ia++)
            {
                string s = o.GetFileNameByIndex(ia);
                Write_LSPFile(@"LSPFile", null, s, false, false);
            }

            WriteEndElement(o);
        }

        private void Write_LSPFile(string n, string ns, string fileName, bool isNullable, bool needType) {
            WriteStartElement(n, ns);

            if (needType) 
                WriteXsiType(@"LSPFile", null);

            WriteValue(fileName);
            WriteEndElement();
        }
        
        private void Write_PanelSetRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.PanelSetCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.PanelSetCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PanelSetRoot", null);

            {   
                foreach (global::Autodesk.AutoCAD.Customization.PanelSet aps in o)
                {
                    Write_PanelSet(@"PanelSet", null, ((global::Autodesk.AutoCAD.Customization.PanelSet)(aps)), false, false);
                }
            }
            WriteEndElement(o);
        }
        
        private void Write_PanelSet(string n, string ns, global::Autodesk.AutoCAD.Customization.PanelSet o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.PanelSet)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PanelSet", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            {
                foreach (global::Autodesk.AutoCAD.Customization.Panel panel in o.Panels) {
                    Write_Panel(@"Panel", null, panel, false, false);
                }
            }
            WriteEndElement(o);
        }
        
        private void Write_Panel(string n, string ns, global::Autodesk.AutoCAD.Customization.Panel o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.Panel)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Panel", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            {
                if ((o.Aliases != null)) {
                    for (int ia = 0; (ia < ((global::System.Collections.ICollection)(o.Aliases)).Count); ia++) {
                        WriteElementString(@"Alias", null, ((global::System.String)(o.Aliases[ia])));
                    }
                }
            }
            this.WriteImage(@"SmallImage", null, ((global::System.String)(o.SmallImage == null ? null : ((global::System.String)(o.SmallImage)))), false, false);
            this.WriteImage(@"LargeImage", null, ((global::System.String)(o.LargeImage == null ? null : ((global::System.String)(o.LargeImage)))), false, false);
            this.Write_PanelRef(@"PanelItemRef", null, ((global::Autodesk.AutoCAD.Customization.ToolPanelRef)(o.UpperPanel == null ? null : ((global::Autodesk.AutoCAD.Customization.ToolPanelRef)(o.UpperPanel)))), false, false);
            this.Write_PanelRef(@"PanelItemRef", null, ((global::Autodesk.AutoCAD.Customization.ToolPanelRef)(o.LowerPanel == null ? null : ((global::Autodesk.AutoCAD.Customization.ToolPanelRef)(o.LowerPanel)))), false, false);
            WriteEndElement(o);
        }
        
        private void Write_PanelRef(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolPanelRef o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolPanelRef)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"PanelItemRef", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.PanelReference == null ? null : ((global::System.String)(o.PanelReference)))));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_ToolPanel(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolPanel o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolPanel)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolPanel", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                if ((o.Aliases != null)) {
                    for (int ia = 0; (ia < ((global::System.Collections.ICollection)(o.Aliases)).Count); ia++) {
                        WriteElementString(@"Alias", null, ((global::System.String)(o.Aliases[ia])));
                    }
                }
            }

            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            {
                global::Autodesk.AutoCAD.Customization.ToolbarItemCollection a = ((global::Autodesk.AutoCAD.Customization.ToolbarItemCollection)(o.ToolbarItems));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        global::System.Object item = ((global::System.Object)(a[ia]));
                        if ((item is global::Autodesk.AutoCAD.Customization.ToolbarFlyout)) {
                            Write52_ToolbarFlyout(@"ToolbarFlyout", null, ((global::Autodesk.AutoCAD.Customization.ToolbarFlyout)(item)), false, false);
                        }
                        else if ((item is global::Autodesk.AutoCAD.Customization.ToolbarButton)) {
                            Write53_ToolbarButton(@"ToolbarButton", null, ((global::Autodesk.AutoCAD.Customization.ToolbarButton)(item)), false, false);
                        }
                        else if ((item is global::Autodesk.AutoCAD.Customization.ToolbarControl)) {
                            Write50_ToolbarControl(@"ToolbarControl", null, ((global::Autodesk.AutoCAD.Customization.ToolbarControl)(item)), false, false);
                        }
                        else if ((item != null)) {
                            throw CreateUnknownTypeException(((global::System.Object)(item)));
                        }
                    }
                }
            }
            WriteEndElement(o);
        }

        private void Write48_ToolbarRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolbarCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolbarCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolbarRoot", null);
            
            foreach (Toolbar o_Toolbar in o)
            {
                Write49_Toolbar(@"Toolbar", null, o_Toolbar, false, false);
            }
            WriteEndElement(o);
        }
        
        private void Write49_Toolbar(string n, string ns, global::Autodesk.AutoCAD.Customization.Toolbar o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.Toolbar)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"Toolbar", null);
            WriteAttribute(@"ToolbarOrient", "", this.Write17_ToolbarOrient(((global::Autodesk.AutoCAD.Customization.ToolbarOrient)(o.ToolbarOrient))));
            WriteAttribute(@"ToolbarVisible", "", this.Write54_ToolbarVisible(((global::Autodesk.AutoCAD.Customization.ToolbarVisible)(o.ToolbarVisible))));
            WriteAttribute(@"xval", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.XCoordinate))));
            WriteAttribute(@"yval", @"", global::System.Xml.XmlConvert.ToString(((global::System.Double)(o.YCoordinate))));
            WriteAttribute(@"rows", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.Rows))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                global::Autodesk.AutoCAD.Customization.AliasCollection a = ((global::Autodesk.AutoCAD.Customization.AliasCollection)(o.Aliases));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        WriteElementString(@"Alias", null, a[ia]);
                    }
                }
            }
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            {
                global::Autodesk.AutoCAD.Customization.ToolbarItemCollection a = ((global::Autodesk.AutoCAD.Customization.ToolbarItemCollection)(o.ToolbarItems));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        global::System.Object item = ((global::System.Object)(a[ia]));
                        if ((item is global::Autodesk.AutoCAD.Customization.ToolbarFlyout)) {
                            Write52_ToolbarFlyout(@"ToolbarFlyout", null, ((global::Autodesk.AutoCAD.Customization.ToolbarFlyout)(item)), false, false);
                        }
                        else if ((item is global::Autodesk.AutoCAD.Customization.ToolbarButton)) {
                            Write53_ToolbarButton(@"ToolbarButton", null, ((global::Autodesk.AutoCAD.Customization.ToolbarButton)(item)), false, false);
                        }
                        else if ((item is global::Autodesk.AutoCAD.Customization.ToolbarControl)) {
                            Write50_ToolbarControl(@"ToolbarControl", null, ((global::Autodesk.AutoCAD.Customization.ToolbarControl)(item)), false, false);
                        }
                        else if ((item != null)) {
                            throw CreateUnknownTypeException(((global::System.Object)(item)));
                        }
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private void Write50_ToolbarControl(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolbarControl o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolbarControl)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolbarControl", null);
            WriteAttribute(@"Control", "", this.Write51_ControlType(((global::Autodesk.AutoCAD.Customization.ControlType)(o.ControlType)), o.CustomControlName));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            WriteAttribute(@"Loader", @"", ((global::System.String)(o.Loader == null ? null : ((global::System.String)(o.Loader)))));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private string Write51_ControlType(global::Autodesk.AutoCAD.Customization.ControlType v, string customControlName) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.ControlType.LayerControl: s = @"LayerControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LineTypeControl: s = @"LineTypeControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.OPTColorControl: s = @"OPTColorControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LineWeightControl: s = @"LineWeightControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.RefblknameControl: s = @"RefblknameControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.ArrayEditNameControl: s = @"ArrayEditNameControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.ViewportScaleControl: s = @"ViewportScaleControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.ViewControl: s = @"ViewControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.PlotStyleControl: s = @"PlotStyleControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.UCSControl: s = @"UCSControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.DimStyleControl: s = @"DimStyleControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.UndoSkinnyButtonControl: s = @"UndoSkinnyButtonControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.RedoSkinnyButtonControl: s = @"RedoSkinnyButtonControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.TxtStyleControl: s = @"TxtStyleControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.TblStyleControl: s = @"TblStyleControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.NamedViewControl: s = @"NamedViewControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.WorkspacesControl: s = @"WorkspacesControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.MldStyleControl: s = @"MldStyleControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.FindTextControl: s = @"FindTextControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType._3DNavViewComboCtrl: s = @"3DNavViewComboCtrl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType._3DNavZoomSliderControl: s = @"3DNavZoomSliderControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType._3DNavStepSizeSliderControl: s = @"3DNavStepSizeSliderControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType._3DNavStepsPerSecSliderControl: s = @"3DNavStepsPerSecSliderControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType._3DNavPointTriplet1: s = @"3DNavPointTriplet1"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType._3DNavPointTriplet2: s = @"3DNavPointTriplet2"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LightSliderControl1: s = @"LightSliderControl1"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LightSliderControl2: s = @"LightSliderControl2"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LightSliderControl3: s = @"LightSliderControl3"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LightSliderControl4: s = @"LightSliderControl4"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LightSliderControl5: s = @"LightSliderControl5"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LightColorCorrectCtrl: s = @"LightColorCorrectCtrl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.RenderStyleControl: s = @"RenderStyleControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.RenderProgressControl: s = @"RenderProgressControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.RenderImageQualityControl: s = @"RenderImageQualityControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.RenderOutputFileControl: s = @"RenderOutputFileControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.RenderOutputSizeControl: s = @"RenderOutputSizeControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.VSStylesComboControl: s = @"VSStylesComboControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.VSEdgeColorControl: s = @"VSEdgeColorControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.VSEdgeOverhangSliderControl: s = @"VSEdgeOverhangSliderControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.VSJitterEdgeSliderControl: s = @"VSJitterEdgeSliderControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.VSSilhouetteEdgeWidthSliderControl: s = @"VSSilhouetteEdgeWidthSliderControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.VSObscuredEdgeColorControl: s = @"VSObscuredEdgeColorControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.VSIntersectionEdgeColorControl: s = @"VSIntersectionEdgeColorControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LayerStateComboControl: s = @"LayerStateComboControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LayerLockTransparencySliderControl: s = @"LayerLockTransparencySliderControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.LayerFilterComboControl: s = @"LayerFilterComboControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.TextHeightComboControl: s = @"TextHeightComboControl"; break;
                case global::Autodesk.AutoCAD.Customization.ControlType.CustomControl: s = customControlName; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write52_ToolbarFlyout(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolbarFlyout o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolbarFlyout)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolbarFlyout", null);
            WriteAttribute(@"UseOwnIcon", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.UseOwnIcon))));
            WriteAttribute(@"pTargetAlias", @"", ((global::System.String)(o.ToolbarReference == null ? null : ((global::System.String)(o.ToolbarReference)))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            WriteAttribute(@"Loader", @"", ((global::System.String)(o.Loader == null ? null : ((global::System.String)(o.Loader)))));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"FlyoutName", null, o.SerializedFlyoutName, false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            this.WriteImage(@"SmallImage", null, ((global::System.String)(o.SmallImage == null ? null : ((global::System.String)(o.SmallImage)))), false, false);
            this.WriteImage(@"LargeImage", null, ((global::System.String)(o.LargeImage == null ? null : ((global::System.String)(o.LargeImage)))), false, false);
            WriteEndElement(o);
        }
        
        private void Write53_ToolbarButton(string n, string ns, global::Autodesk.AutoCAD.Customization.ToolbarButton o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ToolbarButton)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ToolbarButton", null);
            if (o.IsRowBreak)
            {
                WriteAttribute(@"IsRowBreak", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.IsRowBreak))));
            }
            else
            {
                WriteAttribute(@"IsSeparator", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.IsSeparator))));
                if (o.IsSeparator && !o.DrawSeparator)
                    WriteAttribute(@"DrawSeparator", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.DrawSeparator))));
            }
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            WriteAttribute(@"Loader", @"", ((global::System.String)(o.Loader == null ? null : ((global::System.String)(o.Loader)))));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            this.WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }
        
        private string Write54_ToolbarVisible(global::Autodesk.AutoCAD.Customization.ToolbarVisible v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.ToolbarVisible.@hide: s = @"hide"; break;
                case global::Autodesk.AutoCAD.Customization.ToolbarVisible.show: s = @"show"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write55_ScreenMenuRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.ScreenMenuCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ScreenMenuCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ScreenMenuRoot", null);

            foreach (ScreenMenu o_ScreenMenu in o)
            {
                Write56_ScreenMenu(@"ScreenMenu", null, o_ScreenMenu, false, false);
            }

            WriteEndElement(o);
        }
        
        private void Write56_ScreenMenu(string n, string ns, global::Autodesk.AutoCAD.Customization.ScreenMenu o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ScreenMenu)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ScreenMenu", null);
            WriteAttribute(@"StartLine", @"", global::System.Xml.XmlConvert.ToString(((global::System.UInt32)(o.StartLine))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                global::Autodesk.AutoCAD.Customization.AliasCollection a = ((global::Autodesk.AutoCAD.Customization.AliasCollection)(o.Aliases));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        WriteElementString(@"Alias", null, a[ia]);
                    }
                }
            }
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            {
                global::Autodesk.AutoCAD.Customization.ScreenMenuItemCollection a = ((global::Autodesk.AutoCAD.Customization.ScreenMenuItemCollection)(o.ScreenMenuItems));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        Write57_ScreenMenuItem(@"ScreenMenuItem", null, ((global::Autodesk.AutoCAD.Customization.ScreenMenuItem)(a[ia])), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private void Write57_ScreenMenuItem(string n, string ns, global::Autodesk.AutoCAD.Customization.ScreenMenuItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ScreenMenuItem)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ScreenMenuItem", null);
            WriteAttribute(@"BlankLine", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.BlankLine))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"DisplayName", null, o.SerializedName, false, false);
            this.WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }
        
        private void Write58_ImageMenuRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.ImageMenuCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ImageMenuCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ImageMenuRoot", null);
            if ((o != null)) 
            {
                foreach (ImageMenu o_ImageMenu in o)
                {
                    Write59_ImageMenu(@"ImageMenu", null, o_ImageMenu, false, false);
                }
            }
            WriteEndElement(o);
        }

        private void Write59_ImageMenu(string n, string ns, global::Autodesk.AutoCAD.Customization.ImageMenu o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ImageMenu)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ImageMenu", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                global::Autodesk.AutoCAD.Customization.AliasCollection a = ((global::Autodesk.AutoCAD.Customization.AliasCollection)(o.Aliases));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        WriteElementString(@"Alias", null, a[ia]);
                    }
                }
            }
            this.Write11_XlateString(@"DialogTitle", null, o.SerializedDialogTitle, false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            {
                global::Autodesk.AutoCAD.Customization.ImageMenuItemCollection a = ((global::Autodesk.AutoCAD.Customization.ImageMenuItemCollection)(o.ImageMenuItems));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        Write60_ImageMenuItem(@"ImageMenuItem", null, ((global::Autodesk.AutoCAD.Customization.ImageMenuItem)(a[ia])), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private void Write60_ImageMenuItem(string n, string ns, global::Autodesk.AutoCAD.Customization.ImageMenuItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ImageMenuItem)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"ImageMenuItem", null);
            WriteAttribute(@"BlankLine", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.BlankLine))));
            WriteAttribute(@"SlideLibrary", @"", ((global::System.String)(o.SlideLibrary)));
            WriteAttribute(@"SlideName", @"", ((global::System.String)(o.SlideName)));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"DisplayName", null, o.SerializedName, false, false);
            this.WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }

        private void Write61_TabletMenuRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.TabletMenuCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.TabletMenuCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"TabletMenuRoot", null);
            if ((o != null)) {
                foreach (TabletMenu o_TabletMenu in o)
                {
                    Write62_TabletMenu(@"TabletMenu", null, o_TabletMenu, false, false);
                }
            }
            WriteEndElement(o);
        }
        
        private void Write62_TabletMenu(string n, string ns, global::Autodesk.AutoCAD.Customization.TabletMenu o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.TabletMenu)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"TabletMenu", null);
            WriteAttribute(@"TabletArea", @"", global::System.Xml.XmlConvert.ToString(((global::System.Byte)(o.TabletArea))));
            WriteAttribute(@"Rows", @"", global::System.Xml.XmlConvert.ToString(((global::System.Byte)(o.Rows))));
            WriteAttribute(@"Columns", @"", global::System.Xml.XmlConvert.ToString(((global::System.Byte)(o.Columns))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                if ((o.Aliases != null)) {
                    foreach (global::System.String s in o.Aliases) {
                        WriteElementString(@"Alias", null, s);
                    }
                }
            }
            {
                global::Autodesk.AutoCAD.Customization.TabletMenuItemCollection a = ((global::Autodesk.AutoCAD.Customization.TabletMenuItemCollection)(o.TabletMenuItems));
                {
                    if ((o.TabletMenuItems != null)) {
                        int count = o.TabletMenuItems.Count < o.TabletArea ? o.TabletMenuItems.Count : o.TabletArea;
                        for (int ia = 0; ia < count; ia++) {
                            Write63_TabletMenuItem(@"TabletMenuItem", null, ((global::Autodesk.AutoCAD.Customization.TabletMenuItem)(a[ia])), false, false);
                        }
                    }
                    WriteEndElement(o);
                }
            }
        }
        
        private void Write63_TabletMenuItem(string n, string ns, global::Autodesk.AutoCAD.Customization.TabletMenuItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.TabletMenuItem)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"TabletMenuItem", null);
            WriteAttribute(@"BlankLine", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.BlankLine))));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.WriteMacroID(o.MacroID);
            WriteEndElement(o);
        }
        
        private void Write_DoubleClickRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.DoubleClickCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.DoubleClickCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"DoubleClickRoot", null);
            if ((o != null))
            {
                foreach (DoubleClickAction o_DoubleClickAction in o)
                {
                    Write_DoubleClickAction(@"DoubleClickAction", null, o_DoubleClickAction, false, false);
               }
            }
            WriteEndElement(o);
        }

        private void Write_DoubleClickAction(string n, string ns, global::Autodesk.AutoCAD.Customization.DoubleClickAction o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.DoubleClickAction)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"DoubleClickAction", null);
            WriteAttribute(@"DxfName", @"", ((global::System.String)(o.DxfName)));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            if (o.DoubleClickCmd != null)
            {
                this.WriteMacroID(o.DoubleClickCmd.MacroID);
            }

            WriteEndElement(o);
        }
        
        private void Write_QuickPropertiesRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.ObjectTypeCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ObjectTypeCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickPropertiesRoot", null);
            {
                foreach (global::Autodesk.AutoCAD.Customization.ObjectType a in o)
                {
                    if ((a._propCollection != null && VerifyObjectHasProperties(a._propCollection)) ||  (a.SubtypeList.Count > 0))
                        Write_ObjectType(@"QuickObjectType", null, ((global::Autodesk.AutoCAD.Customization.ObjectType)(a)), false, false);
                }
            }

            WriteEndElement(o);
        }

        private bool VerifyObjectHasProperties (global::Autodesk.AutoCAD.Customization.PropertyCollection prop)
        {
            foreach (var value in prop)
            {
                if (value is global::Autodesk.AutoCAD.Customization.ObjectProperty)
                {
                    global::Autodesk.AutoCAD.Customization.ObjectProperty objProp = value as global::Autodesk.AutoCAD.Customization.ObjectProperty;
                    if (objProp.state == (int)CheckState.CheckedStateOn)
                        return true;
                    else
                        continue;
                }
                else if (value is global::Autodesk.AutoCAD.Customization.ObjectPropertyCategory)
                {
                    global::Autodesk.AutoCAD.Customization.ObjectPropertyCategory objCat = value as global::Autodesk.AutoCAD.Customization.ObjectPropertyCategory;
                    if (objCat.PropertyList != null && VerifyObjectHasProperties(objCat.PropertyList))
                        return true;
                }
            }

            return false;
        }

        private void Write_ObjectType(string n, string ns, global::Autodesk.AutoCAD.Customization.ObjectType o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType)) {
                System.Type t = o.GetType();
                if ((t != typeof(global::Autodesk.AutoCAD.Customization.ObjectType) && t != typeof(global::Autodesk.AutoCAD.Customization.ObjectSubtype))) throw CreateUnknownTypeException(o);
            }

            bool noSubtypeHasData = false;
            if (o.SubtypeList.Count > 0)
            {
                // Verify that the ObjectType has 1 or more subtypes with QP data
                foreach (global::Autodesk.AutoCAD.Customization.ObjectSubtype subtype in o.SubtypeList)
                {
                    noSubtypeHasData = true;
                    if ((subtype._propCollection != null && VerifyObjectHasProperties(subtype._propCollection)))
                    {
                        noSubtypeHasData = false;
                        break;
                    }
                }
            }

            if (noSubtypeHasData == true)
                return;

            // Only write those ObjectSubtypes that have associated QP data.
            var residualSubtype = o as global::Autodesk.AutoCAD.Customization.ObjectSubtype;            
            if (residualSubtype != null && _writingObjectTypeWithSubtypes == false)
            {
                return;
            }

            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickObjectType", null);
            if (residualSubtype != null)
                WriteAttribute(@"SubtypeGUID", @"", ((global::System.String)(residualSubtype.GUID)));
            else if (o.SubtypeList.Count > 0)
                WriteAttribute(@"HasSubtypes", @"", @"Yes");
            if (!o.IsEntityType)
                WriteAttribute(@"CustomType", @"", @"Yes");
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedDisplayName, false, false);
            WriteElementString(@"QuickClassName", null, o.ClassName);
            if (o.SubtypeList.Count == 0)
            {
                if (o._propCollection != null  && VerifyObjectHasProperties (o._propCollection))
                    this.Write_PropertyCollection(@"QuickProperties", null, o._propCollection, false, false);
            }
            else
            {
                bool firstSubtype = true;
                
                // Iterate over the list of subtypes and serialize them.
                foreach (global::Autodesk.AutoCAD.Customization.ObjectSubtype subtype in o.SubtypeList)
                {
                    if ((subtype._propCollection != null && VerifyObjectHasProperties(subtype._propCollection)))
                    {
                        // Lazy write <Subtypes>. Don't write it if there are no subtypes with properties.
                        if (firstSubtype)
                        {
                            WriteStartElement(@"Subtypes", null);
                            _writingObjectTypeWithSubtypes = true;
                            firstSubtype = false;
                        }
                        
                        // Write subtype
                        this.Write_ObjectType(@"QuickObjectType", null, ((ObjectType)(subtype)), false, false);
                    }
                }

                if (!firstSubtype)
                {
                    _writingObjectTypeWithSubtypes = false;
                    WriteEndElement();
                }
            }

            WriteEndElement(o);
        }

        private void Write_PropertyCollection(string n, string ns, global::Autodesk.AutoCAD.Customization.PropertyCollection o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.PropertyCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickProperties", null);
            {
                if ((o != null)) {
                    for (int ia = 0; (ia < o.Count); ia++) {
                        global::System.Object item = ((global::System.Object)(o[ia]));
                        if ((item is global::Autodesk.AutoCAD.Customization.ObjectProperty)) {
                            if (((global::Autodesk.AutoCAD.Customization.ObjectProperty)(item)).state == (int)global::Autodesk.AutoCAD.Customization.CheckState.CheckedStateOn)
                                this.Write_ObjectProperty(@"QuickObjectProperty", null, ((global::Autodesk.AutoCAD.Customization.ObjectProperty)(item)), false, false);
                        }
                        else if ((item is global::Autodesk.AutoCAD.Customization.ObjectPropertyCategory)) {
                            this.Write_ObjectPropertyCategory(@"QuickObjectPropertyCategory", null, ((global::Autodesk.AutoCAD.Customization.ObjectPropertyCategory)(item)), false, false);
                        }
                        else if ((item != null)) {
                            throw CreateUnknownTypeException(((global::System.Object)(item)));
                        }
                    }
                }
            }
            WriteEndElement(o);
        }

        private void Write_ObjectProperty(string n, string ns, global::Autodesk.AutoCAD.Customization.ObjectProperty o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ObjectProperty)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickObjectProperty", null);
            if (o.dispid != -23) WriteAttribute(@"Dispid", @"", global::System.Xml.XmlConvert.ToString(((global::System.Int32)(o.dispid))));
            if (o.guid != null && (global::System.String.Compare(((global::System.String)(o.guid)), (""), global::System.StringComparison.Ordinal) != 0)) WriteAttribute(@"Guid", @"", ((global::System.String)(o.guid)));
            WriteAttribute(@"CompareByGuid", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.compareByGuid))));
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            WriteEndElement(o);
        }
        
        private void Write_ObjectPropertyCategory(string n, string ns, global::Autodesk.AutoCAD.Customization.ObjectPropertyCategory o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.ObjectPropertyCategory)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickObjectPropertyCategory", null);
            WriteAttribute(@"CategoryId", @"", global::System.Xml.XmlConvert.ToString(((global::System.Int16)(o.categoryId))));
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            if (o.PropertyList != null && VerifyObjectHasProperties(o.PropertyList))
                this.Write_PropertyCollection(@"QuickProperties", null, ((global::Autodesk.AutoCAD.Customization.PropertyCollection)(o.PropertyList)), false, false);
            WriteEndElement(o);
        }

        protected override void InitCallbacks() {
        }
        
        private string Write65_ModelLayoutIgnoreToggle(global::Autodesk.AutoCAD.Customization.ModelLayoutIgnoreToggle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.ModelLayoutIgnoreToggle.Model: s = @"Model"; break;
                case global::Autodesk.AutoCAD.Customization.ModelLayoutIgnoreToggle.Layout: s = @"Layout"; break;
                case global::Autodesk.AutoCAD.Customization.ModelLayoutIgnoreToggle.ignore: s = @"ignore"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private void Write_QuickAccessToolbarRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.QuickAccessToolbarCollection o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.QuickAccessToolbarCollection)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickAccessToolbarRoot", null);

            foreach (QuickAccessToolbar o_QuickAccessToolbar in o)
            {
                Write_QATToolbar(@"QuickAccessToolbar", null, o_QuickAccessToolbar, false, false);
            }
            WriteEndElement(o);
        }

        private void Write_QATToolbar(string n, string ns, global::Autodesk.AutoCAD.Customization.QuickAccessToolbar o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.QuickAccessToolbar)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"QuickAccessToolbar", null);
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                if ((o.Aliases != null))
                {
                    for (int ia = 0; (ia < ((global::System.Collections.ICollection)(o.Aliases)).Count); ia++)
                    {
                        WriteElementString(@"Alias", null, ((global::System.String)(o.Aliases[ia])));
                    }
                }
            }
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            {
                global::Autodesk.AutoCAD.Customization.RibbonItemCollection a = ((global::Autodesk.AutoCAD.Customization.RibbonItemCollection)(o.RibbonItems));
                if ((a != null))
                {
                    for (int ia = 0; (ia < a.Count); ia++)
                    {
                        global::Autodesk.AutoCAD.Customization.RibbonItem item = ((global::Autodesk.AutoCAD.Customization.RibbonItem)(a[ia]));
                        if ((item != null))
                        {
                            Write_RibbonItem(item);
                        }
                        else if ((item != null))
                        {
                            throw CreateUnknownTypeException(((global::System.Object)(item)));
                        }
                    }
                }
            }
            WriteEndElement(o);
        }

        internal void Write_QuickAccessToolbarItems(string n, string ns, global::Autodesk.AutoCAD.Customization.QuickAccessToolbarData data, bool isNullable, bool needType)
        {
            if ((data == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (data.GetType() != typeof(global::Autodesk.AutoCAD.Customization.QuickAccessToolbarData)))) throw CreateUnknownTypeException(data);
            WriteStartElement(n, ns, data);
            if (needType)
                WriteXsiType(@"QuickAccessToolbarItems", null);
            WriteAttribute(@"ToolbarId", "", data.Id);
            WriteAttribute(@"Orientation", @"", this.Write_QuickAccessToolbarOrientation(((global::Autodesk.AutoCAD.Customization.QuickAccessToolbarOrientation)(data.Orientation))));

            WriteEndElement(data);
        }
        
        private void Write_QuickAccessToolbarItem(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonItem o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o == null))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"QuickAccessToolbarItem", null);
            WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));

            WriteEndElement();
        }

        internal void Write_WSQuickAccessToolbarRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspaceQuickAccessToolbar o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspaceQuickAccessToolbar)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSQuickAccessToolbarRoot", null);
            this.Write_WSQuickAccessToolbarReference(@"WSQuickAccessToolbarReference", null, o, false, false);
            WriteEndElement(o);

        }

        private string Write_QuickAccessToolbarOrientation(global::Autodesk.AutoCAD.Customization.QuickAccessToolbarOrientation v)
        {
            string s = null;
            switch (v)
            {
                case global::Autodesk.AutoCAD.Customization.QuickAccessToolbarOrientation.Above: s = @"Above"; break;
                case global::Autodesk.AutoCAD.Customization.QuickAccessToolbarOrientation.Below: s = @"Below"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private void Write_WSQuickAccessToolbarReference(string n, string ns, global::Autodesk.AutoCAD.Customization.WorkspaceQuickAccessToolbar o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && (o.GetType() != typeof(global::Autodesk.AutoCAD.Customization.WorkspaceQuickAccessToolbar)))) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns);
            if (needType) WriteXsiType(@"WSQuickAccessToolbarReference", null);
            {
                if (! String.IsNullOrEmpty(o.MenuGroup))
                {
                    WriteAttribute(@"MenuGroup", @"", ((global::System.String)(o.MenuGroup)));
                }
                else if (o.Parent != null && o.CustomizationSection != null)
                {
                    WriteAttribute(@"MenuGroup", @"", ((global::System.String)(o.CustomizationSection.MenuGroupName)));
                }
            }
            WriteAttribute(@"ToolbarId", @"", ((global::System.String)(o.ToolbarId)));
            WriteAttribute(@"Orientation", @"", this.Write_QuickAccessToolbarOrientation(((global::Autodesk.AutoCAD.Customization.QuickAccessToolbarOrientation)(o.Orientation))));

            WriteAttribute(@"UID", @"", ((global::System.String)(o.ElementID)));
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);

            WriteEndElement();
        }

        internal CuiSerializationWriter()
        {
        }

        private string Write_RibbonAutoHideMode(global::Autodesk.AutoCAD.Customization.RibbonAutoHideMode v)
        {
            string s = null;
            switch (v)
            {
                case Autodesk.AutoCAD.Customization.RibbonAutoHideMode.None: s = @"None"; break;
                case Autodesk.AutoCAD.Customization.RibbonAutoHideMode.HidePanelBar: s = @"HidePanelBar"; break;
                case Autodesk.AutoCAD.Customization.RibbonAutoHideMode.HidePanel: s = @"HidePanel"; break;
                case Autodesk.AutoCAD.Customization.RibbonAutoHideMode.TruncatePanelBar: s = @"TruncatePanelBar"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private string Write_RibbonLockModes(global::Autodesk.AutoCAD.Customization.RibbonLockModes v)
        {
            string s = null;
            switch (v)
            {
                case global::Autodesk.AutoCAD.Customization.RibbonLockModes.None: s = @"None"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonLockModes.LockDockedPanels: s = @"LockDockedPanels"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonLockModes.LockFloatingPanels: s = @"LockFloatingPanels"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonLockModes.LockTabs: s = @"LockTabs"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonLockModes.LockAll: s = @"LockAll"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        internal void Write_WSRibbonRoot(string n, string ns, global::Autodesk.AutoCAD.Customization.WSRibbonRoot o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.WSRibbonRoot>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSRibbonRoot", null);
            {
                WriteAttribute(@"AutoHideMode", @"", this.Write_RibbonAutoHideMode(((global::Autodesk.AutoCAD.Customization.RibbonAutoHideMode)(o.AutoHideMode))));
            }
            {
                WriteAttribute(@"LockMode", @"", ((global::Autodesk.AutoCAD.Customization.RibbonLockModes)(o.LockMode)).ToString());
            }
            {
                WriteAttribute(@"ShowPanelTitleInHorizontalOrientation", @"", XmlConvert.ToString(((global::System.Boolean)(o.ShowPanelTitleInHorizontalOrientation))));
            }
            {
                WriteAttribute(@"ShowPanelTitleInVerticalOrientation", @"", XmlConvert.ToString(((global::System.Boolean)(o.ShowPanelTitleInVerticalOrientation))));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            foreach (global::Autodesk.AutoCAD.Customization.WSRibbonTabSourceReference item in o.WorkspaceTabs)
            {
                this.Write_WSRibbonTabSourceReference(@"WSRibbonTabSourceReference", null, ((global::Autodesk.AutoCAD.Customization.WSRibbonTabSourceReference)(item)), false, false);
            }
            WriteEndElement(o);
        }

        internal void Write_WSRibbonTabSourceReference(string n, string ns, global::Autodesk.AutoCAD.Customization.WSRibbonTabSourceReference o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.WSRibbonTabSourceReference>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType)
                WriteXsiType(@"WSRibbonTabSourceReference", null);
            {
                if ((o.MenuGroup != null))
                {
                    WriteAttribute(@"MenuGroup", @"", ((global::System.String)(o.MenuGroup)));
                }
            }
            WriteAttribute(@"TabId", @"", ((global::System.String)(o.TabId)));
            WriteAttribute(@"Show", @"", XmlConvert.ToString(((global::System.Boolean)(o.Show))));
            WriteAttribute(@"IsActive", @"", XmlConvert.ToString(((global::System.Boolean)(o.IsActive))));

            if (string.IsNullOrEmpty(o.ElementID) && o.Parent != null)
            {
                CustomizationSection section = o.CustomizationSection;
                if (section != null)
                {
                    const string wsrid = "ID_WSR";
                    o.ElementID = section.UIDTable.IssueUID(wsrid, wsrid, o);
                }
            }

            WriteAttribute("UID", "", o.ElementID);
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            if (o.SerializedToolPaletteGroupName != null && string.IsNullOrEmpty(o.SerializedToolPaletteGroupName.UID) && o.Parent != null)
            {
                CustomizationSection section = o.CustomizationSection;
                if (section != null)
                {
                    const string wsrid = "ID_WSR";
                    o.SerializedToolPaletteGroupName.UID = section.UIDTable.IssueUID(wsrid, wsrid, o);
                }
            }
            this.Write11_XlateString(@"ToolPaletteGroup", null, o.SerializedToolPaletteGroupName, false, false);
            {
                global::Autodesk.AutoCAD.Customization.WSRibbonPanelSourceReferenceCollection a = ((global::Autodesk.AutoCAD.Customization.WSRibbonPanelSourceReferenceCollection)(o.Panels));
                if ((a != null))
                {
                    for (int ia = 0; (ia < a.Count); ia++)
                    {
                        Write_WSRibbonPanelSourceReference(@"WSRibbonPanelSourceReference", null, ((global::Autodesk.AutoCAD.Customization.WSRibbonPanelSourceReference)(a[ia])), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }

        private string Write_RibbonPanelResizeStyle(global::Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle v)
        {
            string s = null;
            switch (v)
            {
                case global::Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle.Default: s = @"Default"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle.CollapseLast: s = @"CollapseLast"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle.NoCollapse: s = @"NoCollapse"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private string Write_RibbonPanelOrient(global::Autodesk.AutoCAD.Customization.RibbonPanelOrient v)
        {
            string s = null;
            switch (v)
            {
                case global::Autodesk.AutoCAD.Customization.RibbonPanelOrient.Docked: s = @"Docked"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonPanelOrient.Floating: s = @"Floating"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private string Write_RibbonPanelFloatingOrientation(global::System.Windows.Controls.Orientation v)
        {
            string s = null;
            switch (v)
            {
                case global::System.Windows.Controls.Orientation.Horizontal: s = @"Horizontal"; break;
                case global::System.Windows.Controls.Orientation.Vertical: s = @"Vertical"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private void Write_WSRibbonPanelSourceReference(string n, string ns, global::Autodesk.AutoCAD.Customization.WSRibbonPanelSourceReference o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.WSRibbonPanelSourceReference>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(@"WSRibbonPanelSourceReference", null);
            WriteAttribute(@"PanelId", @"", ((global::System.String)(o.PanelId)));
            WriteAttribute(@"Orientation", @"", this.Write_RibbonPanelOrient(((global::Autodesk.AutoCAD.Customization.RibbonPanelOrient)(o.Orientation))));
            WriteAttribute(@"Show", @"", XmlConvert.ToString(((global::System.Boolean)(o.Show))));
            WriteAttribute(@"xval", @"", XmlConvert.ToString(((global::System.Int32)(o.XCoordinate))));
            WriteAttribute(@"yval", @"", XmlConvert.ToString(((global::System.Int32)(o.YCoordinate))));
            WriteAttribute(@"FloatingGroup", @"", XmlConvert.ToString(((global::System.Int32)(o.FloatingGroup))));
            WriteAttribute(@"FloatingOrder", @"", XmlConvert.ToString(((global::System.Int32)(o.FloatingOrder))));
            WriteAttribute(@"FloatingOrientation", @"", this.Write_RibbonPanelFloatingOrientation(((global::System.Windows.Controls.Orientation)(o.FloatingOrientation))));
            WriteAttribute(@"PanelResizeOrder", @"", XmlConvert.ToString(((global::System.Int32)(o.PanelResizeOrder))));

            if (string.IsNullOrEmpty(o.ElementID) && o.Parent != null)
            {
                CustomizationSection section = o.CustomizationSection;
                if (section != null)
                {
                    const string wsrid = "ID_WSR";
                    o.ElementID = section.UIDTable.IssueUID(wsrid, wsrid, o);
                }
            }

            WriteAttribute("UID", "", o.ElementID);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }

        private void Write_RibbonRoot(string n, global::Autodesk.AutoCAD.Customization.RibbonRoot o)
        {
            Writer.WriteStartElement(n);

            // Ribbon elements only need to be written out if there are elements
            if (o.RibbonPanelSources.Count > 0)
            {
                this.Write_RibbonPanelSourceCollection(@"RibbonPanelSourceCollection", null, ((global::Autodesk.AutoCAD.Customization.RibbonPanelSourceCollection)(o.RibbonPanelSources)), false, false);
            }
            if (o.RibbonTabSources.Count > 0)
            {
                this.Write_RibbonTabSourceCollection(@"RibbonTabSourceCollection", null, ((global::Autodesk.AutoCAD.Customization.RibbonTabSourceCollection)(o.RibbonTabSources)), false, false);
            }
            if (o.RibbonTabSelectors.Count > 0)
            {
                this.Write_RibbonTabSelectors(@"RibbonTabSelectors", null, ((global::Autodesk.AutoCAD.Customization.RibbonTabSelectorCollection)(o.RibbonTabSelectors)), false, false);
            }

            Writer.WriteEndElement();
        }

        private void Write_RibbonPanelSourceCollection(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonPanelSourceCollection o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonPanelSourceCollection>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            {
                foreach (global::Autodesk.AutoCAD.Customization.RibbonPanelSource ps in o)
                {
                    this.Write_RibbonPanelSource(@"RibbonPanelSource", null, ((global::Autodesk.AutoCAD.Customization.RibbonPanelSource)(ps)), false, false);
                }
            }
            WriteEndElement(o);
        }

        private void Write_RibbonTabSourceCollection(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonTabSourceCollection o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonTabSourceCollection>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            {
                foreach (global::Autodesk.AutoCAD.Customization.RibbonTabSource item in o)
                {
                    this.Write_RibbonTabSource(@"RibbonTabSource", null, ((global::Autodesk.AutoCAD.Customization.RibbonTabSource)(item)), false, false);
                }
            }
            WriteEndElement(o);
        }

        private void Write_RibbonTabSelectors(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonTabSelectorCollection o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonTabSelectorCollection>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            {
                foreach (global::Autodesk.AutoCAD.Customization.RibbonTabSelector item in o)
                {
                    if (item.Tabs.Length != 0)
                        this.Write_RibbonTabSelector(@"RibbonTabSelector", null, ((global::Autodesk.AutoCAD.Customization.RibbonTabSelector)(item)), false, false);
                }
            }
            WriteEndElement(o);
        }

        private void Write_RibbonItem (global::Autodesk.AutoCAD.Customization.RibbonItem item)
        {
            if (item is global::Autodesk.AutoCAD.Customization.RibbonPanelSource)
            {
                this.Write_RibbonPanelSource(@"RibbonPanelSource", null, ((global::Autodesk.AutoCAD.Customization.RibbonPanelSource)(item as global::Autodesk.AutoCAD.Customization.RibbonPanelSource)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonButton)
            {
                this.Write_RibbonButton(@"RibbonButton", null, ((global::Autodesk.AutoCAD.Customization.RibbonButton)(item as global::Autodesk.AutoCAD.Customization.RibbonButton)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonToggleButton)
            {
                this.Write_RibbonToggleButton(@"RibbonToggleButton", null, ((global::Autodesk.AutoCAD.Customization.RibbonToggleButton)(item as global::Autodesk.AutoCAD.Customization.RibbonToggleButton)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonCommandButton)
            {
                this.Write_RibbonCommandButton(@"RibbonCommandButton", null, ((global::Autodesk.AutoCAD.Customization.RibbonCommandButton)(item as global::Autodesk.AutoCAD.Customization.RibbonCommandButton)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonSeparator)
            {
                this.Write_RibbonSeparator(@"RibbonSeparator", null, ((global::Autodesk.AutoCAD.Customization.RibbonSeparator)(item as global::Autodesk.AutoCAD.Customization.RibbonSeparator)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonGalleryControl)
            {
                this.Write_RibbonGalleryControl(@"RibbonGalleryControl", null, ((global::Autodesk.AutoCAD.Customization.RibbonGalleryControl)(item as global::Autodesk.AutoCAD.Customization.RibbonGalleryControl)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonControl)
            {
                this.Write_RibbonControl(@"RibbonControl", null, ((global::Autodesk.AutoCAD.Customization.RibbonControl)(item as global::Autodesk.AutoCAD.Customization.RibbonControl)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonRow)
            {
                this.Write_RibbonRow(@"RibbonRow", null, ((global::Autodesk.AutoCAD.Customization.RibbonRow)(item as global::Autodesk.AutoCAD.Customization.RibbonRow)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonFoldPanel)
            {
                this.Write_RibbonFoldPanel(@"RibbonFoldPanel", null, ((global::Autodesk.AutoCAD.Customization.RibbonFoldPanel)(item as global::Autodesk.AutoCAD.Customization.RibbonFoldPanel)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonRowPanel)
            {
                this.Write_RibbonRowPanel(@"RibbonRowPanel", null, ((global::Autodesk.AutoCAD.Customization.RibbonRowPanel)(item as global::Autodesk.AutoCAD.Customization.RibbonRowPanel)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonDataBoundDropDown)
            {
                this.Write_RibbonDataBoundDropDown(@"RibbonDataBoundDropDown", null, ((global::Autodesk.AutoCAD.Customization.RibbonDataBoundDropDown)(item as global::Autodesk.AutoCAD.Customization.RibbonDataBoundDropDown)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonSplitButton)
            {
                this.Write_RibbonSplitButton(@"RibbonSplitButton", null, ((global::Autodesk.AutoCAD.Customization.RibbonSplitButton)(item as global::Autodesk.AutoCAD.Customization.RibbonSplitButton)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonPanelBreak)
            {
                this.Write_RibbonPanelBreak(@"RibbonPanelBreak", null, ((global::Autodesk.AutoCAD.Customization.RibbonPanelBreak)(item as global::Autodesk.AutoCAD.Customization.RibbonPanelBreak)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.QuickAccessToolbarStandardItem)
            {
                this.Write_QuickAccessToolbarStandardItem(@"QuickAccessToolbarStandardItem", null, ((global::Autodesk.AutoCAD.Customization.QuickAccessToolbarStandardItem)(item as global::Autodesk.AutoCAD.Customization.QuickAccessToolbarStandardItem)), false, false);
            }
            else if (item is global::Autodesk.AutoCAD.Customization.RibbonControlBase)
            {
                this.Write_RibbonControlBase(@"RibbonControlBase", null, ((global::Autodesk.AutoCAD.Customization.RibbonControlBase)(item as global::Autodesk.AutoCAD.Customization.RibbonControlBase)), false, false);
            }
        }

        private void Write_RibbonPanelSource(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonPanelSource o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonPanelSource>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID))
            {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Text", @"", ((global::System.String)(o.Text)));
            }
            {
                WriteAttribute(@"HiddenInEditor", @"", XmlConvert.ToString(((global::System.Boolean)(o.IsHiddenInEditor))));
            }
            {
                WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            if (!string.IsNullOrEmpty(o.DialogBoxLauncher.CommandID))
            {
                this.Write_RibbonDialogBoxLauncher(@"DialogBoxLauncher", @"", ((global::Autodesk.AutoCAD.Customization.RibbonDialogBoxLauncher)(o.DialogBoxLauncher)), false, false);
            }
            {
                if ((o.Aliases != null))
                {
                    foreach (global::System.String s in o.Aliases)
                    {
                        WriteElementString(@"Alias", null, s);
                    }
                }
            }
            {
                global::Autodesk.AutoCAD.Customization.RibbonItemCollection a = ((global::Autodesk.AutoCAD.Customization.RibbonItemCollection)(o.Items));
                if ((a != null))
                {
                    for (int ia = 0; (ia < a.Count); ia++)
                    {
                        global::Autodesk.AutoCAD.Customization.RibbonItem item = ((global::Autodesk.AutoCAD.Customization.RibbonItem)(a[ia]));
                        this.Write_RibbonItem(item);
                    }
                }
            }
            WriteEndElement(o);
        }

        private void Write_RibbonDialogBoxLauncher(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonDialogBoxLauncher o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonDialogBoxLauncher>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID))
            {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            if (!string.IsNullOrEmpty(o.CommandID))
            {
                WriteAttribute(@"CommandID", @"", ((global::System.String)(o.CommandID)));
                WriteAttribute(@"CommandType", @"", this.Write_CommandType(((global::Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType)(o.CommandType))));
            }
            {
                WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private string Write_CommandType(global::Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType.Undetermined: s = @"Undetermined"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType.Macro: s = @"Macro"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType.RibbonCommand: s = @"RibbonCommand"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write_RibbonTabSource(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonTabSource o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonTabSource>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            {
                WriteAttribute(@"Text", @"", ((global::System.String)(o.Text)));
            }
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }

            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            }
            if ((o.DefaultDisplay != global::Autodesk.AutoCAD.Customization.DefaultDisplay.AddToWorkspace)) {
                WriteAttribute(@"DefaultDisplay", @"", this.Write_DefaultDisplay(((global::Autodesk.AutoCAD.Customization.DefaultDisplay)(o.DefaultDisplay))));
            }
            if ((o.WorkspaceBehavior != global::Autodesk.AutoCAD.Customization.TabWorkspaceBehavior.MergeOrAddTab)) {
                WriteAttribute(@"WorkspaceBehavior", @"", this.Write_WorkspaceBehavior(((global::Autodesk.AutoCAD.Customization.TabWorkspaceBehavior)(o.WorkspaceBehavior))));
            }
            if ((o.DisplayType != 0)) {
                WriteAttribute(@"DisplayType", @"", this.Write_RibbonContextualTabDisplayType(((global::Autodesk.AutoCAD.Customization.ContextualTabDisplayType)(o.DisplayType))));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Name", null, o.SerializedName, false, false);
            {
                if ((o.Aliases != null)) {
                    foreach (global::System.String s in o.Aliases) {
                        WriteElementString(@"Alias", null, s);
                    }
                }
            }
            {
                global::Autodesk.AutoCAD.Customization.RibbonPanelSourceReferenceCollection a = ((global::Autodesk.AutoCAD.Customization.RibbonPanelSourceReferenceCollection)(o.Items));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        this.Write_RibbonPanelSourceReference(@"RibbonPanelSourceReference", null, ((global::Autodesk.AutoCAD.Customization.RibbonPanelSourceReference)(a[ia])), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private string Write_DefaultDisplay(global::Autodesk.AutoCAD.Customization.DefaultDisplay v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.DefaultDisplay.DoNotAddToWorkspace: s = @"DoNotAddToWorkspace"; break;
                case global::Autodesk.AutoCAD.Customization.DefaultDisplay.AddToWorkspace: s = @"AddToWorkspace"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private string Write_WorkspaceBehavior(global::Autodesk.AutoCAD.Customization.TabWorkspaceBehavior v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.TabWorkspaceBehavior.AddTabOnly: s = @"AddTabOnly"; break;
                case global::Autodesk.AutoCAD.Customization.TabWorkspaceBehavior.MergeOrAddTab: s = @"MergeOrAddTab"; break;
                case global::Autodesk.AutoCAD.Customization.TabWorkspaceBehavior.MergeTabOnly: s = @"MergeTabOnly"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private string Write_RibbonContextualTabDisplayType(global::Autodesk.AutoCAD.Customization.ContextualTabDisplayType v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.ContextualTabDisplayType.Merged: s = @"Merged"; break;
                case global::Autodesk.AutoCAD.Customization.ContextualTabDisplayType.Full: s = @"FullWithFocus"; break;
                case global::Autodesk.AutoCAD.Customization.ContextualTabDisplayType.FullWithoutFocus: s = @"FullWithoutFocus"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write_RibbonTabSelector(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonTabSelector o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonTabSelector>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            {
                WriteAttribute(@"Rule", @"", ((global::System.String)(o.Rule)));
            }
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }

            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Tabs", @"", ((global::System.String)(o.RibbonSelectorTabs)));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_RibbonPanelSourceReference(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonPanelSourceReference o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonPanelSourceReference>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"PanelId", @"", ((global::System.String)(o.PanelId)));
            }
            {
                WriteAttribute(@"ResizeStyle", @"", this.Write_RibbonPanelResizeStyle(((global::Autodesk.AutoCAD.Customization.RibbonPanelResizeStyle)(o.ResizeStyle))));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private string Write_RibbonItemSize(global::Autodesk.AutoCAD.Customization.RibbonItemSize v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.RibbonItemSize.Standard: s = @"Standard"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonItemSize.Medium: s = @"Medium"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonItemSize.Large: s = @"Large"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write_RibbonRow(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonRow o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonRow>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                global::Autodesk.AutoCAD.Customization.RibbonItemCollection a = ((global::Autodesk.AutoCAD.Customization.RibbonItemCollection)(o.Items));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        global::Autodesk.AutoCAD.Customization.RibbonItem item = ((global::Autodesk.AutoCAD.Customization.RibbonItem)(a[ia]));
                        this.Write_RibbonItem(item);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private string Write_SeparatorStyle(global::Autodesk.AutoCAD.Customization.RibbonSeparatorStyle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.RibbonSeparatorStyle.Line: s = @"Line"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonSeparatorStyle.Spacer: s = @"Spacer"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write_RibbonSeparator(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonSeparator o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonSeparator>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            {
                WriteAttribute(@"SeparatorStyle", @"", this.Write_SeparatorStyle(((global::Autodesk.AutoCAD.Customization.RibbonSeparatorStyle)(o.SeparatorStyle))));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_RibbonPanelBreak(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonPanelBreak o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonPanelBreak>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_RibbonCommandButton(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonCommandButton o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonCommandButton>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            {
                WriteAttribute(@"Text", @"", ((global::System.String)(o.Text)));
            }
            {
                WriteAttribute(@"ButtonStyle", @"", this.Write_RibbonButtonStyle(((global::Autodesk.AutoCAD.Customization.RibbonButtonStyle)(o.ButtonStyle))));
            }
            {
                WriteAttribute(@"MenuMacroID", @"", ((global::System.String)(o.MacroID)));
            }
            {
                WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            }
            this.Write11_XlateString(@"GroupName", null, o.SerializedGroupName, false, false);
            this.Write11_XlateString(@"TooltipTitle", null, o.SerializedTooltipTitle, false, false);
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_RibbonButton(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonButton o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonButton>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            {
                WriteAttribute(@"Text", @"", ((global::System.String)(o.Text)));
            }
            {
                WriteAttribute(@"ButtonStyle", @"", this.Write_RibbonButtonStyle(((global::Autodesk.AutoCAD.Customization.RibbonButtonStyle)(o.ButtonStyle))));
            }
            {
                WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            }
            this.Write11_XlateString(@"GroupName", null, o.SerializedGroupName, false, false);
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_RibbonToggleButton(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonToggleButton o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonToggleButton>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            {
                WriteAttribute(@"Text", @"", ((global::System.String)(o.Text)));
            }
            {
                WriteAttribute(@"ButtonStyle", @"", this.Write_RibbonButtonStyle(((global::Autodesk.AutoCAD.Customization.RibbonButtonStyle)(o.ButtonStyle))));
            }
            {
                WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }

        private string Write_GalleryDisplayMode(global::Autodesk.AutoCAD.Customization.GalleryDisplayMode v) {
            string s = null;
            switch (v) {
                case Autodesk.AutoCAD.Customization.GalleryDisplayMode.Window: s = @"Window"; break;
                case Autodesk.AutoCAD.Customization.GalleryDisplayMode.ComboBox: s = @"ComboBox"; break;
                case Autodesk.AutoCAD.Customization.GalleryDisplayMode.LargeButton: s = @"LargeButton"; break;
                case Autodesk.AutoCAD.Customization.GalleryDisplayMode.StandardButton: s = @"StandardButton"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }

        private void Write_RibbonGalleryControl(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonGalleryControl o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if((!needType && o.IsNotA<RibbonGalleryControl>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if(string.IsNullOrEmpty(o.ElementID))
            {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            {
                WriteAttribute(@"Text", @"", ((global::System.String)(o.Text)));
            }
            if (!double.IsNaN(o.MinWidth)) 
            {
                WriteAttribute(@"MinWidth", @"", global::System.Xml.XmlConvert.ToString(o.MinWidth));
            }
            if (!double.IsNaN(o.MaxWidth))
            {
                WriteAttribute(@"MaxWidth", @"", global::System.Xml.XmlConvert.ToString(o.MaxWidth));
            }
            WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            if(!string.IsNullOrEmpty(o.SmallImage))
            {
                WriteAttribute(@"SmallImage", @"", ((global::System.String)(o.SmallImage)));
            }
            if(!string.IsNullOrEmpty(o.LargeImage))
            {
                WriteAttribute(@"LargeImage", @"", ((global::System.String)(o.LargeImage)));
            }
            WriteAttribute(@"DisplayMode", @"", Write_GalleryDisplayMode(o.DisplayMode));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_QuickAccessToolbarStandardItem(string n, string ns, global::Autodesk.AutoCAD.Customization.QuickAccessToolbarStandardItem o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.QuickAccessToolbarStandardItem>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_RibbonControlBase(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonControlBase o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonControlBase>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_RibbonControl(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonControl o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonControl>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            {
                WriteAttribute(@"Text", @"", ((global::System.String)(o.Text)));
            }
            if (!double.IsNaN(o.MinWidth))
            {
                WriteAttribute(@"MinWidth", @"", global::System.Xml.XmlConvert.ToString(o.MinWidth));
            }
            if (!double.IsNaN(o.MaxWidth))
            {
                WriteAttribute(@"MaxWidth", @"", global::System.Xml.XmlConvert.ToString(o.MaxWidth));
            }
            {
                WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            }
            if (!string.IsNullOrEmpty(o.SmallImage))
            {
                WriteAttribute(@"SmallImage", @"", ((global::System.String)(o.SmallImage)));
            }
            if (!string.IsNullOrEmpty(o.LargeImage))
            {
                WriteAttribute(@"LargeImage", @"", ((global::System.String)(o.LargeImage)));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            WriteEndElement(o);
        }
        
        private void Write_RibbonRowPanel(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonRowPanel o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonRowPanel>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            WriteAttribute(@"ResizeStyle", @"", this.Write_RibbonRowPanelResizeStyle(((global::Autodesk.AutoCAD.Customization.RibbonRowPanelResizeStyle)(o.ResizeStyle))));
            WriteAttribute(@"ResizePriority", @"", o.ResizePriority.ToString());
            WriteAttribute(@"TopJustify", @"", o.TopJustify.ToString());
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                global::Autodesk.AutoCAD.Customization.RibbonItemCollection a = ((global::Autodesk.AutoCAD.Customization.RibbonItemCollection)(o.Items));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        global::Autodesk.AutoCAD.Customization.RibbonItem item = ((global::Autodesk.AutoCAD.Customization.RibbonItem)(a[ia]));
                        if ((item is Autodesk.AutoCAD.Customization.RibbonRow)) {
                            this.Write_RibbonRow(@"RibbonRow", null, ((global::Autodesk.AutoCAD.Customization.RibbonRow)(item as global::Autodesk.AutoCAD.Customization.RibbonRow)), false, false);
                        }
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private string Write_RibbonRowPanelResizeStyle(global::Autodesk.AutoCAD.Customization.RibbonRowPanelResizeStyle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.RibbonRowPanelResizeStyle.DoNotResize: s = @"DoNotResize"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonRowPanelResizeStyle.NeverHideText: s = @"NeverHideText"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonRowPanelResizeStyle.NeverShrink: s = @"NeverShrink"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonRowPanelResizeStyle.NeverWrap: s = @"NeverWrap"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonRowPanelResizeStyle.None: s = @"None"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write_RibbonFoldPanel(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonFoldPanel o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonFoldPanel>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            WriteAttribute(@"ResizeStyle", @"", this.Write_RibbonFoldPanelResizeStyle(((global::Autodesk.AutoCAD.Customization.RibbonFoldPanelResizeStyle)(o.ResizeStyle))));
            WriteAttribute(@"ResizePriority", @"", o.ResizePriority.ToString());
            WriteAttribute(@"TopJustify", @"", o.TopJustify.ToString());
            WriteAttribute(@"DefaultSize", @"", this.Write_RibbonFoldPanelItemSize(((global::Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize)(o.DefaultSize))));
            WriteAttribute(@"MaximumSize", @"", this.Write_RibbonFoldPanelItemSize(((global::Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize)(o.MaximumSize))));
            WriteAttribute(@"MinimumSize", @"", this.Write_RibbonFoldPanelItemSize(((global::Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize)(o.MinimumSize))));
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            {
                global::Autodesk.AutoCAD.Customization.RibbonItemCollection a = ((global::Autodesk.AutoCAD.Customization.RibbonItemCollection)(o.Items));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        global::Autodesk.AutoCAD.Customization.RibbonItem item = ((global::Autodesk.AutoCAD.Customization.RibbonItem)(a[ia]));
                        this.Write_RibbonItem(item);
                    }
                }
            }
            WriteEndElement(o);
        }
        
        private string Write_RibbonFoldPanelResizeStyle(global::Autodesk.AutoCAD.Customization.RibbonFoldPanelResizeStyle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.RibbonFoldPanelResizeStyle.None: s = @"None"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonFoldPanelResizeStyle.DoNotResize: s = @"DoNotResize"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private string Write_RibbonFoldPanelItemSize(global::Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize.Small: s = @"Small"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize.Medium: s = @"Medium"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonFoldPanelItemSize.Large: s = @"Large"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private string Write_RibbonSplitButtonListStyle(global::Autodesk.AutoCAD.Customization.RibbonSplitButtonListStyle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.RibbonSplitButtonListStyle.Icon: s = @"Icon"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonSplitButtonListStyle.IconText: s = @"IconText"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonSplitButtonListStyle.Descriptive: s = @"Descriptive"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private string Write_RibbonSplitButtonBehavior(global::Autodesk.AutoCAD.Customization.RibbonSplitButtonBehavior v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.RibbonSplitButtonBehavior.DropDownFollow: s = @"DropDownFollow"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonSplitButtonBehavior.DropDownNoFollow: s = @"DropDownNoFollow"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonSplitButtonBehavior.SplitFollow: s = @"SplitFollow"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonSplitButtonBehavior.SplitNoFollow: s = @"SplitNoFollow"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonSplitButtonBehavior.SplitFollowStaticText: s = @"SplitFollowStaticText"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private string Write_RibbonButtonStyle(global::Autodesk.AutoCAD.Customization.RibbonButtonStyle v) {
            string s = null;
            switch (v) {
                case global::Autodesk.AutoCAD.Customization.RibbonButtonStyle.LargeWithText: s = @"LargeWithText"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonButtonStyle.LargeWithHorizontalText: s = @"LargeWithHorizontalText"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonButtonStyle.SmallWithText: s = @"SmallWithText"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonButtonStyle.SmallWithoutText: s = @"SmallWithoutText"; break;
                case global::Autodesk.AutoCAD.Customization.RibbonButtonStyle.LargeWithoutText: s = @"LargeWithoutText"; break;
                default: s = ((int)(v)).ToString(System.Globalization.CultureInfo.InvariantCulture); break;
            }
            return s;
        }
        
        private void Write_RibbonSplitButton(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonSplitButton o, bool isNullable, bool needType) {
            if ((o == null)) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonSplitButton>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            if (needType) WriteXsiType(n, null);
            if (string.IsNullOrEmpty(o.ElementID)) {
                o.IssueUID();
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            if((!string.IsNullOrEmpty(o.Command.CommandID)))
            {
                WriteAttribute(@"CommandID", @"", ((global::System.String)(o.Command.CommandID)));
                WriteAttribute(@"CommandType", @"", this.Write_CommandType(((global::Autodesk.AutoCAD.Customization.RibbonCommandHolder.HolderCommandType)(o.Command.CommandType))));
            }
            {
                WriteAttribute(@"Text", @"", ((global::System.String)(o.Text)));
            }
            {
                WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            }
            {
                WriteAttribute(@"SmallImage", @"", ((global::System.String)(o.SmallImage)));
            }
            {
                WriteAttribute(@"LargeImage", @"", ((global::System.String)(o.LargeImage)));
            }
            {
                WriteAttribute(@"Behavior", @"", this.Write_RibbonSplitButtonBehavior(((global::Autodesk.AutoCAD.Customization.RibbonSplitButtonBehavior)(o.Behavior))));
            }
            {
                WriteAttribute(@"ListStyle", @"", this.Write_RibbonSplitButtonListStyle(((global::Autodesk.AutoCAD.Customization.RibbonSplitButtonListStyle)(o.ListStyle))));
            }
            {
                WriteAttribute(@"ButtonStyle", @"", this.Write_RibbonButtonStyle(((global::Autodesk.AutoCAD.Customization.RibbonButtonStyle)(o.ButtonStyle))));
            }
            {
                WriteAttribute(@"Grouping", @"", global::System.Xml.XmlConvert.ToString(((global::System.Boolean)(o.Grouping))));
            }
            this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            this.Write11_XlateString(@"Description", null, o.SerializedDescription, false, false);
            this.Write11_XlateString(@"TooltipTitle", null, o.SerializedTooltipTitle, false, false);
            {
                global::Autodesk.AutoCAD.Customization.RibbonItemCollection a = ((global::Autodesk.AutoCAD.Customization.RibbonItemCollection)(o.Items));
                if ((a != null)) {
                    for (int ia = 0; (ia < a.Count); ia++) {
                        global::Autodesk.AutoCAD.Customization.RibbonItem item = ((global::Autodesk.AutoCAD.Customization.RibbonItem)(a[ia]));
                        this.Write_RibbonItem(item);
                    }
                }
            }
            WriteEndElement(o);
        }

        private void Write_RibbonDataBoundDropDown(string n, string ns, global::Autodesk.AutoCAD.Customization.RibbonDataBoundDropDown o, bool isNullable, bool needType)
        {
            if ((o == null))
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            if ((!needType && o.IsNotA<global::Autodesk.AutoCAD.Customization.RibbonDataBoundDropDown>())) throw CreateUnknownTypeException(o);
            WriteStartElement(n, ns, o);
            {
                if (needType) WriteXsiType(n, null);
            }
            {
                if (string.IsNullOrEmpty(o.ElementID))
                {
                    o.IssueUID();
                }
            }
            {
                WriteAttribute("UID", "", ((global::System.String)(o.ElementID)));
            }
            {
                WriteAttribute(@"Id", @"", ((global::System.String)(o.Id)));
            }
            {
                WriteAttribute(@"Text", @"", ((global::System.String)(o.Text)));
            }
            {
                WriteAttribute(@"SmallImage", @"", ((global::System.String)(o.SmallImage)));
            }
            {
                WriteAttribute(@"LargeImage", @"", ((global::System.String)(o.LargeImage)));
            }
            {
                WriteAttribute(@"ListStyle", @"", Write_RibbonSplitButtonListStyle(o.ListStyle));
            }
            {
                WriteAttribute(@"ButtonStyle", @"", Write_RibbonButtonStyle(o.ButtonStyle));
            }
            {
                WriteAttribute(@"KeyTip", @"", ((global::System.String)(o.KeyTip)));
            }
            {
                this.Write3_Revision(@"Revision", null, o.CompatibilityRevision, false, false);
            }
            {
                this.Write3_Revision(@"ModifiedRev", null, ((global::Autodesk.AutoCAD.Customization.Revision)(o.Revision)), false, false);
            }

            WriteEndElement(o);
        }

        #pragma warning restore 1591
    }
}
