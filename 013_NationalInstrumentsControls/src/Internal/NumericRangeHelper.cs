using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides methods for coercing a numeric control's Minimum and Maximum values to match the control's Range value and vice-versa.
    /// </summary>
    /// <typeparam name="TData">The value type.</typeparam>
    internal class NumericRangeHelper<TData>
    {
        #region Members

        private readonly IRangedNumeric<TData> _target;
        private bool _rangeChanging = false;
        private bool _minOrMaxChanging = false;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Keeps Range and Minimum/Maximum in sync in both directions; the two flags stop each
        /// update from echoing back into the other.
        /// </summary>
        public NumericRangeHelper(IRangedNumeric<TData> target)
        {
            _target = target;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Called when the target's Range value changes.
        /// </summary>
        public void OnRangeChanged()
        {
            // Range was set by OnMinOrMaxChanged below; copying it back to Minimum and Maximum
            // would loop.
            if (_minOrMaxChanging)
            {
                return;
            }

            _rangeChanging = true;
            // Minimum is assigned before Maximum; while _rangeChanging is set, the interim pair is
            // never turned back into a Range.
            _target.Minimum = _target.Range.Minimum;
            _target.Maximum = _target.Range.Maximum;
            _rangeChanging = false;
        }

        /// <summary>
        /// Called when the target's Minimum or Maximum value changes.
        /// </summary>
        public void OnMinOrMaxChanged()
        {
            // Minimum and Maximum are being written from Range, so rebuilding Range now would
            // loop.
            if (_rangeChanging)
            {
                return;
            }

            _minOrMaxChanging = true;

            var min = _target.Minimum;
            var max = _target.Maximum;
            Range<TData> minMaxRange;
            // A reversed pair, for example Minimum 10 and Maximum 5, leaves Range unchanged until
            // the other limit catches up.
            if (Range.TryCreate<TData>(min, max, out minMaxRange) && !minMaxRange.IsEmpty)
            {
                _target.Range = minMaxRange;
            }

            _minOrMaxChanging = false;
        }

        /// <summary>
        /// Validates both an IRangedNumeric's Minimum and Maximum values.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="allowInfinity">if set to <c>true</c> if infinity is allowed.</param>
        /// <returns>true if the value is valid for either property, false otherwise.</returns>
        public static bool ValidateMinimumOrMaximum(object value, bool allowInfinity)
        {
            // The cast throws InvalidCastException if value is not a TData; a null value also
            // fails here when TData is a value type.
            var typedValue = (TData)value;
            var comp = Default<TData>.Comparer;
            return (allowInfinity || !comp.IsInfinite(typedValue)) && comp.IsDefined(typedValue);
        }

        #endregion Methods
    }
}
