using System.Globalization;
using System.Windows.Data;
using System.Linq;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// A converter to convert a collection of binding sources to the object array,
    /// in the order their bindings were added to the multi-binding collection.
    /// </summary>
    public class BindingSourcesToArrayConverter : IMultiValueConverter
    {
        /// <summary>
        /// <para>
        /// Returns an array with one value for each binding source in the provided collection.
        /// </para>
        /// </summary>
        /// <param name="values">
        /// <para> 
        /// A list of binding targets in the same order as the multi binding collection's list 
        /// of bindings.
        /// </para>
        /// </param>
        /// <param name="targetType">
        /// <para> 
        /// The type of the target property.
        /// </para>
        /// </param>
        /// <param name="parameter">
        /// <para>
        /// The converter parameter to use. 
        /// </para>
        /// </param>
        /// <param name="culture">
        /// <para>
        /// The culture to use for conversion. This is ignored for this converter. 
        /// </para>
        /// </param>
        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {
            // A copy is returned so later reuse of the binding's array cannot change the result.
            return values.ToArray();
        }

        /// <summary>
        /// <para>
        /// Returns the provided value as an object array.
        /// </para>
        /// </summary>
        /// <param name="value">
        /// <para>
        /// The value to convert back. 
        /// </para>
        /// </param>
        /// <param name="targetTypes">
        /// <para>
        /// The list of target types. 
        /// </para>
        /// </param>
        /// <param name="parameter">
        /// <para>
        /// The converter parameter to use. 
        /// </para>
        /// </param>
        /// <param name="culture">
        /// <para>
        /// The culture to use for conversion. This is ignored for this converter. 
        /// </para>
        /// </param>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // The value must already be an object array with one entry per target type; any other
            // value throws an invalid cast.
            return (object[])value;
        }
    }
}
