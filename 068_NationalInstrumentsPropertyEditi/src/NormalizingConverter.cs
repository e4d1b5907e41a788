using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.ShellControls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// NormalizingConverter is a custom <see cref="IValueConverter"/>
    /// that normalizes a value to between 0 and 1.  
    /// </summary>
    public class NormalizingConverter : IValueConverter
    {
        private double _range;
        private bool _invert;

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalizingConverter"/> class.
        /// </summary>
        public NormalizingConverter()
        {
            // The default maps the range 0 to 1 onto 0 to 10.
            _range = 10.0;
            _invert = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NormalizingConverter"/> class.
        /// </summary>
        /// <param name="range">The range over which values should be normalized to.</param>
        /// <param name="invert">Whether the value represents something inverted on the incoming target.</param>
        public NormalizingConverter(double range, bool invert)
        {
            _range = range;
            _invert = invert;
        }

        /// <summary>
        /// Gets or sets the range over which values should be normalized to.
        /// </summary>
        public double Range
        {
            get { return _range; }
            set { _range = value; }
        }

        /// <summary>
        /// Gets or sets whether the value represents something
        /// inverted on the incoming target. Default value is false.
        /// </summary>
        public bool Invert
        {
            get { return _invert; }
            set { _invert = value; }
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "Have to match the base declaration.")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "Have to match the base declaration.")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "Have to match the base declaration.")]
        public object ConvertBack(object value, System.Type type, object param, CultureInfo info)
        {
            // A zero, infinite or NaN Range returns 0.0 instead of dividing by it.
            if (Range == 0 || double.IsInfinity(Range) || double.IsNaN(Range))
                return 0.0;

            // value must be a boxed double, or the unboxing cast throws. For example, with Range
            // 10, a value of 4 gives 0.4, or 0.6 when inverted.
            double standardValue = (double)value;
            standardValue = standardValue.Pin(0, Range);

            if (_invert == true)
                return 1 - (standardValue / Range);
            else
                return standardValue / Range;
        }

        #region IValueConverter Members

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "3#", Justification = "Have to match the base declaration.")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "Have to match the base declaration.")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "Have to match the base declaration.")]
        public object Convert(object value, System.Type type, object param, CultureInfo info)
        {
            // Same degenerate-Range rule as ConvertBack.
            if (Range == 0 || double.IsInfinity(Range) || double.IsNaN(Range))
                return 0.0;

            // Incoming value is an opacity/amount between 0 and 1 so
            // we convert it and normalize to a range.
            double newValue = (double)value;
            double normalized;
            // Inversion comes before pinning and scaling. For example, with Range 10, a value of
            // 0.25 gives 2.5, or 7.5 when inverted. ConvertBack turns 7.5 back into 0.25.
            if (Invert == true)
                normalized = 1.0 - newValue;
            else
                normalized = newValue;

            normalized = normalized.Pin(0, 1);
            return normalized * Range;
        }

        #endregion
    }
}
