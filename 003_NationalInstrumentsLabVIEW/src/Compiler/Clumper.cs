/*
 * Splits a VI's dataflow diagrams into clumps (groups of nodes) and then inserts ClumpStart and
 * ClumpEnd nodes with order connections so that each clump waits on the clumps it depends on. The
 * public Clump method resets the VI, gets the start-clump attribute from the caller, makes a root
 * clump for the VI, sorts the VI into execution order and clumps the block diagram, which recurses
 * into every structure's diagrams. For each diagram, nodes are grouped by creation bit vectors,
 * and then the clump graph is sorted, pruned of redundant links and merged along simple chains.
 * Finally, clump ids are renumbered across the whole VI and parallel bits are computed;
 * AreClumpsParallel, GetParallelBits and IsClumpParallel read those bits only while _bitsValid is
 * set.
 */
namespace NationalInstruments.LabVIEW.Compiler
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using NationalInstruments.LabVIEW.DFIR;

    /// <summary>
    /// Class that implements the VI clumping algorithm
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Clumper", Justification= "TODO")]
    public class Clumper
    {
        /// <summary>
        /// Constructor for the clumper class
        /// </summary>
        public Clumper()
        {
            // The counters start at zero; the clumping passes add to them and Clear subtracts from
            // them, and Clear checks that NumberOfClumps ends back at zero.
            NumberOfClumps = 0;
            NumberOfUniqueClumps = 0;
            // Parallel bits do not exist until SetClumpParallelBits runs, so until then
            // AreClumpsParallel treats every pair of clumps as parallel.
            _bitsValid = false;

            ClumpAttribute = null;
            RootClump = null;

            _diagramClumps = new List<Clump>();
        }

        /// <summary>
        /// AttributeToken used for node, clump, terminal, and diagram attributes
        /// </summary>
        public AttributeToken<Clump> ClumpAttribute { get; private set; }

        /// <summary>
        /// List of all clumps which contain diagrams
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Clump> DiagramClumps 
        { 
            get
            {
                // This returns the clumper's own list object, so any changes a caller makes are
                // seen by every later pass that iterates DiagramClumps.
                return _diagramClumps;
            }
        }

        /// <summary>
        /// AttributeToken used for nodes that should start a clump.
        /// </summary>
        public AttributeToken<bool> NodeShouldStartClumpAttribute { get; private set; }

        /// <summary>
        /// Total number of clumps in the VI.
        /// </summary>
        internal int NumberOfClumps { get; set; }

        /// <summary>
        /// Number of unique clumps (e.g., ignores parallel ones) in the VI.
        /// </summary>
        internal int NumberOfUniqueClumps { get; set; }

        /// <summary>
        /// Root clump of the VI, which is what starts all the clumps
        /// </summary>
        public Clump RootClump { get; protected set; }

        /// <summary>
        /// Reorders one diagram's clump list in place so that each non-diagram clump comes after
        /// all of its upstream clumps; diagram clumps are accepted as they are. A clump whose
        /// upstream ids have not all been accepted yet is moved to the end of the list and retried.
        /// For example, [D, X, Y] where X depends on Y becomes [D, Y, X], and then Y and X are
        /// accepted. The number of passes is capped at the square of the count, so a cyclic
        /// dependency stops the loop instead of spinning forever. Later passes rely on upstream
        /// clumps sitting earlier in the list.
        /// </summary>
        private static void SortClumpsOfDiagram(List<Clump> clumpsOfOneDiagram)
        {
            int clumpCount = clumpsOfOneDiagram.Count;

            // For three clumps, the cap is 9 iterations, which is more than enough for any order
            // that can be sorted by moving clumps to the end.
            int maxTries = clumpCount * clumpCount;
            int loopCount = 0;
            int currentPos = 0;
            bool sortingNeeded = false;
            // This holds the ids of clumps already accepted in sorted order. The ids are compared
            // per diagram, so they must be unique within this diagram, which the local counter in
            // Clump(Diagram) provides.
            List<int> diagramClumps = new List<int>(clumpCount);

            while (currentPos < clumpCount)
            {
                bool upstreamClumpsAlreadyCreated = true;

                Clump currentClump = clumpsOfOneDiagram[currentPos];
                if (!currentClump.IsDiagramClump)
                {
                    foreach (Clump clump in currentClump.UpstreamClumps)
                    {
                        bool found = false;
                        foreach (int id in diagramClumps)
                        {
                            // The break happens on the iteration after a match, so found stays
                            // true when the loop ends.
                            if (found)
                            {
                                break;
                            }

                            found = (id == clump.ClumpId);
                        }

                        if (!found)
                        {
                            upstreamClumpsAlreadyCreated = false;
                            break;
                        }
                    }
                }

                if (upstreamClumpsAlreadyCreated)
                {
                    diagramClumps.Add(currentClump.ClumpId);
                    currentPos++;
                }
                else
                {
                    // Removing the clump and adding it back puts it last; currentPos is not
                    // advanced because a different clump has moved into this slot.
                    clumpsOfOneDiagram.RemoveAt(currentPos);
                    clumpsOfOneDiagram.Add(currentClump);
                    sortingNeeded = true;
                }

                loopCount++;
                if (loopCount > maxTries)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Records a finished diagram clump, marks parallelism, updates the clump counters and
        /// frees the creation bits of this diagram's clumps. It must run after all merging, because
        /// the counts are taken from the final clump list.
        /// </summary>
        private void AddDiagramClumpToVI(Clump diagramClump, List<Clump> clumpsOfThisDiagram)
        {
            _diagramClumps.Add(diagramClump);

            // More than one clump in a diagram means that diagram runs branches in parallel, so
            // the flag is set on its clump and on every clump above it in the Owner chain.
            if (clumpsOfThisDiagram.Count > 1)
            {
                diagramClump.HasParallelism = true;

                Clump owner = diagramClump.Owner;
                while (owner != null)
                {
                    owner.HasParallelism = true;
                    owner = owner.Owner;
                }
            }

            foreach (Clump clumpOfDiagram in clumpsOfThisDiagram)
            {
                NumberOfClumps++;
                // Only clumps with no Owner add to NumberOfUniqueClumps.
                if (clumpOfDiagram.Owner == null)
                {
                    NumberOfUniqueClumps++;
                }

                // Each remaining clump must hold at least one node; a clump emptied by merging but
                // left in the list would fail here.
                Verifier.Verify(
                    clumpOfDiagram,
                    clumpOfDiagram.Nodes.Count != 0,
                    ExceptionGenerator.InvalidOperation,
                    "clumpOfDiagram");
                // The creation bits are only needed while nodes are being grouped, so they are
                // emptied once this diagram is finished.
                _clumpCreationBits[clumpOfDiagram].MakeEmpty();
            }
        }

        /// <summary>
        /// Checks to see if the given clumps are parallel
        /// </summary>
        /// <param name="clump1">Clump 1</param>
        /// <param name="clump2">Clump 2</param>
        public bool AreClumpsParallel(Clump clump1, Clump clump2)
        {
            // ParallelBits stores clumps that are not parallel. A set bit for clump1's id means
            // the two clumps are ordered, so the result is the negation of that bit.
            bool parallel;
            if (_bitsValid)
            {
                parallel = !clump2.ParallelBits[clump1.ClumpId];
            }
            else
            {
                // Without valid bits, the answer is true, which assumes two clumps may run at the
                // same time.
                parallel = true;
            }

            return parallel;
        }

        /// <summary>
        /// Calculate node dependency bits across other clumps
        /// </summary>
        /// <param name="node">Node</param>
        /// <param name="diagramClump">Diagram clump</param>
        private BitVector CalculateNodeDependencyBits(Node node, Clump diagramClump)
        {
            // The result is the OR of the creation bits of every clump that feeds this node. Two
            // nodes with identical results depend on the same set of start-clump nodes and can
            // share a clump.
            BitVector bits = new BitVector();

            bool nothingFound = false;
            var nodeSourceTerminals = from t in node.Terminals where Terminal.IsInput(t) && t.IsConnected select t.ConnectedTerminal;
            foreach (var terminal in nodeSourceTerminals)
            {
                // Despite its name, nothingFound becomes true as soon as any data or order source
                // is seen.
                nothingFound = true;

                Node sourceNode = terminal.ParentNode;

                Clump clump = null;
                BorderNode borderNode = sourceNode as BorderNode;
                // For a wire that comes through a border node, the clump of the associated
                // structure or diagram is used, because border nodes are not grouped on their own.
                if (borderNode != null)
                {
                    Node associatedNode = borderNode.GetAssociatedStructureOrDiagram(terminal);
                    clump = associatedNode.GetAttribute(this.ClumpAttribute);
                }
                else
                {
                    clump = sourceNode.GetAttribute(this.ClumpAttribute);
                }

                // Each source's clump must already be in _clumpCreationBits. A source with no
                // clump attribute gives a null key, and the dictionary lookup then throws.
                bits |= _clumpCreationBits[clump];
            }

            foreach (Node upstreamNode in node.OrderUpstreamNodes)
            {
                nothingFound = true;

                Clump clump = upstreamNode.GetAttribute(this.ClumpAttribute);
                bits |= _clumpCreationBits[clump];
            }

            // A node with no inputs and no order predecessors inherits the diagram clump's bits,
            // so it joins the diagram clump unless it is flagged to start its own clump.
            if (!nothingFound)
            {
                bits |= _clumpCreationBits[diagramClump];
            }

            return bits;
        }

        private bool CheckParallelClumps()
        {
            // SetClumpParallelBits calls this right after setting _bitsValid, and uses the result
            // to decide whether the bits stay marked valid.
            bool valid = _bitsValid;
            return valid;
        }

        /// <summary>
        /// Clear all clumping from the VI.
        /// </summary>
        public void Clear()
        {
            // The root clump was counted once as a clump and once as a unique clump, so both
            // counters are reduced by one.
            if (RootClump != null)
            {
                RootClump = null;
                NumberOfUniqueClumps--;
                NumberOfClumps--;
            }

            foreach (Clump diagramClump in DiagramClumps)
            {
                List<Clump> clumpsOfDiagram = diagramClump.ClumpsOfDiagram;
                foreach (Clump clump in clumpsOfDiagram)
                {
                    // The diagram clump is the first entry of its own ClumpsOfDiagram list; it is
                    // skipped here and subtracted once after the list is cleared.
                    if (diagramClump != clump)
                    {
                        if (clump.Owner == null)
                        {
                            NumberOfUniqueClumps--;
                        }

                        NumberOfClumps--;
                    }
                }

                clumpsOfDiagram.Clear();
                if (diagramClump.Owner == null)
                {
                    NumberOfUniqueClumps--;
                }

                NumberOfClumps--;
            }

            // The decrements must mirror the counting done by the clumping pass or by SetClumpIds
            // exactly; any clump counted differently leaves a nonzero total and fails this check.
            Verifier.Verify(NumberOfClumps, NumberOfClumps == 0, ExceptionGenerator.InvalidOperation, "_numberClumps");
            _diagramClumps.Clear();

            ClumpAttribute = null;
        }

        /// <summary>
        /// Clears the attributes and status field for all nodes in the VI - non-recursive version
        /// </summary>
        /// <param name="vi">VI</param>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void ClearVI(VirtualInstrument vi)
        {
            // Walks the VI breadth first, starting at the block diagram and going through diagrams
            // and structures, and sets ClumpId to 0 on every node it reaches. It uses a queue
            // instead of recursion, so deep nesting of structures does not grow the call stack.
            // Only ClumpId is reset here.
            Queue<Node> queue = new Queue<Node>();
            queue.Enqueue(vi.BlockDiagram);
            while (queue.Count > 0)
            {
                Node node = queue.Dequeue();
                node.ClumpId = 0;

                Diagram diagram = node as Diagram;
                if (diagram != null)
                {
                    foreach (Node child in diagram.Nodes)
                    {
                        queue.Enqueue(child);
                    }
                }
                else
                {
                    Structure structure = node as Structure;
                    if (structure != null)
                    {
                        foreach (Diagram child in structure.Diagrams)
                        {
                            queue.Enqueue(child);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clumps one diagram and then recurses into the diagrams of every structure on it. Nodes
        /// are visited in diagram order. Each node's dependency bits are compared with the creation
        /// bits of existing clumps; a match adds the node to that clump and a miss creates a new
        /// clump. A node flagged to start a clump always gets a new clump plus a new bit. For
        /// example, with diagram bits D, the first flagged node gets D plus bit 1, its consumers
        /// compute D plus bit 1 and join it, and a node fed by two flagged clumps with bits 1 and 2
        /// gets a new unflagged clump.
        /// </summary>
        private void Clump(Diagram diagram)
        {
            // Loop counters. These are incremented when a new clump is created.
            int numClumps = 0;
            // numClumps gives clump ids that are unique only within this diagram, and numClumpBits
            // counts creation bits. Only the diagram clump and flagged nodes use up a bit, so the
            // two counters can differ.
            int numClumpBits = 0;

            // Create a new Clump to add nodes to
            Clump diagramClump = new Clump(numClumps);
            // The diagram clump always takes local id 0 and creation bit 0.
            numClumps++;

            _clumpCreationBits[diagramClump] = new BitVector(numClumpBits);
            numClumpBits++;

            List<Clump> clumpsOfThisDiagram = diagramClump.ClumpsOfDiagram;
            clumpsOfThisDiagram.Add(diagramClump);

            // Giving the Diagram a reference to it's clump allows lookup of nodes, which don't 
            // necessarily know what clump they belong to initially. Every clump needs to know the
            // diagram so nodes from upstream diagrams can be moved into downstream diagrams.
            diagram.SetAttribute(ClumpAttribute, diagramClump);

            // Now actually add the diagram to the diagram clump
            diagramClump.AddNode(diagram);

            diagramClump.IsDiagramClump = true;

            // Setup the owner of the diagram clump
            diagramClump.Owner = diagram.ParentStructure.GetAttribute(ClumpAttribute);

            Clump currentClump;

            foreach (Node node in diagram.Nodes)
            {
                currentClump = null;

                BitVector nodeDependencyBits = CalculateNodeDependencyBits(node, diagramClump);

                // Flagged nodes skip the search, so they never join an existing clump, even one
                // with equal bits.
                if (!node.GetAttribute(NodeShouldStartClumpAttribute))
                {
                    // FirstOrDefault returns the earliest clump in list order with equal bits, so
                    // the diagram clump wins a tie.
                    currentClump = clumpsOfThisDiagram.FirstOrDefault(c => _clumpCreationBits[c] == nodeDependencyBits);
                }

                if (currentClump == null)
                {
                    currentClump = new Clump(numClumps);
                    numClumps++;

                    // The new clump copies the node's bits, so later nodes with the same
                    // dependencies find it and join.
                    _clumpCreationBits[currentClump] = new BitVector(nodeDependencyBits);
                    if (node.GetAttribute(NodeShouldStartClumpAttribute))
                    {
                        _clumpCreationBits[currentClump].SetOneBit(numClumpBits);
                        numClumpBits = numClumpBits + 1;
                    }

                    clumpsOfThisDiagram.Add(currentClump);
                }

                currentClump.AddNode(node);
                node.SetAttribute(ClumpAttribute, currentClump);
                // Links between clumps are recorded right away, while the source nodes' clump
                // attributes are current; the sort and merge passes below depend on these links.
                UpdateClumpConnectionsForNode(currentClump, node, diagramClump);
            }

            // The order of the steps matters: sorting puts upstream clumps first, which the
            // redundant-link walk needs, and merging runs on the pruned graph. AddDiagramClumpToVI
            // counts only what is left.
            SortClumpsOfDiagram(clumpsOfThisDiagram);
            RemoveRedundantUpstreamLinks(clumpsOfThisDiagram);
            MergeUnneededClumps(clumpsOfThisDiagram);
            AddDiagramClumpToVI(diagramClump, clumpsOfThisDiagram);

            // Nested diagrams are clumped after this diagram has been added to DiagramClumps, so
            // DiagramClumps lists each parent diagram clump before the diagram clumps nested
            // inside it.
            foreach (Node node in diagram.Nodes)
            {
                Structure structure = node as Structure;
                if (structure != null)
                {
                    foreach (Diagram diag in structure.Diagrams)
                    {
                        Clump(diag);
                    }
                }
            }
        }

        /// <summary>
        /// Clumps the VI based on dataflow rules
        /// </summary>
        /// <param name="vi">VI that we are compiling</param>
        /// <param name="setNodeClumpStart">A function that sets the NodeShouldStartClumpAttribute attribute for this VI</param>
        public void Clump(VirtualInstrument vi, ISetNodeClumpStart setNodeClumpStart)
        {
            // Both arguments are checked before the VI is changed.
            Verifier.VerifyArgumentIsNotNull(vi, "vi");
            Verifier.VerifyArgumentIsNotNull(setNodeClumpStart, "setNodeClumpStart");

            // Start with a clear slate
            ClearVI(vi);
            // Diagram clumps from an earlier run are dropped, but the counters are not reset here;
            // NumberOfClumps carries over until SetClumpIds recomputes it.
            _diagramClumps.Clear();

            // Creates an attribute name for the clumping attribute for this class
            ClumpAttribute = vi.CreateAttributeToken<Clump>(Clumper.ClumpAttributeName);

            // clumpCreationBits is really a temporary construct that exists during clumping
            _clumpCreationBits = new Dictionary<Clump, BitVector>();

            // The caller decides which nodes start a new clump; the returned token is read during
            // the per-diagram grouping, and a null token fails the check below.
            NodeShouldStartClumpAttribute = setNodeClumpStart.SetNodeClumpStartAttributes(vi);
            
            Verifier.VerifyValueIsNotNull(NodeShouldStartClumpAttribute, "NodeShouldStartClumpAttribute");

            // Create a clump that represents the root diagram
            Clump rootDiagramClump = new Clump(NumberOfClumps);
            // The root clump holds the VI node itself, and its id comes from the current counter
            // value.
            NumberOfClumps++;
            NumberOfUniqueClumps++;

            vi.SetAttribute(ClumpAttribute, rootDiagramClump);
            rootDiagramClump.AddNode(vi);
            RootClump = rootDiagramClump;

            ExecutionOrderSortingVisitor sortingVisitor = new ExecutionOrderSortingVisitor(vi);
            // Sorting first puts each diagram's nodes in execution order, so the per-diagram pass
            // sees sources before the nodes they feed.
            sortingVisitor.SortVI();

            Clump(vi.BlockDiagram);

            // For each clump, we want to connect it of the parent diagram. This way, the ClumpStart can
            // be executed when nodes in the parent diagram are ready.
            foreach (Clump diagClump in DiagramClumps)
            {
                // Diagrams that ended up as a single clump need no start or end nodes.
                if (diagClump.ClumpsOfDiagram.Count > 1)
                {
                    Diagram diag = diagClump.Nodes[0] as Diagram;
                    List<Clump> clumpsOfOneDiag = diagClump.ClumpsOfDiagram;

                    // The diagram clump must be first in its own list, which Clump(Diagram) sets
                    // up and the sort never moves.
                    Verifier.Verify(
                        diagClump, 
                        diagClump == clumpsOfOneDiag[0], 
                        ExceptionGenerator.InvalidOperation, 
                        "diagramClump");
                    // For the diagram clump, the end node is created before the start node.
                    // MergeTailClump then connects the diagram clump's start node to the sink
                    // clump and absorbs that clump's nodes.
                    CreateAndConnectClumpEnd(diagClump, diag);
                    CreateClumpStart(diagClump, diag, true);
                    MergeTailClump(diagClump, diag, clumpsOfOneDiag);

                    foreach (Clump clump in clumpsOfOneDiag)
                    {
                        if (clump != diagClump)
                        {
                            // The start node of every other clump gets order connections to the
                            // clump's nodes that have no upstream node inside the clump, and gets
                            // order connections from the end nodes of all its upstream clumps.
                            ClumpStart clumpStart = CreateClumpStart(clump, diag, false);
                            ConnectClumpStart(clumpStart, clump);

                            foreach (Clump upstreamClump in clump.UpstreamClumps)
                            {
                                Node.CreateOrderConnection(upstreamClump.ClumpEnd, clumpStart);
                            }

                            // A clump with no downstream clumps is linked back to the diagram
                            // clump, so the diagram clump's start node below also waits on that
                            // clump's end.
                            if (clump.DownstreamClumps.Count == 0)
                            {
                                clump.DownstreamClumps.Add(diagClump);
                                diagClump.UpstreamClumps.Add(clump);
                            }

                            // The end node is created last, after the start node and the nodes of
                            // the clump are in place.
                            CreateAndConnectClumpEnd(clump, diag);
                        }
                    }

                    // This runs after the loop, because the loop can add upstream links to the
                    // diagram clump.
                    ClumpStart start = diagClump.ClumpStart;
                    foreach (Clump upstreamClump in diagClump.UpstreamClumps)
                    {
                        Node.CreateOrderConnection(upstreamClump.ClumpEnd, start);
                    }
                }
            }

            SetClumpIds();
            SetClumpParallelBits();
        }

        /// <summary>
        /// Creates an end node on the diagram and gives it order connections from every node of the
        /// clump, other than the diagram itself, that feeds no other node in the same clump. The
        /// end node is added to the clump only after those checks, so it does not count as a
        /// downstream node of the clump.
        /// </summary>
        private void CreateAndConnectClumpEnd(Clump clump, Diagram diagram)
        {
            ClumpEnd clumpEnd = ClumpEnd.Create(diagram);

            foreach (Node node in clump.Nodes.Where(n => n != diagram))
            {
                bool connectedToOtherNode = IsNodeConnectedToOtherNodeDownstreamInClump(node, clump);

                if (!connectedToOtherNode)
                {
                    Node.CreateOrderConnection(node, clumpEnd);
                }
            }

            clump.AddNode(clumpEnd);
            clump.ClumpEnd = clumpEnd;
            clumpEnd.SetAttribute<Clump>(ClumpAttribute, clump);
        }

        /// <summary>
        /// Creates a start node on the diagram, adds it to the clump with the given append flag
        /// passed to AddNode, and tags it with the clump attribute so connection checks see it as a
        /// member.
        /// </summary>
        private ClumpStart CreateClumpStart(Clump clump, Diagram diagram, bool append)
        {
            ClumpStart clumpStart = ClumpStart.Create(diagram);
            clump.AddNode(clumpStart, append);
            clump.ClumpStart = clumpStart;
            clumpStart.SetAttribute<Clump>(ClumpAttribute, clump);

            return clumpStart;
        }

        private void ConnectClumpStart(ClumpStart clumpStart, Clump clump)
        {
            // The start node itself and diagram nodes are skipped; every other node with no
            // upstream source inside the clump gets an order connection from the start node.
            foreach (Node node in clump.Nodes.Where(n => n != clumpStart && !(n is Diagram)))
            {
                bool connectedToOtherNode = IsNodeConnectedToOtherNodeUpstreamInClump(node, clump);

                if (!connectedToOtherNode)
                {
                    Node.CreateOrderConnection(clumpStart, node);
                }
            }
        }

        /// <summary>
        /// Returns the single clump that has no downstream clumps; if there is no such clump, or
        /// more than one, it returns null and no tail merge happens.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Clump FindMergeableTailClump(List<Clump> clumpsOfOneDiagram)
        {
            Clump mergeableClump = null;
            int numClumps = 0;

            foreach (Clump clump in clumpsOfOneDiagram.Where(c => c.DownstreamClumps.Count == 0))
            {
                mergeableClump = clump;
                numClumps++;
            }

            if (numClumps != 1)
            {
                mergeableClump = null;
            }

            return mergeableClump;
        }

        /// <summary>
        /// Requires valid parallel bits, otherwise verification fails. Inverting ParallelBits over
        /// NumberOfClumps turns the set of ordered clumps into the set of parallel ones.
        /// </summary>
        public BitVector GetParallelBits(Clump clump)
        {
            Verifier.Verify(_bitsValid, _bitsValid, ExceptionGenerator.InvalidOperation, "_bitsValid");
            return clump.ParallelBits.Invert(NumberOfClumps);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public void InsertSwitchESysNodes()
        {
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public void InsertYieldIfNeededNodes()
        {
        }

        /// <summary>
        /// Returns true if at least one clump in clumpVector is parallel to the given clump.
        /// </summary>
        public bool IsClumpParallel(Clump clump, BitVector clumpVector)
        {
            return !(GetParallelBits(clump) & clumpVector).IsEmpty;
        }

        /// <summary>
        /// Checks whether any output wire or order connection of the node reaches another node in
        /// the same clump. Despite the variable names, the nodes visited here are consumers of the
        /// node. CreateAndConnectClumpEnd uses this to connect only the clump's last nodes to its
        /// end node.
        /// </summary>
        private bool IsNodeConnectedToOtherNodeDownstreamInClump(Node node, Clump clump)
        {
            foreach (Terminal sourceTerminal in node.Terminals.Where(t => Terminal.IsOutput(t) && t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                Node sourceNode = sourceTerminal.ParentNode;

                Clump connectedClump = null;

                BorderNode borderNode = sourceNode as BorderNode;
                if (borderNode != null)
                {
                    Node associatedNode = borderNode.GetAssociatedStructureOrDiagram(sourceTerminal);
                    // A wire that enters a border node whose associated node is a diagram gives no
                    // clump here, so it never counts as staying inside the clump.
                    if (associatedNode is Diagram)
                    {
                        connectedClump = null;
                    }
                    else
                    {
                        connectedClump = associatedNode.GetAttribute(ClumpAttribute);
                    }
                }
                else
                {
                    connectedClump = sourceNode.GetAttribute(ClumpAttribute);
                }

                if (connectedClump == clump)
                {
                    return true;
                }
            }

            foreach (Node sourceNode in node.OrderDownstreamNodes)
            {
                Clump connectedClump = sourceNode.GetAttribute(ClumpAttribute);
                if (connectedClump == clump)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// The mirror of the downstream check: it looks at input wires and order predecessors, so
        /// ConnectClumpStart connects the start node only to the clump's first nodes.
        /// </summary>
        private bool IsNodeConnectedToOtherNodeUpstreamInClump(Node node, Clump clump)
        {
            foreach (Terminal sourceTerminal in node.Terminals.Where(t => Terminal.IsInput(t) && t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                Node sourceNode = sourceTerminal.ParentNode;

                Clump connectedClump = null;
                BorderNode borderNode = sourceNode as BorderNode;
                if (borderNode != null)
                {
                    Node associatedNode = borderNode.GetAssociatedStructureOrDiagram(sourceTerminal);
                    connectedClump = associatedNode.GetAttribute(ClumpAttribute);
                }
                else
                {
                    connectedClump = sourceNode.GetAttribute(ClumpAttribute);
                }

                if (connectedClump == clump)
                {
                    return true;
                }
            }

            foreach (Node sourceNode in node.OrderUpstreamNodes)
            {
                Clump connectedClump = sourceNode.GetAttribute(ClumpAttribute);
                if (connectedClump == clump)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves every node of downstreamClump into upstreamClump and updates each node's clump
        /// attribute. The clump links are not changed here; callers rewire them. Each step takes
        /// index 0 because RemoveNode shifts the list, and the count is read once before the loop
        /// starts.
        /// </summary>
        private void MergeClumpNodes(Clump upstreamClump, Clump downstreamClump)
        {
            if (upstreamClump != downstreamClump)
            {
                int size = downstreamClump.Nodes.Count;
                for (int i = 0; i < size; i++)
                {
                    Node node = downstreamClump.Nodes[0];
                    downstreamClump.RemoveNode(node);
                    node.SetAttribute(ClumpAttribute, upstreamClump);
                    upstreamClump.AddNode(node);
                }
            }
        }

        /// <summary>
        /// Folds the single sink clump of a diagram into the diagram clump. The start node of the
        /// diagram clump is connected to the tail's first nodes, and then the tail's nodes are
        /// moved across. Every upstream link of the tail is redirected to the diagram clump, and a
        /// link from the diagram clump to itself is dropped. The tail is removed from the clump
        /// list, and both counters go down by one.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "diagram", Justification = "TODO")]
        private void MergeTailClump(Clump diagramClump, Diagram diagram, List<Clump> clumpsOfOneDiagram)
        {
            Clump tailClump = FindMergeableTailClump(clumpsOfOneDiagram);

            if (tailClump != null)
            {
                Verifier.Verify(tailClump, tailClump != diagramClump, ExceptionGenerator.InvalidOperation, "mergeableTailClump");

                // This has to happen before the nodes move, because the upstream-in-clump check
                // must be made against the tail clump while it still holds its own nodes.
                ConnectClumpStart(diagramClump.ClumpStart, tailClump);

                MergeClumpNodes(diagramClump, tailClump);

                Verifier.Verify(
                    diagramClump, 
                    diagramClump.UpstreamClumps.Count == 0, 
                    ExceptionGenerator.InvalidOperation, 
                    "diagramClump");
                // The count is read before the loop, because each step removes entry 0 from the
                // tail's upstream list.
                int upstreamCount = tailClump.UpstreamClumps.Count;

                for (int i = 0; i < upstreamCount; i++)
                {
                    Clump upClump = tailClump.UpstreamClumps[0];

                    int upDownPos = upClump.DownstreamClumps.IndexOf(tailClump);
                    Verifier.Verify(upDownPos, upDownPos >= 0, ExceptionGenerator.InvalidOperation, "upDownPos");

                    // Replacing the entry in place keeps the upstream clump's downstream list in
                    // the same order and at the same length.
                    upClump.DownstreamClumps[upDownPos] = diagramClump;
                    tailClump.UpstreamClumps.RemoveAt(0);

                    if (upClump != diagramClump)
                    {
                        diagramClump.UpstreamClumps.Add(upClump);
                    }
                }

                clumpsOfOneDiagram.Remove(tailClump);

                // Nested diagram clumps are added after their parent, so only entries from this
                // diagram clump onward can name the tail as their owner.
                for (int pos = DiagramClumps.IndexOf(diagramClump); pos < DiagramClumps.Count; pos++)
                {
                    Clump clump = DiagramClumps[pos];

                    if (clump.Owner == tailClump)
                    {
                        clump.Owner = diagramClump;
                    }
                }

                tailClump = null;

                NumberOfClumps--;
                NumberOfUniqueClumps--;
            }
        }

        /// <summary>
        /// Merges a one-to-one link: the upstream clump must have exactly one downstream clump,
        /// which must have exactly one upstream clump. The downstream clump's nodes and downstream
        /// links move to the upstream clump, and the downstream clump leaves the diagram's list.
        /// </summary>
        private void MergeTwoClumps(Clump upstreamClump, Clump downstreamClump, List<Clump> clumpsOfThisDiagram)
        {
            Verifier.Verify(
                upstreamClump, 
                upstreamClump.DownstreamClumps.Count == 1, 
                ExceptionGenerator.Argument, 
                "upstreamClump");
            Verifier.Verify(
                downstreamClump,
                downstreamClump.UpstreamClumps.Count == 1,
                ExceptionGenerator.Argument,
                "downstreamClump");

            MergeClumpNodes(upstreamClump, downstreamClump);

            // The only link between the two clumps is at index 0 of both lists, as the checks
            // above guarantee.
            upstreamClump.DownstreamClumps.RemoveAt(0);
            downstreamClump.UpstreamClumps.RemoveAt(0);

            int numClumpsOfDownDeleted = downstreamClump.DownstreamClumps.Count;
            for (int c = 0; c < numClumpsOfDownDeleted; c++)
            {
                Clump clumpOfDownDeleted = downstreamClump.DownstreamClumps[0];
                upstreamClump.DownstreamClumps.Add(clumpOfDownDeleted);

                // The vector is about the same size, find the item that corresponds 
                // to what we are deleting and replace it with the new entry.
                int pos = clumpOfDownDeleted.UpstreamClumps.IndexOf(downstreamClump);
                clumpOfDownDeleted.UpstreamClumps[pos] = upstreamClump;

                downstreamClump.DownstreamClumps.RemoveAt(0);
            }

            // Only the clump list entry is removed; the merged clump still exists but has no nodes
            // and no links.
            clumpsOfThisDiagram.Remove(downstreamClump);
        }

        /// <summary>
        /// Repeats until no more merges happen. The foreach is left after each merge because
        /// MergeTwoClumps removes an entry from the list being enumerated, and continuing would
        /// throw. A chain A→B→C collapses into A after two rounds.
        /// </summary>
        private void MergeUnneededClumps(List<Clump> clumpsOfThisDiagram)
        {
            bool performedMerge = false;

            do
            {
                performedMerge = false;

                foreach (Clump clump in clumpsOfThisDiagram)
                {
                    if (clump.DownstreamClumps.Count == 1)
                    {
                        Clump downstreamClump = clump.DownstreamClumps[0];

                        if (downstreamClump.UpstreamClumps.Count == 1)
                        {
                            MergeTwoClumps(clump, downstreamClump, clumpsOfThisDiagram);
                            performedMerge = true;
                            break;
                        }
                    }
                }
            } while (performedMerge);
        }

        /// <summary>
        /// Runs the single-clump pruning for each clump. The list must already be sorted so that
        /// upstream clumps come first.
        /// </summary>
        private void RemoveRedundantUpstreamLinks(List<Clump> clumpsOfThisDiagram)
        {
            foreach (Clump clump in clumpsOfThisDiagram)
            {
                RemoveRedundantUpstreamLinksSingle(clumpsOfThisDiagram, clump);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void RemoveRedundantUpstreamLinksSingle(List<Clump> clumpsOfThisDiagram, Clump currentClump)
        {
            int clumpCount = clumpsOfThisDiagram.Count;
            List<Clump> vectorOfClumps = new List<Clump>(clumpCount);
            List<Clump> redundantClumps = new List<Clump>();

            if (currentClump.UpstreamClumps.Count > 1)
            {
                foreach (Clump currentUpstreamClump in currentClump.UpstreamClumps)
                {
                    int upstreamPos = clumpsOfThisDiagram.IndexOf(currentUpstreamClump);
                    Verifier.Verify(
                        upstreamPos, 
                        upstreamPos >= 0, 
                        ExceptionGenerator.InvalidOperation, 
                        "diagramVecUpstreamClumpReverseIter");

                    // An upstream clump right before this clump has no clumps between them, so it
                    // cannot be reached indirectly and is skipped.
                    int previousPos = clumpsOfThisDiagram.IndexOf(currentClump) - 1;
                    if (upstreamPos != previousPos)
                    {
                        vectorOfClumps.Clear();
                        foreach (Clump otherUpstreamClump in currentClump.UpstreamClumps)
                        {
                            if (otherUpstreamClump != currentUpstreamClump)
                            {
                                vectorOfClumps.Add(otherUpstreamClump);
                            }
                        }

                        // The walk goes backwards from the clump just before this one down to one
                        // past the upstream clump, and it needs the sorted order to end. Each
                        // clump passed that is already reachable adds its own upstream clumps to
                        // the reachable set.
                        for (int k = previousPos; k != upstreamPos; k--)
                        {
                            Clump clumpBetween = clumpsOfThisDiagram[k];
                            if (vectorOfClumps.Contains(clumpBetween))
                            {
                                foreach (Clump c in clumpBetween.UpstreamClumps)
                                {
                                    vectorOfClumps.Add(c);
                                }
                            }
                        }

                        if (vectorOfClumps.Contains(currentUpstreamClump))
                        {
                            redundantClumps.Add(currentUpstreamClump);
                        }
                    }
                }

                foreach (Clump redundantClump in redundantClumps)
                {
                    Verifier.Verify(
                        redundantClump, 
                        redundantClump.DownstreamClumps.Contains(currentClump), 
                        ExceptionGenerator.InvalidOperation, 
                        "oneStepUpstreamClmp");
                    redundantClump.DownstreamClumps.Remove(currentClump);
                    currentClump.UpstreamClumps.Remove(redundantClump);
                }
            }
        }

        /// <summary>
        /// Renumbers every clump across the whole VI: the root gets 0, and each diagram's clumps
        /// get the next ids. Parallel and depend-upon bits are emptied along the way, and the
        /// counters are rebuilt. A clump's ids are reset to -1 first, so unnumbered clumps can be
        /// told apart.
        /// </summary>
        internal void SetClumpIds()
        {
            NumberOfUniqueClumps = 0;
            NumberOfClumps = 0;

            if (RootClump != null)
            {
                RootClump.ClumpId = NumberOfClumps;
                RootClump.ParallelBits.MakeEmpty();
                RootClump.DependUponBits.MakeEmpty();
                NumberOfUniqueClumps++;
                NumberOfClumps++;
            }

            foreach (Clump diagramClump in DiagramClumps)
            {
                foreach (Clump clump in diagramClump.ClumpsOfDiagram)
                {
                    clump._ClumpId = -1;
                }

                foreach (Clump clump in diagramClump.ClumpsOfDiagram)
                {
                    // An id other than -1 means the clump was already numbered while following an
                    // earlier clump's chain, so it is not numbered again.
                    if (clump.ClumpId == -1)
                    {
                        clump.ClumpId = NumberOfClumps;
                        clump.ParallelBits.MakeEmpty();
                        clump.DependUponBits.MakeEmpty();
                        NumberOfClumps++;
                        if (clump.Owner == null)
                        {
                            NumberOfUniqueClumps++;
                        }

                        if (clump.DownstreamClumps.Count > 0)
                        {
                            // If there is more than one downstream clump, just go to
                            // the last one (so that we pass thru the end of the parallelism
                            // structure), instead of going to the first one.
                            Clump lastDownstreamClump = clump.DownstreamClumps[clump.DownstreamClumps.Count - 1];
                            int theId = lastDownstreamClump.ClumpId;

                            // The chain continues only through clumps that are still unnumbered
                            // and whose Owner is either the current clump or null.
                            while ((theId == -1) && (lastDownstreamClump.Owner == clump || lastDownstreamClump.Owner == null))
                            {
                                lastDownstreamClump.ClumpId = NumberOfClumps;
                                lastDownstreamClump.ParallelBits.MakeEmpty();
                                lastDownstreamClump.DependUponBits.MakeEmpty();
                                NumberOfClumps++;
                                if (lastDownstreamClump.Owner == null)
                                {
                                    NumberOfUniqueClumps++;
                                }

                                if (lastDownstreamClump.DownstreamClumps.Count > 0)
                                {
                                    lastDownstreamClump = lastDownstreamClump.DownstreamClumps[lastDownstreamClump.DownstreamClumps.Count - 1];
                                    theId = lastDownstreamClump.ClumpId;
                                }
                                else
                                {
                                    // Setting theId to 0 ends the chain when a clump has no
                                    // downstream clumps.
                                    theId = 0;
                                }
                            }
                        }
                    }
                }
            }

            // Blow away the parallel bits
            _bitsValid = false;
        }

        /// <summary>
        /// Computes the root's dependency bits and parallel bits by starting from the first diagram
        /// clump. That clump is the block diagram's, because Clump(Diagram) adds a diagram's clump
        /// before recursing into its children. It needs RootClump and at least one diagram clump,
        /// and it relies on ids from SetClumpIds.
        /// </summary>
        public void SetClumpParallelBits()
        {
            Clump diagramClump = DiagramClumps[0];
            BitVector upstreamBits = new BitVector(RootClump.ClumpId);
            BitVector bits = new BitVector();

            RootClump.DependUponBits.Copy(upstreamBits);
            // The downstream pass collects into bits what the root depends upon; the result is
            // ORed into DependUponBits.
            diagramClump.DiagramSetDownstreamBits(this, upstreamBits, ref bits);
            RootClump.DependUponBits |= bits;

            bits.MakeEmpty();
            // bits is emptied so the upstream pass starts fresh, and the seed vector is reset to
            // the root's own id.
            upstreamBits.SetOnlyOneBit(RootClump.ClumpId);
            RootClump.ParallelBits.Copy(upstreamBits);
            diagramClump.DiagramSetUpstreamBits(this, upstreamBits, ref bits);
            RootClump.ParallelBits |= bits;
            // Clumps the root depends upon are also not parallel to it, so they are added to
            // ParallelBits.
            RootClump.ParallelBits |= RootClump.DependUponBits;

            _bitsValid = true;

            if (!CheckParallelClumps())
            {
                _bitsValid = false;
            }
        }

        /// <summary>
        /// Re-sorts each diagram with a ClumpedNodeSelector and then rebuilds the node lists of the
        /// clumps in that order. Nodes seen while the current id equals the diagram's id go to the
        /// diagram clump. A ClumpStart switches to the clump named by its id, and the nodes
        /// collected after it replace that clump's list. A list is replaced only when the new count
        /// equals the old count, so the membership of the clump stays the same.
        /// </summary>
        public void SetClumpsToExecutionOrder()
        {
            foreach (Clump diagramClump in DiagramClumps)
            {
                Diagram diagram = diagramClump.Nodes[0] as Diagram;
                Verifier.VerifyValueIsNotNull(diagram, "diagram");

                // Ids are compared using Node.ClumpId on the diagram and its nodes.
                int target = diagram.ClumpId;

                List<Node> firstHalfBuild = new List<Node>();
                List<Node> secondHalfBuild = new List<Node>();
                firstHalfBuild.Add(diagram);

                List<Clump> vectorOfClumps = diagramClump.ClumpsOfDiagram;

                ClumpedNodeSelector selector = new ClumpedNodeSelector();

                ExecutionOrderSortingVisitor sortingVisitor = new ExecutionOrderSortingVisitor(diagram.VI);
                sortingVisitor.RunQueueNodeSelector = selector;

                sortingVisitor.SortDiagram(diagram);
                 
                int currentClumpId = target;

                foreach (Node node in diagram.Nodes)
                {
                    // The exact type is compared, so only ClumpStart nodes mark where a clump
                    // begins.
                    if (node.GetType() == typeof(ClumpStart))
                    {
                        if (currentClumpId != target)
                        {
                            bool found = false;
                            foreach (Clump clumpOfList in vectorOfClumps)
                            {
                                if (clumpOfList.ClumpId == currentClumpId)
                                {
                                    int secondHalfLength = secondHalfBuild.Count;
                                    if (secondHalfLength == clumpOfList.Nodes.Count)
                                    {
                                        clumpOfList.Clear();
                                        for (int k = 0; k < secondHalfLength; k++)
                                        {
                                            clumpOfList.AddNode(secondHalfBuild[k]);
                                        }
                                    }

                                    secondHalfBuild.Clear();
                                    currentClumpId = node.ClumpId;

                                    if (currentClumpId == target)
                                    {
                                        firstHalfBuild.Add(node);
                                    }
                                    else
                                    {
                                        secondHalfBuild.Add(node);
                                    }

                                    found = true;

                                    break;
                                }
                            }

                            // Every ClumpStart seen while a non-diagram clump is being collected
                            // must match a clump in this diagram's list.
                            Verifier.Verify(found, found, ExceptionGenerator.InvalidOperation, "found");
                        }
                        else
                        {
                            currentClumpId = node.ClumpId;
                            secondHalfBuild.Add(node);
                        }
                    }
                    else
                    {
                        if (currentClumpId != target)
                        {
                            secondHalfBuild.Add(node);
                        }
                        else
                        {
                            firstHalfBuild.Add(node);
                        }
                    }
                }

                int length = firstHalfBuild.Count;
                // The diagram clump's list starts with the diagram node and is replaced only if
                // the rebuilt list has the same number of nodes.
                if (length == diagramClump.Nodes.Count)
                {
                    diagramClump.Clear();

                    for (int i = 0; i < length; i++)
                    {
                        diagramClump.AddNode(firstHalfBuild[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Records links between clumps for a node that has just been placed in currentClump. Each
        /// data source and order predecessor in another clump is added to both sides, so
        /// UpstreamClumps and DownstreamClumps stay mirror images, and Contains checks prevent
        /// duplicate entries. Links inside the same clump are ignored.
        /// </summary>
        private void UpdateClumpConnectionsForNode(Clump currentClump, Node node, Clump diagramClump)
        {
            bool connectedNodeFound = false;
            foreach (Terminal sourceTerminal in from t in node.Terminals where Terminal.IsInput(t) && t.IsConnected select t.ConnectedTerminal)
            {
                connectedNodeFound = true;

                Node sourceNode = sourceTerminal.ParentNode;

                Clump clump = null;
                BorderNode borderNode = sourceNode as BorderNode;
                if (borderNode != null)
                {
                    Node associatedNode = borderNode.GetAssociatedStructureOrDiagram(sourceTerminal);
                    clump = associatedNode.GetAttribute(ClumpAttribute);
                }
                else
                {
                    clump = sourceNode.GetAttribute(ClumpAttribute);
                }

                if (currentClump != clump)
                {
                    if (!currentClump.UpstreamClumps.Contains(clump))
                    {
                        currentClump.UpstreamClumps.Add(clump);
                    }

                    if (!clump.DownstreamClumps.Contains(currentClump))
                    {
                        clump.DownstreamClumps.Add(currentClump);
                    }
                }
            }

            foreach (Node sourceNode in node.OrderUpstreamNodes)
            {
                connectedNodeFound = true;
                Clump clump = sourceNode.GetAttribute(ClumpAttribute);

                if (currentClump != clump)
                {
                    if (!currentClump.UpstreamClumps.Contains(clump))
                    {
                        currentClump.UpstreamClumps.Add(clump);
                    }

                    if (!clump.DownstreamClumps.Contains(currentClump))
                    {
                        clump.DownstreamClumps.Add(currentClump);
                    }
                }
            }

            // A node with no sources, placed outside the diagram clump, is linked below the
            // diagram clump. Without this link, its clump would have no upstream clump and would
            // not wait for the diagram to start.
            if (!connectedNodeFound && currentClump != diagramClump)
            {
                if (!currentClump.UpstreamClumps.Contains(diagramClump))
                {
                    currentClump.UpstreamClumps.Add(diagramClump);
                }

                if (!diagramClump.DownstreamClumps.Contains(currentClump))
                {
                    diagramClump.DownstreamClumps.Add(currentClump);
                }
            }
        }

        /// <summary>
        /// Name of the clump attribute
        /// </summary>
        public const string ClumpAttributeName = "Clumper:Clump";

        /// <summary>
        /// Name of the diagram clump attribute
        /// </summary>
        public const string DiagramClumpsAttributeName = "Clumper:DiagramClumps";

        // True if parallel bits are valid
        private bool _bitsValid;

        // Temporary construct that is only valid during clumping
        private Dictionary<Clump, BitVector> _clumpCreationBits;

        // Clumps that contain diagrams
        private List<Clump> _diagramClumps;
    }
}
