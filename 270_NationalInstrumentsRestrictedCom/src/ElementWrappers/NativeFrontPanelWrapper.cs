using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Represents a Native FrontPanel in VI Compare operation. It is used for compare same category elements.
    /// </summary>
    public class NativeFrontPanelWrapper : FrontPanelWrapper
    {
        /// <inheritdoc />
        /// <summary>
        /// The constructor of the NativeFrontPanelWrapper.
        /// </summary>
        /// <param name="frontPanel">The FrontPanel wrapped into this NativeFrontPanelWrapper.</param>
        /// <param name="ownerWrapper">The owner of the NativeFrontPanelWrapper.</param>
        public NativeFrontPanelWrapper (NativeFrontPanel frontPanel, ContentWrapper ownerWrapper) : base (frontPanel, ownerWrapper)
        {
        }
    }
}
