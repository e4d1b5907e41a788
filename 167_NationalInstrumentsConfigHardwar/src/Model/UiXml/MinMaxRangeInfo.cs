using NationalInstruments.Config.Hardware.Model;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Min max range meta data. The value has a min and a max.
    /// </summary>
    public class MinMaxRangeInfo : RangeInfo
    {
        private AttributeTag _minTag, _maxTag;
        private double _minValue, _maxValue;

        /// <summary>
        /// Initializes a new instance of the MinMaxRangeInfo class.
        /// </summary>
        public MinMaxRangeInfo()
        {
            // NaN means "not set", so the range is taken from the tags unless a fixed value is
            // assigned.
            MinValue = double.NaN;
            MaxValue = double.NaN;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is discrete.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is discrete; otherwise, <c>false</c>.
        /// </value>
        public override bool IsDiscrete 
        {
            get
            {
                // A min/max range is always continuous and never a list of discrete choices.
                return false;
            }
        }

        /// <summary>
        /// The tag for the minimum value for the range.
        /// </summary>
        public AttributeTag MinTag
        {
            get
            {
                return _minTag;
            }

            set
            {
                _minTag = value;
            }
        }

        /// <summary>
        /// The tag for the maximum value for the range.
        /// </summary>
        public AttributeTag MaxTag
        {
            get
            {
                return _maxTag;
            }

            set
            {
                _maxTag = value;
            }
        }

        /// <summary>
        /// The minimum value, will be returned over the MinTag if set to anything but NaN.
        /// </summary>
        public double MinValue
        {
            get
            {
                // NaN means "not set", so the tag is used instead. Any other number, including 0,
                // takes precedence over MinTag.
                return _minValue;
            }

            set
            {
                _minValue = value;
            }
        }

        /// <summary>
        /// The maximum value, will be returned over the MaxTag if set to anything but NaN.
        /// </summary>
        public double MaxValue
        {
            get
            {
                // NaN means "not set", so the tag is used instead. Any other number takes
                // precedence over MaxTag.
                return _maxValue;
            }

            set
            {
                _maxValue = value;
            }
        }

        /// <summary>
        /// Accepts a visitor for this RangeInfo
        /// </summary>
        /// <typeparam name="RetType">The visitor return type</typeparam>
        /// <param name="visitor">The RangeInfo visitor</param>
        /// <returns>An instance of the return type</returns>
        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            // Double dispatch lets the visitor handle this range as the min/max case without a
            // type check.
            return visitor.OnMinMaxRangeInfoCase(this);
        }
    }
}
