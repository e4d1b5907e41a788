/*
 * Provides the type propagation and decomposition shared by the dynamic open nodes; subclasses
 * select their variant by overriding ExecMode, HasTimeoutTerminals and HasBufferSizeTerminal.
 * DoTypePropagationAsync checks the reference input, decides whether a data type input is in use
 * and stores that choice in _hasDataTypeTerminal. DecomposeAsync then builds a legacy node that
 * mirrors the terminals and carries that flag and the three variant settings as attributes.
 * Propagation has to run first for the hasDataTypeIn attribute to match the current wiring.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal abstract class SharedVariableDynamicOpenNodeBase : SharedVariableDynamicNodeBase
    {
        /// <summary>
        /// Values 0, 1 and 2 match the ExecMode returned by this base, the open-and-verify subclass
        /// and the background subclass.
        /// </summary>
        protected enum ExecOpenMode
        {
            KDefault,
            KOpenAndVerify,
            KBackground
        }

        protected virtual int ExecMode
        {
            get
            {
                return 0;
            }
        }

        private string StaticResourceString
        {
            get
            {
                return "sharedVariableDynamicOpen";
            }
        }

        public bool HasDataTypeTerminal
        {
            get
            {
                return this._hasDataTypeTerminal;
            }
        }


        protected virtual bool HasTimeoutTerminals
        {
            get
            {
                return false;
            }
        }

        protected virtual bool HasBufferSizeTerminal
        {
            get
            {
                return false;
            }
        }

        protected SharedVariableDynamicOpenNodeBase(Node parent, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parent, terminalInfo, dependencies)
        {
        }

        protected SharedVariableDynamicOpenNodeBase(Node parentNode, SharedVariableDynamicOpenNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            this._hasDataTypeTerminal = nodeToCopy._hasDataTypeTerminal;
        }

        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var sharedVariableDynamicOpenNode = (SharedVariableDynamicOpenNodeBase)node;
            Terminal refInTerminal = sharedVariableDynamicOpenNode.GetTerminalByName(SharedVariableDynamicNodeBase.ReferenceInTerminalName);
            Terminal accessTerminal = sharedVariableDynamicOpenNode.GetTerminalByName(SharedVariableDynamicNodeBase.AccessTerminalName);
            // Not every variant has a timeout terminal, so this lookup can come back null, which
            // the test below allows for.
            Terminal timeoutTerminal = sharedVariableDynamicOpenNode.GetTerminalByName(SharedVariableDynamicNodeBase.TimeoutTerminalName);
            SemanticAnalysisTools.TestRequiredTerminalConnected(refInTerminal);
            SemanticAnalysisTools.PullInputType(refInTerminal);
            // Reset on every pass so an earlier propagation cannot leave the flag set; only the
            // first branch below sets it back to true.
            this._hasDataTypeTerminal = false;
            bool deleteRefIn = false;
            if (timeoutTerminal != null)
            {
                SemanticAnalysisTools.TestRequiredTerminalConnected(timeoutTerminal);
            }
            // A string input is kept as it is. Any other type the node does not accept is replaced
            // with DefaultRefInDataType before the tests below read it.
            if (!this.AcceptedRefnumCondition(refInTerminal.DataType) && refInTerminal.DataType != PFTypes.String)
            {
                refInTerminal.DataType = this.DefaultRefInDataType;
            }
            // True when the reference is an IO variable container type; this value goes to both
            // the default data type lookup and the handlers.
            bool flag = SharedVariableRefnumDataType.IsIOVariableContainerType(refInTerminal.DataType);
            ValriTor defaultDataTypeAndSetToTerminalIfNotConnected = this.GetDefaultDataTypeAndSetToTerminalIfNotConnected(flag, sharedVariableDynamicOpenNode.GetTerminalByName(SharedVariableDynamicNodeBase.DataTypeTerminalName));
            // The data type input is in use when the reference is unwired, a string, void, or an
            // accepted reference without an element type. An accepted reference with an element
            // type goes to the other handler. That handler may clear the flag through the ref
            // argument, and it asks for the reference wire to be removed by returning true. If
            // neither test passes, the flag stays false and no handler runs.
            if (!refInTerminal.IsConnected || refInTerminal.DataType == PFTypes.String || refInTerminal.DataType == PFTypes.Void || (this.AcceptedRefnumCondition(refInTerminal.DataType) && !ReferencesTypeUtilities.HasReferenceElementType(refInTerminal.DataType)))
            {
                this._hasDataTypeTerminal = true;
                this.HandleHasDataTypeSpecificCase(defaultDataTypeAndSetToTerminalIfNotConnected, flag);
            }
            else if (this.AcceptedRefnumCondition(refInTerminal.DataType) && ReferencesTypeUtilities.HasReferenceElementType(refInTerminal.DataType))
            {
                deleteRefIn = (deleteRefIn || this.HandleWithoutDataTypeSpecificCase(defaultDataTypeAndSetToTerminalIfNotConnected, flag, ref this._hasDataTypeTerminal));
            }
            // Disconnecting waits until the handler has finished with the reference terminal.
            if (deleteRefIn)
            {
                refInTerminal.Disconnect();
            }
            return AsyncHelpers.CompletedTask;
        }

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The legacy node is created with this node's terminal count and the shared resource
            // string, so the loop can pair terminals by index.
            var legacyNode = LegacyNode.Create(diagram, NodeName, StaticResourceString, RuntimeBehaviorFlagsHelper.IsFunctional(RuntimeBehavior), true, Terminals.Count);
            int index = 0;
            while (index < Terminals.Count)
            {
                Terminal terminal = Terminals[index];
                Terminal terminal2 = legacyNode.Terminals.ElementAt(index);
                terminal2.DataType = terminal.DataType;
                terminal2.Direction = terminal.Direction;
                terminalAssociator.AssociateTerminalByIdentifier(Terminals[index].Name, terminal2);
                index++;
            }
            // Takes the flag from the last propagation, or its initial true or copied value if no
            // propagation has run.
            legacyNode.Attributes.Add("hasDataTypeIn", this._hasDataTypeTerminal);
            legacyNode.Attributes.Add("hasTimeout", this.HasTimeoutTerminals);
            legacyNode.Attributes.Add("hasBufferSize", this.HasBufferSizeTerminal);
            legacyNode.Attributes.Add("execMode", this.ExecMode);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Starts true and is copied by the copy constructor; DoTypePropagationAsync overwrites it
        /// and HasDataTypeTerminal exposes it.
        /// </summary>
        private bool _hasDataTypeTerminal = true;
    }
}
