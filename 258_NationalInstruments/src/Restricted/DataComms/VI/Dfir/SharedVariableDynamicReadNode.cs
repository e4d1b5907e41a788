/*
 * Defines the basic dynamic read node, which changes only its name and takes its type propagation,
 * defaults and decomposition from SharedVariableDynamicReadNodeBase.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class SharedVariableDynamicReadNode : SharedVariableDynamicReadNodeBase
    {
        protected override string NodeName
        {
            get
            {
                return "Read Variable";
            }
        }

        public SharedVariableDynamicReadNode(Node parent, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parent, terminalInfo, dependencies)
        {
        }

        public SharedVariableDynamicReadNode(Node parentNode, SharedVariableDynamicReadNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies through the copy constructor so the copied node keeps this concrete type rather
        /// than the base type.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SharedVariableDynamicReadNode(newParentNode, this, copyInfo);
        }
    }
}
