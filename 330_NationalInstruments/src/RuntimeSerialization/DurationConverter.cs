using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Animation;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization;

/// <summary>
/// Besides a time span, accepts exactly "Automatic" and "Forever", case-sensitive.
/// </summary>
[ExportTypeConverter(typeof(Duration), "Duration")]
public class DurationConverter : ToStringSerializer<Duration>
{
    /// <summary>
    /// Converts a string to a type.
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="culture">The culture.</param>
    /// <param name="input">The input.</param>
    /// <returns>The converted type.</returns>
    protected override Duration StringToType(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
    {
        switch (input)
        {
            case "Automatic":
                return Duration.Automatic;

            case "Forever":
                return Duration.Forever;

            default:
                // Any other text must be a time span in the given culture; otherwise
                // TimeSpan.Parse throws.
                return new Duration(TimeSpan.Parse(input, culture));
        }
    }
}
