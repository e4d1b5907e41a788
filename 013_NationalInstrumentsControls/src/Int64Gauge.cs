using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The gauge displays a long value in a graphical way similar to an ammeter or an odometer.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed by LV.")]
    public class Int64Gauge : Gauge<long>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int64Gauge"/> class.
        /// </summary>
        public Int64Gauge()
        {
            // Points the implicit style lookup at this closed type, so the theme must hold a style
            // keyed on Int64Gauge; without one the control has no template to render.
            DefaultStyleKey = typeof(Int64Gauge);
        }

        /// <summary>
        /// Gets or sets the value of the gauge.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        [Category("Value")]
        public override sealed long Value
        {
            get
            {
                // Every accessor only forwards to the base. The override exists to carry the long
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
        /// Gets or sets the range value between positive intervals and between negative intervals.
        /// </summary>
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        public override sealed long Interval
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
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        [Category("Behavior")]
        public override sealed long Minimum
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
        [TypeConverter(typeof(PrimitiveConverter<long>))]
        [Category("Behavior")]
        public override sealed long Maximum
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
