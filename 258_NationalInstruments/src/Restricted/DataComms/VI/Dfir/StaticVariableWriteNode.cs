/*
 * Write flavour of the DataComms variable node. Instead of taking the data type from its
 * configuration, it requires Data In to be wired and takes the type wired there, which the base
 * decomposition then copies onto the legacy node's data terminal.
 */
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class StaticVariableWriteNode : StaticVariableBaseNode
    {
        internal StaticVariableWriteNode(Node parent, PluginNodeTerminalInfo terminalInfo, VariableNodeConfiguration configuration)
            : base(parent, terminalInfo, configuration)
        {
        }

        internal StaticVariableWriteNode(Node parentNode, StaticVariableWriteNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StaticVariableWriteNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Replaces the base propagation entirely and does not call it, so for writes the
        /// configuration's DataType is never pushed onto a terminal.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var dataInTerminal = GetTerminalByName(DataInTerminalName);
            SemanticAnalysisTools.TestRequiredTerminalConnected(dataInTerminal);
            SemanticAnalysisTools.PullInputType(dataInTerminal);

            return AsyncHelpers.CompletedTask;
        }
    }
}
