/*
 * Declares how an object's members are registered as described, categorized properties with
 * defaults. The longer overloads add a read-only flag, a type editor name, a converter kind or a
 * validator name.
 */
using System;

namespace Autodesk.AutoCAD.Customization
{
    public interface IPropertyBag
    {
        void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue);
        void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, bool readOnly);
        /// <summary>
        /// typeEditor is passed as a name string, while converter is chosen from the fixed
        /// PropertyConverters list.
        /// </summary>
        void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter);
        void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, bool readOnly);
        void AddProperty(object obj, string memberName, string name, Type type, string category, string description, object defaultValue, string typeEditor, PropertyConverters converter, string validator);
    }
}
