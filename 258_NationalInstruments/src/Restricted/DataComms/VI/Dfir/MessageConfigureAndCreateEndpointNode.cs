/*
 * Defines a composite message node that, when decomposed, becomes a chain of three nodes:
 * configure endpoint, create endpoint and delete configuration. Create builds the outer terminal
 * list, and DecomposeAsync maps each outer terminal onto the matching inner one through the
 * terminal associator. The configure node's reference output feeds both the create node and the
 * delete node. Errors run in order through configure, create and delete. DoTypePropagationAsync
 * fixes the element data type first and then builds the generic endpoint reference type from that
 * type, the plugin and the role. The plugin terminal exists only when the
 * MessagePluginArchitecture readiness check passes, and both decomposition and type propagation
 * repeat that check.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;
using Diagram = NationalInstruments.Dfir.Diagram;
using Direction = NationalInstruments.Dfir.Direction;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Node that combines the functionality of the Configure Endpoint primitive and Create Endpoint primitive
    /// </summary>
    internal class MessageConfigureAndCreateEndpointNode : MessageBaseNode
    {
        /// <summary>
        /// This provider is handed to each inner node during decomposition and to the plugin type
        /// update. The copy constructor shares the same instance between the copies.
        /// </summary>
        private readonly DataCommsRefnumProvider _dataCommsProvider;

        #region Wiring Accessors

        /// <summary> The terminal for wiring the role sub param of the configuration.</summary>
        public const string RoleTerminalName = "role";
        public Terminal RoleTerminal
        {
            get { return GetTerminalByName(RoleTerminalName); }
        }

        /// <summary> The terminal for the data type sub param of the configuration.</summary>
        public const string DataTypeTerminalName = "data type";
        public Terminal DataTypeTerminal
        {
            get { return GetTerminalByName(DataTypeTerminalName); }
        }

        /// <summary> The terminal for the message queue sub param of the configuration.</summary>
        public const string MessageQueueSizeTerminalName = "queue size";
        public Terminal MessageQueueSizeTerminal
        {
            get { return GetTerminalByName(MessageQueueSizeTerminalName); }
        }

        /// <summary> The terminal for the plugin sub param of the configuration.</summary>
        public const string PluginTerminalName = "plugin";
        public Terminal PluginTerminal
        {
            get { return GetTerminalByName(PluginTerminalName); }
        }

        public Terminal ReferenceInTerminal
        {
            get
            {
                return GetTerminalByName(ReferenceInTermName);
            }
        }

        public Terminal ReferenceOutTerminal
        {
            get
            {
                return GetTerminalByName(ReferenceOutTermName);
            }
        }

        #endregion

        #region Node Creation

        /// <summary>
        /// Create a MessageConfigureAndCreateEndpointNode
        /// </summary>
        public static MessageConfigureAndCreateEndpointNode Create(Node parentDiagram, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> dependencies)
        {
            var terminalNames = new List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>();

            #region Terminals
            // The plugin terminal is added only behind this readiness check. Any code that reads
            // the plugin terminal must make the same check.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.MessagePluginArchitecture))
            {
                terminalNames.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo() { Name = PluginTerminalName, Direction = Direction.Input, DataType = dataCommsProvider.MessagePluginRefnum });
            }
            // The data type terminal starts as ElementDataType. Type propagation later replaces it
            // with the wired type, or falls back to this default.
            terminalNames.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo() { Name = DataTypeTerminalName, Direction = Direction.Input, DataType = ElementDataType });
            // The inner create endpoint's role terminal is given this outer terminal's type
            // during decomposition.
            terminalNames.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo() { Name = RoleTerminalName, Direction = Direction.Input, DataType = PFTypes.UInt16 });
            // The queue size is typed Int32 here, and decomposition copies whatever type this
            // terminal has onto the configure node.
            terminalNames.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo() { Name = MessageQueueSizeTerminalName, Direction = Direction.Input, DataType = PFTypes.Int32 });

            // Input Terminals
            terminalNames.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo() { Name = DataCommsBaseNode.ErrorInTermName, Direction = Direction.Input, DataType = PFTypes.Error });

            // Output Terminals
            terminalNames.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo() { Name = ReferenceOutTermName, Direction = Direction.Output, DataType = MessageEndpointGenericDataType });
            terminalNames.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo() { Name = DataCommsBaseNode.ErrorOutTermName, Direction = Direction.Output, DataType = PFTypes.Error });
            #endregion

            // The terminal names and directions listed above must match the names DecomposeAsync
            // looks up, or the associator cannot map the outer terminals onto the inner nodes.
            var node = new MessageConfigureAndCreateEndpointNode(parentDiagram, new PluginNodeTerminalInfo(terminalNames), dataCommsProvider, dependencies);

            return node;
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public MessageConfigureAndCreateEndpointNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
            _dataCommsProvider = dataCommsProvider;
        }

        /// <summary> Copy constructor. </summary>
        public MessageConfigureAndCreateEndpointNode(Node parentNode, MessageConfigureAndCreateEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _dataCommsProvider = nodeToCopy._dataCommsProvider;
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MessageConfigureAndCreateEndpointNode(newParentNode, this, copyInfo);
        }

        #endregion

        #region Scripting and Decomposition

        /// <summary>
        /// Decompose the node
        /// </summary>
        /// <param name="diagram">Diagram</param>
        /// <param name="terminalAssociator">Decomposition TerminalAssociator</param>
        /// <param name="targetInfo">ISemanticAnalysisTargetInfo</param>
        /// <param name="cancellationToken">CompileCancellationToken</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Create configureEndpoint
            var configureEndpointNode = MessageConfigureEndpointNode.Create(diagram, _dataCommsProvider, Dependencies);
            // This single reference output is wired to two inputs below, the create node's
            // reference in and the delete node's reference in.
            var configureEndpointReferenceOut = configureEndpointNode.GetTerminalByName(ReferenceOutTermName);
            // The same configuration type is used for the configure node's output and for the
            // create and delete nodes' inputs, so all three ends of the wire agree.
            var configureRefDataType = MessageConfigurationDataType;

            // Forward data type
            configureEndpointNode.GetTerminalByName(DataTypeTerminalName).DataType = GetTerminalByName(DataTypeTerminalName).DataType;
            // Associating by identifier moves whatever is wired to the outer data type terminal
            // onto the inner configure node's terminal of the same name.
            terminalAssociator.AssociateTerminalByIdentifier(DataTypeTerminalName, configureEndpointNode.GetTerminalByName(DataTypeTerminalName));

            // Forward plugin
            if(CodeReadinessSupport.AllowReadiness(CodeReadiness.MessagePluginArchitecture))
            {
                // This runs under the same readiness check as Create, so it only touches the
                // plugin terminal when that terminal exists.
                configureEndpointNode.GetTerminalByName(PluginTerminalName).DataType = GetTerminalByName(PluginTerminalName).DataType;
                terminalAssociator.AssociateTerminalByIdentifier(PluginTerminalName, configureEndpointNode.GetTerminalByName(PluginTerminalName));
            }

            // Forward queue size
            configureEndpointNode.GetTerminalByName(MessageQueueSizeTerminalName).DataType = GetTerminalByName(MessageQueueSizeTerminalName).DataType;
            terminalAssociator.AssociateTerminalByIdentifier(MessageQueueSizeTerminalName, configureEndpointNode.GetTerminalByName(MessageQueueSizeTerminalName));

            // Set configureEndpoint reference out type
            configureEndpointReferenceOut.DataType = configureRefDataType;

            // Create createEndpoint
            var createEndpointNode = MessageCreateEndpointNode.Create(diagram, _dataCommsProvider, Dependencies);
            // The create node's reference input is fed from the configure node rather than from
            // any outer terminal.
            var createEndpointReferenceIn = createEndpointNode.GetTerminalByName(ReferenceInTermName);

            // Forward role
            createEndpointNode.GetTerminalByName(RoleTerminalName).DataType = GetTerminalByName(RoleTerminalName).DataType;
            terminalAssociator.AssociateTerminalByIdentifier(RoleTerminalName, createEndpointNode.GetTerminalByName(RoleTerminalName));

            // Wire configureEndpoint to createEndpoint reference
            createEndpointReferenceIn.DataType = configureRefDataType;
            // This wire carries the configuration reference from the configure node into the
            // create node.
            WiringHelpers.WireTogether(createEndpointReferenceIn, configureEndpointReferenceOut);

            // Connect the error wires
            WiringHelpers.WireTogether(createEndpointNode.GetTerminalByName(ErrorInTermName), configureEndpointNode.GetTerminalByName(ErrorOutTermName));

            // Forward createEndpoint reference out
            createEndpointNode.GetTerminalByName(ReferenceOutTermName).DataType = GetTerminalByName(ReferenceOutTermName).DataType;
            // The outer node's reference output is taken from the create node, and its type was
            // already computed during type propagation.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTermName, createEndpointNode.GetTerminalByName(ReferenceOutTermName));

            // Create delete configuration
            var deleteConfigurationNode = DeleteConfigurationNode.Create(diagram);
            // The delete node gets the configuration reference from the same configure output as
            // the create node. Its error input comes after the create node, so the delete runs
            // once the endpoint has been created.
            deleteConfigurationNode.ReferenceInTerminal.DataType = configureRefDataType;
            // Wire configureEndpoint to delete
            WiringHelpers.WireTogether(deleteConfigurationNode.ReferenceInTerminal, configureEndpointReferenceOut);

            // Script errors
            WiringHelpers.WireTogether(deleteConfigurationNode.ErrorIn, createEndpointNode.GetTerminalByName(ErrorOutTermName));
            // The helper receives the head of the error chain, which is the configure node's error
            // in, and its tail, which is the delete node's error out, along with the node's
            // display name.
            ScriptErrorSourceGenerationHelper(
                diagram, 
                terminalAssociator, 
                configureEndpointNode.GetTerminalByName(ErrorInTermName),
                deleteConfigurationNode.ErrorOut,
                ContextHelp_resources.MessageConfigureAndCreateEndpoint_Name);

            // Decomposition does all its work synchronously, so it returns an already-completed
            // task.
            return AsyncHelpers.CompletedTask;
        }
        #endregion

        #region Type Propagation
        /// <summary>
        /// Terminals are read from the node argument, but the provider comes from this instance's
        /// field.
        /// </summary>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var castNode = (MessageConfigureAndCreateEndpointNode)node;

            Terminal dataTypeTerm = castNode.DataTypeTerminal;
            Terminal referenceOutTerm = castNode.ReferenceOutTerminal;
            // This terminal is used only inside the readiness-gated branch below.
            Terminal pluginTerm = castNode.PluginTerminal;

            // A data type input is required. Missing wiring is reported here, and propagation
            // carries on using the fallback type.
            SemanticAnalysisTools.TestRequiredTerminalConnected(dataTypeTerm);
            // If the wired type fails the supported-primitive check, or nothing is wired, the
            // terminal is set to ElementDataType. This ensures the generic parameter below always
            // has a value.
            DataCommsNodeHelper.PullInputTypeOrSetDefaultIfWrongTypeOrNotConnected(dataTypeTerm, NationalInstruments.DataComms.DataTypes.DataTypesUtilities.IsSupportedMessagesPrimitiveType, ElementDataType);

            // The data type has to be settled before this point because it becomes the endpoint's
            // generic parameter.
            var dataCommsTypeBuilder = MessageRefnumTypes
                .DefineMessageEndpointGeneric()
                .SetGenericParameter(dataTypeTerm.DataType);
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.MessagePluginArchitecture))
            {
                DataCommsNodeHelper.UpdateMessageEndpointDataTypeBasedOnPlugin(pluginTerm, dataCommsTypeBuilder, _dataCommsProvider);
            }
            // The plugin and role adjustments change the builder before CreateType runs, so both
            // are reflected in the reference output type.
            DataCommsNodeHelper.UpdateMessageDataTypeBasedOnRole(castNode.RoleTerminal, dataCommsTypeBuilder);
            referenceOutTerm.DataType = dataCommsTypeBuilder.CreateType();

            return AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}
