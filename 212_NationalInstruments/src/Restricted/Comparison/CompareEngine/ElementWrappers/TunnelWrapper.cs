using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// TunnelWrapper
    /// </summary>
    public class TunnelWrapper : BorderNodeWrapper
    {
        /// <summary>
        /// Creates an instance of the class
        /// </summary>
        /// <param name="tunnel"></param>
        /// <param name="contentWrapper"></param>
        public TunnelWrapper(Tunnel tunnel, ContentWrapper contentWrapper)
            : base(tunnel, contentWrapper)
        {
            // Every tunnel gets the same key, the full name of the Tunnel type, including
            // instances of any Tunnel subtype.
            MatchKey = typeof(Tunnel).ToString();
        }
    }
}
