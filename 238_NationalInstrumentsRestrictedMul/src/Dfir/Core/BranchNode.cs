using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// Branch node DSPD adds and removes
	/// </summary>
	public class BranchNode : OneToManyNode
	{
		/// <summary>
		/// AcceptVisitor method.
		/// </summary>
		/// <param name="visitor">INodeVisitor to use. </param>
		public override void AcceptVisitor (INodeVisitor visitor)
		{
			// Visitors with DSPD extensions see a branch node. All other visitors treat it as its
			// base one-to-many node.
			var dspdVisitor = visitor as INodeVisitorDSPDExtensions;
			if (dspdVisitor != null)
			{
				dspdVisitor.VisitBranchNode(this);
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>
		/// Private, so instances are made through Create. Output count is fixed at creation and
		/// changed later only by terminal removal.
		/// </summary>
		private BranchNode(Diagram diagram, uint numOutputs)
			: base(diagram, numOutputs)
		{
			AddSupportForLayer(DefinedLayers.FPGA);
		}

		/// <summary>
		/// Create the copy method for nodes
		/// </summary>
		/// <param name="newParentNode">Node to put this into</param>
		/// <param name="copyInfo">Copy info for any elements that are referred to</param>
		/// <returns>The copied node</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			return new BranchNode( (Diagram)newParentNode, this, copyInfo);
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="newParentDiagram"></param>
		/// <param name="nodeToCopy"></param>
		/// <param name="copyInfo"></param>
		protected BranchNode( Diagram newParentDiagram, BranchNode nodeToCopy, NodeCopyInfo copyInfo)
			: base(newParentDiagram, nodeToCopy, copyInfo)
		{
		}

        /// <summary>
        /// Create a branch node
        /// </summary>
        /// <param name="diagram">Diagram to create the node in</param>
        /// <param name="numberOfOutputs">Number of outputs</param>
        /// <returns>The created BranchNode</returns>
        public static BranchNode Create(Diagram diagram, uint numberOfOutputs)
        {
            return new BranchNode(diagram, numberOfOutputs);
        }

		/// <summary>
		/// DoTypePropagation
		/// </summary>
		/// <param name="node">Node to compute from</param>
		/// <param name="typePropagationAccessor">Propagation accessor</param>
		/// <param name="cancellationToken">Compile cancellation token</param>
		/// <returns>Task for completion</returns>
		public override async Task DoTypePropagationAsync(Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
		{
			await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

			// The following lines must be after base.DoTypePropagationAsync(node, typePropagationAccessor); because we need
			// input wire branch to have its type proagated first.
			// Propagation is done as part of Compiling
			if (this.InTerm.IsConnected) // Only propagate through node if input is connected, otherwise throw errors at output
			{
				// propagate input type to outputs.
				OutputTerminals.SafeForEach(t => t.DataType = this.InTerm.ConnectedTerminal.DataType);
			}

			// Test for the connections in DataType
			OutputTerminals.SafeForEach(t => NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools.TestRequiredTerminalConnected(t));
		}

        /// <summary>
        /// Replaces a branch node with a wire node
        /// </summary>
        /// <param name="branchNode">Node to replace</param>
        public static void ReplaceBranchNodeWithWireNode(BranchNode branchNode)
        {
            // The input source is wired straight to the former outputs and the branch node is
            // removed.
            DSPDHelpers.ConnectAroundAndRemoveOneInputNode(branchNode);
        }

		/// <summary>
		/// Remove all unconnected output terminals from the node
		/// </summary>
		public void RemoveUnconnectedOutputTerminals()
		{
			var attributes = DspDiagramDfirUtilities.GetActorAttributes(DfirRoot, this);

			// Materialized first because removing terminals while enumerating OutputTerminals
			// would break enumeration. The index is looked up per terminal because each removal
			// shifts later indices.
			var unconnected = OutputTerminals.Where(t => !t.IsConnected).ToList();
			foreach (var terminal in unconnected)
			{
				RemoveTerminalAtIndex(Terminals.IndexOf(terminal));
				// Kept in step with the node so NumberOutputTerminals matches the node's real
				// outputs.
				attributes.RemoveTerminal(terminal);
			}
		}
    }
}
