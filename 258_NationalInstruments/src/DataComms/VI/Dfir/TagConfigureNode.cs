using System.Collections;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Threading.Tasks;

using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

using Resources = NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents a Node used for the Tag Configuration primitive. This is a high level Node that will be used to
    /// store the user settings that the plugin designate. 
    /// </summary>
    public class TagConfigureNode : TagBaseNode
    {
        #region Constants

        /// <summary>
        /// Name of the initial value terminal on this Node.
        /// </summary>
        public const string InitialValueTerminalName = "initial value";

        /// <summary>
        /// Name of the timestamp terminal on this Node.
        /// </summary>
        public const string TimestampsTerminalName = "Time Stamps";

        /// <summary>
        /// Name of the deterministic access terminal on this Node.
        /// </summary>
        public const string DeterministicAccessTerminalName = "Deterministic";

        /// <summary>
        /// Name of the plugin terminal on this Node.
        /// </summary>
        public const string PluginTerminalName = "Plugin";

        #endregion

        #region Properties

        /// <summary>
        /// Gets the InitialValue input Terminal on this Node.
        /// </summary>
        public Terminal InitialValueTerminal
        {
            get
            {
                return GetTerminalByName(InitialValueTerminalName);
            }
        }

        /// <summary>
        /// Gets the Timestamp input terminal on this Node.
        /// </summary>
        public Terminal TimestampTerminal
        {
            get
            {
                return GetTerminalByName(TimestampsTerminalName);
            }
        }

        /// <summary>
        /// Gets the deterministic access input terminal on this Node.
        /// </summary>
        public Terminal DeterministicAccessTerminal
        {
            get
            {
                return GetTerminalByName(DeterministicAccessTerminalName);
            }
        }

        /// <summary>
        /// Gets the plugin input terminal on this Node.
        /// </summary>
        public Terminal PluginTerminal
        {
            get
            {
                return GetTerminalByName(PluginTerminalName);
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Kept for type propagation, which builds the configuration type from the wired plugin;
        /// the copy constructor shares this instance by reference.
        /// </summary>
        private DataCommsRefnumProvider _dataCommsProvider;

        /// <summary>
        /// Factory method for creating a new TagConfigureNode.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram that will own the Node.</param>
        /// <param name="dataCommsProvider">The provider for the data comms system</param>
        /// <param name="signatureDependencies">The signature dependencies needed to populate the BuildSpec for this Node.</param>
        /// <returns>The newly created TagConfigureNode.</returns>
        public static TagConfigureNode Create(Node parentDiagram, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> signatureDependencies)
        {
            // This node has no ref in: it creates a configuration, so ref out starts as the
            // generic configuration type, and the Int32 initial value type is replaced during
            // propagation.
            var terminals = new List<CommonPluginNodeTerminalInfo>();
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = InitialValueTerminalName, Direction = Direction.Input, DataType = ElementDataType });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = TimestampsTerminalName, Direction = Direction.Input, DataType = PFTypes.Boolean });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = DeterministicAccessTerminalName, Direction = Direction.Input, DataType = DataTypesUtilities.DeterministicAccessDataType });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = ErrorInTermName, Direction = Direction.Input, DataType = PFTypes.Error });
            // The plugin terminal type is read from the provider, so a null provider throws here.
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = PluginTerminalName, Direction = Direction.Input, DataType = dataCommsProvider.TagPluginRefnum });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = ReferenceOutTerminalName, Direction = Direction.Output, DataType = TagConfigurationGenericDataType });
            terminals.Add(new CommonPluginNodeTerminalInfo() { Name = ErrorOutTermName, Direction = Direction.Output, DataType = PFTypes.Error });
            
            return new TagConfigureNode(parentDiagram, new PluginNodeTerminalInfo(terminals), dataCommsProvider, signatureDependencies);
        }

        /// <summary>
        /// Constructor for TagConfigureNode. Used to create new instances as well as copies.
        /// </summary>
        /// <param name="parentNode">Parent Node that will own the newly constructed Node.</param>
        /// <param name="terminalInfo">Specifies the terminals for this new Node.</param>
        /// <param name="dataCommsProvider">The provider for the data comms system</param>
        /// <param name="signatureDependencies">Dependencies to populate the BuildSpec for this Node.</param>
        public TagConfigureNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> signatureDependencies)
            : base(parentNode, terminalInfo, signatureDependencies)
        {
            _dataCommsProvider = dataCommsProvider;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="parentNode">Parent node of the copy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Copy info.</param>
        public TagConfigureNode(Node parentNode, TagConfigureNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _dataCommsProvider = nodeToCopy._dataCommsProvider;
        }

        /// <summary>
        /// Class factory to create a copy of this node.
        /// </summary>
        /// <param name="newParentNode">Parent Node to receive a copy of this instance.</param>
        /// <param name="copyInfo">Information required to copy this instance.</param>
        /// <returns>A new instance that is a copy of this instance.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TagConfigureNode(newParentNode, this, copyInfo);
        }

        #endregion

        #region Decomposition & Type Propagation

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Set by DoTypePropagationAsync; every lower-level node in the chain reuses this one
            // configuration type on its RefIn and RefOut.
            ValriTor refnumType = ReferenceOutTerminal.DataType;

            DefineConfigurationNode defineConfigNode = DefineConfigurationNode.Create(diagram);
            defineConfigNode.RefOut.DataType = refnumType;

            // These two hold the current end of the reference and error chains; each optional
            // stage moves them forward so the next stage wires onto its outputs.
            Terminal errorTerminal = defineConfigNode.ErrorOut;
            Terminal refOutTerminal = defineConfigNode.RefOut;

            // Define Plugin Node is created if plugin type is used
            if (GetTerminalByName(PluginTerminalName).IsConnected)
            {
                // The plugin name request is inserted only when a plugin is wired, between the
                // define node and the data type request.
                RequestPluginNameNode pluginNameNode = RequestPluginNameNode.Create(diagram);
                pluginNameNode.RefIn.DataType = pluginNameNode.RefOut.DataType = refnumType;

                WiringHelpers.WireTogether(refOutTerminal, pluginNameNode.RefIn);
                WiringHelpers.WireTogether(errorTerminal, pluginNameNode.ErrorIn);
                terminalAssociator.AssociateTerminalByIdentifier(PluginTerminalName, pluginNameNode.NameTerminal);

                refOutTerminal = pluginNameNode.RefOut;
                errorTerminal = pluginNameNode.ErrorOut;
            }

            //Create the request data type node
            RequestDataTypeNode requestDataTypeNode = RequestDataTypeNode.Create(diagram);
            requestDataTypeNode.RefIn.DataType = requestDataTypeNode.RefOut.DataType = refnumType;
            // Both the data type request and the initial value request take the initial value's
            // propagated type.
            requestDataTypeNode.DataTypeTerminal.DataType = InitialValueTerminal.DataType;

            //Wire things together
            WiringHelpers.WireTogether(refOutTerminal, requestDataTypeNode.RefIn);
            WiringHelpers.WireTogether(errorTerminal, requestDataTypeNode.ErrorIn);
            // The same initial value source is associated twice, once here to declare the data
            // type and once below to supply the value.
            terminalAssociator.AssociateTerminalByIdentifier(InitialValueTerminalName, requestDataTypeNode.DataTypeTerminal);

            //Create the request initial value node
            RequestInitialValueNode requestInitialValueNode = RequestInitialValueNode.Create(diagram);
            requestInitialValueNode.RefIn.DataType = requestInitialValueNode.RefOut.DataType = refnumType;
            requestInitialValueNode.InitialValueTerminal.DataType = InitialValueTerminal.DataType;

            //Wire things together
            WiringHelpers.WireTogether(requestDataTypeNode.RefOut, requestInitialValueNode.RefIn);
            WiringHelpers.WireTogether(requestDataTypeNode.ErrorOut, requestInitialValueNode.ErrorIn);
            terminalAssociator.AssociateTerminalByIdentifier(InitialValueTerminalName, requestInitialValueNode.InitialValueTerminal);

            //Create the request timestamp node
            RequestTimestampNode requestTimestampNode = RequestTimestampNode.Create(diagram);
            requestTimestampNode.RefIn.DataType = requestTimestampNode.RefOut.DataType = refnumType;

            //Wire things together
            WiringHelpers.WireTogether(requestInitialValueNode.RefOut, requestTimestampNode.RefIn);
            WiringHelpers.WireTogether(requestInitialValueNode.ErrorOut, requestTimestampNode.ErrorIn);

            if(this.GetTerminalByName(TimestampsTerminalName).IsConnected)
            {
                //If a timestamp value is wired in associate the terminal normally
                terminalAssociator.AssociateTerminalByIdentifier(TimestampsTerminalName, requestTimestampNode.TimestampTerminal);
            }
            else
            {
                //Otherwise wire a constant of false to the input terminal
                WiringHelpers.WireTogether(Constant.Create(diagram, false).OutputTerminal, requestTimestampNode.TimestampTerminal);
            }

            //Create the request deterministic access node
            RequestDeterministicAccessNode requestDeterministicAccessNode = RequestDeterministicAccessNode.Create(diagram);
            requestDeterministicAccessNode.RefIn.DataType = requestDeterministicAccessNode.RefOut.DataType = refnumType;

            //Wire things together
            WiringHelpers.WireTogether(requestTimestampNode.RefOut, requestDeterministicAccessNode.RefIn);
            WiringHelpers.WireTogether(requestTimestampNode.ErrorOut, requestDeterministicAccessNode.ErrorIn);

            if (this.DeterministicAccessTerminal.IsConnected)
            {
                //If a deterministic value is wired in associate the terminal normally
                terminalAssociator.AssociateTerminalByIdentifier(DeterministicAccessTerminalName, requestDeterministicAccessNode.DeterministicAccessTerminal);
            }
            else
            {
                //Otherwise wire a constant of false to the input terminal
                WiringHelpers.WireTogether(Constant.Create(diagram, false).OutputTerminal, requestDeterministicAccessNode.DeterministicAccessTerminal);
            }

            // Create paradigm terminal and associate 
            var requestAccessNode = RequestParadigmNode.Create(diagram);
            // The paradigm has no user terminal; it is always a constant.
            requestAccessNode.RefIn.DataType = requestAccessNode.RefOut.DataType = refnumType;

            //Wire things together
            WiringHelpers.WireTogether(requestDeterministicAccessNode.RefOut, requestAccessNode.RefIn);
            WiringHelpers.WireTogether(requestDeterministicAccessNode.ErrorOut, requestAccessNode.ErrorIn);

            // The enum is cast to ushort and the constant is given ParadigmDataType explicitly,
            // rather than letting it infer a plain UInt16 type.
            WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)NationalInstruments.DataComms.Compiler.PluginParadigm.Tag, DataTypesUtilities.ParadigmDataType).OutputTerminal, requestAccessNode.ParadigmTerminal);

            // Ref out is taken from the last node in the chain, so every configuration request
            // runs before the reference leaves this node.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, requestAccessNode.RefOut);

            //Create error source
            this.ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, defineConfigNode.ErrorIn, requestAccessNode.ErrorOut, NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources.TagConfigure_Name);

            // All scripting above is synchronous, so an already completed task is returned.
            return Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// DoTypePropagationAsync propagates the type for TagConfigureNode.
        /// </summary>
        /// <param name="node">Node to propagate</param>
        /// <param name="typePropagationAccessor">TypePropagationAccessor used to set the terminal type.</param>
        /// <param name="cancellationToken">Token to abort compilation if needed.</param>
        /// <returns>A task.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {

            // Propagation works on the node passed in; a node of any other type throws
            // InvalidCastException here.
            TagConfigureNode node_temp = (TagConfigureNode)node;
            Terminal initialValueTerminal = node_temp.InitialValueTerminal;
            Terminal timestampTerminal = node_temp.TimestampTerminal;
            Terminal deterministicAccessTerminal = node_temp.DeterministicAccessTerminal;
            Terminal referenceOutTerminal = node_temp.ReferenceOutTerminal;

            //test if the terminals are connected and update the warning message with an error if needed on terminals
            SemanticAnalysisTools.TestRequiredTerminalConnected(initialValueTerminal);
            // Only initial value is required. Time stamps and plugin draw only a recommendation,
            // and deterministic access is not checked at all.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(timestampTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(node_temp.PluginTerminal);

            
            //Propagate type and potentially replace the input type with the shadow element datatype
            DataCommsNodeHelper.PullInputTypeOrSetDefaultIfWrongTypeOrNotConnected(initialValueTerminal, DataTypesUtilities.IsSupportedTagPrimitiveType, ElementDataType);
                        
			// The element type follows the initial value's type after the pull above, which may
			// have been reset to ElementDataType.
			DataCommsTypeBuilderBase newReferenceType = TagRefnumTypes.DefineTagConfigurationGeneric().SetGenericParameter(initialValueTerminal.DataType);

			// The builder is modified in place: the return values of the Add calls below are
			// ignored, so plugin, timestamp and deterministic options must all be applied before
			// CreateType.
			DataCommsNodeHelper.UpdateTagConfigurationDataTypeBasedOnPlugin(node_temp.PluginTerminal, newReferenceType, _dataCommsProvider);


            // Set the timestamp and deterministic flags based on the constants on those terminals if wired.
            // Only allow option if present and set in that case.
		bool? tryGetValueOnSourceConstant = DataCommsNodeHelper.TryGetBooleanValueOnSourceConstant(timestampTerminal);
            // Timestamps are added unless a constant false can be read from the source. When no
            // constant value is found, the option is still added, so the type allows either
            // runtime value.
            if (!tryGetValueOnSourceConstant.HasValue || tryGetValueOnSourceConstant.Value)
		    newReferenceType.AddTimestamps();

            // Deterministic access follows the same rule: only a readable constant false leaves it
            // out of the type.
            tryGetValueOnSourceConstant = DataCommsNodeHelper.TryGetBooleanValueOnSourceConstant(deterministicAccessTerminal);
            if (!tryGetValueOnSourceConstant.HasValue || tryGetValueOnSourceConstant.Value)
		    newReferenceType.AddDeterministicAccess();
            
            //always set up the ref out.
            referenceOutTerminal.DataType = newReferenceType.CreateType();

            // All work above is synchronous, so an already completed task is returned.
            return Core.AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}
