using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Converters;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A graphic control that allows you to select a Int32 value by dragging the slider between boundaries.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "Needed by LV.")]
    public class Int32Slider : Slider<int>
    {
        /// <summary>
        /// Initializes a new instance of the Int32Slider class.
        /// </summary>
        public Int32Slider()
        {
            // Points the implicit style lookup at this closed type, so the theme must hold a style
            // keyed on Int32Slider; without one the control has no template to render.
            DefaultStyleKey = typeof(Int32Slider);
        }

        /// <summary>
        /// Gets or sets the value of the slider.
        /// </summary>
        [TypeConverter(typeof(PrimitiveConverter<int>))]
        [Category("Value")]
        public override sealed int Value
        {
            get
            {
                // Every accessor only forwards to the base. The override exists to carry the int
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
        [Category("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<int>))]
        public override sealed int Interval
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
        [TypeConverter(typeof(PrimitiveConverter<int>))]
        public override sealed int Minimum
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
        [TypeConverter(typeof(PrimitiveConverter<int>))]
        public override sealed int Maximum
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
