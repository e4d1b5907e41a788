using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
    /// <summary>
    /// Helper class for doing the FFT Tcl calls for the FFT version 9.0 in Xilinx's tools.
    /// </summary>
    internal class FFT9TclTaskHelper : FFTTclTaskHelper
    {
        /// <summary>
        /// INITIALIZES A NEW INSTANCE OF THE <see cref="FFT9TclTaskHelper"/> CLASS.
        /// </summary>
        public FFT9TclTaskHelper(FFTNode dfirNode, DeviceCharacteristics targetInfo)
            : base(dfirNode, targetInfo)
        {
        }

        /// <summary>
        /// Gets the core type id.
        /// </summary>
        public override string CoreTypeId
        {
            // Yields "FFT9". The cache key starts with this id, so cached results for this core
            // version stay apart from results for any other id.
            get { return FFTNode.CoreTypeId + "9"; }
        }

        /// <summary>
        /// Gets the name of the Tcl procedure to get the number of block RAM stages.
        /// </summary>
        protected override string TclProcessGetBlockRamStages
        {
            // These names must match the Tcl procedures in the session exactly. Each one receives
            // the same argument list as the other two.
            get { return "NI_DSPD_FFT9::GetBlockRAMStages"; }
        }

        /// <summary>
        /// Gets the name of the Tcl procedure to get the implementation.
        /// </summary>
        protected override string TclProcessGetImplementation
        {
            get { return "NI_DSPD_FFT9::GetImplementation"; }
        }

        /// <summary>
        /// Gets the name of the Tcl procedure to get the transform latency.
        /// </summary>
        protected override string TclProcessGetTransformLatency
        {
            get { return "NI_DSPD_FFT9::GetTransformLatency"; }
        }
    }
}
