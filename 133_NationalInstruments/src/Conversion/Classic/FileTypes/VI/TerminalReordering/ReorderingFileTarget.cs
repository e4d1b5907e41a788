using NationalInstruments.Conversion.Classic.FileTypes.LLB;
using NationalInstruments.Conversion.Classic.Framework;
using NationalInstruments.Conversion.Classic.Framework.ClassConversion.Debug;
using NationalInstruments.Conversion.Classic.Framework.Model;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.MassCompile;
using NationalInstruments.Conversion.Classic.Model.BlockDiagram;
using NationalInstruments.Conversion.Classic.Model.Common;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.PlatformFramework;
using NationalInstruments.Common;
using NationalInstruments.Conversion.Classic.Framework.Reporting;

namespace NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering
{
    /// <summary>
    /// Represents whether a pair of terminal indices should apply to a reordering
    /// for block diagram only (Host), or for FPGA only (FPGA).
    /// </summary>
    public enum ReorderingFileTarget { Host, FPGA };
}
