using System;
using System.Reflection;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The ranges of the numeric data types.
    /// </summary>
    public static partial class NumericRangeHelpers
    {
        /// <summary>
        /// Gets the whole range of a numeric type: from its smallest to its largest value.
        /// </summary>
        /// <param name="type">The numeric type.</param>
        /// <param name="includeInfinity">For a floating-point type, whether the range runs from negative to positive
        /// infinity rather than between the largest finite values.</param>
        /// <returns>The range, of the type's run-time values.</returns>
        public static IRange GetMaximumRange(ValriTor type, bool includeInfinity)
        {
            var runtimeType = type.ValriTorToRuntimeType();
            if (includeInfinity)
            {
                if (runtimeType == typeof(double))
                {
                    return Range.Create(double.NegativeInfinity, double.PositiveInfinity);
                }
                if (runtimeType == typeof(float))
                {
                    return Range.Create(float.NegativeInfinity, float.PositiveInfinity);
                }
            }

            var minimum = runtimeType.GetField("MinValue", BindingFlags.Public | BindingFlags.Static);
            var maximum = runtimeType.GetField("MaxValue", BindingFlags.Public | BindingFlags.Static);
            if (minimum == null || maximum == null)
            {
                throw new ArgumentException("The type has no numeric range: " + runtimeType.Name, nameof(type));
            }

            return Range.Create(minimum.GetValue(null), maximum.GetValue(null));
        }
    }
}
