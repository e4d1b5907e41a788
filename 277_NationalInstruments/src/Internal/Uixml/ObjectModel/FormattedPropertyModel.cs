using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    ///  Wraps a SingleValuePropertyModel in order to format its value.
    /// </summary>
    /// <remarks>
    ///  All read operations from the value are formatted via the passed FormatInfo.
    ///  Denormalizing the formatted string into the actual value must be performed within this class.
    /// </remarks>
    public class FormattedPropertyModel : SingleValuePropertyModel
    {
        private FormatInfo _formatInfo;

        internal FormattedPropertyModel(PropertyBag bag, AttributeTag valueTag, FormatInfo formatInfo)
            : base(bag, valueTag)
        {
            _formatInfo = formatInfo;
        }

        /// <summary>
        /// When implemented by a derived type, gets or sets the property's value.
        /// </summary>
        public override object Value
        {
            get
            {
                return FormattedValue;
            }
            set
            {
                // Writes to read-only properties are dropped without error. The value is passed to
                // the base as given, with no conversion from the formatted form.
                if (IsWritable)
                    base.Value = value;
            }
        }

        private object FormattedValue
        {
            get
            {
                object val = base.Value;

                // Formatting needs a value, a format and the tag present in the bag; otherwise the
                // raw value, possibly null, is returned. The second argument is true for read-only
                // properties.
                if (val != null && _formatInfo != null && Bag.ContainsProperty(Tag))
                    return _formatInfo.FormatValue(val, !IsWritable);

                return val;
            }
        }

        /// <summary>
        ///  Gets the format info to use when converting the value
        /// </summary>
        protected FormatInfo FormatInfo
        {
            get
            {
                return _formatInfo;
            }
        }

        /// <summary>
        ///  Gets a suffix to be added to the value for display only when editing.
        /// </summary>
        public string Suffix
        {
            get
            {
                // Only number formats carry units; any other format, or none, gives no suffix.
                if (!(_formatInfo is NumberFormatInfo))
                    return null;

                NumberFormatInfo info = (NumberFormatInfo)_formatInfo;
                return info.Units;
            }
        }
    }
}
