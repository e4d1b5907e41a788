/*
 * Read flavour of the DataComms variable node. It adds only copying, so the base type propagation
 * gives its data terminal the configured type, and decomposition uses the read layout with the
 * optional timeout and timestamp terminals.
 */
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
    internal class StaticVariableReadNode : StaticVariableBaseNode
    {
        internal StaticVariableReadNode(Node parent, PluginNodeTerminalInfo terminalInfo, VariableNodeConfiguration configuration)
            : base(parent, terminalInfo, configuration)
        {
        }

        internal StaticVariableReadNode(Node parentNode, StaticVariableReadNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StaticVariableReadNode(newParentNode, this, copyInfo);
        }
    }
}
