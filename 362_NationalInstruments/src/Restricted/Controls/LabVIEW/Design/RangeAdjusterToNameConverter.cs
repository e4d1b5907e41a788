using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;


namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    /// <summary>
    /// Converts a <b>RangeAdjuster</b> to name.
    /// </summary>
    public class RangeAdjusterToNameConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts value to name.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a RangeAdjuster, including null, takes the UnsetValue path
            // below.
            var radjuster = value as RangeAdjuster;
            if (radjuster != null)
            {
                return radjuster.Name;
            }

            // UnsetValue lets the binding fall back to its FallbackValue or default instead of
            // showing a blank or wrong name.
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Converts <paramref name="value"/> back to its original type.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The name is display only, so the binding must be one way; a two-way binding would
            // throw here.
            throw new NotImplementedException();
        }

        #endregion
    }
}
