using System;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Collection of ButtonGroups in a custom interface (CUI) file.
    /// </summary>
    public class ButtonGroupCollection : MenuGroupItemsCollection
    {
        // Prefix used for aliasing
        private BUTTONPREFIX prefix;

        /// <summary>
        /// With no owner, a parse-time instance depends on PostProcessCollection to set it.
        /// </summary>
        internal ButtonGroupCollection() : base(null)
        {
        }

        /// <exclude />
        internal ButtonGroupCollection(MenuGroup owner, BUTTONPREFIX pref) : base(owner)
        {
            // The prefix decides both alias parsing in GetGroupByNumber and the names NextAlias
            // builds.
            _internalPrefix = pref;
        }

        /// <summary>
        /// Adds a ButtonGroup to the collection.
        /// </summary>
        /// <param name="buttonGroup">ButtonGroup to add.</param>
        public void Add(ButtonGroup buttonGroup)
        {
            if (CustomizationSection.IsParsing || !Contains(buttonGroup))
            {
                List.Add(buttonGroup);
            }
        }

        /// <summary>
        /// Removes a specified ButtonGroup from the collection.
        /// </summary>
        /// <param name="index">Index of the ButtonGroup to remove.</param>
        public void Remove(int index)
        {
            List.RemoveAt(index);
        }

        /// <summary>
        /// Removes a specified ButtonGroup from the collection.
        /// </summary>
        /// <param name="element">ButtonGroup to remove.</param>
        public void Remove(ButtonGroup element)
        {
            if (List.Contains(element))
                List.Remove(element);
        }

        /// <summary>
        /// The ButtonGroup at the specified index in the list.
        /// </summary>
        /// <doc>The zero-based index of the ButtonGroup.</doc>
        public ButtonGroup this[int index]
        {
            get { return (ButtonGroup)List[index]; }
            set { List[index] = value; }
        }

        /// <summary>
        /// Inserts a ButtonGroup at the given index in the collection.
        /// </summary>
        /// <param name="index">Index of the ButtonGroup.</param>
        /// <param name="value">The ButtonGroup.</param>
        public void Insert(int index, ButtonGroup value)
        {
            List.Insert(index, value);
        }

        /// <summary>
        /// Determines the index of a specified ButtonGroup in the collection.
        /// </summary>
        /// <param name="value">The ButtonGroup.</param>
        /// <returns>The zero-based index of the ButtonGroup.</returns>
        public int IndexOf(ButtonGroup value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Determines if the collection contains the specified ButtonGroup.
        /// </summary>
        /// <param name="value">The ButtonGroup.</param>
        /// <returns>True if the collection contains the ButtonGroup.</returns>
        public bool Contains(ButtonGroup value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Copies the elements of the ButtonGroupCollection to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from the collection.
        /// The Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(ButtonGroup[] array, int index)
        {
            List.CopyTo(array, index);
        }

        internal BUTTONPREFIX Prefix
        {
            get { return prefix; }
        }

        internal string PrefixStr
        {
            get
            {
                // Any other prefix gives null here, and NextAlias would then return only the
                // number.
                switch (prefix)
                {
                    case BUTTONPREFIX.ALTERNATE:
                        return "ALTERNATE BUTTONS";
                    case BUTTONPREFIX.AUX:
                        return "ALTERNATE AUX";
                }
                return null;
            }
        }

        internal BUTTONPREFIX _internalPrefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        /// <summary>
        /// Finds the ButtonGroup with the given group number.
        /// </summary>
        /// <param name="groupNumber">The button group number.</param>
        /// <returns>The ButtonGroup. If the button group has more than one alias,
        /// the first is returned. If the button is not found, then null is
        /// returned.</returns>
        public ButtonGroup GetGroupByNumber(int groupNumber)
        {
            // The enum name is searched for, not PrefixStr. The digits after the first match are
            // parsed, and aliases whose suffix is not a number are skipped by the FormatException
            // handler.
            string prefix = Prefix.ToString();

            foreach (ButtonGroup buttonGroup in List)
            {
                foreach (string alias in buttonGroup.Aliases)
                {
                    if (alias.Contains(prefix))
                    {
                        try
                        {
                            // A suffix too large for int throws OverflowException, which this
                            // handler does not catch.
                            if (int.Parse(alias.Substring(alias.IndexOf(prefix, StringComparison.Ordinal) + prefix.Length)) == groupNumber)
                            {
                                return buttonGroup;
                            }
                        }
                        catch (FormatException)
                        {
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds a ButtonGroup with the given alias name.
        /// </summary>
        /// <param name="searchAlias">The alias name to find.</param>
        /// <returns>The ButtonGroup.</returns>
        /// <remarks>If the button group has more than one alias, the first is returned. If the button is not found, then null is returned.</remarks>
        public ButtonGroup GetGroupByAlias(string searchAlias)
        {
            // searchAlias must not be null. Both sides are upper-cased and compared ordinally, so
            // the comparison ignores case.
            searchAlias = searchAlias.ToUpper();

            foreach (ButtonGroup buttonGroup in List)
            {
                foreach (Object aliasName in buttonGroup.Aliases)
                {
                    if (string.Compare(((string)aliasName).ToUpper(), searchAlias, StringComparison.Ordinal) == 0)
                    {
                        return buttonGroup;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Find a unique alias name.
        /// </summary>
        /// <returns>A unique alias name.</returns>
        public string NextAlias()
        {
            int groupNumber;

            // The loop stops at Count+1. With n groups numbered 1 to n, the first gap is found, or
            // else n+1 is used. For example, numbers {1,2,4} give 3.
            for (groupNumber = 1; groupNumber < List.Count + 1; groupNumber++)
            {
                if (GetGroupByNumber(groupNumber) == null)
                {
                    break;
                }
            }

            return PrefixStr + groupNumber;
        }

        /// <summary>
        /// Returns a collection of ButtonGroup containing all ButtonGroup except Buttons1 to Buttons4 in a CUI file.
        /// </summary>
        /// <returns>Collection of ButtonGroup.</returns>
        public System.Collections.ArrayList GetCustomGroups()
        {
            System.Collections.ArrayList customList = new System.Collections.ArrayList(List);
            // Groups numbered 1 to 4 are left out, and every other group is returned in list
            // order.
            for (int i = 1; i < 5; i++)
            {
                ButtonGroup buttonGroup = GetGroupByNumber(i);
                if (buttonGroup != null)
                {
                    customList.Remove(buttonGroup);
                }
            }
            return customList;
        }

        /// <exclude/>
        public override CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore,
            ref ContainerCloneAction action)
        {
            ButtonGroup sourceButtonGroup = source as ButtonGroup;
            ButtonGroup insertBeforeButtonGroup = insertBefore as ButtonGroup;

            if (sourceButtonGroup == null)
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));

            return Clone(sourceButtonGroup, insertBeforeButtonGroup, ref action, Prefix);
        }

        /// <summary>
        /// This is used to clone an existing 'source buttonGroup' by copying all
        /// the properties and returning the newly created buttonGroup for itemization.
        /// </summary>
        /// <param name="sourceButtonGroup">The source ButtonGroup.</param>
        /// <param name="insertBefore">The ButtonGroup to insert this ButtonGroup before.</param>
        /// <param name="cAction">How the container cloning was handled.</param>
        /// <param name="prefix">Indicates the type of buttongroup.</param>
        /// <returns>The cloned ButtonGroup.</returns>
        public ButtonGroup Clone(ButtonGroup sourceButtonGroup, ButtonGroup insertBefore,
            ref ContainerCloneAction cAction, BUTTONPREFIX prefix)
        {
            int insertat = -1;
            if (insertBefore != null)
            {
                insertat = IndexOf(insertBefore);
            }

            // The new group places itself at insertat, and -1 means the end. If insertBefore is
            // not in the list, the group also goes to the end. cAction is not changed.
            ButtonGroup clonedButtonGroup = new ButtonGroup(sourceButtonGroup, Owner, insertat, prefix);

            if (clonedButtonGroup != null)
            {
                foreach (ButtonItem item in sourceButtonGroup.ButtonItems)
                {
                    //normal buttons cloning
                    clonedButtonGroup.ButtonItems.Clone(item, null);
                }
            }

            return clonedButtonGroup;
        }

        internal override void PostProcessCollection(MenuGroup owner)
        {
            base.PostProcessCollection(owner);
            foreach (ButtonGroup group in List)
            {
                // The owner is set on the collection first, and then each group gets it through
                // PostProcess.
                group.PostProcess(owner);
            }
        }
    }
    #region MouseButtonGroupCollection
    public class MouseButtonGroupCollection : ButtonGroupCollection
    {
        internal MouseButtonGroupCollection()
        {
        }

        internal MouseButtonGroupCollection(MenuGroup parent, BUTTONPREFIX prefix) : base(parent, prefix)
        { }
    }
    #endregion

    public class DigitizerButtonGroupCollection : ButtonGroupCollection
    {
        internal DigitizerButtonGroupCollection()
        {
        }

        internal DigitizerButtonGroupCollection(MenuGroup parent, BUTTONPREFIX prefix) : base(parent, prefix)
        { }
    }
}
