namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections;
    using System.Collections.Specialized;
    using NationalInstruments;
    using NationalInstruments.Internal.Uixml.ObjectModel;
    using NationalInstruments.Internal.SystemApi;

    /// <summary>
    /// Operations for continuous range properties.
    /// Properties such as min, max, and range are relevant to parts of the node.
    /// 
    /// Changing the value of a ContinuousRangePropertyModel coerces the value
    /// into the range between min and max.
    /// </summary>
    public class ContinuousRangePropertyModel : FormattedPropertyModel
    {
        /// <summary>
        /// The property to get or set the max attribute.
        /// </summary>
        public AttributeTag MaxTag;

        /// <summary>
        /// The property to get or set the min attribute.
        /// </summary>
        public AttributeTag MinTag;

        // MaxValue and MinValue are stored so that when the source of Tag.Value ends,
        // The Source of Max and Min are moved to these two variables to make GetValue
        // always succeed unless client overrides them with something else.
        /// <summary>
        /// The max value of the property.
        /// </summary>
        public double MaxValue;
        /// <summary>
        /// The min value of the property.
        /// </summary>
        public double MinValue;

        /// <summary>
        /// Creates an instance of ContinuousRangePropertyModels.
        /// </summary>
        /// <param name="bag">Holds the values of properties.</param>
        /// <param name="valueTag">The property to get or set the value.</param>
        /// <param name="formatInfo">The uixml_format object.</param>
        public ContinuousRangePropertyModel(PropertyBag bag, AttributeTag valueTag, FormatInfo formatInfo)
            : base(bag, valueTag, formatInfo)
        {
            // NaN marks an override as unset, so Minimum and Maximum fall back to the bag until a
            // real number is stored here.
            MinValue = double.NaN;
            MaxValue = double.NaN;
        }

        /// <summary>
        /// Gets the minimum value of the property.
        /// Returns NaN if the tag was empty or the value of the tag could not be converted to a double.
        /// </summary>
        public double Minimum
        {
            get
            {
                // A stored MinValue takes precedence over MinTag in the bag.
                if (!double.IsNaN(MinValue))
                {
                    return MinValue;
                }
                try
                {
                    // Unboxing requires a boxed double, so a missing tag, a null or another
                    // numeric type such as a boxed int all throw and end up as NaN.
                    return (double) Bag[MinTag];
                }
                catch
                {
                    return double.NaN;
                }
            }
        }

        /// <summary>
        /// Gets the maximum value of the property.
        /// Returns NaN if the tag was empty or the value of the tag could not be converted to a double.
        /// </summary>
        public double Maximum
        {
            get
            {
                if (!double.IsNaN(MaxValue))
                {
                    return MaxValue;
                }
                try
                {
                    // Same rule as Minimum: anything but a boxed double gives NaN.
                    return (double)Bag[MaxTag];
                }
                catch
                {
                    return double.NaN;
                }
            }
        }

        /// <summary>
        /// Gets the string associated of the left limit of the range after formatting the value.
        /// </summary>
        /// <returns>The string associated of the left limit of the range.</returns>
        public string FormattedMinimum
        {
            get
            {
                if (FormatInfo != null)
                {
                    return FormatInfo.FormatValue(Minimum, true);
                }
                // Without FormatInfo this uses the current culture, and an unknown limit shows as
                // NaN.
                return Minimum.ToString();
            }
        }

        /// <summary>
        /// Gets the string associated of the right limit of the range after formatting the value.
        /// </summary>
        /// <returns>The string associated with the right limit of the range.</returns>
        public string FormattedMaximum
        {
            get
            {
                if (FormatInfo != null)
                {
                    return FormatInfo.FormatValue(Maximum, true);
                }
                return Maximum.ToString();
            }
        }

        /// <summary>
        /// Gets or sets whether this ContinuousRangeModel is writable.
        /// </summary>
        /// <returns>Whether this ContinuousRangeModel is writable.</returns>
        public override bool IsWritable
        {
            get
            {
                // The setter stores only the base flag, so this can still read false after being
                // set to true while either limit is NaN.
                return base.IsWritable && !double.IsNaN(Minimum) && !double.IsNaN(Maximum);
            }

            set
            {
                base.IsWritable = value;
            }
        }

        /// <summary>
        /// Gets or sets the value displayed by the ContinuousRangePropertyModel.
        /// </summary>
        /// <returns>This value is coerced into the range of the properties.</returns>
        public override object Value
        {
            get { return base.Value; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentException("The value cannot be empty.");
                }
                // The minimum is applied before the maximum. If Minimum is greater than Maximum,
                // the result is Maximum. For example, with limits 0 and 10, 12 becomes 10 and -3
                // becomes 0.
                double newValue = Convert.ToDouble(value);
                newValue = Math.Max(newValue, Minimum);
                newValue = Math.Min(newValue, Maximum);
                // The base value is written only when the clamped result differs from the current
                // one.
                if (newValue != Convert.ToDouble(base.Value))
                {
                    base.Value = newValue;
                }
            }
        }

        /// <summary>
        /// Gets the range information of the ContinuousRangePropertyModel.
        /// </summary>
        public string RangeDisplay
        {
            get
            {
                // The minimum goes in as the first format argument and the maximum as the second.
                return string.Format(UixmlStringLibrary.RangeDisplay, FormattedMinimum, FormattedMaximum);
            }
        }

        /// <summary>
        /// Gets how typed text is checked: as a signed or unsigned integer when the bag holds the value as one,
        /// else as a double.
        /// </summary>
        public TextValidationType NumericType
        {
            get
            {
                switch (Template)
                {
                    case NationalInstruments.Internal.MAX.ObjectModel.TemplateType.DefaultIntegerRow:
                        return TextValidationType.Integer;
                    case NationalInstruments.Internal.MAX.ObjectModel.TemplateType.DefaultUnsignedIntegerRow:
                        return TextValidationType.UnsignedInteger;
                    default:
                        return TextValidationType.Double;
                }
            }
        }

        /// <summary>
        /// Gets the tags inside of this ContinuousRangePropertyModel.
        /// </summary>
        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                foreach (var tag in base.ApplicableTags)
                {
                    yield return tag;
                }

                // AttributeTag.None is the unset tag, so it is never listed.
                if (MinTag != AttributeTag.None)
                {
                    yield return MinTag;
                }
                
                if (MaxTag != AttributeTag.None)
                {
                    yield return MaxTag;
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged events for Min, Range, or Max 
        /// if the given tag changes value for any of these properties.
        /// </summary>
        /// <param name="action">The NotifyCollectionChangedAction that has
        /// occured on this property.</param>
        /// <param name="tag">The tag that has changed.</param>
        public override void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTag tag)
        {
            base.HandlePropertyChange(action, tag);

            // A limit change only refreshes the formatted limit. A new limit does not re-clamp the
            // current value.
            if (tag == MinTag)
            {
                OnPropertyChanged("FormattedMinimum");
                OnPropertyChanged("RangeDisplay");
            }
            else if (tag == MaxTag)
            {
                OnPropertyChanged("FormattedMaximum");
                OnPropertyChanged("RangeDisplay");
            }
        }
    }
}
