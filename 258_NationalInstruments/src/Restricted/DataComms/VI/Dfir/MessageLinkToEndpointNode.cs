/*
 * Defines a diagram node that links one message endpoint to another, where the second endpoint is
 * given either as an endpoint reference or as a string such as a URL. Create lays out five inputs
 * and three outputs. DoTypePropagationAsync checks the required wires and settles the linker,
 * linkee and scope types. DecomposeAsync then replaces the node with a single LinkEndpointNode
 * primitive, copies the types left on this node's terminals onto that primitive, and maps each
 * outer terminal onto it. Unwired timeout and scope inputs are filled from default values during
 * decomposition.
 */
using System;
using System.Collections.Generic;

using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using DfirTask = System.Threading.Tasks.Task;

using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.VI.Dfir;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.Resources;
using ContextHelp = NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class MessageLinkToEndpointNode : MessageBaseNode
    {
        /// <summary>
        /// Each name is used twice: Create gives it to a terminal, and DecomposeAsync looks the
        /// terminal up by it and passes it to the terminal associator, so both uses must stay
        /// identical.
        /// </summary>
        public const string LinkeeInTermName = "message endpoint ref/url";
        public const string TimeoutTermName = "timeout";
        public const string ScopeTermName = "scope";
        public const string TimedOutTermName = "timed out";

        /// <summary>
        /// Builds the terminal list with inputs first and then outputs; the types given here are
        /// starting types that DoTypePropagationAsync may replace.
        /// </summary>
        public static MessageLinkToEndpointNode Create (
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
            // Declared as String, but type propagation keeps an endpoint type here if one is
            // wired, so the linkee can be either kind.
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = LinkeeInTermName,
                Direction = Direction.Input,
                DataType = PFTypes.String
            });
            termList.Add(new CommonPluginNodeTerminalInfo()
            {
                Name = TimeoutTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Int32
            });
            // UInt16 is only a starting type; type propagation overwrites it with the parent
            // diagram's scope type.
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

            return new MessageLinkToEndpointNode(parentDiagram, new NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo(termList), dependencies);
        }

        public MessageLinkToEndpointNode(Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parentNode, terminalInfo, dependencies)
        { }
        /// <summary>
        /// Copy constructor used by CopyNodeInto; it passes the source node and the copy info on to
        /// the base constructor.
        /// </summary>
        public MessageLinkToEndpointNode(Node parentNode, MessageLinkToEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MessageLinkToEndpointNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Swaps this node for a LinkEndpointNode in the given diagram and maps the outer terminals
        /// onto it; nothing is awaited, so it returns a completed task.
        /// </summary>
        public override DfirTask DecomposeAsync(Diagram diagram,
                                                DecompositionTerminalAssociator terminalAssociator,
                                                ISemanticAnalysisTargetInfo targetInfo,
                                                CompileCancellationToken cancellationToken)
        {
            var linkEndpointNode = LinkEndpointNode.Create(diagram);
            // The chained assignment gives RefIn and RefOut the same type, the linker type settled
            // during type propagation, so the reference leaves with the type it came in with.
            linkEndpointNode.RefIn.DataType = linkEndpointNode.RefOut.DataType = GetTerminalByName(ReferenceInTermName).DataType;
            // OtherRefIn takes the linkee type as propagated, which is either an endpoint type or
            // String.
            linkEndpointNode.OtherRefIn.DataType = linkEndpointNode.OtherRefOut.DataType = GetTerminalByName(LinkeeInTermName).DataType;

            terminalAssociator.AssociateTerminalByIdentifier(MessageBaseNode.ErrorInTermName, linkEndpointNode.ErrorIn);
            terminalAssociator.AssociateTerminalByIdentifier(MessageBaseNode.ReferenceInTermName, linkEndpointNode.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(MessageBaseNode.ReferenceOutTermName, linkEndpointNode.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(LinkeeInTermName, linkEndpointNode.OtherRefIn);
            // CancelOnTimeout has no outer terminal and is always wired to a true constant.
            WiringHelpers.WireTogether(Constant.Create(diagram, true).OutputTerminal, linkEndpointNode.CancelOnTimeout);
            // An unwired timeout gets a constant of DefaultTimeoutValue, and a wired one is
            // associated with the primitive's Timeout.
            DataCommsDfirExtensions.AssociateOrWireConstantWithValue(terminalAssociator, GetTerminalByName(TimeoutTermName), linkEndpointNode.Timeout, MessageBaseNode.DefaultTimeoutValue, diagram);
            // Scope follows the same pattern, with 0 as the value when nothing is wired.
            DataCommsDfirExtensions.AssociateOrWireConstantWithValue(terminalAssociator, GetTerminalByName(ScopeTermName), linkEndpointNode.Scope, (ushort)0, diagram);
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTermName, linkEndpointNode.TimedOut);

            // The primitive's error in and error out are the two ends of the error chain that go
            // to the error source helper, together with this node's display name.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, linkEndpointNode.ErrorIn, linkEndpointNode.ErrorOut, ContextHelp.MessageLinkToEndpoint_Name);

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Runs the semantic checks and sets the terminal types; the only await is for the
        /// diagram's scope type.
        /// </summary>
        public override async DfirTask DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var mLinkToEndpointNode = (MessageLinkToEndpointNode)node;

            var linkerRefInTerm = mLinkToEndpointNode.GetTerminalByName(ReferenceInTermName);
            var linkeeRefInTerm = mLinkToEndpointNode.GetTerminalByName(LinkeeInTermName);
            var linkerRefOutTerm = mLinkToEndpointNode.GetTerminalByName(ReferenceOutTermName);
            var scopeTerm = mLinkToEndpointNode.GetTerminalByName(ScopeTermName);
            var errorIn = mLinkToEndpointNode.GetTerminalByName(DataCommsBaseNode.ErrorInTermName);

            // Reference in and linkee are required and pull their wired types, while scope and
            // error in are only recommended, so leaving those two unwired is allowed.
            SemanticAnalysisTools.TestRequiredTerminalConnected(linkerRefInTerm);
            SemanticAnalysisTools.PullInputType(linkerRefInTerm);
            SemanticAnalysisTools.TestRequiredTerminalConnected(linkeeRefInTerm);
            SemanticAnalysisTools.PullInputType(linkeeRefInTerm);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(scopeTerm);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(errorIn);

            // Scope always takes the parent diagram's scope type, whatever type is wired or
            // declared.
            scopeTerm.DataType = await DataTypesUtilities.GetScopeDataTypeAsync(node.ParentDiagram);

            var linkerRefType = linkerRefInTerm.DataType;

            // A wired type that is not a message endpoint is replaced with the generic endpoint
            // type, and the input terminal is reset to that type as well.
            if (!MessageInterfaces.IsMessageEndpoint(linkerRefType))
            {
                linkerRefType = MessageEndpointGenericDataType; // allow dynamic Dispatch
                linkerRefInTerm.DataType = linkerRefType;
            }

            // Reference out always mirrors the resolved linker type, which replaces the String
            // declared in Create.
            linkerRefOutTerm.DataType = linkerRefType;

            var linkeeRefType = linkeeRefInTerm.DataType;

            // Endpoint and string types stay as wired; any other type, for example an Int32, turns
            // the terminal's type into String.
            if (!MessageInterfaces.IsMessageEndpoint(linkeeRefType) && !linkeeRefType.IsString()) // allow string (note isString includes string formats and urls)
            {
                linkeeRefInTerm.DataType = PFTypes.String;
            }
        }
    }

}
