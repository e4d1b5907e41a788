using NationalInstruments.SystemManagement;
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// Converts from the HardwareDetectionEnum to a string
/// </summary>
internal sealed class HardwareDetectionToStringConverter : IValueConverter
{
    /// <summary>
    /// Converts the value. This cannot easily be done in the SCT enum string converter because
    /// certain detection states requries knowing if the discovery workspace is active or not
    /// </summary>
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Anything that is not a HardwareDetection, null included, yields null rather than
        // throwing.
        if (value is HardwareDetection hardwareDetection)
        {
            // The label comes from HardwareMatchingCommands because the converter itself cannot
            // tell whether the discovery workspace is active.
            return HardwareMatchingCommands.ConvertHardwareDetectionEnumToLabel(hardwareDetection);
        }

        return null;
    }

    /// <summary/>
    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        // Binding in this direction is not supported; only one-way bindings may use this
        // converter.
        throw new NotImplementedException();
    }
}
