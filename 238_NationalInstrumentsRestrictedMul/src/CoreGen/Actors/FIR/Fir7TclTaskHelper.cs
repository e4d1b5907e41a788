using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
    /// <summary>
    /// Implements helpers that encapsulate generation of Xilinx FIR Compiler Tcl scripts.
    /// </summary>
    internal class Fir7TclTaskHelper : FirTclTaskHelper
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Fir7TclTaskHelper(FirNode dfirNode, DeviceCharacteristics targetInfo) : base(dfirNode, targetInfo)
        {
        }

        /// <summary>
        /// Gets core type id.
        /// </summary>
        public override string CoreTypeId
        {
            // When passed as coreTypeId to CoreGenTclProcess, this selects
            // Actors/FIR7/tcl/FIR7.tcl and prefixes the working directory name.
            get { return "FIR7"; }
        }

        /// <summary>
        /// Gets the op code used for per-IP TCL processes, to append address data for the coefficients memory.
        /// </summary>
        protected override string TclProcessAppendCoefficients
        {
            // These names are resolved inside the Tcl shell. A rename here needs the same proc
            // name in the FIR7 Tcl namespace.
            get { return "NI_DSPD_FIR7::AppendCoefficients"; }
        }

        /// <summary>
        /// Gets the op code for per-IP TCL processes, to finalize the coefficients memory.
        /// </summary>
        protected override string TclProcessFinalizeCoefficients
        {
            get { return "NI_DSPD_FIR7::FinalizeCoefficients"; }
        }

        /// <summary>
        /// Gets the op code for per-IP TCL processes, to retrieve the active latency of the node.
        /// </summary>
        protected override string TclProcessGetLatency
        {
            get { return "NI_DSPD_FIR7::GetGuiLatency"; }
        }
    }
}
