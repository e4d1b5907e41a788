/*
 * Adds a "Write Variable" node to the shared variable dynamic write base, supplying only its
 * display name and a copy path that yields this same node type.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
	internal class SharedVariableDynamicWriteNode : SharedVariableDynamicWriteNodeBase
    {
        protected override string NodeName => "Write Variable";

        public SharedVariableDynamicWriteNode(Node parent, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, System.Collections.Generic.IEnumerable<DfirDependency> dependencies) 
            : base(parent, terminalInfo, dependencies)
        {
        }

        public SharedVariableDynamicWriteNode(Node parentNode, SharedVariableDynamicWriteNode nodeToCopy, NodeCopyInfo nodeCopyInfo) 
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {            
        }

        /// <summary>
        /// Copies go through the copy constructor, so the duplicate is again a
        /// SharedVariableDynamicWriteNode and the base class copies the source node's state.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SharedVariableDynamicWriteNode(newParentNode, this, copyInfo);
        }
    }
}
