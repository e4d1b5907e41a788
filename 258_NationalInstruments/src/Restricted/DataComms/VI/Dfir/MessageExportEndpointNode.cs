using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataComms.Resources;
using System.Collections.Generic;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// A node representing a Message PublishEndpoint VI
    /// </summary>
    internal class MessageExportEndpointNode : MessageBaseNode
    {
        //---------------------------------------------------------------------
        //                           Node Factory
        //--------------------------------------------------------------------- 
        #region Node Factory

        /// <summary>
        /// Name of the Name Terminal
        /// </summary>
        public const string NameTermName = "Name";

        /// <summary>
        /// Name of the Scope Terminal
        /// </summary>
        public const string ScopeTermName = "Scope";

        /// <summary>
        /// Creates a <see cref="MessageExportEndpointNode"/>.
        /// </summary>
        /// <param name="parentDiagram">Parent diagram node.</param>
        /// <param name="dependencies">node dependencies</param>
        /// <returns>The new node.</returns>
        public static MessageExportEndpointNode Create(Node parentDiagram, IEnumerable<DfirDependency> dependencies)
        {
            // Terminal names are the keys used by decomposition and propagation to find these
            // terminals. The reference types are generic placeholders that propagation narrows.
            var terminalInfos = new List<CommonPluginNodeTerminalInfo>();
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceInTermName, Direction = Direction.Input, DataType = MessageEndpointGenericDataType
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = NameTermName, Direction = Direction.Input, DataType = PFTypes.String
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ScopeTermName, Direction = Direction.Input, DataType = PFTypes.UInt16
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorInTermName, Direction = Direction.Input, DataType = PFTypes.Error
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceOutTermName, Direction = Direction.Output, DataType = MessageEndpointGenericDataType
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorOutTermName, Direction = Direction.Output, DataType = PFTypes.Error
            });

            return new MessageExportEndpointNode(
                parentDiagram,
                new PluginNodeTerminalInfo(terminalInfos),
                dependencies);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageExportEndpointNode"/> class.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="terminalInfo">Terminals of the node.</param>
        /// <param name="dependencies">node dependencies</param>
        public MessageExportEndpointNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageExportEndpointNode"/> class as a copy of another
        /// <see cref="MessageExportEndpointNode"/>.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Copy information.</param>
        public MessageExportEndpointNode(Node parentNode, MessageExportEndpointNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copy this node object (but not the terminals)
        /// </summary>
        /// <param name="newParentNode">new parent node for the copy</param>
        /// <param name="copyInfo">copy information</param>
        /// <returns>A copy of this node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new MessageExportEndpointNode(newParentNode, this, copyInfo);
        }

        #endregion
        //---------------------------------------------------------------------
        //                           Decomposition
        //---------------------------------------------------------------------
        #region Decomposition

        /// <summary>
        /// Performs decomposition on a DFIR node by decomposing the node into different DFIR nodes.
        /// The terminalAssociator is used to associate terminals between the current node and the newly
        /// created DFIR nodes in a reversible way
        /// </summary>
        /// <param name="diagram">Diagram containing this node.</param>
        /// <param name="terminalAssociator">Terminal association retainer that holds terminal mappings between new and old nodes.</param>
        ///  <param name="targetInfo">Build targets attached to the original node.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            var publishEndpointNode = PublishEndpointNode.Create(diagram);
            var refIn = GetTerminalByName(ReferenceInTermName);
            // Both sides of the publish node take the input type, because the endpoint reference
            // passes through unchanged.
            publishEndpointNode.RefIn.DataType = publishEndpointNode.RefOut.DataType = refIn.DataType;

            terminalAssociator.AssociateTerminalByIdentifier(DataCommsBaseNode.ErrorInTermName, publishEndpointNode.ErrorIn);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTermName, publishEndpointNode.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTermName, publishEndpointNode.RefOut);
            terminalAssociator.AssociateTerminalByIdentifier(NameTermName, publishEndpointNode.NameTerm);
            // The Scope terminal may be unwired, since it is only recommended. The fallback
            // (ushort)0 matches the UInt16 type declared for Scope.
            DataCommsDfirExtensions.AssociateOrWireConstantWithValue(
                terminalAssociator,
                GetTerminalByName(ScopeTermName),
                publishEndpointNode.ScopeTerm,
                (ushort)0,
                diagram);
            // Remote writes are always disabled, because this node has no terminal to enable them.
            WiringHelpers.WireTogether(
                Constant.Create(diagram, false).OutputTerminal,
                publishEndpointNode.AllowRemoteWritesTerm);

            // Add the 'Send Script Error' VI
            ScriptErrorSourceGenerationHelper(
                diagram,
                terminalAssociator,
                publishEndpointNode.ErrorIn,
                publishEndpointNode.ErrorOut,
                ContextHelp_resources.MessageExportEndpoint_Name);

            // All decomposition work is synchronous, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        #endregion
        //---------------------------------------------------------------------
        //                      Type Propagation
        //-------------------------------------------------------------------- 
        #region Type Propagation

        /// <summary>
        /// Performs the core type propagation for this node.
        /// This method may call ITypePropagationAccessor.Propagate...() methods to propagate the types of
        /// a node's terminals. This must be performed by the node itself according to whatever rules are
        /// necessary to make type propagation succeed. This method is not responsible for traversing through neighbors.
        /// </summary>
        /// <param name="node">The node to propagate - allows this static code to be used to propagate a copied node.</param>
        /// <param name="typePropagationAccessor">Accessor used to request propagations on the terminals.</param>
        /// <param name="cancellationToken">Cancellation token</param>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Terminals are read from the node passed in, which may be a copy, rather than from
            // this instance.
            var thisNode = (MessageExportEndpointNode)node;
            var refInTerm = thisNode.GetTerminalByName(ReferenceInTermName);
            var refOutTerm = thisNode.GetTerminalByName(ReferenceOutTermName);
            var nameTerm = thisNode.GetTerminalByName(NameTermName);
            var scopeTerm = thisNode.GetTerminalByName(ScopeTermName);
            var errorInTerm = thisNode.GetTerminalByName(DataCommsBaseNode.ErrorInTermName);

            // Test to make sure that we have required terminals connected
            SemanticAnalysisTools.TestRequiredTerminalConnected(refInTerm);
            // The input type is pulled before it is checked and copied to the output.
            SemanticAnalysisTools.PullInputType(refInTerm);
            // Name is required, while Scope and error in are only recommended, so leaving either
            // of them unwired is not treated as an error.
            SemanticAnalysisTools.TestRequiredTerminalConnected(nameTerm);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(scopeTerm);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(errorInTerm);

            // The Scope terminal type is replaced by the parent diagram's scope type, overriding
            // the UInt16 declared at creation. This is the only awaited step and the reason this
            // method is async.
            scopeTerm.DataType = await node.ParentDiagram.GetScopeDataTypeAsync();

            // Fallback to the generic endpoint type, so the output copy below always receives an
            // endpoint type.
            if (!MessageInterfaces.IsMessageEndpoint(refInTerm.DataType))
            {
                // This is error case, we expect someone (compiler?) to have already propagated
                // this type, due to usage in DecomposeAsync or give an error just like it fails here.
                refInTerm.DataType = MessageEndpointGenericDataType;
            }

            // The output always mirrors the input, including after the fallback above, so the
            // output never stays generic when the input was narrowed.
            refOutTerm.DataType = refInTerm.DataType;
        }

        #endregion
    }
}
