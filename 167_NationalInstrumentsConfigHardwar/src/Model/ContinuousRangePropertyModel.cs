using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Holds property data for a continuous range
    /// </summary>
    public class ContinuousRangePropertyModel : FormattedPropertyModel
    {
        /// <summary>
        /// Tag for the attribute of the max value.
        /// </summary>
        public AttributeTag MaxTag;

        /// <summary>
        /// Tag for the attribute of the min value.
        /// </summary>
        public AttributeTag MinTag;

        /// <summary>
        /// If set to something other than NaN will return this instead of MaxTag.
        /// </summary>
        public double MaxValue;

        /// <summary>
        /// If set to something other than NaN will return this instead of MinTag.
        /// </summary>
        public double MinValue;

        /// <summary>
        /// Creates a new instance of the ContinuousRangePropertyModel class
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="valueTag">The value tag.</param>
        /// <param name="formatInfo">The formatInfo.</param>
        public ContinuousRangePropertyModel(PropertyBag bag, AttributeTag valueTag, FormatInfo formatInfo)
            : base(bag, valueTag, formatInfo)
        {
            // NaN marks "no fixed bound", so until a caller assigns MinValue or MaxValue the
            // bounds come from MinTag and MaxTag in the bag.
            MinValue = double.NaN;
            MaxValue = double.NaN;
        }

        /// <summary>
        /// The minimum value.
        /// </summary>
        public double Minimum
        {
            get
            {
                if (!double.IsNaN(MinValue))
                {
                    return MinValue;
                }

                try
                {
                    // Any failure reading or casting the bag entry ends up as NaN, which
                    // IsWritable then treats as an unknown range.
                    return (double)Bag[MinTag];
                }
                catch
                {
                    // NaN here makes IsWritable report false, so the editor stays read-only until
                    // the bound can be read.
                    return double.NaN;
                }
            }
        }

        /// <summary>
        /// The maximum value.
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
                    return (double)Bag[MaxTag];
                }
                catch
                {
                    return double.NaN;
                }
            }
        }

        /// <summary>
        /// The range's minimum number formatted in a human friendly format.
        /// </summary>
        public string FormattedMinimum
        {
            get
            {
                if (FormatInfo != null)
                {
                    return FormatInfo.FormatValue(Minimum, true);
                }

                return Minimum.ToString();
            }
        }

        /// <summary>
        /// The range's maximum number formatted in a human friendly format.
        /// </summary>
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
        /// Gets or sets a value indicating whether this instance is writable.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is writable; otherwise, <c>false</c>.
        /// </value>
        public override bool IsWritable
        {
            get
            {
                // Writing is only offered while both bounds are known, because Value clamps
                // against them.
                return base.IsWritable && !double.IsNaN(Minimum) && !double.IsNaN(Maximum);
            }

            set
            {
                base.IsWritable = value;
            }
        }

        /// <summary>
        /// Gets or sets the value, ensures that the value is between the min and max.
        /// </summary>
        public override object Value
        {
            get
            {
                return base.Value;
            }

            set
            {
                // Check for null.
                if (value == null)
                {
                    throw new ArgumentException("The value cannot be empty.");
                }

                double doubleValue = Convert.ToDouble(value);

                // Keep the value within the min/max.
                doubleValue = Math.Max(doubleValue, Minimum);
                // Clamping against a NaN bound yields NaN (Math.Max and Math.Min return NaN if
                // either argument is NaN). With Minimum 0 and Maximum 10, an input of 15 becomes
                // 10 and an input of -3 becomes 0.
                doubleValue = Math.Min(doubleValue, Maximum);

                // The base setter is only called on a real change, so re-entering the current
                // value sends no change notification.
                if (doubleValue != Convert.ToDouble(Value))
                {
                    base.Value = doubleValue;
                }
            }
        }

        /// <summary>
        /// Gets a string representation of the range of the number.
        /// </summary>
        public string RangeDisplay
        {
            get
            {
                // The bounds go through the formatter first, so the range text reads the same way
                // as the value.
                return string.Format(StringLibrary.RangeDisplay, FormattedMinimum, FormattedMaximum);
            }
        }

        /// <summary>
        /// Gets the tags that make up this property model.
        /// </summary>
        public override IEnumerable<AttributeTag> ApplicableTags
        {
            get
            {
                foreach (AttributeTag tag in base.ApplicableTags)
                {
                    yield return tag;
                }

                // AttributeTag.None means the bound has no tag and is not listed among the watched
                // tags.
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
        /// Handles a change to the property.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="tag">The tag.</param>
        public override void HandlePropertyChange(NotifyCollectionChangedAction action, AttributeTag tag)
        {
            // The base class handles value-tag changes first. The min and max checks below only
            // refresh the formatted text.
            base.HandlePropertyChange(action, tag);

            // If min and max values changed update the string representation.
            if (tag == MinTag)
            {
                this.OnPropertyChanged("FormattedMinimum");
                this.OnPropertyChanged("RangeDisplay");
                // Returning here means that if MinTag and MaxTag are equal, only FormattedMinimum
                // and RangeDisplay are raised.
                return;
            }

            if (tag == MaxTag)
            {
                this.OnPropertyChanged("FormattedMaximum");
                this.OnPropertyChanged("RangeDisplay");
            }
        }
    }
}
