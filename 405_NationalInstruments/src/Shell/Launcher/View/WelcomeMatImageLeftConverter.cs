using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Binds the left margin of the welcome mat image to be a function of the parent page's content width and the page width
    /// </summary>
    internal class WelcomeMatImageLeftConverter : IMultiValueConverter
    {
        /// <summary>
        /// Converts to what the left margin must be in terms of the child page and parent page widths
        /// </summary>
        /// <param name="values">Values to compute an appropriate result from</param>
        /// <param name="targetType">Type of resulting value</param>
        /// <param name="parameter">Any parameters that are passed through Converter parameter in XAML</param>
        /// <param name="culture">Any regional controls to apply</param>
        /// <returns>The margin left value</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] is the page width as a double and values[1] the content width as an int;
            // an unset content width gives no offset.
            if (values[1] == DependencyProperty.UnsetValue)
            {
                return 0;
            }

            double pageWidth = (double)values[0];
            int contentWidth = (int)values[1];
            
            //the difference between the page's width and content's width divided by 2
            return -((contentWidth - pageWidth) / 2);
        }

        /// <summary>
        /// Converter does not support ConvertBack
        /// </summary>
        /// <param name="value">Object to try to convert back the object to</param>
        /// <param name="targetTypes">Types of object that can be converted to in return</param>
        /// <param name="parameter">Any parameters that are passed through Converter parameter in XAML</param>
        /// <param name="culture">Any regional controls to apply</param>
        /// <returns>ConvertBack not supported</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
