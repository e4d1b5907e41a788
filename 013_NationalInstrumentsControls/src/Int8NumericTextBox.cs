using System;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using System.ComponentModel;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that is used to edit a signed 8-bit value.
    /// </summary>
    [CLSCompliant(false)]
    public class Int8NumericTextBox : NumericTextBox<SByte>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int8NumericTextBox"/> class.
        /// </summary>
        public Int8NumericTextBox()
            : base()
        {
            // Silverlight finds the default template by DefaultStyleKey, so this type must name
            // itself here. A subclass that does not reset the key keeps this control's style, not
            // one of its own.
            DefaultStyleKey = typeof(Int8NumericTextBox);
        }
        
        /// <summary>
        /// Gets or sets a value that represents the current value of <see cref="ValidatingRange{T}"/>.
        /// The current value is the value against which validation is performed.
        /// </summary>
        [CategoryAttribute("Value")]
        [TypeConverter(typeof(PrimitiveConverter<SByte>))]
        public sealed override SByte Value
        {
            // The override only forwards to the base property. It exists so the designer category
            // and the SByte type converter attach to the closed type, and sealing it stops
            // subclasses from changing this path.
            get { return base.Value; }
            // Any checking against Minimum and Maximum happens in the base setter. The type itself
            // holds -128 to 127.
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the increment in which each unit change applies.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<SByte>))]
        public sealed override SByte Interval
        {
            // This forwards unchanged, so the step keeps whatever rules the base applies.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the minimum value of the <see cref="ValidatingRange{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<SByte>))]
        public sealed override SByte Minimum
        {
            // This forwards unchanged. Keep it no greater than Maximum.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the maximum value of the <see cref="ValidatingRange{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<SByte>))]
        public sealed override SByte Maximum
        {
            // This forwards unchanged. Keep it no less than Minimum.
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
