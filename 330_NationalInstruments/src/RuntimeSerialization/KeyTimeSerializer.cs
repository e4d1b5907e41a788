/*
 * Reads KeyTime text for the "KeyTime" export by checking forms in a fixed order: a colon means a
 * time span, a percent sign means a fraction, then the two keywords are tried. Anything else
 * throws.
 */
using System;
using System.ComponentModel;
using System.Windows.Media.Animation;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization;

[ExportTypeConverter(typeof(KeyTime), "KeyTime")]
public class KeyTimeSerializer : ToStringSerializer<KeyTime>
{
    protected override KeyTime StringToType(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
    {
        if (input.Contains(":"))
        {
            return KeyTime.FromTimeSpan(TimeSpan.Parse(input, System.Globalization.CultureInfo.CurrentCulture));
        }
        else if (input.Contains("%"))
        {
            // The final character is dropped as the percent sign and the number is scaled to a
            // fraction, so "25%" gives 0.25.
            return KeyTime.FromPercent(double.Parse(input.Substring(0, input.Length - 1), System.Globalization.CultureInfo.InvariantCulture) / 100.0);
        }
        else if (input == "Paced")
        {
            return KeyTime.Paced;
        }
        else if (input == "Uniform")
        {
            return KeyTime.Uniform;
        }
        
        throw new ArgumentException("Invalid KeyTime format.", nameof(input));
    }
}
