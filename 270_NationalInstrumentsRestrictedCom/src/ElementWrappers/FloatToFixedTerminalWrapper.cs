using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// API to access the properties and methods of the FloatToFixedTerminal element as ContentWrapper.
    /// </summary>
    public class FloatToFixedTerminalWrapper : ElementWrapper
    {
        /// <summary>
        /// Constructor of the FloatToFixedTerminalWrapper.
        /// </summary>
        /// <param name="floatToFixedTerminal">The FloatToFixedTerminal to be wrapped in this FloatToFixedTerminalWrapper.</param>
        /// <param name="ownerWrapper">The owner of the FloatToFixedTerminalWrapper.</param>
        public FloatToFixedTerminalWrapper(FloatToFixedTerminal floatToFixedTerminal, ElementWrapper ownerWrapper)
            : base(floatToFixedTerminal, ownerWrapper)
        {
        }
    }
}
