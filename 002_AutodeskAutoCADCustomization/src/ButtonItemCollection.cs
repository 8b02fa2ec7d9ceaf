using System;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Collection of ButtonItems in a custom interface (CUI) file.
    /// </summary>
    public class ButtonItemCollection : CustomizationCollection
    {
        /// <summary>
        /// The owner of this collection.
        /// </summary>
        protected ButtonGroup Owner
        {
            get
            {
                return base.Owner as ButtonGroup;
            }
        }

        internal ButtonItemCollection(CustomizationElement owner) : base(owner)
        {
        }

        internal ButtonItemCollection(CustomizationElement owner, CustomizationCollection nodes)
            : base(owner)
        {
            // The items go straight into List, so hooks still run. A parse-time owner avoids the
            // modified flag.
            foreach (ButtonItem o in nodes)
                List.Add(o);
        }

        /// <exclude />
        protected override void OnValidate(object value)
        {
            // Any value that is not a ButtonItem throws InvalidCastException, so only ButtonItem
            // entries can enter the list.
            base.OnValidate(value);
            if (!(value is ButtonItem))
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
        }

        /// <exclude />
        public void Add(ButtonItem buttonItem)
        {
            if (CustomizationSection.IsParsing || !Contains(buttonItem))
            {
                List.Add(buttonItem);
            }
        }

        /// <exclude />
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        /// <exclude />
        public void Remove(ButtonItem element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }

        /// <exclude />
        public ButtonItem this[int index]
        {
            get { return (ButtonItem)List[index]; }
            set { List[index] = value; }
        }

        /// <exclude />
        public void Insert(int index, ButtonItem value)
        {
            List.Insert(index, value);
        }

        /// <exclude />
        public int IndexOf(ButtonItem value)
        {
            return List.IndexOf(value);
        }

        /// <exclude />
        public bool Contains(ButtonItem value)
        {
            return List.Contains(value);
        }

        /// <exclude />
        public void CopyTo(ButtonItem[] array, int index)
        {
            List.CopyTo(array, index);
        }

        /// <summary>
        /// This is used to clone an existing MenuItem by copying all
        /// the properties and returning the newly created MenuItem.
        /// </summary>
        /// <param name="sourceMenuItem">Source MenuItem.</param>
        /// <param name="insertBefore">The MenuItem to insert this MenuItem before.</param>
        /// <returns>Newly created MenuItem.</returns>
        public ButtonItem Clone(ButtonItem sourceMenuItem, ButtonItem insertBefore)
        {
            int insertat = -1;
            ButtonItem cloneMenuItem = null;
            if (insertBefore != null)
            {
                insertat = IndexOf(insertBefore);
                // If insertBefore is not in this collection, nothing is created and null is
                // returned. This differs from ButtonGroupCollection, which appends instead.
                if (insertat != -1)
                {
                    cloneMenuItem = new ButtonItem(Owner, sourceMenuItem, insertat);
                }
            }
            else
            {
                cloneMenuItem = new ButtonItem(Owner, sourceMenuItem, -1);
            }
            if (cloneMenuItem != null)
            {
                // The modified event fires once per successful clone, in addition to whatever the
                // ButtonItem constructor triggers.
                OnModified();
            }
            return cloneMenuItem;
        }
    }
}
