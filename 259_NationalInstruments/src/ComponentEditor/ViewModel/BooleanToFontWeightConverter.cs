/*
 * Maps a bound boolean to a WPF font weight for one-way bindings: true gives normal weight, false
 * gives bold.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.ComponentEditor.ViewModel
{
    class BooleanToFontWeightConverter : IValueConverter
    {
        #region IValueConverter Methods

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-boolean value makes this cast throw.
            return (bool)value ? FontWeights.Normal : FontWeights.Bold;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A binding that writes back to its source raises this exception.
            throw new NotSupportedException();
        }

        #endregion
    }
}
