/*
 * Resolves the terminal types of a shared variable write node, then lowers the node into a legacy
 * node. During type propagation, the refnum input and the data input are both pulled first. The
 * refnum type then decides the data input's type, whether a writability error is raised, and what
 * the refnum output becomes. An unsupported data type falls back to a default: Double for
 * variables, or a 1D Double array for IO variable containers. Decomposition copies each terminal's
 * type and direction, by index, onto a legacy node and adds fixed attributes.
 */
using System.Collections.Generic;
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


namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal abstract class SharedVariableDynamicWriteNodeBase : SharedVariableDynamicReadWriteNodeBase
    {
        /// <inheritdoc/>
        protected override string StaticResourceString
        {
            get { return "sharedVariableDynamicWrite"; }
        }

        /// <summary>
        /// Common constructor that initializes a node without attributes.
        /// Used when the node is loaded from a file.
        /// </summary>
        protected SharedVariableDynamicWriteNodeBase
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
        protected SharedVariableDynamicWriteNodeBase(Node parentNode, SharedVariableDynamicWriteNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Accessor to get DataIn terminal.
        /// </summary>
        private Terminal DataInTerminal
        {
            // Looked up by name on every access, so the property follows terminals that type
            // propagation adds or removes.
            get { return this.GetTerminalByName(SharedVariableDynamicNodeBase.DataInTerminalName); }
        }

        /// <opendoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            SharedVariableDynamicWriteNodeBase variableWriteNode = (SharedVariableDynamicWriteNodeBase)node;
            Terminal sharedVariableRefInTerm = variableWriteNode.GetTerminalByName(SharedVariableDynamicNodeBase.ReferenceInTerminalName);

            // The connection result is kept so that an unwired refnum input is never replaced with
            // the default refnum type below.
            bool isSvRefTerminalConnected = SemanticAnalysisTools.TestRequiredTerminalConnected(sharedVariableRefInTerm);
            SemanticAnalysisTools.TestRequiredTerminalConnected(variableWriteNode.DataInTerminal);
            SemanticAnalysisTools.PullInputType(variableWriteNode.DataInTerminal);
            // Both inputs must be pulled before the checks below, because those checks read the
            // pulled DataType values.
            SemanticAnalysisTools.PullInputType(sharedVariableRefInTerm);

            if (isSvRefTerminalConnected)
            {
                // A String refnum input is left as it is, so it skips the accepted-refnum branch
                // and later gets the generic variable type on the refnum output.
                if (sharedVariableRefInTerm.DataType != PFTypes.String && !AcceptedRefnumCondition(sharedVariableRefInTerm.DataType))
                {
                    sharedVariableRefInTerm.DataType = this.DefaultRefInDataType;
                }

                if (AcceptedRefnumCondition(sharedVariableRefInTerm.DataType))
                {
                    // A typed refnum overrides whatever type was wired to data in. For example, a
                    // refnum whose element type is Double makes data in Double, even if a String
                    // was wired.
                    if (sharedVariableRefInTerm.DataType.HasReferenceElementType())
                    {
                        variableWriteNode.DataInTerminal.DataType = sharedVariableRefInTerm.DataType.GetReferenceElementType();
                    }

                    // "write" passes when the refnum has a write interface or has no read
                    // interface, so a refnum with neither interface is treated as writable.
                    if (!VariableRefnumHasProperAccess(sharedVariableRefInTerm.DataType, "write"))
                    {
                        DfirMessageHelper.SetDfirMessage(node, MessageSeverity.Error, BuiltInMessageCategory.Semantic, DataCommsErrorMessage.VariableIsNotWritable);
                    }
                }
            }

            bool isIoVariableContainerType = SharedVariableRefnumDataType.IsIOVariableContainerType(sharedVariableRefInTerm.DataType);
            // If a data type terminal exists and is unconnected, it is set to the default here.
            // The returned default is also used below for an unsupported data in type.
            ValriTor defaultDataType = this.GetDefaultDataTypeAndSetToTerminalIfNotConnected(
                                                    isIoVariableContainerType,
                                                    variableWriteNode.GetTerminalByName(SharedVariableDynamicNodeBase.DataTypeTerminalName));

            // If the data type terminal is unsupported for read/write, set it to default data type.
            if (!SharedVariableDynamicNodeBase.IsSupportedDataType(isIoVariableContainerType, variableWriteNode.DataInTerminal.DataType))
            {
                // This check runs after the override from the refnum element type, so even a type
                // taken from the refnum can be replaced by the default.
                variableWriteNode.DataInTerminal.DataType = defaultDataType;
            }

            // define the type of the refnum out terminal.
            if (AcceptedRefnumCondition(sharedVariableRefInTerm.DataType))
            {
                // The data in type is used here only after it has been validated, so the refnum
                // output never carries an unsupported element type.
                variableWriteNode.GetTerminalByName(SharedVariableDynamicNodeBase.ReferenceOutTerminalName).DataType =
                    SharedVariableDynamicNodeBase.SpecializeSharedVariableWithDataType(sharedVariableRefInTerm.DataType, variableWriteNode.DataInTerminal.DataType);
            }
            else
            {
                // This covers non-accepted refnums, which includes a String input and an
                // unconnected input that was never coerced. A generic variable type is built
                // around the data in type.
                variableWriteNode.GetTerminalByName(
                    SharedVariableDynamicNodeBase.ReferenceOutTerminalName).DataType =
                    SharedVariableRefnumDataType.DefineVariableGenericType().SetGenericParameter(variableWriteNode.DataInTerminal.DataType)
                    .CreateType();
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <opendoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            var legacyNodeId = LegacyNode.Create(diagram, this.NodeName, this.StaticResourceString, RuntimeBehaviorFlagsHelper.IsFunctional(this.RuntimeBehavior), false, this.Terminals.Count);

            // Legacy terminals are matched to this node's terminals by position, so the order of
            // Terminals decides the wiring.
            for (int i = 0; i < this.Terminals.Count; ++i)
            {
                var primitiveLinkTip = legacyNodeId.Terminals[i];
                primitiveLinkTip.DataType = this.Terminals[i].DataType;
                primitiveLinkTip.Direction = this.Terminals[i].Direction;
                terminalAssociator.AssociateTerminalByIdentifier(this.Terminals[i].Name, primitiveLinkTip);
            }

            // Writes never have timeout terminals, and unlike the read node, no data-type or
            // timestamp flags are added.
            legacyNodeId.Attributes.Add("hasTimeout", false);
            legacyNodeId.Attributes.Add("execMode", this.ExecMode);
            return AsyncHelpers.CompletedTask;
        }
    }
}
