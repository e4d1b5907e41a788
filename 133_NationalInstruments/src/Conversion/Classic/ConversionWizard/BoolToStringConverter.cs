using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Conversion.Classic.ConversionWizard.Resources;
using ConversionWizardResources = NationalInstruments.Conversion.Classic.ConversionWizard.Resources.ConversionWizardResources;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Convert bool to string used on Stop and exit button for conversion
    /// </summary>
    public class BoolToStringConverter : IValueConverter
    {
        /// <summary>
        /// If value is true return Exit string, otherwise return Stop string
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so a null or non-bool binding throws an invalid cast
            // instead of falling back to Stop.
            if ((bool)value)
            {
                return ConversionWizardResources.ConversionExitButtonText;
            }
            return ConversionWizardResources.ConversionStopButtonText;
        }

        /// <summary>
        /// Not implemented
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding must be one-way; a two-way binding on the button text would throw here.
            throw new NotImplementedException();
        }
    }
}
