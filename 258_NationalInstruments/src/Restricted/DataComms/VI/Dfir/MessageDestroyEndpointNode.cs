using System;
using System.Threading.Tasks;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataComms.Resources;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataComms.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// A node representing a Message Destroy Endpoint VI
    /// </summary>
    internal class MessageDestroyEndpointNode : MessageBaseNode
    {
        //---------------------------------------------------------------------
        //                           Node Factory
        //--------------------------------------------------------------------- 
        #region Node Factory

        /// <summary>
        /// Creates a <see cref="MessageDestroyEndpointNode"/>.
        /// </summary>
        /// <param name="parentDiagram">Parent diagram node.</param>
        /// <param name="dependencies">node dependencies</param>
        /// <returns>The new node.</returns>
        public static MessageDestroyEndpointNode Create(Node parentDiagram, IEnumerable<DfirDependency> dependencies)
        {
            // Only the reference and error terminals exist. There is no reference output, because
            // the endpoint is consumed by this node.
            var terminalInfos = new List<CommonPluginNodeTerminalInfo>();
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceInTermName, Direction = Direction.Input, DataType = MessageEndpointGenericDataType
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorInTermName, Direction = Direction.Input, DataType = PFTypes.Error
            });
            terminalInfos.Add(new CommonPluginNodeTerminalInfo
            {
                Name = DataCommsBaseNode.ErrorOutTermName, Direction = Direction.Output, DataType = PFTypes.Error
            });

            return new MessageDestroyEndpointNode(
                parentDiagram,
                new PluginNodeTerminalInfo(terminalInfos),
                dependencies);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDestroyEndpointNode"/> class.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="terminalInfo">Terminals of the node.</param>
        /// <param name="dependencies">node dependencies</param>
        public MessageDestroyEndpointNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDestroyEndpointNode"/> class as a copy of another
        /// <see cref="MessageDestroyEndpointNode"/>.
        /// </summary>
        /// <param name="parentNode">Parent node.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Copy information.</param>
        public MessageDestroyEndpointNode(Node parentNode, MessageDestroyEndpointNode nodeToCopy,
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
            // The copy carries no state of its own beyond what the base class copies.
            return new MessageDestroyEndpointNode(newParentNode, this, copyInfo);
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
            var deleteEndpointNode = DeleteEndpointNode.Create(diagram);
            // Gives the delete node the exact propagated endpoint type, not the generic one
            // declared on the terminal. This step depends on type propagation having run first.
            deleteEndpointNode.RefIn.DataType = GetTerminalByName(ReferenceInTermName).DataType;

            // Inputs are bound by name so the caller's wires land on the delete node. The delete
            // node's error output is passed to the script-error helper below instead of being
            // associated here.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTermName, deleteEndpointNode.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(DataCommsBaseNode.ErrorInTermName, deleteEndpointNode.ErrorIn);

            // Add the 'Send Script Error' VI
            ScriptErrorSourceGenerationHelper(
                diagram,
                terminalAssociator,
                deleteEndpointNode.ErrorIn,
                deleteEndpointNode.ErrorOut,
                ContextHelp_resources.MessageDestroyEndpoint_Name);

            // Decomposition is synchronous, so a completed task is returned.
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
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The node passed in may be a copy, so its terminals are used rather than this
            // instance's.
            var thisNode = (MessageDestroyEndpointNode)node;
            var refInTerm = thisNode.GetTerminalByName(ReferenceInTermName);

            // Test to make sure that we have required terminals connected
            SemanticAnalysisTools.TestRequiredTerminalConnected(refInTerm);
            // The input type is pulled before the check, so the check sees the upstream type.
            SemanticAnalysisTools.PullInputType(refInTerm);

            // Fallback to the generic endpoint type, so a non-endpoint input still leaves the
            // terminal with an endpoint type.
            if (!MessageInterfaces.IsMessageEndpoint(refInTerm.DataType))
            {
                // This is error case, we expect someone (compiler?) to have already propagated
                // this type, due to usage in DecomposeAsync or give an error just like it fails here.
                refInTerm.DataType = MessageEndpointGenericDataType;
            }

            // There is no output reference to type, so propagation finishes once the input is
            // settled.
            return AsyncHelpers.CompletedTask;
        }

        #endregion
    }
}
