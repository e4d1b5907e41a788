using System.ComponentModel;
using System.Windows.Media.Animation;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization;

/// <summary>
/// Reads "Forever", a repeat count with an optional "x" marker, or a duration.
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

        // Every "x" is removed, so "3x" becomes "3" and "1.5x" becomes "1.5"; a value that is not
        // a number is read as a duration.
        input = input.Replace("x", string.Empty);
        if (double.TryParse(input, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double count))
        {
            return new RepeatBehavior(count);
        }

        return new RepeatBehavior(System.TimeSpan.Parse(input, System.Globalization.CultureInfo.InvariantCulture));
    }
}
