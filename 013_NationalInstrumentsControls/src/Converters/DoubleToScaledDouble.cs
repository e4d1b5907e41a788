/*
 * Scales a double by ScaleFactor for WPF data binding: Convert multiplies the bound value by the
 * factor and ConvertBack divides by it, so a value round-trips when the factor is nonzero and
 * finite. The parameterless constructor uses a factor of 1.0, which leaves values unchanged.
 * ScaleFactor is a plain settable property, so a change takes effect on the next conversion in
 * either direction.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Converters
{
    /// <include file='..\..\Documentation\DocExamples.xml' path='DocExamples/ReferenceType[@name="DoubleToScaledDouble"]/*'/>
    public class DoubleToScaledDouble : IValueConverter
    {
        /// <summary>
        /// Initializes a new instance of the DoubleToScaledDouble class.
        /// </summary>
        public DoubleToScaledDouble()
            : this(1.0)
        {
        }

        /// <include file='..\..\Documentation\DocExamples.xml' path='DocExamples/Constructor[@name="DoubleToScaledDouble"]/*'/>
        public DoubleToScaledDouble(double scaleFactor)
        {
            ScaleFactor = scaleFactor;
        }

        /// <include file='..\..\Documentation\DocExamples.xml' path='DocExamples/Property[@name="DoubleToScaledDoubleScaleFactor"]/*' />
        public double ScaleFactor { get; set; }

        /// <include file='..\..\Documentation\DocExamples.xml' path='DocExamples/Method[@name="DoubleToScaledDoubleConvert"]/*' />
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The contract still holds if convert returns null.")]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: with ScaleFactor 1000, a source value of 2.5 is shown as 2500; targetType,
            // parameter and culture are ignored.
            return value.AssertType<double>() * this.ScaleFactor;
        }

        /// <include file='..\..\Documentation\DocExamples.xml' path='DocExamples/Method[@name="DoubleToScaledDoubleConvertBack"]/*' />
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "The contract still holds if convert returns null.")]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Undoes Convert, so 2500 with ScaleFactor 1000 gives back 2.5; with a factor of 0 the
            // double division yields an infinity, or NaN for 0.
            return value.AssertType<double>() / this.ScaleFactor;
        }
    }
}
