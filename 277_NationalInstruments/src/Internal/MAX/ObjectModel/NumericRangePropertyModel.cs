using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.MAX.ObjectModel
{
    /// <summary>
    /// Subclasses SingleValueProeprtyModel in order to provide a range.
    /// </summary>
    public class NumericRangePropertyModel : SingleValuePropertyModel
    {
        private double _minium;
        private double _maximum;

        /// <summary>
        /// Initializes a new instance of NumericRangePropertyModel.
        /// </summary>
        /// <param name="bag">The bag containing the underlying value property,</param>
        /// <param name="valueTag">The tag of the underlying value property.</param>
        /// <param name="minimum">The minimum bound of the property.</param>
        /// <param name="maximum">The maximum bound of the property.</param>
        public NumericRangePropertyModel(PropertyBag bag, AttributeTag valueTag, double minimum, double maximum) :
            base(bag, valueTag)
        {
            _minium = minimum;
            _maximum = maximum;
        }

        /// <summary>
        /// Initializes a new instance of NumericRangePropertyModel.
        /// </summary>
        /// <param name="bag">The bag containing the underlying value property,</param>
        /// <param name="valueTag">The tag of the underlying value property.</param>
        /// <param name="minimum">The minimum bound of the property.</param>
        /// <param name="maximum">The maximum bound of the property.</param>
        public NumericRangePropertyModel(PropertyBag bag, AttributeTag valueTag, int minimum, int maximum) :
            this(bag, valueTag, (double)minimum, (double)maximum)
        {
        }

        /// <summary>
        /// Initializes a new instance of NumericRangePropertyModel.
        /// </summary>
        /// <param name="bag">The bag containing the underlying value property,</param>
        /// <param name="valueTag">The tag of the underlying value property.</param>
        /// <param name="minimum">The minimum bound of the property.</param>
        /// <param name="maximum">The maximum bound of the property.</param>
        public NumericRangePropertyModel(PropertyBag bag, AttributeTag valueTag, uint minimum, uint maximum) :
            this(bag, valueTag, (double)minimum, (double)maximum)
        {
        }

        /// <summary>
        /// Returns the minimum bound of the property.
        /// </summary>
        public double Minimum
        {
            get
            {
                return _minium;
            }
        }

        /// <summary>
        /// Returns the maximum bound of the property.
        /// </summary>
        public double Maximum
        {
            get
            {
                return _maximum;
            }
        }

        /// <summary>
        /// Overrides the behavior to check the range of the new value.
        /// </summary>
        /// <param name="args">The event data to be filled out in the event of error.</param>
        protected override void OnValueChanging(ValueChangingEventArgs args)
        {
            // Bounds are inclusive, and every value is compared as a double whatever its stored
            // numeric type.
            double newValue = Convert.ToDouble(args.NewValue);
            if(newValue < this.Minimum || newValue > this.Maximum)
            {
                // The error is recorded before the base handler runs so it sees the failed range
                // check.
                args.IsValid = false;
                args.ErrorMessage = String.Format("The value must be a number between {0} and {1}", this.Minimum, this.Maximum);
            }

            base.OnValueChanging(args);
        }
    }
}
