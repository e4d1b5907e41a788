using System.ComponentModel;
using NationalInstruments.Controls.Converters;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that provides a tank user interface for double precision numeric data.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed by LV.")]
    public class DoubleTank : Tank<double>
    {
        /// <summary>
        /// Initializes a new instance of the DoubleTank class.
        /// </summary>
        public DoubleTank()
        {
            // The default style is keyed by this concrete type, so a template must exist for
            // DoubleTank itself.
            this.DefaultStyleKey = typeof(DoubleTank);
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the value of the DoubleTank.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Value")]
        public sealed override double Value
        {
            // Overridden only to attach the double type converter and designer category; the
            // behavior is that of the base class.
            get 
            {
                return base.Value;
            }
            set 
            {
                base.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the incremental amount to increase or decrease the 
        /// value by when using the up and down arrow keys.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Behavior")]
        public sealed override double Interval
        {
            // Sealed so that derived types cannot change the converter attached to the step size.
            get 
            {
                return base.Interval;
            }
            set 
            {
                base.Interval = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum allowable value of the DoubleTank.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Behavior")]
        public sealed override double Minimum
        {
            // The converter allows the bound to be set from text in markup; range checks stay in
            // the base class.
            get 
            {
                return base.Minimum;
            }
            set 
            {
                base.Minimum = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum allowable value of the DoubleTank.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<double>))]
        [Category("Behavior")]
        public sealed override double Maximum
        {
            get 
            {
                return base.Maximum;
            }
            set 
            {
                base.Maximum = value;
            }
        }

        #endregion
    }
}
