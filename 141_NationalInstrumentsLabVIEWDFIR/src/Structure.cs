namespace NationalInstruments.LabVIEW.DFIR
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments.SourceModel.DataTypes;

    /// <summary>
    /// Structure node.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Structure", Justification = "TODO")]
    public abstract class Structure : Node
    {
        private List<BorderNode> _borderNodes;
        private List<Diagram> _diagrams;
        private List<Tunnel> _tunnels;

        /// <summary>
        /// Initializes a new instance of the <see cref="Structure"/> class.
        /// </summary>
        /// <param name="parentDiagram">The diagram the structure node occurs in.</param>
        protected Structure(Diagram parentDiagram)
            : base(parentDiagram)
        {
            _borderNodes = new List<BorderNode>();
            _diagrams = new List<Diagram>();
            _tunnels = new List<Tunnel>();

            // Every new structure starts with diagram 0, which BorderNode code relies on as its
            // template.
            _diagrams.Add(new Diagram(this, 0));
        }

        /// <summary>
        /// Initializes a new instance of the Structure class as a copy of the specified Structure.
        /// </summary>
        /// <param name="newParentDiagram">The new parent Diagram of this new Structure.</param>
        /// <param name="nodeToCopy">The Structure to make a copy of.</param>
        /// <param name="copyInfo">The NodeCopyInfo associated with this Structure copy operation.</param>
        protected Structure(Diagram newParentDiagram, Structure nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Only capacity is reserved here; CloneDiagrams and CloneBorderNodes fill the lists
            // later, so the copy has no diagrams until they run.
            _borderNodes = new List<BorderNode>(nodeToCopy.BorderNodes.Count);
            _diagrams = new List<Diagram>(nodeToCopy.Diagrams.Count);
            _tunnels = new List<Tunnel>(nodeToCopy.Tunnels.Count);
        }

        /// <summary>
        /// Gets the border nodes.
        /// </summary>
        public ReadOnlyCollection<BorderNode> BorderNodes
        {
            get { return _borderNodes.AsReadOnly(); }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Structure"/> causes runtime side effects.
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get
            {
                if (BorderNodes.Any(innerBorderNode => innerBorderNode.CausesRuntimeSideEffects))
                {
                    return true;
                }

                return Diagrams.Any(innerDiagram => innerDiagram.CausesRuntimeSideEffects);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Structure"/> causes VI invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects
        {
            get
            {
                if (BorderNodes.Any(innerBorderNode => innerBorderNode.CausesVIInvariantSideEffects))
                {
                    return true;
                }

                return Diagrams.Any(innerDiagram => innerDiagram.CausesVIInvariantSideEffects);
            }
        }

        /// <summary>
        /// Gets the diagrams within the <see cref="Structure"/> node.
        /// </summary>
        public ReadOnlyCollection<Diagram> Diagrams
        {
            get { return _diagrams.AsReadOnly(); }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Structure"/> relies on runtime state.
        /// </summary>
        public override bool ReliesOnRuntimeState
        {
            get
            {
                if (BorderNodes.Any(innerBorderNode => innerBorderNode.ReliesOnRuntimeState))
                {
                    return true;
                }

                return Diagrams.Any(innerDiagram => innerDiagram.ReliesOnRuntimeState);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="Structure"/> relies on VI invariant state.
        /// </summary>
        public override bool ReliesOnVIInvariantState
        {
            get
            {
                if (BorderNodes.Any(innerBorderNode => innerBorderNode.ReliesOnVIInvariantState))
                {
                    return true;
                }

                return this.Diagrams.Any(innerDiagram => innerDiagram.ReliesOnVIInvariantState);
            }
        }

        /// <summary>
        /// Gets the tunnels.
        /// </summary>
        public ReadOnlyCollection<Tunnel> Tunnels
        {
            get { return _tunnels.AsReadOnly(); }
        }

        /// <summary>
        /// Associates the border node terminals.
        /// </summary>
        /// <param name="copiedBorderNode">The copied border node.</param>
        /// <param name="nodeToCopy">The node to copy from.</param>
        internal void AssociateBorderNodeTerminals(BorderNode copiedBorderNode, BorderNode nodeToCopy)
        {
            // Despite its name, this variable holds the original's parent structure; its terminal
            // positions are mirrored onto this copy.
            Structure copiedBorderNodeParentStructure = nodeToCopy.ParentStructure;

            // Iterate through all terminals of the BorderNode's parent Structure
            for (int terminalIndex = 0; terminalIndex < copiedBorderNodeParentStructure.Terminals.Count; terminalIndex++)
            {
                // The terminal is kept at the same position on the copied structure, so terminal
                // order on the copy matches the original.
                Terminal copiedTerminal = copiedBorderNodeParentStructure.Terminals[terminalIndex];

                // If the parent/owner node of this terminal is the BorderNode being copied...
                if (copiedTerminal.ParentNode == nodeToCopy)
                {
                    // Grab the Terminal off of the new CopiedBorderNode at the corresponding index
                    Terminal terminalToAssociate =
                        copiedBorderNode.Terminals[copiedTerminal.Index];

                    // Associate the copied Terminal to the BlockDiagram at that index
                    this.AssociateTerminal(terminalToAssociate, terminalIndex);
                }
            }

            for (int i = 0, limit = Diagrams.Count; i < limit; i++)
            {
                // Diagrams are paired by index, so CloneDiagrams must already have filled
                // _diagrams in the original order.
                _diagrams[i].AssociateBorderNodeTerminals(copiedBorderNode, nodeToCopy, nodeToCopy.ParentStructure.Diagrams[i]);
            }
        }

        /// <summary>
        /// Associates a new BorderNode with this Structure.
        /// </summary>
        /// <param name="borderNode">The BorderNode to associate.</param>
        internal void AssociateBorderNode(BorderNode borderNode)
        {
            Verifier.VerifyArgumentIsNotNull(borderNode, "borderNode");
            _borderNodes.Add(borderNode);
        }

        /// <summary>
        /// Associates this Structure with a new Tunnel.
        /// </summary>
        /// <param name="tunnel">The tunnel to associate.</param>
        internal void AssociateTunnel(Tunnel tunnel)
        {
            Verifier.VerifyArgumentIsNotNull(tunnel, "tunnel");
            _tunnels.Add(tunnel);
        }

        /// <summary>
        /// Clones the diagrams.
        /// </summary>
        /// <param name="structureToCopy">The structure to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        internal void CloneDiagrams(Structure structureToCopy, NodeCopyInfo copyInfo)
        {
            for (int i = 0; i < structureToCopy.Diagrams.Count; i++)
            {
                var currentDiagram = (Diagram)structureToCopy.Diagrams[i].CopyNodeInto(this, copyInfo);
                // Inserting at position i on an empty list appends in order, so the copy's diagram
                // indices match the original's.
                _diagrams.Insert(i, currentDiagram);
            }
        }

        /// <summary>
        /// Clones the border nodes.
        /// </summary>
        /// <param name="structureToCopy">The structure to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        internal void CloneBorderNodes(Structure structureToCopy, NodeCopyInfo copyInfo)
        {
            for (int i = 0; i < structureToCopy.BorderNodes.Count; i++)
            {
                var currentBorderNode = structureToCopy.BorderNodes[i];

                // CopyNodeInto of the border node registers the copy with this structure through
                // the BorderNode copy constructor.
                var currentCopyBorderNode = (BorderNode)currentBorderNode.CopyNodeInto(this, copyInfo);

                this.AssociateBorderNodeTerminals(currentCopyBorderNode, structureToCopy.BorderNodes[i]);
            }
        }

        /// <summary>
        /// Copies the contents.
        /// </summary>
        /// <param name="structureToCopy">The structure to copy.</param>
        /// <param name="copyInfo">The copy info.</param>
        internal void CopyContents(Structure structureToCopy, NodeCopyInfo copyInfo)
        {
            for (int i = 0; i < structureToCopy._diagrams.Count; i++)
            {
                // This runs after diagrams and border nodes exist, so copied inner nodes can
                // connect to border terminals.
                _diagrams[i].CopyContents(structureToCopy._diagrams[i], copyInfo);
            }
        }

        /// <summary>
        /// Creates a new Diagram within the structure node.
        /// </summary>
        /// <returns>An instance of a Diagram to be used as a target for a newly created structure node.</returns>
        protected Diagram CreateDiagram()
        {
            var diagram = new Diagram(this, this.Diagrams.Count);
            // The diagram is added before notifying border nodes, so AddDiagram can read
            // Diagrams[0] and every border node gives the new diagram its inner terminals.
            _diagrams.Add(diagram);

            foreach (BorderNode b in this.BorderNodes)
            {
                b.AddDiagram(diagram);
            }

            return diagram;
        }

        /// <summary>
        /// Creates a new Tunnel across this Structure.
        /// </summary>
        /// <param name="direction">The direction of the Tunnel.</param>
        /// <param name="indexingMode">The indexing mode of the Tunnel.</param>
        /// <param name="outerType">The outer data type of the Tunnel.</param>
        /// <param name="innerType">The inner data type of the Tunnel.</param>
        /// <returns>An instance of a new tunnel.</returns>
        public Tunnel CreateTunnel(Direction direction, TunnelIndexingMode indexingMode, IDataType outerType, IDataType innerType)
        {
            return new Tunnel(this, direction, indexingMode, outerType, innerType);
        }

        /// <summary>
        /// Destroys the border nodes associated with this Structure.
        /// </summary>
        private void DestroyBorderNodes()
        {
            // The loop runs backward because each Destroy removes its node from _borderNodes
            // through DisassociateBorderNode.
            for (int i = BorderNodes.Count - 1; i >= 0; --i)
            {
                _borderNodes[i].Destroy();
            }
        }

        /// <summary>
        /// Destroys this Structure instance.
        /// </summary>
        public override void Destroy()
        {
            // Border nodes go first, since they remove their terminals from diagrams that are
            // destroyed next.
            this.DestroyBorderNodes();
            this.DestroyDiagramsAndInnerNodes();
            base.Destroy();
        }

        /// <summary>
        /// Destroys the diagram instances associated with this Structure.
        /// </summary>
        private void DestroyDiagramsAndInnerNodes()
        {
            for (int i = _diagrams.Count - 1; i >= 0; --i)
            {
                _diagrams[i].Destroy();
                _diagrams.RemoveAt(i);
            }
        }

        /// <summary>
        /// Disassociates the border node.
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        internal void DisassociateBorderNode(BorderNode borderNode)
        {
            Verifier.VerifyArgumentIsNotNull(borderNode, "borderNode");
            _borderNodes.Remove(borderNode);
        }

        /// <summary>
        /// Disassociates the tunnel.
        /// </summary>
        /// <param name="tunnel">The tunnel.</param>
        internal void DisassociateTunnel(Tunnel tunnel)
        {
            Verifier.VerifyArgumentIsNotNull(tunnel, "tunnel");
            _tunnels.Remove(tunnel);
        }
    }
}
