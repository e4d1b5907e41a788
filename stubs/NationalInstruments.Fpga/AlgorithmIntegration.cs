// Stand-in for the FPGA module's DFIR algorithm integration node (an algorithm VI handed to HLS with its directives) and its
// compile of an outlined VI, which the multirate diagram's cycle-accurate (FPGA) path names. The module is absent: creating
// the node or compiling for it stops here with NotSupportedException.
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;
using Node = NationalInstruments.Dfir.Node;
using Diagram = NationalInstruments.Dfir.Diagram;
using DfirRoot = NationalInstruments.Dfir.DfirRoot;

namespace NationalInstruments.Fpga.Dfir
{
    /// <summary>
    /// The HLS algorithm node of an FPGA diagram.
    /// </summary>
    public abstract class AlgorithmIntegrationNode : Node
    {
        protected AlgorithmIntegrationNode(Node parentNode)
            : base(parentNode)
        {
        }

        public static Node Create(Diagram parentDiagram, ValriTor methodType, ExtendedQualifiedName targetName, Directives directives, PluginNodeTerminalInfo terminalInfo)
        {
            throw new NotSupportedException("HLS algorithm nodes are the FPGA module's, which is not installed.");
        }
    }

    /// <summary>
    /// The FPGA compiler's compile steps.
    /// </summary>
    public static class CompileUtilities
    {
        public static Task CompileOutlinedVIAsync(DfirRoot outlinedVI, Node callingNode, CompileCancellationToken cancellationToken, ICompositionHost host)
        {
            throw new NotSupportedException("FPGA compiles are the FPGA module's, which is not installed.");
        }
    }
}
