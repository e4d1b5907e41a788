/*
 * Converts a HardwareDetection value into an image for WPF binding. It asks
 * HardwareMatchingCommands for the matching vector icon resource and loads that resource as an
 * image.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemManagement;
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// Returns an image matching the icons in <see cref="HardwareDetectionIcons"/>
/// </summary>
internal sealed class HardwareDetectionToIconConverter : IValueConverter
{
    /// <summary>
    /// Converts the value.
    /// </summary>
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        if (value is HardwareDetection hardwareDetection)
        {
            VectorSourceColorizer? icon = HardwareMatchingCommands.GetIconResourceForHardwareDetection(hardwareDetection);
            // The null-conditional call yields null when there is no icon resource for this
            // detection state, so no image is shown.
            return icon?.LoadToImage().Image;
        }

        // Any value that is not a HardwareDetection, including null, also binds to no image.
        return null;
    }

    /// <summary/>
    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
