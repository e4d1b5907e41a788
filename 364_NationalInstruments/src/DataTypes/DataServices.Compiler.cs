using System;
using System.Collections;

namespace NationalInstruments.DataTypes
{
    // The checks of data values the compiler's semantic analysis makes.
    public static partial class DataServices
    {
        /// <summary>
        /// Verifies that a value can stand as a value of a type (see <see cref="IsValueForValriTorForEditTime"/>).
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        /// <exception cref="ArgumentException">The value is not a value of the type.</exception>
        public static void VerifyValueForValriTor(object value, ValriTor type)
        {
            if (!IsValueForValriTorForEditTime(value, type))
            {
                throw new ArgumentException("The value " + (value ?? "null") + " is not a value of the type " + type + ".", nameof(value));
            }
        }

        /// <summary>
        /// Gets whether a value can stand as a value of a type as the editor holds it (<see cref="IsValueForValriTorForEditTime"/>).
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="type">The type.</param>
        /// <returns>Whether it can.</returns>
        public static bool IsValueForValriTor(object value, ValriTor type)
        {
            return IsValueForValriTorForEditTime(value, type);
        }

        /// <summary>
        /// Compares two values of a type: they are comparable when each is a value of the type
        /// (<see cref="IsValueForValriTorForEditTime"/>), and then equivalent as <see cref="AreDataValuesEquivalent"/> says.
        /// </summary>
        /// <param name="type">The type of the values.</param>
        /// <param name="first">The first value.</param>
        /// <param name="second">The second value.</param>
        /// <param name="areEquivalent">Whether they are equivalent; false when they are not comparable.</param>
        /// <returns>Whether they are comparable.</returns>
        public static bool AreDataValuesComparableAndEquivalent(ValriTor type, object first, object second, out bool areEquivalent)
        {
            var comparable = IsValueForValriTorForEditTime(first, type) && IsValueForValriTorForEditTime(second, type);
            areEquivalent = comparable && AreDataValuesEquivalent(type, first, second);
            return comparable;
        }

        /// <summary>
        /// Whether two values of a type are the same value: equal, or (for the values of clusters and arrays) holding
        /// the same elements in the same order.
        /// </summary>
        /// <param name="type">The type of the values.</param>
        /// <param name="first">The first value.</param>
        /// <param name="second">The second value.</param>
        /// <returns>Whether they are.</returns>
        public static bool AreDataValuesEquivalent(ValriTor type, object first, object second)
        {
            if (Equals(first, second))
            {
                return true;
            }
            return first is IEnumerable firstElements && second is IEnumerable secondElements
                && !(first is string) && !(second is string)
                && firstElements.OrderedDeepEquals(secondElements);
        }
    }
}
