using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// CreateEndpointNode created when using create endpoint from data comms support vi's
    /// </summary>
    public class CreateEndpointNode : DataCommsCoreBaseNode
    {
        /// <summary>
        /// The name of the tagged terminal for 'configuration in'
        /// </summary>
        public const string ConfigurationInTerminalName = "Reference In Config Terminal";

        /// <summary>
        /// The name of the tagged terminal for 'endpoint in'
        /// </summary>
        public const string EndpointReferenceOutTerminalName = "Reference Out Endpoint Terminal";

        /// <summary>
        /// The name of the tagged terminal for 'initial value'
        /// </summary>
        public const string InitialValueTerminalName = "Initial Value";

        /// <summary>
        /// The name of the tagged terminal for 'access'
        /// </summary>
        public const string AccessTerminalName = "Access";

        /// <summary>
        /// The default access value for endpoints
        /// </summary>
        public const PluginAccess DefaultAccessValue = PluginAccess.ReadWrite;

        /// <summary>
        /// Constructs a CreateEndpointNode.
        /// </summary>
        /// <param name="parent">
        /// The <see cref="Node" /> to act as a parent of this newly created node.
        /// </param>
        /// <param name="initialState">The endpoint state the primitive should be configured with.</param>
        protected CreateEndpointNode(Node parent, DataCommsEndpointState initialState)
            : base(parent)
        {
            // Creation order fixes the indexes the properties below read: configuration in is
            // Terminals[2], endpoint out [3], initial value [4] and access [5].
            CreateTerminal(ConfigurationInTerminalName, Direction.Input,
                DataCommsRefnumTypes.MakeConfiguration(DefaultDataType));
            CreateTerminal(EndpointReferenceOutTerminalName, Direction.Output,
                DataCommsRefnumTypes.MakeEndpoint(DefaultDataType));
            CreateTerminal(InitialValueTerminalName, Direction.Input, DefaultDataType);
            CreateTerminal(AccessTerminalName, Direction.Input, DataTypesUtilities.AccessDataType);

            // InitialState is get-only and set only in constructors. It decides whether
            // decomposition adds a set-state step.
            InitialState = initialState;
        }

        /// <summary>
        /// Constructs a copy of a CreateEndpointNode.
        /// </summary>
        /// <param name="parentNode">The parent node that this new node will be inserted into.</param>
        /// <param name="nodeToCopy">The node to copy from.</param>
        /// <param name="nodeCopyInfo">An object that contains information needed to copy
        /// nodes within a <see cref="IDataflowGraphComponent" /> inside Dataflow.</param>
        protected CreateEndpointNode(Node parentNode, CreateEndpointNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // Copies must carry InitialState over explicitly, because the base copy constructor
            // cannot set this get-only property.
            InitialState = nodeToCopy.InitialState;
        }

        /// <summary>
        /// The static factory method for creating a new CreateEndpointNode.
        /// </summary>
        /// <param name="diagram">The parent <see cref="Diagram" /> for this node.</param>
        /// <returns>A new CreateEndpointNode.</returns>
        public static CreateEndpointNode Create(Diagram diagram)
        {
            // Close is the default, and with it decomposition adds no set-state primitive.
            return Create(diagram, DataCommsEndpointState.Close);
        }

        /// <summary>
        /// The static factory method for creating a new CreateEndpointNode.
        /// </summary>
        /// <param name="diagram">The parent <see cref="Diagram" /> for this node.</param>
        /// <param name="initialState">The endpoint state the node primitive should be configured in.</param>
        /// <returns>A new CreateEndpointNode.</returns>
        public static CreateEndpointNode Create(Diagram diagram, DataCommsEndpointState initialState)
        {
            return new CreateEndpointNode(diagram, initialState);
        }

        #region Base Overrides

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CreateEndpointNode(newParentNode, this, copyInfo);
        }

        #endregion Base Overrides

        #region Public Properties

        /// <summary>
        /// The input tagged terminal for configuration.
        /// </summary>
        public Terminal ConfigurationInTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// The output tagged terminal for endpoint.
        /// </summary>
        public Terminal RefOutTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// The input terminal for initial value.
        /// </summary>
        public Terminal InitialValueTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// The input terminal for access.
        /// </summary>
        public Terminal AccessTerminal
        {
            get { return Terminals[5]; }
        }

        /// <summary>
        /// The data type of the endpoint stored in <see cref="RefOutTerminal" />
        /// </summary>
        public ValriTor ElementDataType
        {
            get
            {
                // The element type comes from the initial value terminal, not from the reference
                // out type. Whoever sets the types must keep the two consistent.
                return this.InitialValueTerminal.DataType;
            }
        }

        /// <summary>
        /// The state that this endpoint primitive will be configured in.
        /// </summary>
        public DataCommsEndpointState InitialState { get; }

        #endregion Public Properties

        #region Plugin Node Overrides

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Type propagation is not supported and throws, so the terminal types must already be
            // set when the node is created.
            throw new NotImplementedException("Type propagation should not occur on nodes resulted from decomposition");
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)

            // The desktop architecture inside FPGA targets uses a session refnum, which will be registered
            // on the RT target. Therefore, these nodes should be the same on realtime and desktop targets.
            => !DataCommsCompilerUtilities.IsDesktopOrRealtimeCompiler(targetInfo) ? DecomposeStrategy.Never : DecomposeStrategy.Always;

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Create endpoint
            var createPrimitive = CreateEndpointPrimitiveWrapper.Create(diagram,
                ConfigurationInTerminal.DataType,
                DataTypesUtilities.AccessDataType);

            // Conect primitive terminals to node terminals
            terminalAssociator.AssociateTerminalByIdentifier(ConfigurationInTerminalName, createPrimitive.ConfigInTerm);
            // Access is typed with AccessDataType here and in the primitive's creation above. The
            // two must match for the association to hold.
            terminalAssociator.AssociateTerminalByIdentifier(AccessTerminalName, createPrimitive.AccessInTerm);

            // An unwired error in gets a default-valued constant, so the create primitive's error
            // input is always driven.
            terminalAssociator.AssociateOrWireConstantWithDefaultValue(GetTerminalByName(ErrorInTerminalName), createPrimitive.ErrorInTerm, diagram);
            
            // Register endpoint
            var registerPrimitive = RegisterTagRefnumCallWrapper.Create(diagram, this.RefOutTerminal.DataType);

            // The register primitive takes a default-valued reference of the output type as its
            // object input. The real session arrives separately from the create primitive.
            Constant.CreateConstantWithDefaultValue(diagram, this.RefOutTerminal.DataType).OutputTerminal.WireTogether(
                registerPrimitive.RefObjIn);

            // Session and error both flow from create to register, so registration runs after
            // creation and sees any error it raised.
            createPrimitive.SessionOutTerm.WireTogether(registerPrimitive.SessionIn);
            createPrimitive.ErrorOutTerm.WireTogether(registerPrimitive.ErrorIn);

            // Only a state other than Close adds a set-state step. That step is chained after
            // registration on both the reference and the error wire, and its error out is the node's.
            var errorOut = registerPrimitive.ErrorOut;
            if (InitialState != DataCommsEndpointState.Close)
            {
                var setStatePrimitive = SetEndpointStatePrimitiveWrapper.Create(diagram, this.RefOutTerminal.DataType);

                registerPrimitive.RefObjOut.WireTogether(setStatePrimitive.RefInTerm);
                // The state is passed as the UInt16 value of the enum, so every endpoint state
                // must fit in UInt16.
                Constant.Create(diagram, (UInt16)InitialState, PFTypes.UInt16).OutputTerminal.WireTogether(setStatePrimitive.StateTerm);
                registerPrimitive.ErrorOut.WireTogether(setStatePrimitive.ErrorInTerm);
                errorOut = setStatePrimitive.ErrorOutTerm;
            }

            // Associate Terminals
            terminalAssociator.AssociateTerminalByIdentifier(EndpointReferenceOutTerminalName, registerPrimitive.RefObjOut);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, errorOut);

            // All wiring is done synchronously, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        #endregion Plugin Node Overrides
    }
}
