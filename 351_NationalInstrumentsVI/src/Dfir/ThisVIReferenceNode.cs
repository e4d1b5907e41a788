using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    // Written new: the DFIR node of the This VI Reference node (351's ThisVIReference builds its terminals from
    // CreateTerminalInfo and its DFIR node through Create; 313's busy-node decomposition creates one to reach the calling
    // VI's panel). One output, the reference to the VI the diagram belongs to; after semantic analysis it becomes the
    // native get-current-VI call that VIReferenceDfirHelper builds for the same reference.

    /// <summary>
    /// The DFIR node that gives a reference to the VI whose diagram holds it.
    /// </summary>
    public sealed class ThisVIReferenceNode : PluginNode
    {
        /// <summary>
        /// Name of the reference out terminal.
        /// </summary>
        public const string ReferenceOutTerminalName = "reference out";

        /// <summary>
        /// Creates a This VI Reference node in the given diagram.
        /// </summary>
        public static ThisVIReferenceNode Create(Diagram diagram)
        {
            return new ThisVIReferenceNode(diagram, CreateTerminalInfo());
        }

        /// <summary>
        /// Creates the terminal information of the node: the reference out terminal (0).
        /// </summary>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            return new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = DfirTypes.VIReference,
                    Direction = Direction.Output,
                    Name = ReferenceOutTerminalName
                }
            };
        }

        private ThisVIReferenceNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        private ThisVIReferenceNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The reference to this VI.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[0];

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            Terminal viReferenceTerminal, errorInTerminal, errorOutTerminal;
            VIReferenceDfirHelper.GenerateGetThisReference(diagram, out viReferenceTerminal, out errorInTerminal, out errorOutTerminal);
            if (ReferenceOutTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, viReferenceTerminal);
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ThisVIReferenceNode(newParentNode, this, copyInfo);
        }
    }
}
