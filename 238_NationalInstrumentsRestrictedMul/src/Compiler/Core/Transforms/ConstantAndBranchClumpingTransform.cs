/*
 * Groups each constant, and each branch node, with the node it feeds or is fed by, then wraps each
 * group in a new simple clump node. Execute first drops unwired input terminals from actor
 * attributes. It then fills _nodesToClump through RecordClumpInfo, keyed by the primary node.
 * Finally CreateActualClumps builds one clump per key, with FindTerminalOrder working out the
 * boundary terminal order that is handed to PutNodesIntoClump. Both dictionaries are rebuilt on
 * every Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
  /// <summary>
  /// Combines constant and branch nodes with other nodes
  /// </summary>
	public class ConstantAndBranchClumpingTransform : IDfirTransform
  {
		/// <summary>
		/// Maps a primary node to the constants, branch nodes and wires folded into its clump; a
		/// primary node fed by several constants still gets one entry and one clump.
		/// </summary>
		private Dictionary<Node, List<Node>> _nodesToClump;
		/// <summary>
		/// Per primary node, the ordered boundary terminals for PutNodesIntoClump; filled only by
		/// FindTerminalOrder.
		/// </summary>
		private Dictionary<Node, List<Terminal>> _clumpInnerTerminalOrder;

    /// <summary>
    /// Executes the transform.
    /// </summary>
    /// <param name="dfirRoot">The DFIR root object containing the data structures that the transform
    /// will analyze or modify.</param>
    /// <param name="cancellationToken"><see cref="CompileCancellationToken"/> that signals when a compile or transform
    /// should be cancelled.</param>
    public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
    {
      if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
      {
        return;
      }
      DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "Source DFIR Before ConstantAndBranchClumpingTransform");
			
			// remove these unwired input terminals since they're violating simple clump assumptions
			foreach (var term in dfirRoot.BlockDiagram.GetAllNodes().SelectMany(n => n.InputTerminals).Where(t => !t.IsConnected))
			{
				DspDiagramDfirUtilities.GetActorAttributes(term.ParentNode).RemoveTerminal(term);
			}

      _nodesToClump = new Dictionary<Node, List<Node>>();
			_clumpInnerTerminalOrder = new Dictionary<Node, List<Terminal>>();
      // ToList snapshots the nodes before any grouping is recorded; constants whose output is not
      // connected are skipped.
      foreach (Constant @const in dfirRoot.BlockDiagram.GetAllNodes().OfType<Constant>().ToList())
      {
        if (@const.Value is string) // these can't be stored internally
        {
          continue;
        }
        if (@const.OutputTerminal.ConnectedTerminal != null)
        {
          // If the constant fans out, it is grouped only with the parent of its first sink.
          var nodeToClumpWith = @const.OutputTerminal.GetImmediateSinkTerminals().First().ParentNode;
          RecordClumpInfo(nodeToClumpWith, @const);
        }
      }
      foreach (var branchNode in dfirRoot.BlockDiagram.GetAllNodes().OfType<BranchNode>().ToList())
      {
        // A branch node is grouped with the node that drives its first input.
        var nodeToClumpWith = branchNode.InputTerminals.First().GetImmediateSourceTerminal().ParentNode;
        RecordClumpInfo(nodeToClumpWith, branchNode);
      }
      CreateActualClumps(dfirRoot);

      DfirDebugHelpers.DSPDWriteDotFile(dfirRoot, "After ConstantAndBranchClumpingTransform");
    }

    private void CreateActualClumps(DfirRoot dfirRoot)
    {
      foreach (var primaryNode in _nodesToClump.Keys)
      {
        var clumpNode = CreateClumpNode(primaryNode);
        var nodeGroup = new NodeGroup();
				var nodesToBeAdded = new List<Node>();
				// The list is reset here because FindTerminalOrder only appends to it.
				_clumpInnerTerminalOrder[primaryNode] = new List<Terminal>();
        foreach (var node in _nodesToClump[primaryNode])
        {
          nodesToBeAdded.Add(node);
        }
        // The primary node is added last, after the constants, branches and wires grouped with it.
        nodesToBeAdded.Add(primaryNode);
				FindTerminalOrder(nodesToBeAdded, primaryNode);
				nodeGroup.AddNodeList(nodesToBeAdded);
        ClumpingUtilities.PutNodesIntoClump(dfirRoot, clumpNode, nodeGroup, _clumpInnerTerminalOrder[primaryNode], null, null);
        ClumpingUtilities.UpdateDfirAttributesForSimpleOrUnwiredActorClump(clumpNode, clumpNode.CenterActorNode());
      }
    }

		// Putting things into clump node can only be done reliably in one order.
		private void FindTerminalOrder(List<Node> nodesToBeAdded, Node primaryNode)
		{
			foreach (var inputTerm in DspDiagramDfirUtilities.GetActorAttributes(primaryNode.DfirRoot, primaryNode)
				.InputTerminalsDSPDOrdered)
			{
				var ultiSource = inputTerm.GetUltimateSourceTerminal();
				// An input whose ultimate source lies inside the group, such as a clumped
				// constant, becomes internal and is not a clump boundary; an input with no
				// ultimate source is skipped too.
				if(ultiSource == null || nodesToBeAdded.Contains(ultiSource.ParentNode))
				{
					continue;
				}
				_clumpInnerTerminalOrder[primaryNode].Add(inputTerm);
			}
			foreach (var outputTerm in DspDiagramDfirUtilities.GetActorAttributes(primaryNode.DfirRoot, primaryNode).
				OutputTerminalsDSPDOrdered)
			{
				if (!outputTerm.IsConnected)
				{
					continue;
				}
				var node = outputTerm.GetImmediateSinkTerminals().First().ParentNode;
				// When the output's first sink belongs to the group, for example the wire into a
				// clumped branch, that node's output terminals become the boundary instead of the
				// primary output terminal.
				if (nodesToBeAdded.Contains(node))
				{
					_clumpInnerTerminalOrder[primaryNode].AddRange(node.OutputTerminals);
				}
				else
				{
					_clumpInnerTerminalOrder[primaryNode].Add(outputTerm);
				}
			}
		}

    private void RecordClumpInfo(Node nodeToClumpWith, Node constantOrBranch)
    {
      // Constants and branches next to these excluded node types are left out of any clump.
      if (!CanBeInSimpleClump(nodeToClumpWith))
        return;

      List<Node> list;
      if (!_nodesToClump.ContainsKey(nodeToClumpWith))
      {
        list = new List<Node>();
        _nodesToClump[nodeToClumpWith] = list;
      }
      else
      {
        list = _nodesToClump[nodeToClumpWith];
      }

      list.Add(constantOrBranch);
      if (constantOrBranch is Constant)
      {
        // The constant's output wire goes into the group along with the constant.
        list.Add(((Constant)constantOrBranch).OutputTerminal.ConnectedTerminal.ParentNode as Wire);
      }
      else if (constantOrBranch is BranchNode)
      {
        // The wire feeding the branch goes into the group along with the branch node.
        list.Add(constantOrBranch.InputTerminals.First().ConnectedTerminal.ParentNode as Wire);
        foreach (var outputTerm in constantOrBranch.OutputTerminals)
        {
					// Only branch outputs that lead back into nodeToClumpWith add their wire. For
					// example, a branch fed by A whose outputs go to A and B adds only the wire to
					// A.
					if (outputTerm.GetImmediateSinkTerminals().Any(t => t.ParentNode.Equals(nodeToClumpWith)))
					{
						list.Add(outputTerm.ConnectedTerminal.ParentNode);
					}
        }
      }
    }

    private static bool CanBeInSimpleClump(Node nodeToClumpWith)
    {
      return !(nodeToClumpWith is DataAccessor
        || nodeToClumpWith is FeedbackInputNode // hi-pri signal generator with lo-pri accumulator
        || nodeToClumpWith is FeedbackOutputNode
        || nodeToClumpWith is MethodCall);
    }

    private static SimpleClumpNode CreateClumpNode(Node primaryNode)
    {
      var clumpNode = SimpleClumpNode.Create(primaryNode.ParentDiagram);
      DspDiagramDfirUtilities.InitializeActorAttributes(clumpNode, "SimpleClump");
      var clumpAttributes = DspDiagramDfirUtilities.GetActorAttributes(clumpNode);
      // The clump takes its actor attribute fields from the primary node, then is marked as absent
      // from the source model diagram.
      DspDiagramDfirUtilities.GetActorAttributes(primaryNode).CopyAttributeFieldsTo(clumpAttributes, new NodeCopyInfo());
      clumpAttributes.IsOnSourceModelDiagram = false;
      return clumpNode;
    }
  }
}
