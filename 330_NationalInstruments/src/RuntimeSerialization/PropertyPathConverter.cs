/*
 * Converts PropertyPath values through their Path text. Reading wraps the string in a new
 * PropertyPath and writing returns its Path, so a path string is stored as written.
 */
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.RuntimeSerialization;

[ExportTypeConverter(typeof(PropertyPath), "PropertyPath")]
public class PropertyPathConverter : TwoWaySerializer<PropertyPath>
{
    protected override PropertyPath StringToType(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, string input)
    {
        return new PropertyPath(input);
    }

    protected override string TypeToString(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, PropertyPath input)
    {
        return input.Path;
    }
}
