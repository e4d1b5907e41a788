using System;
using System.Globalization;
using System.Security;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Converts a Boolean to a Visibility enumeration.
    /// </summary>
    /// <device><item>Pocket PC</item><item>Smartphone</item><item>Windows</item></device>
    /// <altmember cref="System.Windows.Visibility"/>
    /// <KeyWords>Converter, CLR Types and Interop; System::Windows::Data</KeyWords>
    public class BooleanToVisibilityConverter : IValueConverter
    {
        #region Methods

        /// <summary>
        /// Converts a <see cref="T:System.Boolean"/> to a <see cref="T:System.Windows.Visibility"/> value.
        /// </summary>
        /// <param name="value">The value to be converted.</param>
        /// <param name="targetType">The target type. This value is ignored.</param>
        /// <param name="parameter">Any parameter to be passed to the converter. This value is ignored.</param>
        /// <param name="culture">The culture to use in this converter. This value is ignored.</param>
        /// <returns>A <see cref="T:System.Windows.Visibility"/> value that corresponds to <paramref name="value"/>.
        /// If the input parameter is not a <see cref="T:System.Boolean"/>, this method returns <see cref="System.Windows.Visibility"/>.Visible.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed bool is converted: true gives Visible and false gives Collapsed. Null
            // or any other type also gives Visible, so an unset binding leaves the element shown.
            bool? dateTime = value as bool?;

            if (dateTime != null)
            {
                bool rawValue = dateTime.Value;

                if (rawValue)
                {
                    return Visibility.Visible;
                } 
             
                    return Visibility.Collapsed;
               
            } 
           
                return Visibility.Visible;
          
        }

        /// <summary>
        /// Converts back from a <see cref="T:System.Windows.Visibility"/> enum value.
        /// </summary>
        /// <param name="value">The value to be converted. This value is ignored.</param>
        /// <param name="targetType">The target type to convert to. This value is ignored.</param>
        /// <param name="parameter">Any parameter to be passed to the converter. This value is ignored.</param>
        /// <param name="culture">The culture to use in this converter. This value is ignored.</param>
        /// <returns>Always false.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The incoming Visibility is ignored and false is returned every time, so a two-way
            // binding writes false to its source whatever the visibility.
            return false;
        }

        #endregion
    }
}
