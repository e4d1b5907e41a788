using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    //Represents a range with a MinMax element that has a min and max attribtue that relates to the
    //MinTag and MaxTag absolute locations on the bag, respectively.  If these locations do not
    //exist, we'll leave the range at the min/max default, double.NaN.  Otherwise, we'll query third
    //party code using the QueryContinuousRange function
    /// <summary>
    /// A range where the source of a range is a lower bound and an upper bound.
    /// </summary>
    public class MinMaxRangeInfo : RangeInfo
    {
        private AttributeTag _minTag;
        private AttributeTag _maxTag;
        private double _minValue;
        private double _maxValue;
        /// <summary>
        /// Constructs an instance of this class and initalizes min and max to NaN.
        /// </summary>
        public MinMaxRangeInfo()
        {
            // NaN marks a bound that has not been resolved from the bag.
            MinValue = Double.NaN;
            MaxValue = Double.NaN;
        }

        /// <summary>
        /// Gets a value indicating whether the range is discrete.
        /// </summary>
        /// <value><c>true</c> if discrete; otherwise, <c>false</c>.</value>
        public override bool IsDiscrete
        {
            // Always continuous, because the range is a lower and an upper bound.
            get { return false; }
        }

        /// <summary>
        /// The location of the minimum value property.
        /// </summary>
        public AttributeTag MinTag
        {
            get { return _minTag; }
            set { _minTag = value; }
        }

        /// <summary>
        /// The location of the maximum value property
        /// </summary>
        public AttributeTag MaxTag
        {
            get { return _maxTag; }
            set { _maxTag = value; }
        }

        /// <summary>
        /// Minimum value for the range.
        /// </summary>
        public double MinValue
        {
            get { return _minValue; }
            set { _minValue = value;}
        }
        /// <summary>
        /// Maximum value for the range.
        /// </summary>
        public double MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value;}
        }

        /// <summary>
        /// Visitor pattern for this no matter how many possible types of range info in the future.
        /// Compilers enforce checking all corner cases for every new type of range info.
        /// </summary>
        /// <typeparam name="RetType">Anything that comes out of visiting.</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            // Sends itself to the visitor case for min and max ranges.
            return visitor.OnMinMaxRangeInfoCase(this);
        }

    }
}
