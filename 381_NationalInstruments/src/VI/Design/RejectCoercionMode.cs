using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A coercion mode that fully rejects the coercion.  
    /// </summary>
    public class RejectCoercionMode : NumericCoercionMode
    {
        /// <summary>
        /// Rejects setting the NumericControl's value and keeps the value inside the range.
        /// </summary>
        protected override TValue CoerceValueCore<TValue, TOffset>(INumericControl<TValue, TOffset> context, TValue value)
        {
            // An out-of-range value is not clamped to the nearest bound. The control's
            // CoercedValue is returned instead, so the entry is rejected.
            if (!context.ActualRange.Contains(value))
            {
                return context.CoercedValue;
            }
            return value;
        }
    }
}
