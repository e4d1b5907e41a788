using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    /// <summary>
    /// Contract that specific Xilinx IP based nodes must implement.
    /// </summary>
    public interface IXilinxIP
    {
        /// <summary>
        /// Core type identifier, matching the CoreTypeId that ITclTaskHelper exposes for Tcl calls.
        /// </summary>
        string CoreTypeId { get; }

        string ConfigurationDialogTitle { get; }

        /// <summary>
        /// To streamline interaction with the CORE Gen/SMARTXPLORER toolchain (processor) allow results to be queried from cache to avoid re-processing inputs.
        /// </summary>
        ITclResultCache TclResultCache { get; }
    }
}
