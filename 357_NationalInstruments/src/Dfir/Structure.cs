using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The base class for DFIR structures which may contain multiple diagrams in the node model. Granted
    /// all structures contain may their children in one form or another but some structures may contain disconnected
    /// logic. Structures with multiple diagrams is one example of this.
    /// 
    /// Two examples of multi-structures are the case and sequence structures.
    /// </summary>
    [SuppressMessage("ReSharper", "PrivateFieldCanBeConvertedToLocalVariable", Justification = "Future maintainability.")]
    [SuppressMessage("ReSharper", "RedundantNameQualifier", Justification = "Future maintainability.")]
    public abstract class Structure : Node
    {
        /// <summary>
        /// Stays null until the first border node is added, so the many structures without border
        /// nodes never allocate a list.
        /// </summary>
        private List<BorderNode> _borderNodes;
        private readonly List<Diagram> _diagrams;

        #region Construction and Cloning

        /// <summary>
        /// Structure constructor. Relates the structure and all of it's contents to it's parent diagram.
        /// </summary>
        /// <param name="parentDiagram">Parent dataflow diagram, or null if it is globally scoped.</param>
        protected Structure(Diagram parentDiagram) : base(parentDiagram)
        {
            // Every structure starts with exactly one diagram at index 0.
            _diagrams = new List<Diagram> { new Diagram(this, 0) };
        }

        /// <summary>
        /// Structure copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">Parent newDiagram</param>
        /// <param name="nodeToCopy">Node to copy</param>
        /// <param name="copyInfo">Copy object for data to use in mapping and cloning dfir.</param>

        protected Structure(Diagram newParentDiagram, Structure nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Only capacity is reserved here; CloneBorderNodes and CloneDiagrams must run
            // afterwards to fill the lists.
            _borderNodes = nodeToCopy.BorderNodes.Any() ?
                new List<BorderNode>(nodeToCopy.BorderNodes.Count) : null;
            _diagrams = new List<Diagram>(nodeToCopy.Diagrams.Count);
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Gets a collection of the structure border nodes.
        /// </summary>
        public EnumerableView<BorderNode> BorderNodes
        {
            get { return new EnumerableView<BorderNode>(_borderNodes); }
        }

        private List<BorderNode> BorderNodeList
        {
            // Lazily creates the list; code that must not allocate reads _borderNodes directly, as
            // Tunnels does.
            get { return _borderNodes ?? (_borderNodes = new List<BorderNode>()); }
        }

        /// <summary>
        /// Returns whether this structure causes runtime side effects.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Merges the flags of all border nodes and diagrams, then clears the root-invariant flags (effects and state)
                // so the structure never reports it.
                return BorderNodes.Cast<Node>()
                     .Concat(Diagrams)
                     .Select(n => n.RuntimeBehavior)
                     .Aggregate(RuntimeBehaviorFlags.Default,
                         (f1, f2) => f1 | f2) & ~(RuntimeBehaviorFlags.CausesDfirRootInvariantSideEffects | RuntimeBehaviorFlags.ReliesOnDfirRootInvariantState);
            }
        }

        /// <summary>
        /// Property returning all the diagrams for this structure.
        /// </summary>
        public EnumerableView<Diagram> Diagrams
        {
            get { return new EnumerableView<Diagram>(_diagrams); }
        }

        /// <summary>
        /// The number of diagrams for this structure.
        /// </summary>
        public int NumberOfDiagrams => _diagrams.Count;

        /// <summary>
        /// Gets the collection of tunnels attached to the structure border.
        /// </summary>
        public IEnumerable<Tunnel> Tunnels
        {
            get
            {
                // Reads the field directly so that looking up tunnels never allocates the border
                // node list.
                if (_borderNodes != null)
                {
                    return _borderNodes.OfType<Tunnel>();
                }
                return Enumerable.Empty<Tunnel>();
            }
        }
        #endregion

        #region CreateDelete
        /// <summary>
        /// Associates a border node with this structure.
        /// </summary>
        /// <param name="borderNode">The borderNode to associate with this structure</param>
        internal void AssociateBorderNode(BorderNode borderNode)
        {
            Verifier.VerifyArgumentIsNotNull(borderNode, "borderNode");
            BorderNodeList.Add(borderNode);
        }

        /// <summary>
        /// Clones the Diagrams in the structure as part of cloning the structure.
        /// </summary>
        /// <param name="structureToCopy">The structure to copy from.</param>
        /// <param name="copyInfo">Information about the copy being performed.</param>
        protected internal void CloneDiagrams(Structure structureToCopy, NodeCopyInfo copyInfo)
        {
            int i = 0;
            Diagram diagram;
            while (i < structureToCopy.Diagrams.Count)
            {
                // Insert(i) fills a list that is still empty after the copy constructor, so the
                // copied diagrams keep their source order.
                diagram = (Diagram)structureToCopy.Diagrams[i]
                    .CopyNodeInto(this, copyInfo);
                _diagrams.Insert(i, diagram);
                i++;
            }
        }

        /// <summary>
        /// Clones the Border Nodes in the structure as part of cloning the structure.
        /// </summary>
        /// <param name="structureToCopy">The structure to copy from.</param>
        /// <param name="copyInfo">Information about the copy being performed.</param>
        protected internal void CloneBorderNodes(Structure structureToCopy, NodeCopyInfo copyInfo)
        {
            foreach (var borderNodeToCopy in structureToCopy.BorderNodes)
            {
                borderNodeToCopy.CopyNodeInto(this, copyInfo);
            }
        }

        /// <summary>
        /// Clone information from one structure to an owning structure.
        /// </summary>
        /// <param name="structureToCopy">Data structure containing information that is to be copied.</param>
        /// <param name="copyInfo">Information about the copy being performed.</param>
        protected internal void CopyContents(Structure structureToCopy, NodeCopyInfo copyInfo)
        {
            // Assumes CloneDiagrams already ran so that both lists line up by index; otherwise
            // _diagrams[i] is out of range.
            for (int i = 0; i < structureToCopy._diagrams.Count; i++)
            {
                _diagrams[i].CopyContents(structureToCopy._diagrams[i], copyInfo);
            }
        }

        /// <summary>
        /// Create a new Diagram and add it to the structure.
        /// </summary>
        /// <returns>The newly created Diagram</returns>
        protected Diagram CreateDiagram()
        {
            // The new diagram's index is the current count, which is taken before it is added.
            var diagram = new Diagram(this, Diagrams.Count);
            _diagrams.Add(diagram);
            // Border nodes are told only after the diagram is in the list, so they can see the new
            // count.
            foreach (BorderNode bn in BorderNodes)
            {
                bn.DiagramAdded();
            }
            return diagram;
        }

        /// <summary>
        /// Remove a diagram from the structure.
        /// </summary>
        /// <param name="diagramIndex">The index of the diagram to remove</param>
        protected void RemoveDiagram(int diagramIndex)
        {
            // Border nodes are notified before the diagram is removed, while diagramIndex still
            // points at it.
            foreach (BorderNode bn in BorderNodes)
            {
                bn.DiagramRemoved(diagramIndex);
            }
            _diagrams[diagramIndex].DisconnectFromParentGraph();
            _diagrams.RemoveAt(diagramIndex);
            // Diagrams after the removed one move down by one, so each gets its new index.
            for (int i = diagramIndex; i < _diagrams.Count; i++)
            {
                _diagrams[i].UpdateIndex(i);
            }
        }

        /// <summary>
        /// Creates a new Tunnel and asserts it with the appropriate start/end points in the Border Node list for this Structure.
        /// Attaches a terminal of the specified direction at the respective start and end points.
        /// </summary>
        /// <param name="direction">Direction of Tunnel. Value must be an endpoint cardinal direction of Input or Output.</param>
        /// <param name="mode">How the Tunnel can be used.</param>
        /// <param name="outerType">Data type of outer terminal. If null, nothing is created.</param>
        /// <param name="innerType">Data type of inner terminal. If null, terminal is created untyped.</param>
        /// <returns>The newly created Tunnel</returns>
        public Tunnel CreateTunnel(
            Direction direction,
            TunnelMode mode,
            ValriTor outerType = default(ValriTor),
            ValriTor innerType = default(ValriTor))
        {
            return new Tunnel(this, direction, mode, outerType, innerType);
        }

        /// <summary>Creates a new Tunnel and adds it to the border node list.</summary>
        /// <param name="direction">Direction of Tunnel. Value must be an endpoint cardinal direction of Input or Output.</param>
        /// <param name="mode">How the Tunnel can be used.</param>
        /// <param name="outerType">Data type of outer terminal. If null, nothing is created.</param>
        /// <param name="innerType">Data type of inner terminal. If null, terminal is created untyped.</param>
        /// <param name="isConditional">If true, the tunnel is conditional.</param>
        /// <returns>The created tunnel.</returns>
        public Tunnel CreateTunnel(
            Direction direction,
            TunnelMode mode,
            bool isConditional,
            ValriTor outerType = default(ValriTor),
            ValriTor innerType = default(ValriTor))
        {
            return new Tunnel(this, direction, mode, isConditional, outerType, innerType);
        }

        /// <summary>
        /// Removes a set of BorderNode from the container border list.
        /// </summary>
        /// <param name="nodes">The nodes to be removed</param>
        public void RemoveBorderNodes(ISet<BorderNode> nodes)
        {
            Verifier.VerifyArgumentIsNotNull(nodes, "nodes");
            // Every node must belong to this structure; otherwise the call throws before anything
            // is removed.
            Verifier.Verify(nodes, nodes.All(bn => bn.ParentStructure == this),
                    ExceptionGenerator.ArgumentMessage,
                    "nodes",
                    "All nodes must be owned by this structure.");

            int removed = 0;
            // Compacts the list in place in one pass: kept items shift left by the number removed
            // so far. For example, removing B from [A,B,C] writes C into slot 1, and the single
            // slot left at the end is then cut off.
            for (int i = 0; i < BorderNodeList.Count; i++)
            {
                if (nodes.Contains(BorderNodeList[i]))
                {
                    BorderNodeList[i].DisconnectFromParentGraph();
                    removed++;
                }
                else if (removed > 0)
                {
                    BorderNodeList[i - removed] = BorderNodeList[i];
                }
            }
            // Cuts off the leftover slots at the tail, whose count equals the number of nodes
            // disconnected.
            BorderNodeList.RemoveRange(BorderNodeList.Count - removed, removed);
        }

        /// <inheritdoc/>
        protected internal override void RecursivelyDisconnectReferencesOutsideParent()
        {
            foreach (var borderNode in BorderNodeList)
            {
                borderNode.RecursivelyDisconnectReferencesOutsideParent();
            }

            foreach (var diagram in _diagrams)
            {
                diagram.RecursivelyDisconnectReferencesOutsideParent();
            }

            base.RecursivelyDisconnectReferencesOutsideParent();
        }

        /// <inheritdoc/>
        internal override void RemoveChildNode(Node nodeToRemove)
        {
            var isNodeFound = false;

            var borderNode = nodeToRemove as BorderNode;
            if (borderNode != null)
            {
                // Only border nodes and diagrams are direct children; any other node is reported
                // as not found.
                isNodeFound = BorderNodeList.Remove(borderNode);
            }
            else
            {
                var diagram = nodeToRemove as Diagram;
                if (diagram != null)
                {
                    isNodeFound = _diagrams.Remove(diagram);
                }
            }

            Verifier.Verify(
                nodeToRemove,
                isNodeFound,
                ExceptionGenerator.Argument,
                "Node that was asked to remove is not present in the Structure");
        }

        /// <inheritdoc/>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (GetType() != compareAgainst.GetType())
            {
                return false;
            }
            
            var compareStructure = (Structure)compareAgainst;

            // A shallow comparison: only type and the counts of border nodes, tunnels and diagrams
            // are compared, not their contents.
            if (BorderNodes.Count != compareStructure.BorderNodes.Count)
            {
                return false;
            }

            if (Tunnels.Count() != compareStructure.Tunnels.Count())
            {
                return false;
            }

            if (Diagrams.Count != compareStructure.Diagrams.Count)
            {
                return false;
            }

            return true;
        }

        /// <inheritdoc />
        internal override void ParentChangedUpdateDfirRoot(DfirRoot newDfirRoot)
        {
            base.ParentChangedUpdateDfirRoot(newDfirRoot);

            foreach (var borderNode in BorderNodes)
            {
                borderNode.ParentChangedUpdateDfirRoot(newDfirRoot);
            }

            foreach (var dFIRDiagram in Diagrams)
            {
                dFIRDiagram.ParentChangedUpdateDfirRoot(newDfirRoot);
            }

            // Tunnels are also border nodes, so they receive this update a second time.
            foreach (var tunnel in Tunnels)
            {
                tunnel.ParentChangedUpdateDfirRoot(newDfirRoot);
            }
        }
        #endregion

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitStructure(this);
        }

        /// <inheritdoc />
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitStructureAsync(this);
        }

        /// <inheritdoc />
        public override void ReparentNodeInto(Node newParent, ReparentInfo reparentInfo)
        {
            base.ReparentNodeInto(newParent, reparentInfo);
            // Accessors are remapped only when the reparent carries a mapping; every DataAccessor
            // under the new root's block diagram is visited, not only those in this structure.
            if (reparentInfo.AnyMapping())
            {
                // All DataAccessors and tunnels need to update their references into static graph. This cannot be done at movePastRemovedNode without
                // creating cyclic reference loops.
                foreach (DataAccessor dataAccessor in newParent.DfirRoot.BlockDiagram.GetAllNodes().OfType<DataAccessor>())
                {
                    dataAccessor.UpdatedDfirRootGetMappedDataItem(newParent.DfirRoot, reparentInfo);
                }
            }
        }
    }
}
