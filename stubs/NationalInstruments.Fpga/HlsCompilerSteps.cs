// Stand-in for the FPGA module's HLS compiler steps that the multirate diagram (238) calls when it hands clumps to HLS: the
// HLS target's semantic-analysis facts, hooking an HLS sub-VI's data items to its connector pane, and moving a clump's
// nodes into that sub-VI, and the FPGA compiler's constant propagation and terminal names. They belong to the module's compiler, which is
// absent: each step stops here with NotSupportedException (a terminal's name is the one its node gives it).
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.Fpga.Compiler.Hls
{
    /// <summary>
    /// The HLS compiler's VI helpers.
    /// </summary>
    public static class HlsVIUtilities
    {
        public static ISemanticAnalysisTargetInfo CreateSemanticAnalysisTargetInfo(ICompositionHost host)
        {
            throw new NotSupportedException("The HLS target is the FPGA module's, which is not installed.");
        }

        public static void HookupDataItemsToConnectorPane(DfirRoot subVi)
        {
            throw new NotSupportedException("HLS sub-VIs are the FPGA module's, which is not installed.");
        }
    }
}

namespace NationalInstruments.Restricted.Fpga.Dfir
{
    /// <summary>
    /// The FPGA compiler's DFIR transform helpers.
    /// </summary>
    public static class TransformHelper
    {
        public static void DisconnectAndMoveNodeGroupCrossVISafe(NodeGroup nodeGroup, Diagram targetDiagram, Dictionary<Terminal, Terminal> ioTerminalMap)
        {
            throw new NotSupportedException("Moving nodes into an HLS sub-VI is the FPGA module's, which is not installed.");
        }

        /// <summary>
        /// A terminal's name as the FPGA compiler's dot files show it: the name its node gives it.
        /// </summary>
        public static string GetTerminalName(Terminal terminal)
        {
            return terminal.Name;
        }

        /// <summary>
        /// The FPGA compiler's constant propagation of floating-point constants.
        /// </summary>
        public static Task DoConstantPropAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken, ISemanticAnalysisTargetInfo targetInfo,
            ICompositionHost host)
        {
            throw new NotSupportedException("Constant propagation for FPGA targets is the FPGA module's, which is not installed.");
        }
    }
}
