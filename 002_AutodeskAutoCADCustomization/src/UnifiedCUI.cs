/*
 * Supporting types for customization. These include a message relay that forwards text to
 * CustomizationSection.HostServices only when a host is set, and several IO and
 * duplicate-container exceptions. An EnumConverter shows enum members as the localized text of
 * their Description attributes and parses that text back into members. Its subclasses limit the
 * standard values offered to a picker, build that list once and keep it in the inherited Values
 * property. Small extension methods test an object's type or compare a string with a qualified
 * name.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Autodesk.AutoCAD.Customization
{
    /// <summary>
    /// Passes messages on to the host services, when there are any.
    /// </summary>
    internal class CustWrapMessages
    {
        public CustWrapMessages()
        {
        }

        /// <summary>
        /// Without a host the message is dropped silently, and so is the message in WriteMessage.
        /// </summary>
        public void Show(string message, string title)
        {
            if (CustomizationSection.HostServices != null)
            {
                CustomizationSection.HostServices.DisplayMessage(message, title);
            }
        }

        public void WriteMessage(string message)
        {
            if (CustomizationSection.HostServices != null)
            {
                CustomizationSection.HostServices.WriteMessage(message);
            }
        }
    }

    public class FileSaveException : System.IO.IOException
    {
        public FileSaveException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    public class FileOpenException : System.IO.IOException
    {
        public FileOpenException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    internal class FileIncompatibleException : System.IO.IOException
    {
        public FileIncompatibleException()
        {
        }
    }

    /// <summary>
    /// Counts as an alias conflict only when built with a non-null alias name. The parameterless
    /// constructor, or passing null, gives IsAliasConflict false.
    /// </summary>
    public class DuplicateContainerException : ApplicationException
    {
        private string m_conflictingAliasName;

        public DuplicateContainerException()
        {
        }

        public DuplicateContainerException(string conflictingAliasName)
        {
            m_conflictingAliasName = conflictingAliasName;
        }

        public bool IsAliasConflict
        {
            get { return m_conflictingAliasName != null; }
        }

        public string ConflictingAliasName
        {
            get { return m_conflictingAliasName; }
        }
    }

    /// <summary>
    /// Converts enum values to and from the localized text of their Description attributes.
    /// </summary>
    public class EnumDescConverter : EnumConverter
    {
        public static string GetEnumDescription(Type type, Enum value)
        {
            return GetEnumDescription(type, value.ToString());
        }

        /// <summary>
        /// The name must be a field of the given type. The Description text is a resource key
        /// passed to LocalAPIResources.GetString, and a member without the attribute is shown by
        /// its own name.
        /// </summary>
        public static string GetEnumDescription(Type type, string name)
        {
            DescriptionAttribute[] attributes = (DescriptionAttribute[])type.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length == 0)
            {
                return name;
            }
            return LocalAPIResources.GetString(attributes[0].Description);
        }

        /// <summary>
        /// Walks the type's fields in order, and the first field whose localized description or raw
        /// name equals the text wins. The description match is ordinal and case-sensitive. If
        /// nothing matches, defaultResult is returned.
        /// </summary>
        public static object GetEnumValue(Type type, string description, object defaultResult)
        {
            foreach (FieldInfo field in type.GetFields())
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes.Length != 0 && string.Compare(LocalAPIResources.GetString(attributes[0].Description), description, StringComparison.Ordinal) == 0)
                {
                    // For a static enum member field the argument to GetValue is ignored, so this
                    // returns the member's value.
                    return field.GetValue(field.Name);
                }
                if (field.Name == description)
                {
                    return field.GetValue(field.Name);
                }
            }
            return defaultResult;
        }

        public EnumDescConverter(Type type) : base(type)
        {
        }

        /// <summary>
        /// A string value is treated as a member name and turned into its description.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value is Enum)
                {
                    return GetEnumDescription(EnumType, (Enum)value);
                }
                if (value is string)
                {
                    return GetEnumDescription(EnumType, (string)value);
                }
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Unmatched text returns the input string itself, because it is passed as the default. An
        /// Enum input returns its description string, not an enum value.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                return GetEnumValue(EnumType, (string)value, value);
            }
            if (value is Enum)
            {
                return GetEnumDescription(EnumType, (Enum)value);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Offers only the floating, left, right and ignore orientations.
    /// </summary>
    public class EnumDescConverterESWOrientLeftRight : EnumDescConverter
    {
        public EnumDescConverterESWOrientLeftRight(Type type) : base(type)
        {
        }

        /// <summary>
        /// Each value of the nested enum is cast by number to DockableWindowOrient, so the list
        /// holds whichever members of that type have those numbers. It is sorted with the inherited
        /// Comparer when one is set.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (Values == null)
            {
                Array allowed = Enum.GetValues(typeof(ESWOrientLeftRightIgnore));
                DockableWindowOrient[] orients = new DockableWindowOrient[allowed.Length];
                for (int i = 0; i < allowed.Length; i++)
                {
                    orients[i] = (DockableWindowOrient)allowed.GetValue(i);
                }
                IComparer comparer = Comparer;
                if (comparer != null)
                {
                    Array.Sort(orients, 0, orients.Length, comparer);
                }
                Values = new StandardValuesCollection(orients);
            }
            return Values;
        }

        /// <summary>
        /// The numbers alone matter: the offered DockableWindowOrient members are chosen by these
        /// numeric values.
        /// </summary>
        private enum ESWOrientLeftRightIgnore : int
        {
            floating = 1,
            left = 4,
            right = 5,
            ignore = 6,
        }
    }

    /// <summary>
    /// Offers the control types that can be placed on a toolbar.
    /// </summary>
    public class EnumDescConverterToolbarControlType : EnumDescConverter
    {
        public EnumDescConverterToolbarControlType(Type type) : base(type)
        {
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (Values == null)
            {
                Array allTypes = Enum.GetValues(typeof(ControlType));
                ArrayList toolbarTypes = new ArrayList();
                for (int i = 0; i < allTypes.Length; i++)
                {
                    ControlType controlType = (ControlType)allTypes.GetValue(i);
                    // Only values below 5000 qualify, and CustomControl is excluded even if it
                    // falls below that limit.
                    if ((int)controlType < 5000 && controlType != ControlType.CustomControl)
                    {
                        toolbarTypes.Add(controlType);
                    }
                }
                IComparer comparer = Comparer;
                if (comparer != null)
                {
                    toolbarTypes.Sort(comparer);
                }
                Values = new StandardValuesCollection(toolbarTypes);
            }
            return Values;
        }
    }

    /// <summary>
    /// Offers every control type except the custom control.
    /// </summary>
    public class EnumDescConverterKnownControlType : EnumDescConverter
    {
        public EnumDescConverterKnownControlType(Type type) : base(type)
        {
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (Values == null)
            {
                Array allTypes = Enum.GetValues(typeof(ControlType));
                // The array has one slot fewer than the enum has values, matching the single
                // CustomControl value the loop skips; every other value fills the next slot in
                // order.
                ControlType[] knownTypes = new ControlType[allTypes.Length - 1];
                int count = 0;
                for (int i = 0; i < allTypes.Length; i++)
                {
                    ControlType controlType = (ControlType)allTypes.GetValue(i);
                    if (controlType != ControlType.CustomControl)
                    {
                        knownTypes[count++] = controlType;
                    }
                }
                IComparer comparer = Comparer;
                if (comparer != null)
                {
                    Array.Sort(knownTypes, 0, knownTypes.Length, comparer);
                }
                Values = new StandardValuesCollection(knownTypes);
            }
            return Values;
        }
    }

    internal static class Extensions
    {
        public static bool IsA<T>(this object obj)
        {
            return obj is T;
        }

        public static bool IsNotA<T>(this object obj)
        {
            return !(obj is T);
        }

        /// <summary>
        /// True only when t is non-null and its Name differs from obj by ordinal comparison. For
        /// example, obj "Menu" with t.Name "Toolbar" gives true, and a null t always gives false.
        /// </summary>
        public static bool IsNotA(this string obj, XmlQualifiedName t)
        {
            if (t != null && !t.Name.Equals(obj))
            {
                return true;
            }
            return false;
        }
    }
}
