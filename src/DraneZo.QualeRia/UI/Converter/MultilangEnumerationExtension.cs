using System;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using System.Xml.Serialization;

namespace DraneZo.QualeRia.UI.Converter
{
    /// <summary>
    /// Supplies an enum's members as Description/Value pairs for list binding, with localized
    /// descriptions.
    /// </summary>
    public class MultilangEnumerationExtension : MarkupExtension
    {
        /// <summary>
        /// Holds an Enumeration type for this markup extension.
        /// We're sure that this is an enum, because it used only by constructor,
        /// which can accept only enum type.
        /// </summary>
        private Type _enumType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="enumType">The enumeration type this markup extension belongs</param>
        public MultilangEnumerationExtension(Type enumType)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }
            EnumType = enumType;
        }

        public Type EnumType
        {
            get { return this._enumType; }
            private set
            {
                // Assigning the same type again is a no-op.
                if (this._enumType == value)
                {
                    return;
                }

                // A nullable enum passes the check through its underlying type.
                var enumType = Nullable.GetUnderlyingType(value) ?? value;

                if (enumType.IsEnum == false)
                {
                    throw new ArgumentException("Type must be an Enum.");
                }

                this._enumType = value;
            }
        }

        public string GetMultilanguageString(object enumValue)
        {
            // Null gives an empty string. So does a value with no matching field, such as an
            // undefined number or a combination of flags.
            if (enumValue != null)
            {
                var enumType = enumValue.GetType();
                var field = enumType.GetField(enumValue.ToString());

                if (field != null)
                {
                    var attrs = (Base.LocalizedAttribute[])field.GetCustomAttributes(typeof(Base.LocalizedAttribute), false);
                    // Only the first LocalizedAttribute counts. Without one, or with an empty
                    // description, the enum name is shown.
                    if (attrs.Length == 0 || string.IsNullOrEmpty(attrs[0].Description))
                    {
                        return enumValue.ToString();
                    }
                    else
                    {
                        return attrs[0].Description;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// When implemented in a derived class, returns an object that is set as the value
        /// of the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">Object that can provide services for the markup extension.</param>
        /// <returns>
        /// The object value to set on the property where the extension is applied.
        /// </returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Order follows GetEnumValues, which sorts by underlying value, not by declaration
            // order. A nullable enum lists the members of its underlying enum.
            return (from object enumValue in (Nullable.GetUnderlyingType(EnumType) ?? EnumType).GetEnumValues() //http://social.msdn.microsoft.com/Forums/en/wpf/thread/867de520-9236-4a1c-8e82-a0c729aa6e6c
                    select new EnumerationMember
                    {
                        Description = GetMultilanguageString(enumValue),
                        Value = enumValue
                    }).ToArray();
        }

        public class EnumerationMember
        {
            public string Description { get; set; }
            public object Value { get; set; }
        }
    }
}
