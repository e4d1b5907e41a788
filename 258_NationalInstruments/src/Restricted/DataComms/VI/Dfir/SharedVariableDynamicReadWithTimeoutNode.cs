/*
 * Defines the read-with-timeout node on top of SharedVariableDynamicReadNodeBase. It narrows the
 * accepted reference types, declares timeout terminals and reports execution mode 3. It also
 * requires the timeout terminal to be connected before running the base type propagation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class SharedVariableDynamicReadWithTimeoutNode : SharedVariableDynamicReadNodeBase
    {
        protected override string NodeName
        {
            get
            {
                return "Read Variable with Timeout";
            }
        }

        /// <summary>
        /// Accepts any variable type except an IO variable type, so a reference that passes
        /// IsVariableType but is an IO variable is rejected.
        /// </summary>
        protected override bool AcceptedRefnumCondition(ValriTor type)
        {
            return SharedVariableRefnumDataType.IsVariableType(type) && !SharedVariableRefnumDataType.IsIOVariableType(type);
        }

        protected override ValriTor DefaultRefInDataType
        {
            get
            {
                return SharedVariableRefnumDataType.ReadWriteTimestampPSPVariableReferenceDataType;
            }
        }

        protected override bool HasTimeoutTerminals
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
                // Equals the value of ExecReadWriteMode.ReadWriteModeBlocking, declared in
                // SharedVariableDynamicReadWriteNodeBase.
                return 3;
            }
        }

        public SharedVariableDynamicReadWithTimeoutNode(Node parent, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parent, terminalInfo, dependencies)
        {
        }

        public SharedVariableDynamicReadWithTimeoutNode(Node parentNode, SharedVariableDynamicReadWithTimeoutNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SharedVariableDynamicReadWithTimeoutNode(newParentNode, this, copyInfo);
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Unlike the open nodes, this lookup is used without a null test, so every node of
            // this class is expected to have a timeout terminal. The required-connection test is
            // added before delegating, and the base handles the rest of the propagation.
            Terminal timeoutTerminal = node.GetTerminalByName(SharedVariableDynamicNodeBase.TimeoutTerminalName);
            SemanticAnalysisTools.TestRequiredTerminalConnected(timeoutTerminal);
            return base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        }
    }
}
