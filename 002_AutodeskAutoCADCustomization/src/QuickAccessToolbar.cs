/*
 * Models one quick access toolbar in a menu group: a localizable name and description, a list of
 * aliases, and an ordered collection of ribbon items, plus a standard-item control type. The
 * public constructors add the new toolbar to the parent's QuickAccessToolbars list. The internal
 * constructors leave that to the caller. Setting Name rejects blanks, bumps the revision and
 * raises QATToolbarNameChanged with the old name, while the Serialized* properties read and write
 * the raw fields without any of that. CopyFrom clones items by their runtime type, while Replace
 * copies identity and text and empties the items. Default names count upward until neither a name
 * nor an alias collides.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Xml;

namespace Autodesk.AutoCAD.Customization
{
   #region Quick Access Toolbar

   [XmlType]
   public class QuickAccessToolbar : CustomizationElement, ICustomizationContainer
   {
      /// <summary>
      /// List of aliases for the element
      /// </summary>
      private AliasCollection _aliases;

      /// <summary>
      /// Unlocalized string to describe the element
      /// </summary>
      private XlateString _description;

      /// <summary>
      /// Unlocalized string to name the element
      /// </summary>
      private XlateString _name;


      /// <summary>
      /// List of toolbar items.
      /// </summary>
      private RibbonItemCollection _toolbarCollection;

      /// <summary>
      /// Constructor.
      /// </summary>
      internal QuickAccessToolbar()
        : base(null)
      {
         // The base gets a null parent, so this form only creates the two collections; it sets no
         // name or alias and adds the toolbar to no parent list.
         _toolbarCollection = new RibbonItemCollection(this);
         _aliases = new AliasCollection(this);
      }

      /// <summary>
      /// As with the parameterless form, nothing is named or registered here, so the caller must
      /// fill in the fields and add the toolbar to the parent.
      /// </summary>
      internal QuickAccessToolbar(MenuGroup parent, Revision revision)
         : base(parent, revision)
      {
         _toolbarCollection = new RibbonItemCollection(this);
         _aliases = new AliasCollection(this);
      }

      public QuickAccessToolbar(MenuGroup parent)
         : base(parent)
      {
         // An index of -1 makes ConstructorGuts append the toolbar, and a null alias list makes it
         // use the toolbar's own name as the only alias.
         ConstructorGuts(null, -1, null);
      }

      public QuickAccessToolbar(string UID, MenuGroup parent)
         : base(parent)
      {
         // A non-null UID overwrites the generated ElementID before the toolbar is named.
         ConstructorGuts(UID, -1, null);
      }

      /// <summary>
      /// Aliases are copied from toolbarIn, and its ElementID is taken unless the two IDs already
      /// match ignoring case. CopyFrom then copies the name and description and clones each ribbon
      /// item. Any index from 0 to Count-1 inserts at that position; any other value (for example
      /// -1, or an index equal to Count) appends.
      /// </summary>
      public QuickAccessToolbar(QuickAccessToolbar toolbarIn, MenuGroup parent, int index)
         : base(parent)
      {
         _aliases = new AliasCollection(this, toolbarIn.Aliases);
         _toolbarCollection = new RibbonItemCollection(this);
         if (!Util.IsEqualNoCase(ElementID, toolbarIn.ElementID))
         {
            ElementID = toolbarIn.ElementID;
         }
         // This must follow the creation of _toolbarCollection, because CopyFrom adds the cloned
         // items to it.
         CopyFrom(toolbarIn);
         if ((index > -1) && (index < Parent.QuickAccessToolbars.Count))
         {
            Parent.QuickAccessToolbars.Insert(index, this);
         }
         else
         {
            Parent.QuickAccessToolbars.Add(this);
         }
      }

      /// <summary>
      /// The item collection is built first and the UID is applied before naming. The name comes
      /// next because the default alias is taken from it. Only after that is the toolbar placed in
      /// the parent list. Both callers in this file pass -1 and null aliases, so they always append
      /// and always get a single alias.
      /// </summary>
      private void ConstructorGuts(string UID, int index, AliasCollection aliasList)
      {
         _toolbarCollection = new RibbonItemCollection(this);
         if (UID != null)
         {
            ElementID = UID;
         }
         // Create a unique toolbar name.
         if (string.IsNullOrEmpty(Name))
         {
            // The name is set through the Name property, so it also updates the revision and
            // passes through the rename event.
            GenerateUniqueName();
         }
         if (aliasList != null)
         {
            _aliases = new AliasCollection(this, aliasList);
         }
         else
         {
            _aliases = new AliasCollection(this);
            // GenerateUniqueName checks this alias too, through FindToolbarWithAlias, when it
            // picks a name for a later toolbar.
            _aliases.Add(this.Name);
         }
         if ((index > -1) && (index < Parent.QuickAccessToolbars.Count))
         {
            Parent.QuickAccessToolbars.Insert(index, this);
         }
         else
         {
            Parent.QuickAccessToolbars.Add(this);
         }
      }

      /// <summary>
      /// Collection of toolbar aliases
      /// </summary>
      [XmlElement("Alias", typeof(string))]
      public AliasCollection Aliases
      {
         get
         {
            return _aliases;
         }
      }

      /// <summary>
      /// Description of the toolbar
      /// </summary>
      [XmlIgnore]
      public string Description
      {
         get
         {
            return XlateString.ToString(_description);
         }
         set
         {
            // The stored XlateString is reassigned, and the revision bumped, only when the text
            // actually differs.
            if (Description != value)
            {
               _description = XlateString.Assign(this, _description, value);
               UpdateRevision();
            }
         }
      }
      /// <summary>
      /// Serialize-only property for the description.
      /// </summary>
      [XmlElement("Description")]
      internal XlateString SerializedDescription
      {
         get
         {
            return _description;
         }
         set
         {
            // The field is set directly, with no comparison and no revision update.
            _description = value;
         }
      }

      /// <summary>
      /// Name of the toolbar
      /// </summary>
      [XmlIgnore]
      public string Name
      {
         get
         {
            return XlateString.ToString(_name);
         }
         set
         {
            if (Util.IsEmpty(value))
            {
               // Util.IsEmpty decides what counts as blank, and a blank value is reported as
               // ArgumentOutOfRangeException.
               throw new System.ArgumentOutOfRangeException(
                     string.Format(LocalAPIResources.GetString("ERROR_value_cannot_be_blank"),
                        "Name"));
            }
            if (Name != value)
            {
               // The old name is captured before assignment so that QATToolbarNameChanged handlers
               // receive it along with the toolbar.
               string oldName = Name;
               _name = XlateString.Assign(this, _name, value);
               UpdateRevision();
               FireQATToolbarNameChanged(this, oldName);
            }
         }
      }
      /// <summary>
      /// Serialize-only property for the name.
      /// </summary>
      [XmlElement("Name")]
      internal XlateString SerializedName
      {
         get
         {
            return _name;
         }
         set
         {
            // Unlike Name, this setter skips the blank check, the revision update and the rename
            // event.
            _name = value;
         }
      }

      /// <summary>
      /// List of toolbar items
      /// </summary>
      [XmlElement(typeof(RibbonItem))]
      public RibbonItemCollection RibbonItems
      {
         get
         {
            return _toolbarCollection;
         }
      }

      /// <summary>
      /// (non-XmlSerializable) Parent of this node
      /// </summary>
      [XmlIgnore]
      public new MenuGroup Parent
      {
         get
         {
            // This is a direct cast, so a base parent that is not a MenuGroup throws
            // InvalidCastException; a null parent returns null.
            return (MenuGroup)(base.Parent);
         }
         set
         {
            base.Parent = value;
         }
      }

      public override void SetIsModified()
      {
         // The modification is recorded against the parent's quick access toolbar collection as a
         // whole. A toolbar with no parent records nothing.
         if (Parent != null)
         {
            Parent.SetModifiedItems(MenuGroup.ItemsCollection.QuickAccessToobars);
         }
      }

      internal override void PostProcess(ElementBase tbr)
      {
         // Base post-processing runs first, and then the item collection post-processes with this
         // toolbar as its container.
         base.PostProcess(tbr);
         RibbonItems.PostProcessCollection(this);
      }

      internal override string GetUIDPrefix()
      {
         // Generated element IDs start with QAT followed by UserPrefix().
         return "QAT" + UserPrefix();
      }

      /// <summary>
      /// create a bag for the item properties
      /// </summary>
      public override void FillPropertyBag(IPropertyBag bag)
      {
         bag.AddProperty(this, "Name", LocalAPIResources.GetString("PROP_Name_Name"),
             typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_DESC_QATToolbar_Name"),
             Name);

         bag.AddProperty(this, "Description", LocalAPIResources.GetString("PROP_Name_Description"),
             typeof(string), Util.PROP_CAT_General, LocalAPIResources.GetString("PROP_DESC_QATToolbar_Description"),
             Description);

         string elementName = LocalAPIResources.GetString("NAME_QuickAccessToolbar");
         String tmpDesc;

         tmpDesc = String.Format(LocalAPIResources.GetString("PROP_Description_Aliases"), elementName);
         // In a read-only customization section the aliases are offered as one string rather than
         // as an editable string array.
         bag.AddProperty(this, "Aliases", LocalAPIResources.GetString("PROP_Name_Aliases"),
            this.CustomizationSection.ReadOnly ? typeof(String) : typeof(String[]), Util.PROP_CAT_Advanced, tmpDesc, Aliases,
             "Autodesk.AutoCAD.Customization.AliasEditor", PropertyConverters.StringCollectionConverter);

         tmpDesc = String.Format(LocalAPIResources.GetString("PROP_Description_UID"), elementName);
         bag.AddProperty(this, "ElementID", LocalAPIResources.GetString("PROP_Name_UID"),
            typeof(String), Util.PROP_CAT_Advanced, tmpDesc, ElementID, true);

        addInternalUseProperties(bag);   

    }


      /// <summary>
      /// Event which is fired if the name of the quick access toolbar has changed
      /// </summary>
      public event QuickAccessToolbarNameChangedEventHandler QATToolbarNameChanged;

      /// <summary>
      /// The event is raised with this toolbar as sender, and the null check skips it when no
      /// handler is attached.
      /// </summary>
      private void FireQATToolbarNameChanged(QuickAccessToolbar toolbar, string oldToolbarName)
      {
         if (QATToolbarNameChanged != null)
         {
            QATToolbarNameChanged(this, new QuickAccessToolbarNameChangedEventArgs(toolbar, oldToolbarName));
         }
      }

      #region ICustomizationContainer Members

      /// <summary>
      /// This routine retuns the collection for the current 
      /// container.
      /// </summary>
      /// <returns>CustomizationCollection</returns>
      CustomizationCollection ICustomizationContainer.ContainerCollection
      {
         get
         {
            return RibbonItems;
         }
      }

      #endregion

      #region Internal Methods

      /// <summary>
      /// This method is used to copy the contents of one Quick Access Toolbar to another
      /// </summary>
      /// <param name="source">Quick Access Toolbar containing data to be copied</param>
      internal void CopyFrom(QuickAccessToolbar source)
      {
         // A null source is ignored. An empty source name keeps the current name, since assigning
         // a blank Name would throw, but the description is always copied.
         if (source == null)
            return;

         if (!string.IsNullOrEmpty(source.Name))
            Name = source.Name;
         Description = source.Description;
         // Copy all of the ribbon control objects.
         foreach (RibbonItem sourceitem in source._toolbarCollection)
         {
            // The true argument lets Activator use a non-public parameterless constructor of the
            // item's exact type. The parent is set before the item copies its data, and the clones
            // are appended after any items already present.
            RibbonItem destitem = (RibbonItem)Activator.CreateInstance(sourceitem.GetType(), true);
            destitem.Parent = this;
            destitem.CopyFrom(sourceitem);
            _toolbarCollection.Add(destitem);
         }
      }

      public override void Replace(CustomizationElement element)
      {
         // Any argument that is not a QuickAccessToolbar throws InvalidCastException.
         QuickAccessToolbar replaceData = element as QuickAccessToolbar;
         if (replaceData == null)
            throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

         if (!Util.IsEqualNoCase(ElementID, replaceData.ElementID))
            ElementID = replaceData.ElementID;

         // The fields are assigned directly, which skips validation, the revision update and the
         // rename event. Aliases are untouched, and the source's items are not copied; the current
         // items are only cleared.
         _name = replaceData._name;
         _description = replaceData._description;
         _toolbarCollection.Clear();

      }

      internal void GenerateUniqueName()
      {
         Name = QuickAccessToolbar.GenerateUniqueName(Parent);
      }

      internal static string GenerateUniqueName(MenuGroup menuGroup)
      {
         // The loop tries the localized base name followed by 1, 2, 3 and so on, and accepts the
         // first candidate that IsNameFree allows and that no toolbar uses as an alias. For
         // example, if "<base> 1" is a toolbar name and "<base> 2" is another toolbar's alias, the
         // result is "<base> 3".
         bool found = false;
         String newToolbarName = null;
         string baseToolbarName = LocalAPIResources.GetString("CSTW_DefaultQATTBName");

         int count = 1;
         while (!found)
         {
            newToolbarName = baseToolbarName + " " + count.ToString();
            found = menuGroup.QuickAccessToolbars.IsNameFree(newToolbarName);
            if (found && (menuGroup.QuickAccessToolbars.FindToolbarWithAlias(newToolbarName) != null))
            {
               // In this case it is really not a unique name, so keep trying.
               found = false;
            }
            count++;
         }
         return newToolbarName;
      }
      #endregion
      public delegate void QuickAccessToolbarNameChangedEventHandler(object sender, QuickAccessToolbarNameChangedEventArgs e);


      /// <summary>
      /// The event arguments do not derive from EventArgs; they carry only the renamed toolbar and
      /// its previous name.
      /// </summary>
      public sealed class QuickAccessToolbarNameChangedEventArgs
      {
         private string oldToolbarName;
         private QuickAccessToolbar toolbarChanged;

         public QuickAccessToolbarNameChangedEventArgs(QuickAccessToolbar toolbar, string oldName)
         {
            oldToolbarName = oldName;
            toolbarChanged = toolbar;
         }

         /// <summary>
         /// Quick Access Toolbar's name before making the change
         /// </summary>
         
         public string OldToolbarName
         {
            get
            {
               return oldToolbarName;
            }
         }

         /// <summary>
         /// Toolbar the changes are being made to
         /// </summary>
         public QuickAccessToolbar ToolbarChanged
         {
            get
            {
               return toolbarChanged;
            }
         }
      }

   }

   #endregion

   #region QuickAccessToolbarItems

   public class QuickAccessToolbarStandardItem : RibbonControlBase
   {
#pragma warning disable CA2201 // Suppress warning for obsolete & internal API for backward compatibility
      [Obsolete("This constructor is for internal use only and may not be available in a later release.")]
      public QuickAccessToolbarStandardItem()
         : base(null)
      {
      }
#pragma warning restore CA2201

      public QuickAccessToolbarStandardItem(CustomizationElement parent)
         : base(parent)
      {
      }

      /// <summary>
      /// (non-XmlSerializable) Text to show to the user
      /// </summary>
      [XmlIgnore]
      public override string Text
      {
         get
         {
            return base.Text;
         }
         set
         {
            // Writes go through SetTextNoUpdate instead of the base Text setter.
            SetTextNoUpdate(value);
         }
      }

      /// <summary>
      /// create a bag for the item properties
      /// </summary>
      public override void FillPropertyBag(IPropertyBag bag)
      {
         base.FillPropertyBag(bag);
         // Id and Text are added after the base class's properties.
         bag.AddProperty(this, "Id", LocalAPIResources.GetString("PROP_Name_Id"),
            typeof(string), Util.PROP_CAT_Advanced, LocalAPIResources.GetString("PROP_DESC_Id"),
            Id, true);
         bag.AddProperty(this, "Text", LocalAPIResources.GetString("PROP_Name"), typeof(string),
             Util.PROP_CAT_Display_Name, LocalAPIResources.GetString("PROP_DESC_Name"),
             Text, true);
      }
   }

   #endregion

}
