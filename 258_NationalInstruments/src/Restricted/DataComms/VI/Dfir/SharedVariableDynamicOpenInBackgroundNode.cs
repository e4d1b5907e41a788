/*
 * Configures the background variant of the dynamic open node. It reports a buffer size terminal
 * but keeps the base default of no timeout terminals. It uses execution mode 2 and falls back to a
 * read-write timestamp PSP variable reference type on the input. Type propagation and
 * decomposition come entirely from SharedVariableDynamicOpenNodeBase.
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
    internal class SharedVariableDynamicOpenInBackgroundNode : SharedVariableDynamicOpenNodeBase
    {
        protected override string NodeName
        {
            get
            {
                return "Open Variable Connection in Background";
            }
        }

        protected override bool HasBufferSizeTerminal
        {
            get
            {
                return true;
            }
        }

        protected override int ExecMode
        {
            get
            {
                // Equals ExecOpenMode.KBackground; decomposition writes it to the execMode
                // attribute.
                return 2;
            }
        }

        protected override ValriTor DefaultRefInDataType
        {
            get
            {
                return SharedVariableRefnumDataType.ReadWriteTimestampPSPVariableReferenceDataType;
            }
        }

        public SharedVariableDynamicOpenInBackgroundNode(Node parent, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parent, terminalInfo, dependencies)
        {
        }

        public SharedVariableDynamicOpenInBackgroundNode(Node parentNode, SharedVariableDynamicOpenInBackgroundNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates the copy through this class's copy constructor so the copied node is still a
        /// background open node.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SharedVariableDynamicOpenInBackgroundNode(newParentNode, this, copyInfo);
        }
    }
}
