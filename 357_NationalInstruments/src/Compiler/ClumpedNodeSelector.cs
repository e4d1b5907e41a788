using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// An INodeSelector that repeatedly selects a node in a clump as specified by the associated clumper.
	/// If no nodes are found in the current clump, it will increment to a clump ID of the minimum
	/// clump ID of the following nodes.
	/// </summary>
	internal class ClumpedNodeSelector : INodeSelector
	{
		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ClumpedNodeSelector"/> class.
		/// </summary>
		public ClumpedNodeSelector(Func<Node, bool> isAsynchronousNode)
		{
			CurrentClumpId = 0;
			IsAsynchronousNode = isAsynchronousNode;
		}

		#endregion

		#region internal fields

		/// <summary>
		/// ClumpId of the node to be selected next
		/// </summary>
		internal int CurrentClumpId { get; set; }

		#endregion

		#region private properties

		private Func<Node, bool> IsAsynchronousNode { get; }

		#endregion

		#region public methods

		/// <summary>
		/// Returns the index of the next node in the list that should be scheduled,
		/// based on the current state of the queue.
		/// </summary>
		/// <param name="nodeList">The list of nodes which are owned by the currently processing Diagram.</param>
		/// <returns>An integer that indicates the index of the next node to schedule.
		/// If no nodes are in the queue, -1 is returned.</returns>
		public int Select(IReadOnlyList<Node> nodeList)
		{
			// An empty list returns -1 before any clump ID is examined.
			if (nodeList.Count <= 0)
			{
				return -1;
			}

			int minimumNextClumpId;
			int index = SelectFromCurrentClump(nodeList, out minimumNextClumpId);
			if (index >= 0)
			{
				return index;
			}

			// No node matched the current clump, so the selector advances to the smallest clump ID
			// present and tries once more. If even that finds nothing, the result is -1.
			CurrentClumpId = minimumNextClumpId;
			return SelectFromCurrentClump(nodeList, out minimumNextClumpId);
		}

		#endregion

		#region private methods

		private int SelectFromCurrentClump(IReadOnlyList<Node> nodeList, out int minimumNextClumpId)
		{
			minimumNextClumpId = int.MaxValue;
			int asyncIndex = -1;
			// The scan runs backward, so the last synchronous node of the current clump wins, and
			// the chosen async fallback is the last async node of the clump.
			for (int ii = nodeList.Count - 1; ii >= 0; --ii)
			{
				Node node = nodeList[ii];
				int nodeClumpId = node.GetClumpId();
				if (nodeClumpId == CurrentClumpId)
				{
					if (!IsAsynchronousNode(node))
					{
						return ii;
					}

					if (asyncIndex < 0)
					{
						asyncIndex = ii;
					}
				}
				// The minimum is taken over all nodes, including those in the current clump, so it
				// can equal CurrentClumpId.
				if (nodeClumpId < minimumNextClumpId)
				{
					minimumNextClumpId = nodeClumpId;
				}
			}

			if (asyncIndex >= 0)
			{
				// We did not find any clump nodes that are not async, but did find an async one. Return it.
				return asyncIndex;
			}

			return -1;
		}

		#endregion
	}
}
