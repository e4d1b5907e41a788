/*
 * Defines a diagram node that waits for a message on an endpoint and outputs it as a chosen data
 * type. Type propagation settles the element type, taking it either from a generic endpoint that
 * can receive or from the data type input, and it reports an error for endpoints that can only
 * send. Decomposition replaces the node with a blocking read primitive that works in variants. A
 * typed data type input is converted to a variant on the way in, and unless message out is
 * Variant, the received variant is converted back to that type on the way out. The reference
 * passes straight through from in to out, and an unwired timeout uses the default value.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using DfirTask = System.Threading.Tasks.Task;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.Resources;
using ContextHelp = NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.Dfir.Direction;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class MessageReceiveNode : MessageBaseNode
    {
        /// <summary>
        /// These names are also the identifiers that DecomposeAsync gives to the terminal
        /// associator, so they must match there.
        /// </summary>
        public const string TimeoutTermName = "timeout";
        public const string MessageOutTermName = "message out";
        public const string TimedOutTermName = "timed out";
        public const string DataTypeTermName = "data type";

        /// <summary>
        /// Lists four inputs and then four outputs; the element and endpoint types start out
        /// generic and are narrowed by type propagation.
        /// </summary>
        public static MessageReceiveNode Create (
            Node parentDiagram,
            IEnumerable<DfirDependency> dependencies)
        {
            IList<CommonPluginNodeTerminalInfo> termList = new List<CommonPluginNodeTerminalInfo>();

            // Inputs
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = ReferenceInTermName,
                Direction = Direction.Input,
                DataType = MessageBaseNode.MessageEndpointDataType
            });
            // Its type is either pulled from the wire or defaulted to ElementDataType when the
            // endpoint type does not already decide it.
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = DataTypeTermName,
                Direction = Direction.Input,
                DataType = MessageBaseNode.ElementDataType
            });
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = TimeoutTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Int32
            });
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = DataCommsBaseNode.ErrorInTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Error
            });

            // Outputs
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = ReferenceOutTermName,
                Direction = Direction.Output,
                DataType = MessageBaseNode.MessageEndpointDataType
            });
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = MessageOutTermName,
                Direction = Direction.Output,
                DataType = MessageBaseNode.ElementDataType
            });
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = TimedOutTermName,
                Direction = Direction.Output,
                DataType = PFTypes.Boolean
            });
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = DataCommsBaseNode.ErrorOutTermName,
                Direction = Direction.Output,
                DataType = PFTypes.Error
            });

            return new MessageReceiveNode(parentDiagram, new NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo(termList), dependencies);
        }

        public MessageReceiveNode(Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parentNode, terminalInfo, dependencies)
        { }
        public MessageReceiveNode(Node parentNode, MessageReceiveNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MessageReceiveNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Builds the read primitive, with optional variant conversions on either side, and maps
        /// the outer terminals onto it; nothing is awaited.
        /// </summary>
        public override DfirTask DecomposeAsync(Diagram diagram,
                                                DecompositionTerminalAssociator terminalAssociator,
                                                ISemanticAnalysisTargetInfo targetInfo,
                                                CompileCancellationToken cancellationToken)
        {
            var referenceInTerm = GetTerminalByName(ReferenceInTermName);

            // The blocking read is typed with the propagated reference type.
            var receivePrimitiveWrapper = ReadEndpointBlockingPrimitiveWrapper.Create(diagram, referenceInTerm.DataType);

            Terminal messageOutTerm;

            // Wire up type constant to primitive
            var dataTypeTerm = GetTerminalByName(DataTypeTermName);

            // A wired, non-Variant type first goes through a to-variant conversion, so the
            // primitive always receives a variant; for example, a wired Int32 type arrives as a
            // variant that holds an Int32.
            if(dataTypeTerm.IsConnected && dataTypeTerm.DataType != PFTypes.Variant)
            {
                var toVariantPrimitive = ToVariantPrimitive.Create(diagram);
                toVariantPrimitive.InputTerminal.DataType = dataTypeTerm.DataType;
                WiringHelpers.WireTogether(toVariantPrimitive.OutputTerminal, receivePrimitiveWrapper.DataTypeTerminal);

                // The outer data type wire now lands on the converter's input instead of on the
                // read primitive.
                terminalAssociator.AssociateTerminalByIdentifier(DataTypeTermName, toVariantPrimitive.InputTerminal);
            }
            else
            {
                // make sure unconnected x connected to a constant, as all receive ports must be connected
                DataCommsDfirExtensions.AssociateOrWireConstantWithValue(terminalAssociator, dataTypeTerm, receivePrimitiveWrapper.DataTypeTerminal, PFTypes.Variant.CreateDefaultValue(), PFTypes.Variant, diagram);
            }

            // The read primitive outputs a variant. When message out has a concrete type, a
            // variant-to-data step converts the value and also joins the error chain, so the end
            // of the chain moves to the converter.
            if(GetTerminalByName(MessageOutTermName).DataType != PFTypes.Variant)
            {
                var toDataPrimitive = VariantToDataPrimitive.Create(diagram);
                toDataPrimitive.TypeTerminal.DataType = toDataPrimitive.ValueOutTerminal.DataType = GetTerminalByName(MessageOutTermName).DataType;
                WiringHelpers.WireTogether(receivePrimitiveWrapper.DataOutTerminal, toDataPrimitive.VariantInTerminal);
                // Read errors flow into the converter, which is why the converter's error out is
                // handed to the helper as the end of the chain.
                WiringHelpers.WireTogether(receivePrimitiveWrapper.ErrorOutTerminal, toDataPrimitive.ErrorInTerminal);

                messageOutTerm = toDataPrimitive.ValueOutTerminal;

                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, receivePrimitiveWrapper.ErrorInTerminal, toDataPrimitive.ErrorOutTerminal, ContextHelp.MessageReceive_Name);
            }
            else
            {
                // When message out is Variant, the received variant is used as it is and the read
                // primitive both starts and ends the error chain.
                messageOutTerm = receivePrimitiveWrapper.DataOutTerminal;
                ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, receivePrimitiveWrapper.ErrorInTerminal, receivePrimitiveWrapper.ErrorOutTerminal, ContextHelp.MessageReceive_Name);
            }

            terminalAssociator.AssociateTerminalByIdentifier(MessageOutTermName, messageOutTerm);
            terminalAssociator.AssociateTerminalByIdentifier(MessageBaseNode.ReferenceInTermName, receivePrimitiveWrapper.RefInTerminal);
            // The outer reference out is tied directly to reference in, so the reference passes
            // through without any primitive output.
            terminalAssociator.AssociateInputWithOutputTerminalByIdentifier(ReferenceInTermName, ReferenceOutTermName);
            // An unwired timeout falls back to DefaultTimeoutValue.
            DataCommsDfirExtensions.AssociateOrWireConstantWithValue(terminalAssociator, GetTerminalByName(TimeoutTermName), receivePrimitiveWrapper.TimeoutTerminal, MessageBaseNode.DefaultTimeoutValue, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTermName, receivePrimitiveWrapper.TimedOutTerminal);

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Returns true for a receive interface and for any type that is not a send interface, so
        /// an endpoint whose direction is not specified counts as receivable; a type that is a send
        /// interface but not a receive interface returns false.
        /// </summary>
        private bool HasReceivePermision(ValriTor dataType)
        {
            return MessageInterfaces.IsMessageReceiveInterface(dataType) || !MessageInterfaces.IsMessageSendInterface(dataType); // Also allow unspecified interface - dynamically determine interface
        }

        /// <summary>
        /// Checks that a reference is wired, then settles the element type and the reference type,
        /// and finally copies both to the outputs.
        /// </summary>
        public override DfirTask DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var messageReceiveNode = (MessageReceiveNode)node;

            var messageReferenceInTerm = messageReceiveNode.GetTerminalByName(ReferenceInTermName);
            var messageReferenceOutTerm = messageReceiveNode.GetTerminalByName(ReferenceOutTermName);
            var dataOutTerm = messageReceiveNode.GetTerminalByName(MessageOutTermName);
            var dataTypeInTerm = messageReceiveNode.GetTerminalByName(DataTypeTermName);

            SemanticAnalysisTools.TestRequiredTerminalConnected(messageReferenceInTerm);
            SemanticAnalysisTools.PullInputType(messageReferenceInTerm);

            // Determine data type of endpoint.
            var messageReferenceInType = messageReferenceInTerm.DataType;
            var dataTypeCanReceive = HasReceivePermision(messageReferenceInType);
            // When the endpoint can receive and is generic, the endpoint's element type decides
            // the data type and overwrites whatever the data type input carried.
            if (dataTypeCanReceive && MessageInterfaces.IsMessageEndpointGeneric(messageReferenceInType))
            {
                // If the reference type can receive and it is a MessageEndpoint(Generic) we get the element type.
                dataTypeInTerm.DataType = messageReferenceInType.GetReferenceElementType();
            }
            else
            {
                // Pull data type term from message reference in term
                DataCommsNodeHelper.PullInputTypeOrSetDefaultIfWrongTypeOrNotConnected(dataTypeInTerm, DataTypesUtilities.IsSupportedMessagesPrimitiveType, MessageBaseNode.ElementDataType);

                // If the reference type is a MessageEndpoint we get the element type.
                if (MessageInterfaces.IsMessageEndpoint(messageReferenceInType))
                {
                    // A send-only endpoint is reported as a semantic error, and its input type is
                    // reset to the plain endpoint type.
                    if (!dataTypeCanReceive)
                    {
                        DfirMessageHelper.SetDfirMessage(node, MessageSeverity.Error, BuiltInMessageCategory.Semantic, DataCommsErrorMessage.MessageEndpointCannotReceiveMessage);
                        // Cannot Receive, set default type to MessageEndpoint
                        messageReferenceInTerm.DataType = MessageBaseNode.MessageEndpointDataType;
                    }
                }
                else
                {
                    // If the type is not a MessageEndpoint we pass on the generic messageEndpoint type
                    messageReferenceInTerm.DataType = MessageBaseNode.MessageEndpointDataType;
                }
            }

            // Message out follows the data type input and reference out follows reference in,
            // after any resets above; for example, a send-only endpoint leaves reference out with
            // the plain endpoint type.
            dataOutTerm.DataType = dataTypeInTerm.DataType;
            messageReferenceOutTerm.DataType = messageReferenceInTerm.DataType;

            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
