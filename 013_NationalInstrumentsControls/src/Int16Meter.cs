using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Displays a Int16 value in a graphical way that has similarities to the display on an analog motor-speed meter.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed by LV.")]
    public class Int16Meter : Meter<short>
    {
        /// <summary>
        /// Initializes a new instance of the Int16Meter class.
        /// </summary>
        public Int16Meter()
        {
            // Points the implicit style lookup at this closed type, so the theme must hold a style
            // keyed on Int16Meter; without one the control has no template to render.
            DefaultStyleKey = typeof(Int16Meter);
        }

        /// <summary>
        /// Gets or sets the value of the meter.
        /// </summary>
        [Category("Value")]
        [TypeConverter(typeof(PrimitiveConverter<short>))]
        public override sealed short Value
        {
            get
            {
                // Every accessor only forwards to the base. The override exists to carry the short
                // converter and the Value category for the designer, and sealing it stops
                // subclasses from replacing that.
                return base.Value;
            }

            set
            {
                base.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the range value between positive intervals above and between negative intervals below zero.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<short>))]
        [Category("Behavior")]
        public override sealed short Interval
        {
            get
            {
                return base.Interval;
            }

            set
            {
                // Nothing is checked here, so a zero or negative interval reaches the base exactly
                // as given.
                base.Interval = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum value of the scale.
        /// </summary>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<short>))]
        public override sealed short Minimum
        {
            get
            {
                return base.Minimum;
            }

            set
            {
                // Minimum and Maximum are passed on one at a time. Setting them in a different
                // order can briefly leave Minimum above Maximum, and the base decides what that
                // means.
                base.Minimum = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of the scale.
        /// </summary>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<short>))]
        public override sealed short Maximum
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
    }
}
