using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
	/// <summary>
	/// Defines the decomposition workflow for unique timing nodes that need to be decomposed pre-code gen.
	/// </summary>
	public class TimingNodeDecomposition : IDfirTransform
	{
		/// <summary>
		/// Executes the specified transform
		/// </summary>
		/// <param name="dfirRoot">The specified dfir root</param>
		/// <param name="cancellationToken">The specified compile cancellation token</param>
		public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
		{
			foreach (var node in dfirRoot.BlockDiagram.GetAllNodes().ToArray())
			{
				if (node is TimingNodeBase)
				{
					var timingNode = node as TimingNodeBase;
					// Only the 32-bit millisecond variant is replaced here; all other timing nodes
					// go through the template decomposition.
					if (timingNode.Units == TimingUnit.Milliseconds && timingNode.CounterSize == TimingCounterSize.ThirtyTwoBit)
					{
						ReplaceThirtyTwoBitMillisecondTimingNodeWithLegacyPrimitive(timingNode);
					}
				}
			}
		}

		/// <summary>
		/// Replaces the thirty-two bit millisecond timing node with legacy primitive.
		/// </summary>
		/// <param name="originalNode">The timing node to be replaced</param>
		private static void ReplaceThirtyTwoBitMillisecondTimingNodeWithLegacyPrimitive(TimingNodeBase originalNode)
		{
			var decompositionAssociator = DecompositionAssociator.Create();

			LegacyPrimitive newPrimitive = CreateLegacyPrimitiveForTimingNode(originalNode);

			// Terminals are matched by index, so the legacy primitive must have at least as many
			// terminals in the same order; each is forced to UInt32.
			for (int i = 0; i < originalNode.Terminals.Count; i++)
			{
				Terminal originalTerminal = originalNode.Terminals[i];
				Terminal newTerminal = newPrimitive.Terminals[i];
				newTerminal.Direction = originalTerminal.Direction;
				newTerminal.DataType = SolvaNia.UInt32;
				decompositionAssociator.UpdateConnections(originalTerminal, newTerminal);
			}

			// The association is recorded before the original node is removed from the graph.
			decompositionAssociator.UpdateNodes(originalNode, new[] { newPrimitive });

			originalNode.RemoveFromGraphWithUnwire();
		}

		private static LegacyPrimitive CreateLegacyPrimitiveForTimingNode(TimingNodeBase node)
		{
			var isNewTimingNode = true;
			int legacyPrimitiveId;
			// Tick count is created with variant 1 and both waits with variant 2, passed as the
			// last argument to LegacyPrimitive.Create.
			if (node is TickCountNode)
			{
				legacyPrimitiveId = 1300;
				isNewTimingNode = false;
			}
			else if (node is WaitNode)
			{
				legacyPrimitiveId = 1302;
			}
			else if (node is WaitUntilNextMultipleNode)
			{
				legacyPrimitiveId = 1327;
			}
			else
			{
				Core.Log.ReportError(2621174165u, string.Format("Encountered an unexpected timing node. Node type: {0}", node.GetType()));
				// For an unknown timing node an error is logged and null is returned, which the
				// caller then dereferences.
				return null;
			}

			return LegacyPrimitive.Create(node.ParentDiagram, "Tick Count (ms)", legacyPrimitiveId,
				isNewTimingNode ? 2 : 1);////works for both Wait and Wait until next multiple (3.0 and 2.x)
		}
	}
}
