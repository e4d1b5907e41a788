using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Common;

namespace NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering
{
    /// <summary>
    /// Represents whether a pair of terminal indices should apply to a reordering
    /// for block diagram only (Host), or for FPGA only (FPGA).
    /// </summary>
    public enum ReorderingFileTarget { Host, FPGA };
}
