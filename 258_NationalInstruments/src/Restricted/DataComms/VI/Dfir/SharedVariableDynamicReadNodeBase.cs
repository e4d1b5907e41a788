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
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;
using Direction = NationalInstruments.Dfir.Direction;


namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Read node. From the refnum input it decides whether the data type and timestamp terminals
    /// exist, types data out, and lowers to a runtime node with those choices as attributes.
    /// </summary>
    internal abstract class SharedVariableDynamicReadNodeBase : SharedVariableDynamicReadWriteNodeBase
    {
        /// <summary>
        /// Whether the variable read with output datatype being hasTimestamp. Always start with true to be compatible with current read node.
        /// </summary>
        private bool _hasTimestampTerminal = true;

        /// <summary>
        /// Whether the variable read with output datatype being multi-elements.
        /// </summary>
        private bool _hasDataTypeTerminal = false;

        /// <inheritdoc/>
        protected override string StaticResourceString
        {
            get { return "sharedVariableDynamicRead"; }
        }

        /// <summary>
        /// Whether this node defines the hasTimeout terminals at run time.
        /// </summary>
        protected virtual bool HasTimeoutTerminals
        {
            // Passed to the runtime as "hasTimeout". Derived read nodes that expose timeout
            // terminals override this.
            get { return false; }
        }

        /// <summary>
        /// Whether this node has datatype terminal.
        /// </summary>
        public bool HasDataTypeTerminal
        {
            get { return _hasDataTypeTerminal; }
        }

        /// <summary>
        /// Return whether this node has timestamp terminals.
        /// </summary>
        public bool HasTimestampTerminal
        {
            get { return _hasTimestampTerminal; }
        }

        /// <summary>
        /// Common constructor that initializes a node without attributes.
        /// Used when the node is loaded from a file.
        /// </summary>
        protected SharedVariableDynamicReadNodeBase
        (
            Node parent,
            PluginNodeTerminalInfo terminalInfo,
            IEnumerable<DfirDependency> dependencies
        )
            : base(parent, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Constructor used when a node is copied. Copies are values.  This node does not have any object participation in the model, allowing copies to be taken at any time.
        /// </summary>
        /// <param name="parentNode">Parent node of the new copy.</param>
        /// <param name="nodeToCopy">The node to create a copy of.</param>
        /// <param name="nodeCopyInfo">Tracking info.</param>
        protected SharedVariableDynamicReadNodeBase(Node parentNode, SharedVariableDynamicReadNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _hasTimestampTerminal = nodeToCopy._hasTimestampTerminal;
            _hasDataTypeTerminal = nodeToCopy._hasDataTypeTerminal;
        }

        /// <opendoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            SharedVariableDynamicReadNodeBase variableReadNode = (SharedVariableDynamicReadNodeBase)node;
            Terminal sharedVariableRefInTerm = variableReadNode.GetTerminalByName(ReferenceInTerminalName);
            Terminal timestampTerm = variableReadNode.GetTerminalByName(TimestampTerminalName);

            SemanticAnalysisTools.TestRequiredTerminalConnected(sharedVariableRefInTerm);
            SemanticAnalysisTools.PullInputType(sharedVariableRefInTerm);

            bool needDisconnect = false;

            // Reset on every pass. Only the branch that takes the data type from the data type
            // terminal sets it back to true.
            _hasDataTypeTerminal = false;

            // String inputs keep their type. Any other type the node does not accept is replaced
            // by the default refnum before the checks below.
            if (!this.AcceptedRefnumCondition(sharedVariableRefInTerm.DataType) && sharedVariableRefInTerm.DataType != PFTypes.String)
            {
                sharedVariableRefInTerm.DataType = this.DefaultRefInDataType;
            }
            if (this.AcceptedRefnumCondition(sharedVariableRefInTerm.DataType))
            {
                if (!VariableRefnumHasProperAccess(sharedVariableRefInTerm.DataType, "read"))
                {
                    // The access error is attached to the node, and type propagation still
                    // continues.
                    DfirMessageHelper.SetDfirMessage(node, MessageSeverity.Error, BuiltInMessageCategory.Semantic, DataCommsErrorMessage.VariableIsNotReadable);
                }
            }

            if (AcceptedRefnumCondition(sharedVariableRefInTerm.DataType))
            {
                if (SharedVariableRefnumDataType.IsSharedVariableReadTimestampInterface(sharedVariableRefInTerm.DataType))
                {
                    /// Create hasTimestamp check if could not get hasTimestamp from path to VI dfir input.
                    /// Keep the terminal if refnum input is timestamp.
                    if (!this.NodeHasTerminal(SharedVariableDynamicNodeBase.TimestampTerminalName))
                    {
                        _hasTimestampTerminal = true;
                        // The terminal is appended as an output and is not inserted at a fixed
                        // index.
                        this.CreateTerminal(Direction.Output, PFTypes.Timestamp, SharedVariableDynamicNodeBase.TimestampTerminalName);
                    }
                }
                else
                {
                    /// Keep the timestamp terminal only when it is connected.
                    if(null != timestampTerm)
                    {
                        // Without a timestamp interface, an unwired timestamp terminal is removed.
                        // A wired one stays, flagged with an error.
                        if (!timestampTerm.IsConnected)
                        {
                            // it does not have timestamp terminal.
                            {
                                _hasTimestampTerminal = false;
                                if (this.NodeHasTerminal(SharedVariableDynamicNodeBase.TimestampTerminalName))
                                {
                                    // Removal by the last index assumes the timestamp terminal is
                                    // the last terminal.
                                    this.RemoveTerminalAtIndex(this.Terminals.Count - 1);
                                }
                            }
                        }
                        else
                        {
                            // The refnum input is disconnected once, at the end, after all
                            // messages are set.
                            needDisconnect = true;
                            DfirMessage terminalMustBeDisconnected = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.TerminalMustBeDisconnected);
                            terminalMustBeDisconnected.AddAttribute("Original Name", this.NodeName);
                            DfirMessageHelper.SetDfirMessage(node.GetTerminalByName(TimestampTerminalName), terminalMustBeDisconnected);
                        }
                    }
                    else
                    {
                        // it does not have timestamp terminal.
                        {
                            _hasTimestampTerminal = false;
                            if (this.NodeHasTerminal(SharedVariableDynamicNodeBase.TimestampTerminalName))
                            {
                                this.RemoveTerminalAtIndex(this.Terminals.Count - 1);
                            }
                        }
                    }
                }
            }

            // Uses the refnum type as it stands now, which may already be the default refnum.
            bool isIoVariableContainerType = SharedVariableRefnumDataType.IsIOVariableContainerType(sharedVariableRefInTerm.DataType);
            // This runs before the branch below, because that branch reads the data type
            // terminal's type.
            ValriTor defaultDataType = this.GetDefaultDataTypeAndSetToTerminalIfNotConnected(
                                                    isIoVariableContainerType,
                                                    variableReadNode.GetTerminalByName(SharedVariableDynamicNodeBase.DataTypeTerminalName));

            // A data type terminal is needed whenever the refnum cannot supply an element type.
            // That covers an unwired refnum, a string, void, or an accepted refnum with no element
            // type.
            if (!sharedVariableRefInTerm.IsConnected || sharedVariableRefInTerm.DataType == PFTypes.String || sharedVariableRefInTerm.DataType == PFTypes.Void ||
                (AcceptedRefnumCondition(sharedVariableRefInTerm.DataType) && !sharedVariableRefInTerm.DataType.HasReferenceElementType()))
            {
                /// Have data type terminal.
                _hasDataTypeTerminal = true;

                this.HandleHasDataTypeSpecificCase(defaultDataType, isIoVariableContainerType);

                variableReadNode.GetTerminalByName(SharedVariableDynamicNodeBase.DataOutTerminalName).DataType = this.GetTerminalByName(SharedVariableDynamicNodeBase.DataTypeTerminalName).DataType;
            }
            else if (AcceptedRefnumCondition(sharedVariableRefInTerm.DataType) && sharedVariableRefInTerm.DataType.HasReferenceElementType())
            {
                /// No data type terminal.
                needDisconnect = this.HandleWithoutDataTypeSpecificCase(
                                                                defaultDataType,
                                                                isIoVariableContainerType,
                                                                ref _hasDataTypeTerminal) || needDisconnect;

                // The call above runs even when needDisconnect was already true from the timestamp
                // check, so the data type terminal is handled on every pass.
                variableReadNode.GetTerminalByName(SharedVariableDynamicNodeBase.DataOutTerminalName).DataType = sharedVariableRefInTerm.DataType.GetReferenceElementType();
            }

            if (needDisconnect)
            {
                // Disconnecting the refnum input makes the user fix the wiring before the node can
                // compile.
                sharedVariableRefInTerm.Disconnect();
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <opendoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The runtime node gets one terminal per current terminal. The count already reflects
            // the terminals added or removed during type propagation.
            var legacyNodeId = LegacyNode.Create(diagram, this.NodeName, this.StaticResourceString, RuntimeBehaviorFlagsHelper.IsFunctional(this.RuntimeBehavior), false, this.Terminals.Count);

            // Terminal i maps to runtime terminal i, so the node's terminal order is the order the
            // runtime sees.
            for (int i = 0; i < this.Terminals.Count; ++i)
            {
                var primitiveLinkTip = legacyNodeId.Terminals[i];
                primitiveLinkTip.DataType = this.Terminals[i].DataType;
                primitiveLinkTip.Direction = this.Terminals[i].Direction;
                terminalAssociator.AssociateTerminalByIdentifier(this.Terminals[i].Name, primitiveLinkTip);
            }

            // These flags tell the runtime which optional terminals are present, so they must
            // match the terminals passed above.
            legacyNodeId.Attributes.Add("hasDataTypeIn", _hasDataTypeTerminal);
            legacyNodeId.Attributes.Add("hasTimestamp", _hasTimestampTerminal);
            legacyNodeId.Attributes.Add("hasTimeout", this.HasTimeoutTerminals);
            legacyNodeId.Attributes.Add("execMode", this.ExecMode);
            return AsyncHelpers.CompletedTask;
        }
    }
}
