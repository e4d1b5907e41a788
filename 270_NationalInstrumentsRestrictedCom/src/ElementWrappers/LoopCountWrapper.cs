using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Defines wrapper for <see cref="LoopMax"/>
    /// </summary>
    public class LoopCountWrapper : TunnelWrapper
    {
        /// <summary>
        /// Gets the underlying <see cref="LoopMax"/>
        /// </summary>
        public LoopMax SpecificLoopCount => (LoopMax)Content;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoopCountWrapper"/> class.
        /// </summary>
        /// <param name="node">The Loop Count object</param>
        /// <param name="ownerWrapper">The owner <see cref="ContentWrapper"/></param>
        public LoopCountWrapper(LoopMax node, ContentWrapper ownerWrapper)
            : base(node, ownerWrapper)
        {
            // The loop count is matched on its own rather than through its owner. Its match key is
            // the type name, so every LoopMax shares the same key.
            FollowerMatchAsStandalone = true;

            // Set match key
            MatchKey = typeof(LoopMax).ToString();
        }
    }
}
