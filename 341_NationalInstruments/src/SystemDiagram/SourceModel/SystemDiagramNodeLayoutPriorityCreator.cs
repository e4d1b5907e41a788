using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel;

/// <summary>
/// Ranks layout nodes from the kinds of their input connections so that auto-layout can order them.
/// </summary>
internal static class SystemDiagramNodeLayoutPriorityCreator
{
	public delegate int TerminalToNodePriorityDelegate(ISystemDiagramTerminal terminal);

	public static void SetPriorityConstraintsForLayout(IEnumerable<SystemHardware> nodes, SimpleGraph layoutGraph, SourceModelDiagramAutoLayoutContext context)
	{
		SetPriorityConstraintsForLayout(nodes, layoutGraph, context, StandardPriority);
	}

	public static void SetPriorityConstraintsForLayout(IEnumerable<SystemHardware> nodes, SimpleGraph layoutGraph, SourceModelDiagramAutoLayoutContext context, TerminalToNodePriorityDelegate terminalToNodePriority)
	{
		Dictionary<TerminalNode, int> dictionary = new Dictionary<TerminalNode, int>();
		foreach (SystemHardware node in nodes)
		{
			if (context.NodeMapping.TryGetValue(node, out var value))
			{
				int nodePriority = GetNodePriority(value, context, terminalToNodePriority);
				dictionary[value] = nodePriority;
			}
		}
		AutoLayoutPriorityConstraintCreator.CreateConstraints(layoutGraph, dictionary);
	}

	internal static int GetNodePriority(TerminalNode layoutNode, SourceModelDiagramAutoLayoutContext context, TerminalToNodePriorityDelegate terminalToNodePriority)
	{
		// Nodes with no incoming edges are roots and get priority 0. This skips the leaf
		// adjustment, so they are not multiplied by 10.
		if (!layoutNode.InEdges.Any())
		{
			return 0;
		}
		// The value -1 means no mapped input terminal has been seen yet. The lowest terminal
		// priority wins; if none maps, the node falls back to priority 0.
		int lowestPriority = -1;
		foreach (ITerminal inputTerminal in layoutNode.InputTerminals)
		{
			if (context.LayoutToModelTerminalMapping.TryGetValue(inputTerminal, out var value) && value is ISystemDiagramTerminal terminal)
			{
				int priority = terminalToNodePriority(terminal);
				lowestPriority = ((lowestPriority == -1 || priority < lowestPriority) ? priority : lowestPriority);
			}
		}
		return AdjustNodePriorityForLeafNode(layoutNode, lowestPriority == -1 ? 0 : lowestPriority);
	}

	/// <summary>
	/// MXI inputs rank 1, Ethernet inputs rank 2, and any other kind ranks 0.
	/// </summary>
	internal static int StandardPriority(ISystemDiagramTerminal terminal)
	{
		if (terminal.BackingPort.IsKind(MxiConnectorPortKind.Name))
		{
			return 1;
		}
		if (terminal.BackingPort.IsKind(EthernetConnectorPortKind.Name))
		{
			return 2;
		}
		return 0;
	}

	private static int AdjustNodePriorityForLeafNode(TerminalNode node, int priority)
	{
		// The priority is multiplied by 10 and 1 is added for nodes with outgoing edges. For
		// example, an Ethernet-fed node with children gives 21, and an MXI-fed leaf gives 10. A
		// node whose inputs are all unmapped gives 0 or 1.
		return priority * 10 + (node.OutEdges.Any() ? 1 : 0);
	}
}
