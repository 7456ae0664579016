using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace TelriVex.Helpers
{
    public static class EnumHelpers
    {
        /// <summary>
        /// The values of an enum in value order.
        /// </summary>
        public static IEnumerable<T> GetValues<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        /// <summary>
        /// The text of the value's [Description], or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
