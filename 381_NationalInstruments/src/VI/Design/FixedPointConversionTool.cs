using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Designer tool for converting floating point to fixed point,
    /// driven by the FixedPointConversionToolViewModel.
    /// </summary>
    internal class FixedPointConversionTool : DesignerTool
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        internal FixedPointConversionTool(FixedPointConversionToolViewModel viewModel)
            : base(viewModel)
        {
        }
    }
}
