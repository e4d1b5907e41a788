/*
 * WPF value converter that turns a ComponentType value into its display name through
 * ComponentExtensions.GetComponentDisplayName. The value must be a ComponentType, and converting
 * back is not supported and throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    internal class ComponentTypeToLocalizedStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return NationalInstruments.ComponentEditor.SourceModel.ComponentExtensions.GetComponentDisplayName((ComponentType) value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
