using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.X3.X3VI.Design.View.DeviceManager
{
    /// <summary>
    /// Converter to convert from boolean to image source.
    /// </summary>
    public class BooleanToPortViewImageSourceConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts from the bool to the image source.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>Path string of the image source.</returns>
        public Object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // A null or non-bool value throws on this cast. The binding must supply a bool.
            bool flag = (bool)value;
            // The port name comes from the ConverterParameter. If it is missing, it concatenates
            // as empty and gives a path such as ".../HWPage__Connected.png".
            string port = parameter as string;           

            string connectionString = flag == true ? "_Connected" : "_Disconnected";
            // For example, port "A" with true gives
            // "/NationalInstruments.X3.X3VI.Design;component/View/DeviceManager/Resources/HWPage_A_Connected.png".
            // The result is a plain string pack path, so an image resource by that name must exist
            // in the assembly.
            return "/NationalInstruments.X3.X3VI.Design;component/View/DeviceManager/Resources/HWPage_" + port + connectionString + ".png";
        }

        /// <summary>
        /// Converts back the string to bool. Currently not implemented.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <exception cref="NotImplementedException">Thrown if called.</exception>
        /// <returns>Not applicable.</returns>
        public Object ConvertBack(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // The converter is one-way, so it may only back OneWay bindings.
            throw new NotImplementedException();
        }

        #endregion
    }
}
