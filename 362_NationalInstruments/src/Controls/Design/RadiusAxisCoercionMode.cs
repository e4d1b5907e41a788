using System;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Primitives;
using System.Globalization;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// An <see cref="ControlCoercionMode"/> that will coerce the RadiusAxis value to be non zero.
    /// </summary>
    public class RadiusAxisCoercionMode : NumericCoercionMode
    {
        #region Data

        /// <summary>
        /// The operations for a double.
        /// </summary>
        private DoubleDescriptor _ops;
        #endregion

        #region Behaviors

        /// <inheritdoc />
        protected override TValue CoerceValueCore<TValue, TOffset>(INumericControl<TValue, TOffset> context, TValue value)
        {
            // The value is converted with the current culture, which only matters when TValue is a
            // string-like type.
            double dblValue = Convert.ToDouble(value, CultureInfo.CurrentCulture);
            // A zero radius is rejected by returning the control's current value, so the axis
            // keeps its previous non-zero value.
            if (_ops.Compare(dblValue, 0) == 0)
            {
                return context.Value;
            }
            return value;
        }
        #endregion
    }
}
