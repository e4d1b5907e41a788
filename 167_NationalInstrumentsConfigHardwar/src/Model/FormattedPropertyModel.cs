/*
 * Shows read-only property values through a format rule, while writable values are read and
 * written unformatted. Reads of Value branch on IsWritable: writable properties return the raw
 * base value, and read-only ones go through FormattedReadonlyValue. Writes to a read-only property
 * are dropped without error.
 */
using NationalInstruments.Config.Hardware.Model;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Config.Extensibility;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    public class FormattedPropertyModel : SingleValuePropertyModel
    {
        private UiXml.FormatInfo _formatInfo;

        internal FormattedPropertyModel(PropertyBag bag, AttributeTag valueTag, UiXml.FormatInfo formatInfo)
            : base(bag, valueTag)
        {
            _formatInfo = formatInfo;
        }

        public override object Value
        {
            get
            {
                if (!IsWritable)
                    return FormattedReadonlyValue;

                return base.Value;
            }
            set
            {
                if (IsWritable)
                    base.Value = value;
            }

        }

        private object FormattedReadonlyValue
        {
            get
            {
                object unformattedVal = base.Value;

                // A null value, or a tag no longer in the bag, is returned as it is, so
                // FormatValue is only called when there is a stored value.
                if (unformattedVal != null && Bag.ContainsProperty(Tag))
                {
                    return _formatInfo.FormatValue(unformattedVal);
                }
                return unformattedVal;
            }
        }
    }
}
