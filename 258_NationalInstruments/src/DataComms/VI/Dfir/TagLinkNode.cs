/*
 * Models a tag link node that joins a tag reference with a proxy endpoint and reports whether the
 * link timed out. Create assembles the terminal list, adding a scope terminal only when Advanced
 * code readiness is allowed. DoTypePropagationAsync checks required wiring and settles the
 * reference types, and DecomposeAsync lowers the node to one LinkEndpointNode, mapping outer
 * terminals onto it and supplying constants for inputs with defaults. All three methods repeat the
 * readiness check and must agree for a given node, because the later two look the scope terminal
 * up by name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.DataComms.VI.Dfir
{
    public class TagLinkNode : TagBaseNode
    {
        /// <summary>
        /// Terminal names are the keys for GetTerminalByName and for terminal association during
        /// decomposition, so each must stay unique on the node.
        /// </summary>
        public const string ProxyInTerminalName = "proxy in";
        public const string ProxyOutTerminalName = "proxy out";
        public const string TimeoutTerminalName = "timeout";
        public const string ScopeTerminalName = "scope";
        public const string TimedOutTerminalName = "timed out";
        /// <summary>
        /// Handed to the timeout helper in DecomposeAsync as the value for the endpoint's Timeout
        /// input.
        /// </summary>
        public const int TimeoutDefaultValue = 10000;

        /// <summary>
        /// The input terminal for the proxy endpoint
        /// </summary>
        public Terminal ProxyInTerminal => GetTerminalByName(ProxyInTerminalName);

        /// <summary>
        /// The output terminal for the proxy endpoint
        /// </summary>
        public Terminal ProxyOutTerminal => GetTerminalByName(ProxyOutTerminalName);

        /// <summary>
        /// The input terminal for scope
        /// </summary>
        public Terminal ScopeTerminal => GetTerminalByName(ScopeTerminalName);

        /// <summary>
        /// The input terminal for timeout
        /// </summary>
        public Terminal TimeoutTerminal => GetTerminalByName(TimeoutTerminalName);

        /// <summary>
        /// The output terminal for timed out
        /// </summary>
        public Terminal TimedOutTerminal => GetTerminalByName(TimedOutTerminalName);

        /// <summary>
        /// Factory method to build a new LinkNode
        /// </summary>
        /// <param name="parentDiagram">Parent diagram in which to place this node</param>
        /// <param name="signatureDependencies">The signature dependencies for this node</param>
        /// <returns>A newly built LinkNode</returns>
        public static TagLinkNode Create(Node parentDiagram, IEnumerable<SignatureDependency> signatureDependencies)
        {
            // Entries marked Direction.Output are the in terminals and Direction.Input the out
            // terminals; terminals are read back by name, not index, because the optional scope
            // entry shifts later positions: with scope, error in is fifth, without it fourth.
            var terminals = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo{Name = TagBaseNode.ReferenceInTerminalName, Direction = Direction.Output, DataType = PFTypes.String},
                new CommonPluginNodeTerminalInfo {Name = ProxyInTerminalName, Direction = Direction.Output, DataType = TagReferenceGenericDataType},
                new CommonPluginNodeTerminalInfo {Name = TimeoutTerminalName, Direction = Direction.Output, DataType = PFTypes.Int32},
            };
            // Scope is offered only under Advanced readiness; otherwise DecomposeAsync wires a
            // fixed scope of 0 itself.
            if (CodeReadinessSupport.AllowReadiness(NationalInstruments.Core.CodeReadiness.Advanced))
            {
                terminals.Add(new CommonPluginNodeTerminalInfo { Name = ScopeTerminalName, Direction = Direction.Output, DataType = PFTypes.UInt16 });
            }
            terminals.Add(new CommonPluginNodeTerminalInfo { Name = DataCommsBaseNode.ErrorInTermName, Direction = Direction.Output, DataType = PFTypes.Error });
            // Declared String like reference in; DoTypePropagationAsync later sets it to whatever
            // type reference in settles on.
            terminals.Add(new CommonPluginNodeTerminalInfo { Name = TagBaseNode.ReferenceOutTerminalName, Direction = Direction.Input, DataType = PFTypes.String });
            terminals.Add(new CommonPluginNodeTerminalInfo { Name = ProxyOutTerminalName, Direction = Direction.Input, DataType = TagReferenceGenericDataType });
            terminals.Add(new CommonPluginNodeTerminalInfo { Name = TimedOutTerminalName, Direction = Direction.Input, DataType = PFTypes.Boolean });
            terminals.Add(new CommonPluginNodeTerminalInfo { Name = DataCommsBaseNode.ErrorOutTermName, Direction = Direction.Input, DataType = PFTypes.Error });
            return new TagLinkNode(parentDiagram, new PluginNodeTerminalInfo(terminals), signatureDependencies);
        }

        /// <summary>
        /// Constructor from terminal information and dependencies
        /// </summary>
        public TagLinkNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies) : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Constructor for CopyNodeInto
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about the node copy.</param>
        public TagLinkNode(Node parentNode, TagLinkNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        
        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Uses the copy constructor, which adds no terminals of its own, so a copy keeps the
            // source node's terminal set, scope included or not.
            return new TagLinkNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The whole node becomes one LinkEndpointNode: its reference pair carries the tag
            // reference and its Other pair the proxy.
            var linkInterface = LinkEndpointNode.Create(diagram);
            // Chained assignment gives the endpoint's in and out the same type, taken from the
            // outer reference in, so a String reference in makes both endpoint terminals String.
            linkInterface.RefIn.DataType = linkInterface.RefOut.DataType = GetTerminalByName(ReferenceInTerminalName).DataType;
            linkInterface.OtherRefIn.DataType = linkInterface.OtherRefOut.DataType = GetTerminalByName(ProxyInTerminalName).DataType;
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, linkInterface.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, linkInterface.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(ProxyInTerminalName, linkInterface.OtherRefIn);
            terminalAssociator.AssociateTerminalByIdentifier(ProxyOutTerminalName, linkInterface.OtherRefOut);
            // Cancel-on-timeout is fixed to true; the node exposes no terminal to change it.
            WiringHelpers.WireTogether(Constant.Create(diagram, true).OutputTerminal, linkInterface.CancelOnTimeout);
            DataCommsDfirExtensions.AssociateOrWireConstantWithValue(terminalAssociator, GetTerminalByName(TimeoutTerminalName), linkInterface.Timeout, TimeoutDefaultValue, diagram);
            if (CodeReadinessSupport.AllowReadiness(NationalInstruments.Core.CodeReadiness.Advanced))
            {
                // The cast keeps the default a ushort to match the UInt16 scope terminal; without
                // it the literal 0 would be passed as an int.
                DataCommsDfirExtensions.AssociateOrWireConstantWithValue(terminalAssociator, GetTerminalByName(ScopeTerminalName), linkInterface.Scope, (ushort)0, diagram);
            }
            else
            {
                // With no scope terminal there is nothing to associate, so the endpoint's scope is
                // always 0.
                WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)0).OutputTerminal, linkInterface.Scope);
            }
            terminalAssociator.AssociateTerminalByIdentifier(TimedOutTerminalName, linkInterface.TimedOut);
            // Error in and out are handed to the base helper together with the endpoint's error
            // terminals and the TagLink name resource.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, linkInterface.ErrorIn, linkInterface.ErrorOut, ContextHelp_resources.TagLink_Name);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The cast expects the propagated node to be a TagLinkNode and throws
            // InvalidCastException otherwise; all lookups below go through that node, not this
            // instance.
            var tagNode = (TagLinkNode)node;
            var tagRefInTerm = tagNode.GetTerminalByName(ReferenceInTerminalName);
            var proxyRefInTerm = tagNode.GetTerminalByName(ProxyInTerminalName);
            var tagRefOutTerm = tagNode.GetTerminalByName(ReferenceOutTerminalName);
            var proxyRefOutTerm = tagNode.GetTerminalByName(ProxyOutTerminalName);
            //Test to ensure that each of the required terminals are wired.
            SemanticAnalysisTools.TestRequiredTerminalConnected(tagRefInTerm);
            // Each required terminal is checked for wiring and then given its input type, which
            // the fallback checks below read.
            SemanticAnalysisTools.PullInputType(tagRefInTerm);
            SemanticAnalysisTools.TestRequiredTerminalConnected(proxyRefInTerm);
            SemanticAnalysisTools.PullInputType(proxyRefInTerm);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(tagNode.TimeoutTerminal);
            if (CodeReadinessSupport.AllowReadiness(NationalInstruments.Core.CodeReadiness.Advanced))
            {
                SemanticAnalysisTools.TestRecommendedTerminalConnected(tagNode.ScopeTerminal);
                var scopeTerminal = tagNode.GetTerminalByName(ScopeTerminalName);
                // The scope type comes from the parent diagram, replacing the UInt16 declared in
                // Create; this await is the method's only asynchronous step.
                var scopeDataType = await node.ParentDiagram.GetScopeDataTypeAsync();
                scopeTerminal.DataType = scopeDataType;
            }
            //Do the type propagation
            var tagRefInType = tagRefInTerm.DataType;
            // A reference in that is neither a tag endpoint nor a string is reset to String, so a
            // wired numeric makes both reference terminals String, while a string or endpoint type
            // is copied to reference out unchanged.
            if (!(tagRefInType.IsTagEndpoint() || tagRefInType.IsString()))
            {
                tagRefInType = PFTypes.String;
                tagRefInTerm.DataType = tagRefInType;
            }
            tagRefOutTerm.DataType = tagRefInType;
            var proxyRefInType = proxyRefInTerm.DataType;
            // The proxy pair follows the same rule but falls back to TagReferenceGenericDataType,
            // the type Create gave both proxy terminals.
            if (!(proxyRefInType.IsTagEndpoint() || proxyRefInType.IsString()))
            {
                proxyRefInType = TagReferenceGenericDataType;
                proxyRefInTerm.DataType = proxyRefInType;
            }
            proxyRefOutTerm.DataType = proxyRefInType;
        }
    }
}
