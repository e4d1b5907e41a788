/*
 * Defines the plain dynamic open node, which overrides only its name. It keeps every base default:
 * no timeout or buffer size terminals, execution mode 0 (ExecOpenMode.KDefault), and whatever
 * DefaultRefInDataType it inherits.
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
    internal class SharedVariableDynamicOpenNode : SharedVariableDynamicOpenNodeBase
    {
        protected override string NodeName
        {
            get
            {
                return "Open Variable Connection";
            }
        }

        public SharedVariableDynamicOpenNode(Node parent, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parent, terminalInfo, dependencies)
        {
        }

        public SharedVariableDynamicOpenNode(Node parentNode, SharedVariableDynamicOpenNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies through the copy constructor so the copy keeps this concrete type.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SharedVariableDynamicOpenNode(newParentNode, this, copyInfo);
        }
    }
}
