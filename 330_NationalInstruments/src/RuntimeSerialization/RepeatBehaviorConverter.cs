using System.ComponentModel;
using System.Windows.Media.Animation;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization;

/// <summary>
/// Reads "Forever" or a whole repeat count with an optional "x" marker.
/// </summary>
[ExportTypeConverter(typeof(RepeatBehavior), "RepeatBehavior")]
public class RepeatBehaviorConverter : ToStringSerializer<RepeatBehavior>
{
    /// <summary>
    /// Converts a string to a type.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="culture">The culture.</param>
    /// <param name="input">The input.</param>
    /// <returns>The converted type.</returns>
    protected override RepeatBehavior StringToType(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
    {
        if (input == "Forever")
        {
            return RepeatBehavior.Forever;
        }

        // Every "x" is removed, so "3x" becomes "3"; a fractional count such as "1.5x" then throws
        // in int.Parse.
        input = input.Replace("x", string.Empty);
        return new RepeatBehavior(int.Parse(input, System.Globalization.CultureInfo.InvariantCulture));
    }
}
