using System.Collections.Generic;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
	/// <summary>
	/// A specific clump that contains:
	/// - a single multirate actor;
	/// - zero or more single-rate actors reachable via:
	///   - input wire (for homogeneous upstream actors);
	///   - at most one output wire (for a single homogeneous downtream actor).
	/// </summary>
	public class HomogeneousBuddyClumpNode: ClumpNode
	{
	    /// <summary>
	    /// Creates an empty clump. MultirateActor and TerminalToHomogeneousActorMap stay null.
	    /// </summary>
	    public static HomogeneousBuddyClumpNode Create(Diagram diagram)
	    {
	        return new HomogeneousBuddyClumpNode(diagram);
	    }

	    /// <summary>
	    /// The map is stored by reference, so the caller's later changes to it are visible here.
	    /// </summary>
	    public static HomogeneousBuddyClumpNode Create(Diagram diagram, Node multirateActor, bool hasUpstreamLayer, bool hasDownstreamLayer, Dictionary<Terminal, Node> terminalToHomogeneousActorMap)
	    {
	        return new HomogeneousBuddyClumpNode(diagram, multirateActor, hasUpstreamLayer, hasDownstreamLayer, terminalToHomogeneousActorMap);
	    }

	    private HomogeneousBuddyClumpNode(Diagram owningDiagram)
			: base(owningDiagram)
		{
			// nothing to do here.
		}
	
	    private HomogeneousBuddyClumpNode(Diagram owningDiagram, Node multirateActor,
	      bool hasUpstreamLayer, bool hasDownstreamLayer, Dictionary<Terminal, Node> terminalToHomogeneousActorMap)
            : base(owningDiagram)
        {
            MultirateActor = multirateActor;
            HasUpstreamLayer = hasUpstreamLayer;
            HasDownstreamLayer = hasDownstreamLayer;
            TerminalToHomogeneousActorMap = terminalToHomogeneousActorMap;
        }

		/// <summary>
		/// Implements support for copying <see cref="Node"/>'s.
		/// </summary>
		/// <param name="diagram">The <see cref="Diagram"/> that the copied <see cref="Node"/> will
		/// be placed inside.</param>
		/// <param name="nodeToCopy">The <see cref="Node"/> that is being copied.</param>
		/// <param name="copyInfo">Additional information that the <see cref="Node"/> may need during copying.</param>
		protected HomogeneousBuddyClumpNode(Diagram diagram, HomogeneousBuddyClumpNode nodeToCopy, NodeCopyInfo copyInfo)
			: base(diagram, nodeToCopy, copyInfo)
		{
		    // Nothing to do
		}

		/// <summary>
		/// Handles copying the node.
		/// </summary>
		/// <param name="newParentNode">The parent node to receive the copied node.</param>
		/// <param name="copyInfo">Additional information needed during copying.</param>
		/// <returns>The new node.</returns>
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
		{
			// The copy must exist before the members below are cloned into it.
			var copiedNode = new HomogeneousBuddyClumpNode((Diagram)newParentNode, this, copyInfo);
			CloneStructureComponents(copyInfo, copiedNode);
			return copiedNode;
		}

		/// <inheritdoc />
	    protected override void CloneStructureComponents(NodeCopyInfo copyInfo, ClumpNode copiedNode)
	    {
	        // The base structure is cloned first; the members below are then re-pointed through
	        // the same copyInfo.
	        base.CloneStructureComponents(copyInfo, copiedNode);

	        var copiedHomogeneousBuddyClumpNode = (HomogeneousBuddyClumpNode)copiedNode;

	        // The actor is mapped to its copy so the clone never refers to the original's nodes.
	        // The flags are plain values.
	        copiedHomogeneousBuddyClumpNode.MultirateActor = MultirateActor != null ? copyInfo.GetMappingFor(MultirateActor) : null;
	        copiedHomogeneousBuddyClumpNode.HasUpstreamLayer = HasUpstreamLayer;
	        copiedHomogeneousBuddyClumpNode.HasDownstreamLayer = HasDownstreamLayer;
	        // A fresh dictionary, so the copy's map can change without touching the original. Keys
	        // and values are both mapped.
	        if (TerminalToHomogeneousActorMap != null)
	        {
	            copiedHomogeneousBuddyClumpNode.TerminalToHomogeneousActorMap = new Dictionary<Terminal, Node>();
	            foreach (var pair in TerminalToHomogeneousActorMap)
	            {
	                copiedHomogeneousBuddyClumpNode.TerminalToHomogeneousActorMap[copyInfo.GetMappingFor(pair.Key)] = copyInfo.GetMappingFor(pair.Value);
	            }
	        }
        }

		/// <summary>
		/// The multirate actor to clump.
		/// </summary>
		public Node MultirateActor { get; private set; }

		/// <summary>
		/// Indicates if this clumped node contains an upstream layer of homogeneous actors.
		/// </summary>
		public bool HasUpstreamLayer { get; private set; }

		/// <summary>
		/// Indicates if this clumped node contains an downstream (buddy after) homogeneous actors.
		/// </summary>
		public bool HasDownstreamLayer { get; private set; }

		/// <summary>
		/// Mapping from terminals of <see cref="MultirateActor"/> to the corresponding homogeneous (single-rate) actors
		/// to the <see cref="ClumpNode"/> for buddying (empty if no corresponding actor).
		/// </summary>
		public Dictionary<Terminal, Node> TerminalToHomogeneousActorMap { get; private set; }
	}
}
