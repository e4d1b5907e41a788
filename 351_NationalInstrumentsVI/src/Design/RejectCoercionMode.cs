using System;
using System.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Reject coercion mode that rejects out of range values instead of coercing
    /// </summary>
    public class RejectCoercionMode : NumericCoercionMode
    {
        /// <inheritdoc/>
        protected override TValue CoerceValueCore<TValue, TOffset>(INumericControl<TValue, TOffset> context, TValue value)
        {
            if (!context.ActualRange.Contains(value))
            {
                // An out-of-range value is discarded and the control's current coerced value is
                // kept, rather than clamping to the nearest limit.
                return context.CoercedValue;
            }

            return value;
        }
    }
}
