using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.SourceModel;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// DFIR plugin node for the Send Message node.
    /// </summary>
    internal class MessageSendNode : MessageBaseNode
    {
        // Terminal Names
        /// <summary>
        /// Message to send input terminal name
        /// </summary>
        public const string MessageInTermName = @"message";

        /// <summary>
        /// Timeout input terminal name
        /// </summary>
        public const string TimeoutTermName = @"timeout";

        /// <summary>
        /// Timed out output terminal name
        /// </summary>
        public const string TimedOutTermName = @"timed out";

        /// <summary>
        /// Create a new <see cref="MessageSendNode"/>.
        /// </summary>
        /// <param name="parentDiagram">Diagram that contains this node</param>
        /// <param name="dependencies">The dependencies of this node.</param>
        /// <returns>New MessageSendNode</returns>
        public static MessageSendNode Create(Node parentDiagram, IEnumerable<DfirDependency> dependencies)
        {
            // Terminals are listed inputs first, then outputs. Propagation and decomposition look
            // these up by name, so renaming one here without changing those lookups breaks them.
            IList<CommonPluginNodeTerminalInfo> terminalInfoList = new List<CommonPluginNodeTerminalInfo>();
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = MessageBaseNode.ReferenceInTermName,
                Direction = Direction.Input,
                DataType = MessageEndpointDataType
            });
            // Element type is only the starting type. Propagation replaces it with the endpoint's
            // element type or the wired type.
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = MessageInTermName,
                Direction = Direction.Input,
                DataType = MessageBaseNode.ElementDataType
            });
            // If this is left unwired, decomposition wires a constant holding DefaultTimeoutValue
            // to the primitive.
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = TimeoutTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Int32
            });
            // If this is left unwired, decomposition wires a default-valued error constant, so the
            // primitive always has an error input.
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = DataCommsBaseNode.ErrorInTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Error
            });
            // Propagation overwrites this with whatever type the reference input ends up with, so
            // it mirrors the input.
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = MessageBaseNode.ReferenceOutTermName,
                Direction = Direction.Output,
                DataType = MessageEndpointDataType
            });
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = TimedOutTermName,
                Direction = Direction.Output,
                DataType = PFTypes.Boolean
            });
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = DataCommsBaseNode.ErrorOutTermName,
                Direction = Direction.Output,
                DataType = PFTypes.Error
            });
            return new MessageSendNode(parentDiagram, new PluginNodeTerminalInfo(terminalInfoList), dependencies);
        }

        /// <summary>
        /// Creates a new Message Send node.
        /// </summary>
        /// <param name="parentNode">The node's parent</param>
        /// <param name="terminalInfo">Terminal information for the node.</param>
        /// <param name="dependencies">This node's dependencies.</param>
        public MessageSendNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Creates a copy of the node. Should copy all the fields of the node.
        /// Copies of all dependencies are created and passed in.
        /// </summary>
        /// <param name="parentNode">The node that should become the copied node's parent.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about the copy process, such as a dictionary linking the old and new terminals.</param>
        public MessageSendNode(Node parentNode, MessageSendNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a new instance of this type that's associated with the given parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">Information about the re-parenting operation.</param>
        /// <returns>Equivalent instance that's now associated with the given parent.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Each subclass builds its own type here, so a copy stays a MessageSendNode.
            return new MessageSendNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decomposes the node when it is being compiled.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the primitives used to decompose this node.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">Provides information about the compile target.</param>
        /// <param name="cancellationToken">Canellation token.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Captured before decomposition so the conversion primitive can be given the message's
            // propagated type.
            var messageTypeToSend = GetTerminalByName(MessageInTermName).DataType;
            // The blocking write is built for the reference's propagated type, so type propagation
            // must already have run.
            var blockingSend = WriteEndpointBlockingPrimitiveWrapper.Create(diagram, GetTerminalByName(MessageBaseNode.ReferenceInTermName).DataType);

            // The blocking write takes its data as a variant. A wired message of any other type
            // goes through a to-variant conversion first. An unwired message, or one already a
            // variant, maps straight to the data input.
            if (GetTerminalByName(MessageInTermName).IsConnected &&
                GetTerminalByName(MessageInTermName).DataType != PFTypes.Variant)
            {
                var toVariantPrim = ToVariantPrimitive.Create(diagram);
                terminalAssociator.AssociateTerminalByIdentifier(MessageInTermName, toVariantPrim.InputTerminal);
                // The new primitive's input is set to the message's propagated type after it is
                // associated with the node's message terminal.
                toVariantPrim.InputTerminal.DataType = messageTypeToSend;
                WiringHelpers.WireTogether(toVariantPrim.OutputTerminal, blockingSend.DataInTerminal);
            }
            else
            {
                terminalAssociator.AssociateTerminalByIdentifier(MessageInTermName, blockingSend.DataInTerminal);
            }

            // If error in is unwired, a default-valued constant is wired instead.
            DataCommsDfirExtensions.AssociateOrWireConstantWithDefaultValue(terminalAssociator, GetTerminalByName(DataCommsBaseNode.ErrorInTermName), blockingSend.ErrorInTerminal, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(MessageBaseNode.ReferenceInTermName, blockingSend.RefInTerminal);
            // The reference passes through unchanged. Reference out takes the same wire as
            // reference in, not a primitive output.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(MessageBaseNode.ReferenceInTermName, MessageBaseNode.ReferenceOutTermName);
            // An unwired timeout becomes a constant with DefaultTimeoutValue.
            DataCommsDfirExtensions.AssociateOrWireConstantWithValue(terminalAssociator, GetTerminalByName(TimeoutTermName), blockingSend.TimeoutTerminal, DefaultTimeoutValue, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTermName, blockingSend.TimedOutTerminal);
            // Error out is not associated directly. This helper receives both primitive error
            // terminals and the node's display name.
            ScriptErrorSourceGenerationHelper(diagram,
                terminalAssociator,
                blockingSend.ErrorInTerminal,
                blockingSend.ErrorOutTerminal,
                ContextHelp_resources.MessageSend_Name);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns if the datatype has permission to send.
        /// PFMessageEndpoint is both send and receive, we must prevent its use for sending.
        /// </summary>
        /// <param name="dataType">Datatype being validated</param>
        /// <returns>Indicating whether datatype can send</returns>
        private bool HasSendPermision(ValriTor dataType)
        {
            // This is true for any send interface. It is also true for any type that is not a
            // receive interface, including non-endpoint types. It is false only for a receive
            // interface that is not also a send interface.
            return MessageInterfaces.IsMessageSendInterface(dataType) || !MessageInterfaces.IsMessageReceiveInterface(dataType);
        }

        /// <summary>
        /// Performs type inference on a node, if the node requires type inference.
        /// </summary>
        /// <param name="node">Node, that needs to perform type inference.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var messageSendNode = (MessageSendNode)node;
            var referenceInTerm = messageSendNode.GetTerminalByName(MessageBaseNode.ReferenceInTermName);
            var referenceOutTerm = messageSendNode.GetTerminalByName(MessageBaseNode.ReferenceOutTermName);
            var messageInTerm = messageSendNode.GetTerminalByName(MessageInTermName);

            // An unconnected reference or message is reported, but propagation still goes on and
            // assigns types.
            SemanticAnalysisTools.TestRequiredTerminalConnected(referenceInTerm);
            SemanticAnalysisTools.TestRequiredTerminalConnected(messageInTerm);

            // Reading the reference type is only meaningful after the wired type is pulled in.
            SemanticAnalysisTools.PullInputType(referenceInTerm);
            var referenceType = referenceInTerm.DataType;

            var hasSendPermision = HasSendPermision(referenceType);

            // For a generic endpoint that may send, the message type comes from the endpoint's
            // element type, not from the message wire.
            if (hasSendPermision && MessageInterfaces.IsMessageEndpointGeneric(referenceType))
            {
                //Infer from endpoint type
                messageInTerm.DataType = referenceType.GetReferenceElementType();
            }
            else
            {
                // Otherwise the message keeps its wired type if it is a supported message
                // primitive type, else it falls back to the element type.
                DataCommsNodeHelper.PullInputTypeOrSetDefaultIfWrongTypeOrNotConnected(messageInTerm,
                    DataTypesUtilities.IsSupportedMessagesPrimitiveType,
                    MessageBaseNode.ElementDataType);

                // An endpoint that fails the send check gets a fatal semantic error. Any other
                // non-generic reference is reset to the plain endpoint type.
                if (MessageInterfaces.IsMessageEndpoint(referenceType))
                {
                    if (!hasSendPermision)
                    {
                        //If the MessageEndpoint generic (non send generic) isn't handled above, set error
                        DfirMessageHelper.SetDfirMessage(node, MessageSeverity.Fatal, BuiltInMessageCategory.Semantic, DataCommsErrorMessage.MessageEndpointCannotSendMessage);
                        // The reference is reset so the output still gets a known endpoint type
                        // alongside the error.
                        referenceInTerm.DataType = MessageEndpointDataType;
                    }
                }
                else
                {
                    //Reset reference to non generic
                    referenceInTerm.DataType = MessageEndpointDataType;
                }
            }
            //Regardless forward reference input type through to output
            referenceOutTerm.DataType = referenceInTerm.DataType;

            return AsyncHelpers.CompletedTask;
        }
    }
}
