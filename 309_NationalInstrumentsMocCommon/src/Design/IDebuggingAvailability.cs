using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Interface to determin whether probing is enabled or not. This result can then be used in lower level services like, the LVModel factory etc..  
    /// </summary>
    public interface IDebuggingAvailability
    {
        /// <summary>
        /// Returns <see langword="true"/> if probing is enabled/allowed for the input envoy
        /// </summary>
        bool IsDebuggingAvailable(Envoy envoy);


        /// <summary>
        /// Returns <see langword="true"/> if wire values can be retained when debugging is not available
        /// </summary>
        bool CanRetainWireValues();
    }
}
