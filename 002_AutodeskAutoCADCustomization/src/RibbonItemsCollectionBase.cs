/*
 * After an item is inserted outside parsing, marks the owner modified, sets the item's parent to
 * the owner and ensures the item has its own ElementID.
 */
namespace Autodesk.AutoCAD.Customization
{
    public abstract class RibbonItemsCollectionBase : CustomizationCollection
    {
        // The constructor.
        internal RibbonItemsCollectionBase(CustomizationElement owner) : base (owner)
        {
        }

        protected override void OnInsertComplete(int idx, object o)
        {
            // Inserts during parsing, or into a collection with no owner, skip all of these steps.
            if (!CustomizationSection.IsParsing && (Owner != null))
            {
              OnModified();
            ElementBase base_elem = o as ElementBase;
            // When the owner's CUI lookup by this ID returns another object or none, the ID is
            // reassigned to itself.
            CustomizationElement cuielem = o as CustomizationElement;
            base_elem.Parent = Owner;

            // Touching ElementID forces the assignment of a ElementID
            if ((cuielem != null) && ((object)(Owner.GetCUI().getMenuObj(cuielem.ElementID) as CustomizationElement) != (object)cuielem))
                cuielem.ElementID = cuielem.ElementID;
            }
        }

        public virtual CustomizationElement Clone(CustomizationElement source, CustomizationElement insertBefore, ref ContainerCloneAction action)
        {
            // The base version ignores its arguments, leaves action unchanged and returns null.
            return null;
        }
    }
}
