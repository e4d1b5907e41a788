using System.Collections.Generic;
using System.Reflection;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides helper extensions for Enums.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Gets all flags that are set in enum value.
        /// </summary>
        /// <param name="enumValue">Enum value.</param>
        /// <returns>All flags that are set in enum value.</returns>
        public static IEnumerable<System.Enum> GetFlagValues(this System.Enum enumValue)
        {
            // HasFlag is true for a zero-valued member with any input, so a member equal to 0 is
            // always yielded. Composite members are yielded too when all their bits are set.
            var enumValues = enumValue.GetType().GetEnumValues();
            foreach (System.Enum item in enumValues)
            {
                if (enumValue.HasFlag(item))
                {
                    yield return item;
                }
            }
        }

        /// <summary>
        /// Gets an attribute instance off an enum value.
        /// </summary>
        /// <typeparam name="T">The type of attribute to get.</typeparam>
        /// <param name="value">The enum value to check.</param>
        /// <returns>The attribute.</returns>
        public static T GetAttribute<T>(this System.Enum value) where T : System.Attribute
        {
            var type = value.GetType();
            // GetName returns null for a value that matches no named member, for example a
            // combined flags value, so this lookup works only for single defined members.
            var memInfo = type.GetMember(System.Enum.GetName(type, value))[0];
            return memInfo.GetCustomAttribute<T>();
        }
    }
}
