/*
 * Defines a diagram node that links a message endpoint to a named service. Its terminals match
 * those of the endpoint link node, except that a service name string takes the place of the
 * linkee. Decomposition builds two primitives: an endpoint set-property step that sets the
 * endpoint's linking-type property to true, followed by a LinkEndpointNode that performs the link
 * using the service name. Both primitives read the incoming reference through one branched wire.
 * The error wire from the first primitive into the second makes the property step run first. Type
 * propagation checks the wires and settles the reference and scope types that decomposition later
 * reads.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using DfirTask = System.Threading.Tasks.Task;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.Resources;
using ContextHelp = NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class MessageLinkToServiceNode : MessageBaseNode
    {
        /// <summary>
        /// These names are also the identifiers that DecomposeAsync gives to the terminal
        /// associator, so each one must match in both places.
        /// </summary>
        public const string ServiceNameInTermName = "service name";
        public const string TimeoutTermName = "timeout";
        public const string ScopeTermName = "scope";
        public const string TimedOutTermName = "timed out";

        /// <summary>
        /// Lists five inputs and then three outputs; these are starting types, and type propagation
        /// replaces the reference out and scope types.
        /// </summary>
        public static MessageLinkToServiceNode Create (
            Node parentDiagram,
            IEnumerable<DfirDependency> dependencies)
        {
            IList<CommonPluginNodeTerminalInfo> termList = new List<CommonPluginNodeTerminalInfo>();

            // Inputs
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = ReferenceInTermName,
                Direction = Direction.Input,
                DataType = MessageBaseNode.MessageEndpointGenericDataType
            });
            // The service name is a plain string, and it becomes the value that reaches the link
            // primitive's OtherRefIn.
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = ServiceNameInTermName,
                Direction = Direction.Input,
                DataType = PFTypes.String
            });
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = TimeoutTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Int32
            });
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = ScopeTermName,
                Direction = Direction.Input,
                DataType = PFTypes.UInt16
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
                DataType = PFTypes.String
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

            return new MessageLinkToServiceNode(parentDiagram, new NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo(termList), dependencies);
        }

        public MessageLinkToServiceNode(Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parentNode, terminalInfo, dependencies)
        { }
        public MessageLinkToServiceNode(Node parentNode, MessageLinkToServiceNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }

        /// <summary>
        /// Copying goes through the copy constructor, so the copy is still a
        /// MessageLinkToServiceNode.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MessageLinkToServiceNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Builds the set-property primitive and the link primitive, wires them together and maps
        /// the outer terminals onto them; nothing is awaited.
        /// </summary>
        public override DfirTask DecomposeAsync(Diagram diagram,
                                                DecompositionTerminalAssociator terminalAssociator,
                                                ISemanticAnalysisTargetInfo targetInfo,
                                                CompileCancellationToken cancellationToken)
        {
            var referenceInTerm = GetTerminalByName(ReferenceInTermName);

            // SetBoolean selects the boolean case of the property setter, and the wrapper is typed
            // with the propagated reference type.
            var setPropertyWrapper = EndpointSetPropertyPrimitiveWrapper.Create(diagram, EndpointSetPropertyCase.SetBoolean, referenceInTerm.DataType);

            // The property name, the true value and the usage value 1 are all constants, so none
            // of them can be chosen from outside the node.
            WiringHelpers.WireTogether(Constant.Create(diagram, DataCommsConstants.LinkingTypeEndpointPropertyName).OutputTerminal, setPropertyWrapper.PropertyNameInTerm);
            WiringHelpers.WireTogether(Constant.Create(diagram, true).OutputTerminal, setPropertyWrapper.ValueInTerm);
            WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)1).OutputTerminal, setPropertyWrapper.PropertyUsageTerm);
            // The outer error in enters at the property setter, which starts the error chain.
            terminalAssociator.AssociateTerminalByIdentifier(DataCommsBaseNode.ErrorInTermName, setPropertyWrapper.ErrorInTerm);

            var linkEndpointNode = LinkEndpointNode.Create(diagram);
            // RefIn and RefOut share the reference type, so reference out carries the type that
            // came in.
            linkEndpointNode.RefIn.DataType = linkEndpointNode.RefOut.DataType = referenceInTerm.DataType;
            linkEndpointNode.OtherRefIn.DataType = linkEndpointNode.OtherRefOut.DataType = GetTerminalByName(ServiceNameInTermName).DataType;


            // Chaining the setter's error out into the link's error in makes the link wait for the
            // setter and passes any setter error on to the link.
            WiringHelpers.WireTogether(setPropertyWrapper.ErrorOutTerm, linkEndpointNode.ErrorIn);

            // The wire starts out attached to the setter's RefIn and gets two more branches. One
            // branch feeds the link's RefIn. The other is turned into an input that receives the
            // outer reference. This way one incoming reference fans out to both primitives.
            var defaultFalseWire = Wire.Create(diagram, new Terminal[] { setPropertyWrapper.RefInTerm });
            var defaultFalseSource = defaultFalseWire.CreateBranch();
            var defaultFalseDestination = defaultFalseWire.CreateBranch();
            defaultFalseDestination.Direction = Direction.Input;
            // Every terminal on this wire is given the reference type, so both consumers agree
            // with the outer terminal.
            defaultFalseWire.SetAllDataTypes(referenceInTerm.DataType);

            WiringHelpers.WireTogether(defaultFalseSource, linkEndpointNode.RefIn);

            // The outer reference in lands on the wire's input branch, not on a primitive
            // terminal.
            terminalAssociator.AssociateTerminalByIdentifier(MessageBaseNode.ReferenceInTermName, defaultFalseDestination);
            terminalAssociator.AssociateTerminalByIdentifier(MessageBaseNode.ReferenceOutTermName, linkEndpointNode.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(ServiceNameInTermName, linkEndpointNode.OtherRefIn);
            // As in the endpoint link, CancelOnTimeout is fixed to true, and an unwired timeout or
            // scope falls back to DefaultTimeoutValue or 0.
            WiringHelpers.WireTogether(Constant.Create(diagram, true).OutputTerminal, linkEndpointNode.CancelOnTimeout);
            DataCommsDfirExtensions.AssociateOrWireConstantWithValue(terminalAssociator, GetTerminalByName(TimeoutTermName), linkEndpointNode.Timeout, MessageBaseNode.DefaultTimeoutValue, diagram);
            DataCommsDfirExtensions.AssociateOrWireConstantWithValue(terminalAssociator, GetTerminalByName(ScopeTermName), linkEndpointNode.Scope, (ushort)0, diagram);
            // Only the link primitive reports a timeout, so timed out comes from it alone.
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTermName, linkEndpointNode.TimedOut);

            // Error source scripting is given the set-property error in and the link error out,
            // which are the start and end of the error chain.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, setPropertyWrapper.ErrorInTerm, linkEndpointNode.ErrorOut, ContextHelp.MessageLinkToService_Name);

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Checks the required and recommended wires, then sets the reference and scope types.
        /// </summary>
        public override async DfirTask DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var mLinkToServiceNode = (MessageLinkToServiceNode)node;

            var referenceInTerm = mLinkToServiceNode.GetTerminalByName(ReferenceInTermName);
            var serviceNameInTerm = mLinkToServiceNode.GetTerminalByName(ServiceNameInTermName);
            var referenceOutTerm = mLinkToServiceNode.GetTerminalByName(ReferenceOutTermName);
            var scopeTerm = mLinkToServiceNode.GetTerminalByName(ScopeTermName);
            var errorIn = mLinkToServiceNode.GetTerminalByName(DataCommsBaseNode.ErrorInTermName);

            SemanticAnalysisTools.TestRequiredTerminalConnected(referenceInTerm);
            SemanticAnalysisTools.PullInputType(referenceInTerm);
            // The service name is checked as a required wire, but its type is neither pulled nor
            // changed here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(serviceNameInTerm);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(scopeTerm);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(errorIn);

            // Scope always takes the parent diagram's scope type.
            scopeTerm.DataType = await DataTypesUtilities.GetScopeDataTypeAsync(node.ParentDiagram);

            var refType = referenceInTerm.DataType;

            // A reference type that is not a message endpoint is replaced on the input with the
            // generic endpoint type, and the output gets the same type.
            if(!MessageInterfaces.IsMessageEndpoint(refType))
            {
                refType = MessageEndpointGenericDataType; // allow dynamic Dispatch
                referenceInTerm.DataType = refType;
            }

            // Reference out mirrors the resolved type, which replaces the String given in Create.
            referenceOutTerm.DataType = refType;
        }
    }
}
