using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Converts whether a control is enabled to the opacity of its label in the generated panel: opaque when enabled,
    /// dimmed when disabled.
    /// </summary>
    public sealed class IsEnabledToOpacityConverter : IValueConverter
    {
        /// <summary>The opacity of the label of a disabled control.</summary>
        public const double DisabledOpacity = 0.5;

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isEnabled && !isEnabled ? DisabledOpacity : 1.0;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
