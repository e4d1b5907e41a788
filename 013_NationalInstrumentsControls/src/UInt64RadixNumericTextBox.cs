using System;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using System.ComponentModel;
using NationalInstruments.Controls.Primitives;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that is used to edit an unsigned 64-bit value with radix formatting.
    /// </summary>
    [CLSCompliant(false)]
    public class UInt64RadixNumericTextBox : RadixNumericTextBox<UInt64>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt64RadixNumericTextBox"/> class.
        /// </summary>
        public UInt64RadixNumericTextBox()
            : base()
        {
            // Silverlight looks up the default template by this key, so the radix text box must
            // name its own type. A derived box keeps this style unless it sets the key again.
            DefaultStyleKey = typeof(UInt64RadixNumericTextBox);
        }
        
        /// <summary>
        /// Gets or sets a value that represents the current value of <see cref="ValidatingRange{T}"/>.
        /// The current value is the value against which validation is performed.
        /// </summary>
        [CategoryAttribute("Value")]
        [TypeConverter(typeof(PrimitiveConverter<UInt64>))]
        public sealed override UInt64 Value
        {
            // The override only forwards to the base property. It exists so the "Value" category
            // and the UInt64 converter attach here, and sealing it keeps validation in the base
            // path.
            get { return base.Value; }
            // Validation happens in the base setter. The type holds 0 through
            // 18446744073709551615.
            set { base.Value = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the increment in which each unit change applies.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<UInt64>))]
        public sealed override UInt64 Interval
        {
            // This forwards unchanged, so the step follows the base rules.
            get { return base.Interval; }
            set { base.Interval = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the minimum value of the <see cref="ValidatingRange{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<UInt64>))]
        public sealed override UInt64 Minimum
        {
            // This forwards unchanged. Keep it no greater than Maximum.
            get { return base.Minimum; }
            set { base.Minimum = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the maximum value of the <see cref="ValidatingRange{T}"/> control.
        /// </summary>
        [CategoryAttribute("Behavior")]
        [TypeConverter(typeof(PrimitiveConverter<UInt64>))]
        public sealed override UInt64 Maximum
        {
            // This forwards unchanged. Keep it no less than Minimum.
            get { return base.Maximum; }
            set { base.Maximum = value; }
        }
    }
}
