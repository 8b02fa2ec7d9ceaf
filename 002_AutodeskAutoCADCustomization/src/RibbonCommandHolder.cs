using System;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Base of the ribbon items that carry one command: the command's id and whether that id
    /// names a menu macro or a ribbon command.
    /// </summary>
    /// <seealso cref="RibbonDialogBoxLauncher" />
    /// <seealso cref="RibbonSplitButtonCommand" />
    public abstract class RibbonCommandHolder : RibbonItem
    {
        /// <summary>
        /// What the <see cref="CommandID"/> of a holder names.
        /// </summary>
        public enum HolderCommandType
        {
            /// <summary>Not known yet.</summary>
            Undetermined,
            /// <summary>The id of a menu macro.</summary>
            Macro,
            /// <summary>The id of a ribbon command.</summary>
            RibbonCommand
        }

        private string msCommandID;
        private HolderCommandType mCommandType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">The element that contains the new holder; null leaves it
        /// without a parent until one is assigned.</param>
        protected RibbonCommandHolder(CustomizationElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// The id of the command this item runs.
        /// </summary>
        public string CommandID
        {
            get
            {
                return msCommandID;
            }
            set
            {
                if (msCommandID != value)
                {
                    msCommandID = value;
                    UpdateRevision();
                }
            }
        }

        /// <summary>
        /// Tells what <see cref="CommandID"/> names.
        /// </summary>
        public HolderCommandType CommandType
        {
            get
            {
                return mCommandType;
            }
            set
            {
                if (mCommandType != value)
                {
                    mCommandType = value;
                    UpdateRevision();
                }
            }
        }

        private void CopyProperties(RibbonItem source)
        {
            RibbonCommandHolder holder = source as RibbonCommandHolder;
            if (holder == null)
            {
                return;
            }
            this.CommandID = holder.CommandID;
            this.CommandType = holder.CommandType;
        }

        /// <summary>
        /// Copies the base item values, then the command id and type of a holder source.
        /// </summary>
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            CopyProperties(source);
        }

        /// <summary>
        /// Takes the values of another holder of the same kind.
        /// </summary>
        public override void Replace(CustomizationElement element)
        {
            base.Replace(element);
            RibbonCommandHolder source = element as RibbonCommandHolder;
            if (source == null)
            {
                throw new InvalidCastException(LocalAPIResources.GetString("API_Invalid_Type"));
            }
            CopyProperties(source);
        }

        /// <summary>
        /// The menu macro that <see cref="CommandID"/> names, when the command is a macro.
        /// </summary>
        public override MenuMacro GetMenuMacro()
        {
            if (this.CommandType != HolderCommandType.Macro || string.IsNullOrEmpty(this.CommandID) || this.CustomizationSection == null)
            {
                return (null);
            }
            return (this.CustomizationSection.getMenuMacro(this.CommandID));
        }

        internal override void GetMenuMacros(Collection<MenuMacro> menuMacros)
        {
            MenuMacro macro = GetMenuMacro();
            if (menuMacros != null && macro != null)
            {
                menuMacros.Add(macro);
            }
        }
    }
}
