using System;
using NationalInstruments.LicenseManagement.EngineInterface;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

using NationalInstruments.LicenseManagement.Engine;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>
    /// Converts a <see cref="FeatureToggle" /> object to a <see cref="Visibility" /> one.
    /// </summary>
    [ValueConversion(typeof(FeatureToggle), typeof(Visibility))]
    public class FeatureToggleToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts a <see cref="FeatureToggle" /> object to a <see cref="Visibility" /> object.
        /// </summary>
        /// <param name="value">The input value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// A converted <see cref="Visibility" /> object.
        /// </returns>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value reaches value.GetType() and throws NullReferenceException instead of
            // this ArgumentException.
            if (!(value is FeatureToggle toggle))
            {
                throw new ArgumentException("FeatureToggleToVisibilityConverter can only be used with a binding to a FeatureToggle, not a " + value.GetType().Name);
            }

            // IsEnabled is compared with true, so a false or null value both collapse the element.
            return toggle.IsEnabled == true ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Converts a <see cref="Visibility" /> object back to a <see cref="FeatureToggle" /> object.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// A converted <see cref="FeatureToggle" /> object.
        /// </returns>
        /// <exception cref="System.NotSupportedException">Convert back is not supported.</exception>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; binding this converter TwoWay fails on the first write back.
            throw new NotSupportedException("Convert back is not supported.");
        }
    }

    /// <summary>
    /// Converts a <see cref="FeatureToggle" /> object to an inverted <see cref="Visibility" /> one.
    /// </summary>
    [ValueConversion(typeof(FeatureToggle), typeof(Visibility))]
    public class FeatureToggleToInvertedVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts a <see cref="FeatureToggle" /> object to an inverted <see cref="Visibility" /> object.
        /// </summary>
        /// <param name="value">The input value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// A converted <see cref="Visibility" /> object.
        /// </returns>
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // As in the non-inverted converter, a null value throws NullReferenceException rather
            // than ArgumentException.
            if (!(value is FeatureToggle toggle))
            {
                throw new ArgumentException("FeatureToggleToInvertedVisibilityConverter can only be used with a binding to a FeatureToggle, not a " + value.GetType().Name);
            }

            // The exact opposite of FeatureToggleToVisibilityConverter: only IsEnabled == true
            // collapses, so null shows the element.
            return toggle.IsEnabled == true ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Converts a <see cref="Visibility" /> object back to a <see cref="FeatureToggle" /> object.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// A converted <see cref="FeatureToggle" /> object.
        /// </returns>
        /// <exception cref="System.NotSupportedException">Convert back is not supported.</exception>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Convert back is not supported.");
        }
    }
}
