/*
 * Configures the open-and-verify variant of the dynamic open node. It reports both timeout and
 * buffer size terminals, execution mode 1, and a read-write timestamp PSP variable reference as
 * its fallback input type. All type propagation and decomposition come from
 * SharedVariableDynamicOpenNodeBase, which writes these overrides as attributes on the legacy
 * node.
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
    internal class SharedVariableDynamicOpenAndVerifyNode : SharedVariableDynamicOpenNodeBase
    {
        protected override string NodeName
        {
            get
            {
                return "Open and Verify Variable Connection";
            }
        }

        protected override bool HasTimeoutTerminals
        {
            get
            {
                return true;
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
                // Equals ExecOpenMode.KOpenAndVerify and is written to the execMode attribute
                // during decomposition.
                return 1;
            }
        }

        protected override ValriTor DefaultRefInDataType
        {
            get
            {
                return SharedVariableRefnumDataType.ReadWriteTimestampPSPVariableReferenceDataType;
            }
        }

        public SharedVariableDynamicOpenAndVerifyNode(Node parent, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parent, terminalInfo, dependencies)
        {
        }

        public SharedVariableDynamicOpenAndVerifyNode(Node parentNode, SharedVariableDynamicOpenAndVerifyNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies through the copy constructor so the copied node keeps its concrete type; the base
        /// copy constructor also carries over the data type terminal flag.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SharedVariableDynamicOpenAndVerifyNode(newParentNode, this, copyInfo);
        }
    }
}
