using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// Base class for clump nodes
	/// </summary>
	public abstract class ClumpNode : Frame
	{
		/// <summary>
		/// Maps a node terminal to the outer terminal of the tunnel created for it on this clump. A
		/// copy starts with an empty map.
		/// </summary>
		private readonly IDictionary<Terminal, Terminal> _nodeToClumpTerminalMap = new Dictionary<Terminal, Terminal>();

		/// <summary>
		/// Constructor for clump nodes
		/// </summary>
		/// <param name="diagram">Diagram to put the node in.</param>
		protected ClumpNode(Diagram diagram)
			: base(diagram)
		{
		}

		/// <summary>
		/// Creates a clump terminal on this Node's BorderNode so a terminal can ba wired to a node in its structure
		/// </summary>
		/// <param name="terminal">Terminal to clump</param>
		public void CreateClumpTerminal(Terminal terminal)
		{
			// Any direction other than Input gets an output tunnel.
			var tunnelDirection = terminal.Direction == Direction.Input ? Direction.Input : Direction.Output;

			var newNode = CreateTunnel(tunnelDirection, TunnelMode.LastValue, terminal.DataType, terminal.DataType);

			// When the terminal sits inside a different, nested clump, this wires to that clump's
			// tunnel. The signal then crosses each clump boundary in turn instead of skipping one.
			if (terminal.ParentDiagram.ParentStructure != this && terminal.ParentDiagram.ParentStructure is ClumpNode)
			{
				var parentClump = (ClumpNode)terminal.ParentDiagram.ParentStructure;
				var TempClumpTerminal = parentClump.GetClumpTerminal(terminal);
				WiringHelpers.WireTogether(((BorderNode)newNode).GetInnerTerminal(0), TempClumpTerminal, SourceModelIdCollection.Empty, true);
			}
			else
			{
				WiringHelpers.WireTogether(((BorderNode)newNode).GetInnerTerminal(0), terminal, SourceModelIdCollection.Empty, true);
			}
			// Dictionary.Add throws ArgumentException if the same terminal is clumped twice on
			// this clump.
			_nodeToClumpTerminalMap.Add(terminal, ((BorderNode)newNode).GetOuterTerminal(0));
		}

		/// <summary>
		/// Constructor for clump nodes
		/// </summary>
		/// <param name="diagram">Diagram to put clump node in</param>
		/// <param name="nodeToCopy">Node to clone</param>
		/// <param name="copyInfo">Copy info for input and output terminals</param>
		protected ClumpNode(Diagram diagram, ClumpNode nodeToCopy, NodeCopyInfo copyInfo)
			: base(diagram, nodeToCopy, copyInfo)
		{
		}

		/// <summary>
		/// Gets the clump terminal for a given NODE terminal on a diagram. For a diagram in the clump node, return
		/// the tunnel on the Node's BorderNode. For a diagram greater than a child diagram, return the
		/// tunnel on the Node's BorderNode from the maps of clumped terminals created on this or another clump node.
		/// </summary>
		/// <param name="nodeTerminal">Terminal to get the clumped version for</param>
		/// <returns>The clumped node</returns>
		public Terminal GetClumpTerminal(Terminal nodeTerminal)
		{
			Terminal clumpTerminal = null;
			// The enclosing clump is asked first, so an outer mapping takes precedence over this
			// clump's own one.
			var parentNodeClump = ParentNode.ParentNode as ClumpNode;
			if (parentNodeClump != null)
			{
				clumpTerminal = parentNodeClump.GetClumpTerminal(nodeTerminal);
			}

			if ((clumpTerminal == null) || (clumpTerminal == nodeTerminal))
			{
				// An unclumped terminal is returned as itself, never as null. Callers detect "no
				// tunnel" by comparing with the input.
				if (!_nodeToClumpTerminalMap.Any() || !_nodeToClumpTerminalMap.ContainsKey(nodeTerminal))
				{
					return nodeTerminal;
				}
				return _nodeToClumpTerminalMap.First(a => a.Key == nodeTerminal).Value;
			}

			return clumpTerminal;
		}

		/// <summary>
		/// Performs the cloning of the diagram, border nodes, and attributes given a pair of structures to clone
		/// </summary>
		/// <param name="copyInfo">Copy info for any reference to child items</param>
		/// <param name="copiedNode">Previously copied node</param>
		protected virtual void CloneStructureComponents(NodeCopyInfo copyInfo, ClumpNode copiedNode)
		{
			// Diagrams are cloned first so that border nodes and contents can be mapped into them.
			copiedNode.CloneDiagrams(this, copyInfo);
			copiedNode.CloneBorderNodes(this, copyInfo);
			copiedNode.CopyContents(this, copyInfo);

			if (copyInfo.CopyAttributes)
			{
				// This lookup sits outside the try, so a failure on the original's attributes
				// still propagates.
				var originalAttributes = DspDiagramDfirUtilities.GetActorAttributes(DfirRoot, this);
				try
				{
					var newActorAttributes = DspDiagramDfirUtilities.GetActorAttributes(copiedNode.DfirRoot, copiedNode);
					originalAttributes.CopyAttributeFieldsTo(newActorAttributes, copyInfo);
				}
				catch (System.ArgumentException)
				{
					// Catch the ArgumentException being thrown when trying to look up the DspActorTypes BorderNodeInfo
					// that hasn't been setup yet. We don't need that info here anyway since the copy will be
					// done with the original DSPD branch and we will create a new BNI when we add it to the FPGA branch
				}
			}
		}

		/// <summary>
		/// Updates the clump's parameterized attributes from the actors it holds, once the parameter terminals are decomposed
		/// (ParameterTerminalTransform). Simple and unwired-actor clumps take them from their center actor; other clumps keep theirs.
		/// </summary>
		internal virtual void UpdateParameterizedDfirAttributes()
		{
		}
	}
}
