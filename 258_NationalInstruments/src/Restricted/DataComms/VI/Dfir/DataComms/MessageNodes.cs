using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir.DataComms;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents the message base node
    /// </summary>
    internal abstract class MessageBaseNode : DataCommsBaseNode
    {
        /// <summary>
        /// The default scope value is zero
        /// </summary>
        public const ushort ScopeDefaultValue = 0;

        /// <summary>
        /// The default timeout value is 10000.
        /// </summary>
        public const int DefaultTimeoutValue = 10 * 1000;

        /// <summary>
        /// Default data type for elements in the messages.
        /// </summary>
        public readonly static ValriTor ElementDataType = PFTypes.String;

        /// <summary>
        /// Message configuration runtime data type for element.
        /// </summary>
        public readonly static ValriTor MessageConfigurationDataType = MessageRefnumTypes.MakeMessageConfiguration();

        /// <summary>
        /// Message configuration runtime data type for element.
        /// </summary>
        public readonly static ValriTor MessageConfigurationGenericDataType = MessageRefnumTypes.MakeMessageConfiguration(ElementDataType);

        /// <summary>
        /// Message endpoint runtime type for elements.
        /// </summary>
        public readonly static ValriTor MessageEndpointDataType = MessageRefnumTypes.MakeMessageEndpoint();

        /// <summary>
        /// Message endpoint runtime type for elements.
        /// </summary>
        public readonly static ValriTor MessageEndpointGenericDataType = MessageRefnumTypes.MakeMessageEndpoint(ElementDataType);

        /// <summary>
        /// Message send endpoint runtime type for elements.
        /// </summary>
        public readonly static ValriTor SendMessageEndpointDataType = MessageRefnumTypes.MakeMessageSendEndpoint(ElementDataType);

        /// <summary>
        /// Message receive endpoint runtime type for elements.
        /// </summary>
        public readonly static ValriTor ReceiveMessageEndpointDataType = MessageRefnumTypes.MakeMessageReceiveEndpoint(ElementDataType);


        /// <summary>
        /// Runtime plugin data type for elements.
        /// </summary>
        public readonly static ValriTor MessagePluginDataType = MessageInterfaces.MessagePluginType;

        /// <summary>
        /// Term Name for the ReferenceIn
        /// </summary>
        public static readonly string ReferenceInTermName = "ref in";

        /// <summary>
        /// Term Name for the ReferenceOut
        /// </summary>
        public static readonly string ReferenceOutTermName = "ref out";

        /// <summary>
        ///  Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="terminalInfo"></param>
        /// <param name="signatureDependencies"></param>
        protected MessageBaseNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> signatureDependencies)
            : base(parentNode, terminalInfo, signatureDependencies)
        {  

        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="nodeCopyInfo"></param>
        protected MessageBaseNode(Node parentNode, MessageBaseNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Since this is a abstract class all the messages derived from this class should do the decomposition.
        /// This method is just added for completeness.  
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="terminalAssociator"></param>
        /// <param name="targetInfo"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Does nothing. A subclass that does not override this decomposes into no nodes.
            return AsyncHelpers.CompletedTask;
        }


        /// <summary>
        /// Partial override of typepropagation method
        /// </summary>
        /// <param name="node"></param>
        /// <param name="typePropagationAccessor"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // The node's terminals are looked up by their shared "ref in" and "ref out" names, so
            // every derived node must declare terminals with these names.
            Terminal refInTerminal = node.GetTerminalByName(MessageBaseNode.ReferenceInTermName);
            Terminal refOutTerminal = node.GetTerminalByName(MessageBaseNode.ReferenceOutTermName);

            SemanticAnalysisTools.PullInputType(refInTerminal);
            // The ref out type is copied from whatever was pulled onto ref in, with no check.
            // Subclasses that need a specific reference type must override this.
            refOutTerminal.DataType = refInTerminal.DataType;
            return AsyncHelpers.CompletedTask;
        }


        /// <summary>
        /// This is used to indicate when a plugin is decomposed
        /// </summary>
        /// <param name="targetInfo"></param>
        /// <returns></returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // These nodes are broken into request nodes during type propagation, not at a later
            // stage.
            return DecomposeStrategy.DuringTypePropagation;
        }

        /// <summary>
        /// This property is used to indicate how this node is going to execute.
        /// For the data comms the runtime behaviors is that the plugin should always execute
        /// in order when it is executed in a parallel case.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Ordered plugin calls keep these nodes running in wiring order, even inside
                // parallel code.
                return RuntimeBehaviorFlags.OrderedPluginCalls | RuntimeBehaviorFlags.ManagedExecutionNode;
            }
        }
    }

    /// <summary>
    /// Node used to represent configure endpoint  message operation.
    /// 
    /// The inputs to this node are the run-time plugin instance, the data 
    /// type, max message queue size, error-in, and the output is the
    /// configuration object.
    /// </summary>
    internal class MessageConfigureEndpointNode : MessageBaseNode
    {
        /// <summary>
        /// Name of the plugin term
        /// </summary>
        public const string PluginTermName = "plugin";

        /// <summary>
        /// Name of the data type term
        /// </summary>
        public const string DataTypeTermName = "data type";

        /// <summary>
        /// Name of the message queue length term
        /// </summary>
        public const string MessageQueueSizeTermName = "queue size";

        /// <summary>
        /// The default message queue size.
        /// </summary>
        public const int DefaultMessageQueueSize = -1;

        /// <summary>
        ///  Refnum provider that supplies the Plugin data type.
        /// </summary>
        DataCommsRefnumProvider _dataCommsProvider;

        /// <summary>
        /// Create an message configure endpoint node.
        /// </summary>
        public static MessageConfigureEndpointNode Create(Node parentDiagram, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> signatureDependencies)
        {
            // The names here must match the constants that DecomposeAsync and DoTypePropagation
            // pass to GetTerminalByName and to the terminal associator. If a name is renamed on
            // one side only, its lookup no longer finds the terminal.
            IList<CommonPluginNodeTerminalInfo> terminalInfo = new List<CommonPluginNodeTerminalInfo>();

            terminalInfo.Add(new CommonPluginNodeTerminalInfo() { Name = PluginTermName, Direction = Direction.Input, DataType = dataCommsProvider.MessagePluginRefnum });
            terminalInfo.Add(new CommonPluginNodeTerminalInfo() { Name = DataTypeTermName, Direction = Direction.Input, DataType = ElementDataType });
            terminalInfo.Add(new CommonPluginNodeTerminalInfo() { Name = MessageQueueSizeTermName, Direction = Direction.Input, DataType = PFTypes.Int32 });
            terminalInfo.Add(new CommonPluginNodeTerminalInfo() { Name = ErrorInTermName, Direction = Direction.Input, DataType = PFTypes.Error });
            // Ref out starts as the configuration type built with the default String element.
            // DoTypePropagation later replaces it with a type built from the actual data type
            // input.
            terminalInfo.Add(new CommonPluginNodeTerminalInfo() { Name = ReferenceOutTermName, Direction = Direction.Output, DataType = MessageConfigurationGenericDataType });
            terminalInfo.Add(new CommonPluginNodeTerminalInfo() { Name = ErrorOutTermName, Direction = Direction.Output, DataType = PFTypes.Error });
            return new MessageConfigureEndpointNode(parentDiagram, new PluginNodeTerminalInfo(terminalInfo), dataCommsProvider, signatureDependencies);
        }

        /// <summary>
        /// Initializing Constructor
        /// </summary>
        public MessageConfigureEndpointNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, DataCommsRefnumProvider dataCommsProvider, IEnumerable<DfirDependency> signatureDependencies)
            : base(parentNode, terminalInfo, signatureDependencies)
        {

            // The provider is kept because DoTypePropagation needs it to fold the plugin's data
            // type into the configuration type.
            _dataCommsProvider = dataCommsProvider;
        }

        /// <summary>
        ///  This constructor is used to copy this node.
        ///  FromNodeWithTransform method will call this constructor a part of it node conversion to new DFIR version
        /// </summary>        
        /// <param name="parentNode"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="nodeCopyInfo"></param>
        public MessageConfigureEndpointNode(Node parentNode, MessageConfigureEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // The provider is carried across from the original. Without it, a copied node would
            // reach DoTypePropagation with no provider.
            _dataCommsProvider = nodeToCopy._dataCommsProvider;
        }

        /// <summary>
        ///  This method has to be overrode from the Node Base class which in turn
        ///  will be used by the copy constructor of the Node Base class.  
        /// </summary>
        /// <param name="newParentNode"></param>
        /// <param name="copyInfo"></param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MessageConfigureEndpointNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Define Configuration Node: creating a message queue programmitically without
        /// knowing its runtime things.
        /// 
        /// Using information from the inputs to the plugin with general implementation
        /// make a plugin to use that.
        /// 
        /// Use that plugin and the other attibutes to create the new config object.
        ///          
        /// The inputs to this node plugin, data type, and max message queue size, error-in
        /// and output is configuration object.
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="terminalAssociator"></param>
        /// <param name="targetInfo"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task DecomposeAsync(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Every request node in the chain below is given this same configuration type on both
            // RefIn and RefOut, so the reference has one type from start to end.
            ValriTor refDataType = GetTerminalByName(ReferenceOutTermName).DataType;

            Terminal messageQueueSizetTerminal = GetTerminalByName(MessageQueueSizeTermName);

            // Define Configuration Node.
            // Use endpoint information to define a config object.
            DefineConfigurationNode defineConfigNode = DefineConfigurationNode.Create(diagram);
            // Only the first node of the chain takes error in. Each later node takes its error in
            // from the node before it.
            defineConfigNode.RefOut.DataType = refDataType;
            terminalAssociator.AssociateTerminalByIdentifier(MessageConfigureEndpointNode.ErrorInTermName, defineConfigNode.ErrorIn);

            // These two variables track the tail of the chain, so that each node is wired after
            // whichever node was placed last.
            Terminal refOutTerminal = defineConfigNode.RefOut;
            Terminal errorOutTerminal = defineConfigNode.ErrorOut;

            //If the plugin term is connected then request pugin name node.
            if (GetTerminalByName(PluginTermName).IsConnected)
            {
                // The plugin name request is placed only when the plugin input is wired. When it
                // is not, the data type request follows the define node directly.
                RequestPluginNameNode requestPluginNameNode = RequestPluginNameNode.Create(diagram);
                requestPluginNameNode.RefIn.DataType = requestPluginNameNode.RefOut.DataType = refDataType;
                WiringHelpers.WireTogether(defineConfigNode.RefOut, requestPluginNameNode.RefIn, SourceModelIdSource.NoSourceModelId);
                WiringHelpers.WireTogether(defineConfigNode.ErrorOut, requestPluginNameNode.ErrorIn, SourceModelIdSource.NoSourceModelId);
                terminalAssociator.AssociateTerminalByIdentifier(MessageConfigureEndpointNode.PluginTermName, requestPluginNameNode.NameTerminal);
                refOutTerminal = requestPluginNameNode.RefOut;
                errorOutTerminal = requestPluginNameNode.ErrorOut;
            }

            RequestDataTypeNode requestDataTypeNode = RequestDataTypeNode.Create(diagram);
            requestDataTypeNode.RefIn.DataType = requestDataTypeNode.RefOut.DataType = refDataType;
            // Takes the data type input's type after propagation. That is either the pulled type
            // or ElementDataType when the pulled type was missing or unsupported.
            requestDataTypeNode.DataTypeTerminal.DataType = GetTerminalByName(MessageConfigureEndpointNode.DataTypeTermName).DataType;
            WiringHelpers.WireTogether(refOutTerminal, requestDataTypeNode.RefIn, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(errorOutTerminal, requestDataTypeNode.ErrorIn, SourceModelIdSource.NoSourceModelId);
            terminalAssociator.AssociateTerminalByIdentifier(MessageConfigureEndpointNode.DataTypeTermName, requestDataTypeNode.DataTypeTerminal);

            //Place Message Queue specified or default message queue depending on the connectivity of
            //Message Queue Size terminal.
            Terminal messageQueueRefOut = null;
            // These are filled in through ref by the helper below and point to the last queue size
            // node.
            Terminal messageQueueErrorOut = null;

            // The queue size nodes go between the data type request and the paradigm request.
            // Moving them changes the order in which the configuration is built.
            PlaceRequestMessageQueueSizeNodeOnGivenDiagram(diagram, refDataType,
                                                        requestDataTypeNode.RefOut, requestDataTypeNode.ErrorOut,
                                                        messageQueueSizetTerminal,
                                                        terminalAssociator, ref messageQueueRefOut, ref messageQueueErrorOut);

            // request paradigm
            RequestParadigmNode requestParadigmNode = RequestParadigmNode.Create(diagram);
            // The paradigm request is the last node in the chain. Its ref out becomes this node's
            // ref out, and its error out ends the error chain.
            requestParadigmNode.RefIn.DataType = requestParadigmNode.RefOut.DataType = refDataType;
            WiringHelpers.WireTogether(messageQueueRefOut, requestParadigmNode.RefIn, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(messageQueueErrorOut, requestParadigmNode.ErrorIn, SourceModelIdSource.NoSourceModelId);

            // The paradigm is a fixed ushort constant of ParadigmDataType, not a terminal, so
            // users of this node cannot change it.
            Constant constant = Constant.Create(diagram, (ushort)2, DataTypesUtilities.ParadigmDataType);
            WiringHelpers.WireTogether(constant.OutputTerminal, requestParadigmNode.ParadigmTerminal, SourceModelIdSource.NoSourceModelId);

            // Ref out is taken from the last node of the chain, so that all earlier requests have
            // been applied before the configuration leaves the node.
            terminalAssociator.AssociateTerminalByIdentifier(MessageConfigureEndpointNode.ReferenceOutTermName, requestParadigmNode.RefOut);

            // generate the source message for the script node
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator,
                defineConfigNode.ErrorIn, requestParadigmNode.ErrorOut, ContextHelp_resources.MessageConfigureEndpoint_Name);

            //return CompletedTask(because we are doing synchronous decomposition)
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Partial override of typepropagation method
        /// </summary>
        /// <param name="node"></param>
        /// <param name="typePropagationAccessor"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Terminals are read from the passed node, because the propagator may hand over a node
            // other than this instance.
            MessageConfigureEndpointNode messageConfigureEndpointNode = (MessageConfigureEndpointNode)node;
            Terminal refTypeTerminal = messageConfigureEndpointNode.GetTerminalByName(DataTypeTermName);
            Terminal pluginTerminal = messageConfigureEndpointNode.GetTerminalByName(PluginTermName);
            Terminal refOutTerminal = messageConfigureEndpointNode.GetTerminalByName(ReferenceOutTermName);

            //Test required terminal, DataTypeTerminal connected.
            SemanticAnalysisTools.TestRequiredTerminalConnected(refTypeTerminal);

            //pull data type input type
            DataCommsNodeHelper.PullInputTypeOrSetDefaultIfWrongTypeOrNotConnected(refTypeTerminal, DataTypesUtilities.IsSupportedMessagesPrimitiveType, ElementDataType);
            // The generic parameter is the data type terminal's type after the pull or default
            // above, so the configuration is built for a supported element type.
            DataCommsTypeBuilderBase messageConfigurationGenericTypeBuilder = MessageRefnumTypes.DefineMessageConfigurationGeneric().SetGenericParameter(refTypeTerminal.DataType);

            // Update message configuration based on the node's data-type and plugin's data-type, if connected.
            DataCommsNodeHelper.UpdateMessageConfigurationDataTypeBasedOnPlugin(pluginTerminal, messageConfigurationGenericTypeBuilder, _dataCommsProvider);

            // The ref out type is rebuilt on every pass from the data type and the plugin, so a
            // change to either input is reflected.
            refOutTerminal.DataType = messageConfigurationGenericTypeBuilder.CreateType();

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Given a diagram place the max message queue size nodes.
        /// </summary>
        /// <param name="diagram"></param>
        /// <param name="refDataType"></param>
        /// <param name="refInTerminalToWire"></param>
        /// <param name="errorInTerminalToWire"></param>
        /// <param name="messageQueueSizeTerminal"></param>
        /// <param name="terminalAssociator"></param>
        /// <param name="refOutTerminal"></param>
        /// <param name="errorOutTerminal"></param>
        private void PlaceRequestMessageQueueSizeNodeOnGivenDiagram(
            Diagram diagram,
            ValriTor refDataType,
            Terminal refInTerminalToWire,
            Terminal errorInTerminalToWire,
            Terminal messageQueueSizeTerminal,
            DecompositionTerminalAssociator terminalAssociator,
            ref Terminal refOutTerminal, ref Terminal errorOutTerminal)
        {
            //Place Message Queue specified or default message queue depending on the connectivity of
            //Message Queue Size terminal.

            // request message queue size node (default).
            RequestMessageQueueSizeNode requestMessageQueueSizeNodeForDefault = RequestMessageQueueSizeNode.Create(diagram, true);
            // The node created with true takes the queue size first, and the node created with
            // false follows it. Both carry the configuration type through unchanged.
            requestMessageQueueSizeNodeForDefault.RefIn.DataType = requestMessageQueueSizeNodeForDefault.RefOut.DataType = refDataType;
            requestMessageQueueSizeNodeForDefault.MessageQueueSizeTerminal.DataType = GetTerminalByName(MessageQueueSizeTermName).DataType;
            WiringHelpers.WireTogether(refInTerminalToWire, requestMessageQueueSizeNodeForDefault.RefIn, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(errorInTerminalToWire, requestMessageQueueSizeNodeForDefault.ErrorIn, SourceModelIdSource.NoSourceModelId);
            // When queue size is wired, both queue size nodes are associated with that input. When
            // it is not, each gets its own DefaultMessageQueueSize constant, so both always
            // receive the same value.
            if (messageQueueSizeTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(MessageQueueSizeTermName, requestMessageQueueSizeNodeForDefault.MessageQueueSizeTerminal);
            }
            else
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultMessageQueueSize).OutputTerminal, requestMessageQueueSizeNodeForDefault.MessageQueueSizeTerminal, SourceModelIdSource.NoSourceModelId);
            }
            
            // request message queue size node (custom).
            RequestMessageQueueSizeNode requestMessageQueueSizeNodeForCustom = RequestMessageQueueSizeNode.Create(diagram, false);
            requestMessageQueueSizeNodeForCustom.RefIn.DataType = requestMessageQueueSizeNodeForCustom.RefOut.DataType = refDataType;
            requestMessageQueueSizeNodeForCustom.MessageQueueSizeTerminal.DataType = GetTerminalByName(MessageQueueSizeTermName).DataType;
            // The second node is chained from the first node's RefOut and ErrorOut, never from the
            // original inputs, so the two requests run in order.
            WiringHelpers.WireTogether(requestMessageQueueSizeNodeForDefault.RefOut, requestMessageQueueSizeNodeForCustom.RefIn, SourceModelIdSource.NoSourceModelId);
            WiringHelpers.WireTogether(requestMessageQueueSizeNodeForDefault.ErrorOut, requestMessageQueueSizeNodeForCustom.ErrorIn, SourceModelIdSource.NoSourceModelId);
            if (messageQueueSizeTerminal.IsConnected)
            {
                terminalAssociator.AssociateTerminalByIdentifier(MessageQueueSizeTermName, requestMessageQueueSizeNodeForCustom.MessageQueueSizeTerminal);
            }
            else
            {
                WiringHelpers.WireTogether(Constant.Create(diagram, DefaultMessageQueueSize).OutputTerminal, requestMessageQueueSizeNodeForCustom.MessageQueueSizeTerminal, SourceModelIdSource.NoSourceModelId);
            }
            
            // The caller continues the chain from the second node's outputs, not the first.
            refOutTerminal = requestMessageQueueSizeNodeForCustom.RefOut;
            errorOutTerminal = requestMessageQueueSizeNodeForCustom.ErrorOut;
        }
    }
}
