using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Shows impedance and admittance grid lines in a <see cref="SmithChart" />.
    /// </summary>
    public class SmithGridLines : GridLines
    {
        #region Instance Methods

        #region Overridden Methods

        /// <summary>
        /// When implemented in a derived class, returns
        /// <see cref="M:System.Windows.Freezable.CreateInstanceCore"/>.
        /// </summary>
        /// <returns>
        /// The new instance.
        /// </returns>
        protected override System.Windows.Freezable CreateInstanceCore()
        {
            return new SmithGridLines();
        }

        #endregion Overridden Methods

        /// <summary>
        /// Gets the <see cref="GridLinesRenderer{TData}"/> instance for the provided <see cref="IDataMapper{TData}"/>.
        /// </summary>
        /// <param name="dataMapper"> The data mapper with which to build the <see cref="GridLinesRenderer{TData}"/>.</param>
        /// <typeparam name="TData">The type of data being mapped.</typeparam>
        /// <returns>The <see cref="GridLinesRenderer{TData}"/> instance for this <see cref="GridLines"/> and <see cref="IDataMapper{TData}"/>.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "The as operator is used for readability.")]
        public override GridLinesRenderer<TData> TryGetRenderer<TData>(IDataMapper<TData> dataMapper)
        {
            // Smith grid lines only render double-valued data; for any other data type this
            // returns null and no grid is drawn.
            if (typeof (TData) != typeof (double))
            {
                return null;   
            }

            // Options is copied into a local and IsImpedance is set on that copy before the
            // renderer is created.
            RenderTargetOptions options = Options;

            // Unwrapping is already handled in the DataMapper factory method.
            var impedanceDataMapper = dataMapper as SmithRealRangeDataMapper;
            var admittanceDataMapper = dataMapper as SmithImaginaryRangeDataMapper;

            // Hidden grid lines, or a mapper that is neither Smith range type, yield no renderer.
            if (Visibility == System.Windows.Visibility.Visible)
            {
                if (impedanceDataMapper != null)
                {
                    // An inverted mapper draws admittance lines, so IsImpedance is false; the real
                    // and imaginary mappers follow the same rule.
                    bool isImpedance = !impedanceDataMapper.IsInverted;
                    options.IsImpedance = isImpedance;

                    return (new SmithGridLinesRenderer(options, impedanceDataMapper, isImpedance)).AssertType<GridLinesRenderer<TData>>();
                }
                else if (admittanceDataMapper != null)
                {
                    bool isImpedance = !admittanceDataMapper.IsInverted;
                    options.IsImpedance = isImpedance;

                    return (new SmithGridLinesRenderer(options, admittanceDataMapper, isImpedance)).AssertType<GridLinesRenderer<TData>>();
                }
            }

            return null;
        }
        #endregion Instance Methods
    }
}
