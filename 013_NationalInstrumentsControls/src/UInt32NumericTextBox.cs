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
    /// Represents a control that is used to edit an unsigned 32-bit value.
    /// </summary>
    [CLSCompliant(false)]
    public class UInt32NumericTextBox : NumericTextBox<UInt32>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt32NumericTextBox"/> class.
        /// </summary>
        public UInt32NumericTextBox()
            : base()
        {
            // Silverlight looks up the default template by this key, so the text box must name its
            // own type. A subclass without its own key uses this style.
            DefaultStyleKey = typeof(UInt32NumericTextBox);
        }
        
        /// <summary>
        /// Gets or sets a value that represents the current value of <see cref="ValidatingRange{T}"/>.
        /// The current value is the value against which validation is performed.
        /// </summary>
        [CategoryAttribute("Value")]
        [TypeConverter(typeof(PrimitiveConverter<UInt32>))]
        public sealed override UInt32 Value
        {
            // The override only forwards to the base property. It exists so the designer category
            // and the UInt32 type converter attach to the closed type, and sealing it blocks
            // further overrides.
            get { return base.Value; }
            // Validation happens in the base setter. The type holds 0 through 4294967295.
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the increment in which each unit change applies.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<UInt32>))]
        public sealed override UInt32 Interval
        {
            // This forwards unchanged, so the step follows the base rules.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the minimum value of the <see cref="ValidatingRange{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<UInt32>))]
        public sealed override UInt32 Minimum
        {
            // This forwards unchanged. Keep it no greater than Maximum.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the maximum value of the <see cref="ValidatingRange{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<UInt32>))]
        public sealed override UInt32 Maximum
        {
            // This forwards unchanged. Keep it no less than Minimum.
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
