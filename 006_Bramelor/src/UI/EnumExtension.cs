using System;
using System.Linq;
using System.ComponentModel;
using System.Reflection;

namespace Bramelor.UI {
    /// <summary>
    /// Represents the Extension to <see cref="System.Enum"/>.
    /// </summary>
    public static class EnumExtension {
        /// <summary>
        /// Gets the text of the <see cref="DescriptionAttribute"/> of the enum value, or its name when there is none.
        /// </summary>
        public static string GetDescription(this Enum value) {
            Type type = value.GetType();
            string name = Enum.GetName(type, value);
            // Values that match no named member, such as combined flags, fall back to ToString.
            if (name == null)
                return value.ToString();
            DescriptionAttribute description = type.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;

            if (description != null) {
                return description.Description;
            }
            return value.ToString();
        }
    }

}
