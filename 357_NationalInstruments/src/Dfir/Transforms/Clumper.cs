/*
 * Partitions a DFIR graph into clumps, groups of nodes that run as one sequential unit, and
 * records which clumps may run in parallel. Clump(DfirRoot, ...) is the entry point: it resets
 * node clump ids, makes a root clump, sorts diagrams into execution order and then clumps each
 * diagram top-down, grouping nodes whose upstream clumps OR together to the same creation bit
 * signature. Each diagram's clumps are then topologically sorted, stripped of transitive upstream
 * links and merged along one-to-one chains before being counted into DiagramClumps. Diagrams left
 * with more than one clump get ClumpStart and ClumpEnd nodes wired by order connections.
 * SetClumpIds and then SetClumpParallelBits renumber the clumps and fill the bits that
 * AreClumpsParallel, GetParallelBits and IsClumpParallel read, while the attribute token, clump
 * lists and counters are shared state rebuilt on each run and reset by Clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Clumps DFIR nodes sequentially by clusters.
    /// </summary>
    internal class Clumper
    {
        /// <summary>
        /// Descriptor for the per-run attribute token that ties each node, diagram and the DfirRoot
        /// to its Clump; Clump(DfirRoot, ...) creates the token from it.
        /// </summary>
        public static readonly AttributeDescriptor ClumpAttributeName = new AttributeDescriptor("Clumper:Clump", false);

        /// <summary>Diagram clumps attribute name.</summary>
        public static readonly AttributeDescriptor DiagramClumpsAttributeName =
            new AttributeDescriptor("Clumper:DiagramClumps", false);

        /// <summary>
        /// True only after SetClumpParallelBits has filled the bit vectors and until SetClumpIds
        /// runs again; while false, AreClumpsParallel treats every pair as parallel and
        /// GetParallelBits fails verification.
        /// </summary>
        private bool _bitsValid;
        /// <summary>
        /// Creation bit signature of each clump of the diagram being clumped: nodes whose upstream
        /// clumps OR together to the same signature share a clump. Replaced with a new dictionary
        /// on every Clump(DfirRoot, ...) run, and each clump's vector is emptied once its diagram
        /// is finished.
        /// </summary>
        private Dictionary<Clump, BitVector> _clumpCreationBits;
        /// <summary>
        /// Diagram clumps in the order Clump(Diagram) registers them, which is pre-order over
        /// nesting: the block diagram's clump comes first and nested diagram clumps follow their
        /// enclosing one.
        /// </summary>
        private readonly List<Clump> _diagramClumps;

        /// <summary>
        /// Starts with no clumps and invalid parallel bits; ClumpAttribute stays null until
        /// Clump(DfirRoot, ...) creates it.
        /// </summary>
        public Clumper()
        {
            NumberOfClumps = 0;
            NumberOfUniqueClumps = 0;
            _bitsValid = false;
            ClumpAttribute = null;
            RootClump = null;
            _diagramClumps = new List<Clump>();
        }

        /// <summary>
        /// Created fresh by each Clump(DfirRoot, ...) run and set back to null by Clear, so it is
        /// only usable between those calls.
        /// </summary>
        public AttributeToken<Clump> ClumpAttribute { get; private set; }

        public IList<Clump> DiagramClumps
        {
            get { return _diagramClumps; }
        }

        /// <summary>
        /// Boolean per-node attribute returned by the ISetNodeClumpStart passed to Clump(DfirRoot,
        /// ...); a true value makes the node open a new clump with its own creation bit.
        /// </summary>
        public AttributeToken<bool> NodeShouldStartClumpAttribute { get; private set; }

        // number of Clumps allocated (includes DiagramClumps and RootClump)
        internal int NumberOfClumps { get; set; }

        /// <summary>
        /// Counts clumps whose Owner is null, plus the root clump; kept alongside NumberOfClumps
        /// and recomputed by SetClumpIds.
        /// </summary>
        internal int NumberOfUniqueClumps { get; set; }

        /// <summary>
        /// Clump holding only the DfirRoot node, numbered before every diagram clump.
        /// </summary>
        public Clump RootClump { get; protected set; }

        /// <summary>
        /// Sort clumps of the same diagram by topologic order.
        /// </summary>
        /// <param name="clumpsOfOneDiagram">Clumps of same diagram.</param>
        private static void SortClumpsOfDiagram(List<Clump> clumpsOfOneDiagram)
        {
            // Reorders in place so every clump follows all its upstream clumps: a clump whose
            // upstreams are not all placed yet is moved to the end and retried. The diagram clump
            // is always accepted, so it keeps index 0. Example: [D, Y, X] with X upstream of Y
            // places D, moves Y to the end giving [D, X, Y], then places X and Y.
            int clumpCount = clumpsOfOneDiagram.Count;
            // Caps the work at count squared iterations so a dependency that can never be
            // satisfied stops the loop instead of spinning; the list is then left partly sorted.
            int maxSortCount = clumpCount * clumpCount;
            int sortCount = 0;
            int index = 0;
            bool swapped = false;
            // Ids of clumps already placed, in placement order.
            var nodeList = new List<int>(clumpCount);
            while (index < clumpCount)
            {
                bool ok = true;
                var clump = clumpsOfOneDiagram[index];
                if (!clump.IsDiagramClump)
                {
                    foreach (var upClump in clump.UpstreamClumps)
                    {
                        bool found = false;
                        foreach (int i in nodeList)
                        {
                            if (found)
                            {
                                break;
                            }
                            else
                            {
                                found = (i == upClump.ClumpId);
                            }
                        }
                        if (!found)
                        {
                            ok = false;
                            break;
                        }
                    }
                }
                if (ok)
                {
                    nodeList.Add(clump.ClumpId);
                    index++;
                }
                else
                {
                    clumpsOfOneDiagram.RemoveAt(index);
                    clumpsOfOneDiagram.Add(clump);
                    swapped = true;
                }
                sortCount++;
                if (sortCount > maxSortCount)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Updates 'clumper' with the identified clump at the diagram level, and updates NumberOfClumps.
        /// </summary>
        /// <param name="diagramClump">Clump of diagram.</param>
        /// <param name="clumpsOfThisDiagram">List of Clumps for this diagram.</param>
        private void AddDiagramClumpToDfirRoot(Clump diagramClump, List<Clump> clumpsOfThisDiagram)
        {
            // Diagram clumps are appended before any subdiagram is clumped, which is what gives
            // DiagramClumps its pre-order.
            _diagramClumps.Add(diagramClump);
            // More than one clump in a diagram means parallel work, so the diagram clump and every
            // owning clump up the chain are flagged.
            if (clumpsOfThisDiagram.Count > 1)
            {
                diagramClump.HasParallelism = true;
                var owner = diagramClump.Owner;
                while (owner != null)
                {
                    owner.HasParallelism = true;
                    owner = owner.Owner;
                }
            }
            // Counting happens here, after merging, so clumps absorbed by MergeUnneededClumps are
            // never counted; the list includes the diagram clump itself, so it is counted too.
            foreach (Clump clump in clumpsOfThisDiagram)
            {
                NumberOfClumps++;
                if (clump.Owner == null)
                {
                    NumberOfUniqueClumps++;
                }
                Verifier.Verify(clump, clump.Nodes.Count != 0, ExceptionGenerator.InvalidOperation, "clumpOfDiagram");
                // The creation bits only serve clumping within this diagram, so they are emptied
                // once it is done.
                _clumpCreationBits[clump].MakeEmpty();
            }
        }

        public bool AreClumpsParallel(Clump clump1, Clump clump2)
        {
            // Defaults to true while the bits are invalid; otherwise the pair is parallel only
            // when clump1's id bit is clear in clump2's ParallelBits.
            return _bitsValid ? !clump2.ParallelBits[clump1.ClumpId] : true;
        }

        /// <summary>
        /// Calculates the dependency bits for a node.
        /// </summary>
        /// <param name="node">Node to determine its dependency bits.</param>
        /// <param name="diagramClump">Clump of diagram.</param>
        /// <returns>dependency bits for a node.</returns>
        private BitVector CalculateNodeDependencyBits(Node node, Clump diagramClump)
        {
            // Builds the node's signature by ORing the creation bits of every clump feeding it
            // through data wires or execution order connections. Upstream nodes must already have
            // clumps in the dictionary, which is why diagrams are execution-order sorted before
            // clumping.
            BitVector bits = new BitVector();
            bool sawUpstreamNode = false;
            foreach (Terminal terminal in
                node.InputTerminals.Where(t => t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                // Data upstream of node:
                sawUpstreamNode = true;
                Node parentUpstreamNode = terminal.ParentNode;
                Clump upstreamClump;
                BorderNode upstreamBorderNode = parentUpstreamNode as BorderNode;
                // A wire from a border node is charged to the structure or diagram the terminal
                // belongs to, so data entering from a diagram's own border resolves to the diagram
                // clump.
                if (upstreamBorderNode != null)
                {
                    var owner = upstreamBorderNode.GetAssociatedStructureOrDiagram(terminal);
                    upstreamClump = owner.GetAttribute(ClumpAttribute);
                }
                else
                {
                    upstreamClump = parentUpstreamNode.GetAttribute(ClumpAttribute);
                }
                bits |= _clumpCreationBits[upstreamClump];
            }
            foreach (Node upstreamNode in node.OrderUpstreamNodes)
            {
                // Execution order upstream of node:
                sawUpstreamNode = true;
                Clump upstreamClump = upstreamNode.GetAttribute(ClumpAttribute);
                bits |= _clumpCreationBits[upstreamClump];
            }
            // A node with no upstream at all depends only on the diagram clump's bits, so sources
            // fall into the diagram clump unless they start their own clump.
            if (!sawUpstreamNode)
            {
                // Diagram entry point
                bits |= _clumpCreationBits[diagramClump];
            }
            return bits;
        }

        private bool CheckParallelClumps()
        {
            return _bitsValid;
        }

        public void Clear()
        {
            // Reverses the counts made when the root clump and each diagram's clumps were
            // registered, then verifies both return to zero; the diagram clump sits inside its own
            // ClumpsOfDiagram, so the inner loop skips it and it is counted once after.
            if (RootClump != null)
            {
                RootClump = null;
                NumberOfUniqueClumps--;
                NumberOfClumps--;
            }
            foreach (Clump diagramClump in DiagramClumps)
            {
                List<Clump> clumpsOfOneDiagram = diagramClump.ClumpsOfDiagram;
                foreach (Clump clump in clumpsOfOneDiagram)
                {
                    if (!ReferenceEquals(diagramClump, clump))
                    {
                        if (clump.Owner == null)
                        {
                            NumberOfUniqueClumps--;
                        }
                        NumberOfClumps--;
                    }
                }
                clumpsOfOneDiagram.Clear();
                if (diagramClump.Owner == null)
                {
                    NumberOfUniqueClumps--;
                }
                NumberOfClumps--;
            }
            Verifier.Verify(NumberOfClumps, NumberOfClumps == 0, ExceptionGenerator.InvalidOperation, "NumberOfClumps");
            _diagramClumps.Clear();
            ClumpAttribute = null;
        }

        /// <summary>
        /// Clear the ClumpId attributes in a Dfir Root.
        /// </summary>
        /// <param name="dfirRoot">Dfir Root to clear the Clump Id attr.</param>
        private static void ClearDfirRoot(DfirRoot dfirRoot)
        {
            // Breadth-first walk from the block diagram: diagrams enqueue their nodes and
            // structures enqueue their diagrams, so every node at every nesting depth gets its
            // clump id reset to 0.
            Queue<Node> queue = new Queue<Node>();
            queue.Enqueue(dfirRoot.BlockDiagram);
            while (queue.Count > 0)
            {
                var node = queue.Dequeue();
                node.SetClumpId(0);  // Want to clear the property always
                var diagram = node as Diagram;
                if (diagram != null)
                {
                    foreach (var n in diagram.Nodes)
                    {
                        queue.Enqueue(n);
                    }
                }
                var structure = node as Structure;
                if (structure != null)
                {
                    foreach (var n in structure.Diagrams)
                    {
                        queue.Enqueue(n);
                    }
                }
            }
        }

        private void Clump(Diagram diagram)
        {
            // Ids and bit indices are local to one diagram and restart at 0 for each, so the
            // diagram clump is id 0 built from bit index 0 here; SetClumpIds later gives every
            // clump a global id.
            int clumpId = 0;
            int bitId = 0;

            var diagramClump = new Clump(clumpId++);
            _clumpCreationBits[diagramClump] = new BitVector(bitId++);
            // The diagram clump is the first entry of its own ClumpsOfDiagram list and the diagram
            // node is its first node; later code checks the first and casts the second.
            List<Clump> clumpsOfThisDiagram = diagramClump.ClumpsOfDiagram;
            clumpsOfThisDiagram.Add(diagramClump);
            diagram.SetAttribute(ClumpAttribute, diagramClump);
            diagramClump.AddNode(diagram);
            diagramClump.IsDiagramClump = true;
            // Links the diagram clump to the clump of the structure that contains this diagram.
            diagramClump.Owner = diagram.ParentStructure.GetAttribute(ClumpAttribute);

            // Nodes are visited in the diagram's execution order, so every upstream clump exists
            // before a node needs it. Example: with the diagram clump's bits {0}, a source node
            // joins the diagram clump; a start node B gets a new clump with bits {0,1}; a plain
            // node fed only by B computes {0,1} and joins B's clump.
            foreach (var node in diagram.Nodes)
            {
                BitVector nodeDependencyBits = CalculateNodeDependencyBits(node, diagramClump);
                Clump clump = null;
                // Start nodes never join an existing clump; other nodes reuse the first clump
                // whose creation bits equal their signature.
                if (!node.GetAttribute(NodeShouldStartClumpAttribute))
                {
                    clump = clumpsOfThisDiagram.FirstOrDefault(c => _clumpCreationBits[c] == nodeDependencyBits);
                }
                if (clump == null)
                {
                    clump = new Clump(clumpId++);
                    // A new clump inherits the signature and only start nodes add a fresh bit, so
                    // a plain node with an unmatched signature gets a clump that later nodes with
                    // the same dependencies can still match.
                    _clumpCreationBits[clump] = new BitVector(nodeDependencyBits);
                    if (node.GetAttribute(NodeShouldStartClumpAttribute))
                    {
                        _clumpCreationBits[clump].SetOneBit(bitId++);
                    }
                    clumpsOfThisDiagram.Add(clump);
                }
                clump.AddNode(node);
                node.SetAttribute(ClumpAttribute, clump);
                UpdateClumpConnectionsForNode(clump, node, diagramClump);
            }

            // Order matters: RemoveRedundantUpstreamLinks walks the list backwards and needs it
            // topologically sorted, and removing transitive links first lowers upstream counts to
            // one so more chains can be merged.
            SortClumpsOfDiagram(clumpsOfThisDiagram);
            RemoveRedundantUpstreamLinks(clumpsOfThisDiagram);
            MergeUnneededClumps(clumpsOfThisDiagram);
            AddDiagramClumpToDfirRoot(diagramClump, clumpsOfThisDiagram);
            // Subdiagrams are clumped only after this diagram is finished and registered, so their
            // diagram clumps find their owner through the structure's clump attribute.
            foreach (var node in diagram.Nodes)
            {
                var structure = node as Structure;
                if (structure != null)
                {
                    foreach (var subDiagram in structure.Diagrams)
                    {
                        Clump(subDiagram);
                    }
                }
            }
        }

        public void Clump(DfirRoot dfirRoot, ISetNodeClumpStart setNodeClumpStart)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");
            Verifier.VerifyArgumentIsNotNull(setNodeClumpStart, "setNodeClumpStart");
            ClearDfirRoot(dfirRoot);
            _diagramClumps.Clear();
            ClumpAttribute = dfirRoot.CreateAttributeToken<Clump>(ClumpAttributeName);
            _clumpCreationBits = new Dictionary<Clump, BitVector>();  // re-create. can't clear b/c there can be two different runs over same DFIR
            NodeShouldStartClumpAttribute = setNodeClumpStart.SetNodeClumpStartAttributes(dfirRoot);
            Verifier.VerifyValueIsNotNull(NodeShouldStartClumpAttribute, "NodeShouldStartClumpAttribute");

            // The root clump takes the current NumberOfClumps as its id, which is 0 when the
            // counters start clean.
            var clump = new Clump(NumberOfClumps);
            NumberOfClumps++;
            NumberOfUniqueClumps++;
            dfirRoot.SetAttribute(ClumpAttribute, clump);
            clump.AddNode(dfirRoot);
            RootClump = clump;

            // We'll need the diagrams sorted in execution order for clumping, so sort diagrams
            ExecutionOrderSortingVisitor esv = new ExecutionOrderSortingVisitor(dfirRoot);
            esv.SortDfirRootDiagrams();

            var diagram = dfirRoot.BlockDiagram;
            Clump(diagram);

            // Add ClumpStart and ClumpEnd nodes for diagram clumps that have parallelism
            foreach (var diagramClump in _diagramClumps)
            {
                if (diagramClump.ClumpsOfDiagram.Count > 1)
                {
                    // Nodes[0] is the diagram itself, added first in Clump(Diagram).
                    Diagram clumpedDiagram = diagramClump.Nodes[0] as Diagram;
                    List<Clump> subClumps = diagramClump.ClumpsOfDiagram;
                    Verifier.Verify(diagramClump, ReferenceEquals(diagramClump, subClumps[0]),
                        ExceptionGenerator.InvalidOperation, "diagramClump");
                    // The diagram clump's ClumpEnd is wired before the tail merge, so it closes
                    // only the diagram clump's original nodes; its ClumpStart, created with append
                    // set, opens the merged tail nodes if a tail is merged.
                    CreateAndConnectClumpEnd(diagramClump, clumpedDiagram);
                    CreateClumpStart(diagramClump, clumpedDiagram, true);
                    MergeTailClump(diagramClump, subClumps);
                    foreach (Clump subClump in subClumps)
                    {
                        if (ReferenceEquals(subClump, diagramClump))
                        {
                            continue;
                        }
                        // Each other clump waits through its ClumpStart on the ClumpEnd of every
                        // upstream clump; those ends already exist because upstream clumps come
                        // earlier in the sorted list or are the diagram clump.
                        ClumpStart clumpStart = CreateClumpStart(subClump, clumpedDiagram, false);
                        ConnectClumpStart(clumpStart, subClump);
                        foreach (Clump upClump in subClump.UpstreamClumps)
                        {
                            Node.CreateOrderConnection(upClump.ClumpEnd, clumpStart);
                        }

                        // A clump without downstream clumps flows into the diagram clump.
                        if (subClump.DownstreamClumps.Count == 0)
                        {
                            subClump.DownstreamClumps.Add(diagramClump);
                            diagramClump.UpstreamClumps.Add(subClump);
                        }

                        CreateAndConnectClumpEnd(subClump, clumpedDiagram);
                    }
                    // The diagram clump's start waits on every clump that flows into it, including
                    // those rerouted from the merged tail and those with no downstream clump.
                    var diagramClumpStart = diagramClump.ClumpStart;
                    foreach (Clump upClump in diagramClump.UpstreamClumps)
                    {
                        Node.CreateOrderConnection(upClump.ClumpEnd, diagramClumpStart);
                    }
                }
            }
            // Renumbering must come before the parallel bits, since SetClumpIds empties the bit
            // vectors and the bits are indexed by the new ids.
            SetClumpIds();
            SetClumpParallelBits();
        }

        /// <summary>
        /// Every member with no data or order successor inside the clump gets an order connection
        /// into the new ClumpEnd, so the end runs only after all of the clump's last nodes.
        /// </summary>
        private void CreateAndConnectClumpEnd(Clump clump, Diagram diagram)
        {
            ClumpEnd clumpEnd = ClumpEnd.Create(diagram);
            foreach (Node node in clump.Nodes.Where(n => !ReferenceEquals(n, diagram)))
            {
                if (!IsNodeConnectedToOtherNodeDownstreamInClump(node, clump))
                {
                    Node.CreateOrderConnection(node, clumpEnd);
                }
            }

            clump.AddNode(clumpEnd);
            clump.ClumpEnd = clumpEnd;
            clumpEnd.SetAttribute(ClumpAttribute, clump);
        }

        /// <summary>
        /// Tags the new ClumpStart with the clump attribute so membership checks see it as part of
        /// the clump.
        /// </summary>
        private ClumpStart CreateClumpStart(Clump clump, Diagram diagram, bool append)
        {
            ClumpStart clumpStart = ClumpStart.Create(diagram);
            clump.AddNode(clumpStart, append);
            clump.ClumpStart = clumpStart;
            clumpStart.SetAttribute(ClumpAttribute, clump);
            return clumpStart;
        }

        /// <summary>
        /// Adds an order connection from the start to each member with no upstream inside the
        /// clump, so all of the clump's first nodes wait on it; diagram nodes and the start itself
        /// are skipped.
        /// </summary>
        private void ConnectClumpStart(ClumpStart clumpStart, Clump clump)
        {
            foreach (Node node in clump.Nodes.Where(n => !ReferenceEquals(n, clumpStart) && !(n is Diagram)))
            {
                if (!IsNodeConnectedToOtherNodeUpstreamInClump(node, clump))
                {
                    Node.CreateOrderConnection(clumpStart, node);
                }
            }
        }

        /// <summary>
        /// Finds the single clump in a list of clumps without any downstream clumps.
        /// </summary>
        /// <param name="clumpsOfOneDiagram">List of clumps.</param>
        /// <returns>tail clump, or null if there is not exactly one.</returns>
        private static Clump FindMergeableTailClump(IEnumerable<Clump> clumpsOfOneDiagram)
        {
            // Zero tails or several tails both yield null, so nothing is merged in either case.
            Clump tailClump = null;
            int tailClumpCount = 0;
            foreach (var clump in clumpsOfOneDiagram.Where(c => c.DownstreamClumps.Count == 0))
            {
                tailClump = clump;
                tailClumpCount++;
            }
            if (tailClumpCount != 1)
            {
                tailClump = null;
            }
            return tailClump;
        }

        /// <summary>
        /// Returns what bits appear in 0..NumClumps-1 but not in 'clump.ParallelBits'.
        /// </summary>
        public BitVector GetParallelBits(Clump clump)
        {
            // Requires valid bits; the inversion covers bit indices 0 to NumberOfClumps minus 1.
            Verifier.Verify(_bitsValid, _bitsValid, ExceptionGenerator.InvalidOperation, "_bitsValid");
            return clump.ParallelBits.Invert(NumberOfClumps);
        }

        public void InsertSwitchESysNodes()
        {
        }

        public void InsertYieldIfNeededNodes()
        {
        }

        public bool IsClumpParallel(Clump clump, BitVector clumpVector)
        {
            // True when clumpVector shares at least one bit with the inverted ParallelBits of
            // clump.
            return !(GetParallelBits(clump) & clumpVector).IsEmpty;
        }

        /// <summary>
        /// Looks for any data or order successor of node that belongs to clump. Data leaving
        /// through a border node into a diagram counts as leaving the clump, while data into a
        /// structure counts as going to the structure's clump.
        /// </summary>
        private bool IsNodeConnectedToOtherNodeDownstreamInClump(Node node, Clump clump)
        {
            // Downstream data nodes
            foreach (Terminal terminal in
                node.OutputTerminals.Where(t => t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                Node parentNode = terminal.ParentNode;
                Clump downstreamClump;
                BorderNode downstreamBorderNode = parentNode as BorderNode;
                if (downstreamBorderNode != null)
                {
                    Node structureOrDiagram = downstreamBorderNode.GetAssociatedStructureOrDiagram(terminal);
                    if (structureOrDiagram is Diagram)
                    {
                        downstreamClump = null;
                    }
                    else
                    {
                        downstreamClump = structureOrDiagram.GetAttribute(ClumpAttribute);
                    }
                }
                else
                {
                    downstreamClump = parentNode.GetAttribute(ClumpAttribute);
                }

                if (ReferenceEquals(downstreamClump, clump))
                {
                    return true;
                }
            }

            // Downstream execution order nodes
            foreach (Node downstreamNode in node.OrderDownstreamNodes)
            {
                if (ReferenceEquals(downstreamNode.GetAttribute(ClumpAttribute), clump))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Mirror of the downstream check, except that a border node always resolves to its
        /// associated structure's or diagram's clump, so input from the diagram's own border counts
        /// as inside the diagram clump.
        /// </summary>
        private bool IsNodeConnectedToOtherNodeUpstreamInClump(Node node, Clump clump)
        {
            // Upstream data nodes
            foreach (Terminal terminal in
                 node.InputTerminals.Where(t => t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                Node parentNode = terminal.ParentNode;
                BorderNode upstreamBorderNode = parentNode as BorderNode;
                Clump upstreamClump = (upstreamBorderNode != null) ?
                    upstreamBorderNode.GetAssociatedStructureOrDiagram(terminal).GetAttribute(ClumpAttribute) :
                    parentNode.GetAttribute(ClumpAttribute);

                if (ReferenceEquals(upstreamClump, clump))
                {
                    return true;
                }
            }

            // Upstream execution order nodes
            foreach (Node upstreamNode in node.OrderUpstreamNodes)
            {
                if (ReferenceEquals(upstreamNode.GetAttribute(ClumpAttribute), clump))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves every node of downstreamClump into upstreamClump and repoints its clump attribute.
        /// The count is read once and index 0 taken each time because RemoveNode shrinks the list;
        /// merging a clump into itself does nothing.
        /// </summary>
        private void MergeClumpNodes(Clump upstreamClump, Clump downstreamClump)
        {
            if (!ReferenceEquals(upstreamClump, downstreamClump))
            {
                int nodeCount = downstreamClump.Nodes.Count;
                for (int i = 0; i < nodeCount; i++)
                {
                    var currentNode = downstreamClump.Nodes[0];
                    downstreamClump.RemoveNode(currentNode);
                    currentNode.SetAttribute(ClumpAttribute, upstreamClump);
                    upstreamClump.AddNode(currentNode);
                }
            }
        }

        /// <summary>
        /// Folds the diagram's single tail clump into the diagram clump so the diagram clump's
        /// start opens the tail's nodes.
        /// </summary>
        private void MergeTailClump(Clump diagramClump, List<Clump> clumpsOfOneDiagram)
        {
            var mergeableTailClump = FindMergeableTailClump(clumpsOfOneDiagram);
            if (mergeableTailClump != null)
            {
                Verifier.Verify(mergeableTailClump, !ReferenceEquals(mergeableTailClump, diagramClump), ExceptionGenerator.InvalidOperation, "mergeableTailClump");

                // Must run before MergeClumpNodes: the upstream check compares clump attributes
                // against the tail clump, which the merge repoints to the diagram clump.
                ConnectClumpStart(diagramClump.ClumpStart, mergeableTailClump);
                MergeClumpNodes(diagramClump, mergeableTailClump);

                // We know that 1 of the clumps is complete and since
                // that clump is not the diagramClump ...
                // It should be safe to merge the downstream ClumpEnds
                //   by simply having the diagram clump "flow into" the ClumpEnd.

                Verifier.Verify(diagramClump, diagramClump.UpstreamClumps.Count == 0, ExceptionGenerator.InvalidOperation, "diagramClump");

                // Each upstream of the tail now points downstream at the diagram clump instead and
                // becomes one of its upstreams; index 0 is taken each time because the entry is
                // removed as it is handled.
                int upstreamClumpCount = mergeableTailClump.UpstreamClumps.Count;
                for (int i = 0; i < upstreamClumpCount; i++)
                {
                    var upstreamClump = mergeableTailClump.UpstreamClumps[0];
                    int clumpIndex = upstreamClump.DownstreamClumps.IndexOf(mergeableTailClump);
                    Verifier.Verify(clumpIndex, clumpIndex >= 0, ExceptionGenerator.InvalidOperation, "indexOfMergeableTailClump");
                    upstreamClump.DownstreamClumps[clumpIndex] = diagramClump;
                    mergeableTailClump.UpstreamClumps.RemoveAt(0);
                    // Keeps the diagram clump out of its own upstream list.
                    if (!ReferenceEquals(upstreamClump, diagramClump))
                    {
                        diagramClump.UpstreamClumps.Add(upstreamClump);
                    }
                }

                clumpsOfOneDiagram.Remove(mergeableTailClump);
                
                // Nested diagram clumps appear after their enclosing clump in DiagramClumps, so
                // the scan starts at this diagram clump's index to repoint any whose owner was the
                // tail.
                for (int i = DiagramClumps.IndexOf(diagramClump); i < DiagramClumps.Count; i++)
                {
                    var dfirClump = DiagramClumps[i];
                    if (ReferenceEquals(dfirClump.Owner, mergeableTailClump))
                    {
                        dfirClump.Owner = diagramClump;
                    }
                }
                
                mergeableTailClump = null;
                // The tail was already counted when its diagram was registered, so both counters
                // drop by one.
                NumberOfClumps--;
                NumberOfUniqueClumps--;
            }
        }

        /// <summary>
        /// Merges two clumps that are adjacent and both are relatively simple (one downstream, one upstream).
        /// </summary>
        /// <param name="upstreamClump">First clump to Merge.</param>
        /// <param name="downstreamClump">Clump downstream from upstreamClump to merge with.</param>
        /// <param name="clumpsOfThisDiagram">List of all clumps that we are merging.</param>
        private void MergeTwoClumps(Clump upstreamClump, Clump downstreamClump, List<Clump> clumpsOfThisDiagram)
        {
            // Only a one-to-one link is merged, so the upstream clump takes the downstream clump's
            // nodes and outgoing links without changing any other clump's dependencies. Each
            // successor has its upstream entry replaced in place, keeping its list position.
            Verifier.Verify(upstreamClump, upstreamClump.DownstreamClumps.Count == 1, ExceptionGenerator.Argument, "upstreamClump");
            Verifier.Verify(downstreamClump, downstreamClump.UpstreamClumps.Count == 1, ExceptionGenerator.Argument, "downstreamClump");

            MergeClumpNodes(upstreamClump, downstreamClump);
            upstreamClump.DownstreamClumps.RemoveAt(0);
            downstreamClump.UpstreamClumps.RemoveAt(0);
            int downstreamClumpCount = downstreamClump.DownstreamClumps.Count;
            for (int i = 0; i < downstreamClumpCount; i++)
            {
                var currentClump = downstreamClump.DownstreamClumps[0];
                upstreamClump.DownstreamClumps.Add(currentClump);
                int clumpIndex = currentClump.UpstreamClumps.IndexOf(downstreamClump);
                currentClump.UpstreamClumps[clumpIndex] = upstreamClump;
                downstreamClump.DownstreamClumps.RemoveAt(0);
            }

            clumpsOfThisDiagram.Remove(downstreamClump);
        }

        /// <summary>
        /// Merges adjacent clumps that can be merged without destroying parallelism (requires no ClumpStarts or ClumpEnds be added).
        /// </summary>
        /// <param name="clumpsOfThisDiagram">List of all clumps that we are merging.</param>
        private void MergeUnneededClumps(List<Clump> clumpsOfThisDiagram)
        {
            // The scan restarts after every merge because MergeTwoClumps removes an entry from the
            // list being enumerated; it stops when a full pass finds no one-to-one link. Example:
            // A to B to C with single links merges B into A, then C into A.
            bool merged;
            do
            {
                merged = false;
                foreach (var clump in clumpsOfThisDiagram)
                {
                    if (clump.DownstreamClumps.Count == 1)
                    {
                        var downClump = clump.DownstreamClumps[0];
                        if (downClump.UpstreamClumps.Count == 1)
                        {
                            // Merge current with downstream clump
                            MergeTwoClumps(clump, downClump, clumpsOfThisDiagram);
                            merged = true;
                            break;
                        }
                    }
                }
            }
            while (merged);
        }

        private static void RemoveRedundantUpstreamLinks(List<Clump> clumpsOfThisDiagram)
        {
            // Visits clumps in sorted order; each call only removes links into the clump being
            // visited.
            foreach (var currentClump in clumpsOfThisDiagram)
            {
                RemoveRedundantUpstreamLinksSingle(clumpsOfThisDiagram, currentClump);
            }
        }

        /// <summary>
        /// Remove redundant upstream links.
        /// </summary>
        /// <param name="clumpsOfThisDiagram">List of all the clumps for a diagram.</param>
        /// <param name="currentClump">Current clump to remove redundant links from.</param>
        private static void RemoveRedundantUpstreamLinksSingle(List<Clump> clumpsOfThisDiagram, Clump currentClump)
        {
            // Drops a direct upstream link when the same clump is also reached through another
            // upstream, assuming the list is topologically sorted. Starting from the other
            // upstreams, the backward walk from just before currentClump down to the candidate
            // adds each listed clump's upstreams, collecting transitive ancestors.
            List<Clump> clumpList = new List<Clump>(clumpsOfThisDiagram.Count);
            List<Clump> removeList = new List<Clump>();
            if (currentClump.UpstreamClumps.Count > 1)
            {
                foreach (var oneStepUpstreamClump in currentClump.UpstreamClumps)
                {
                    int indexOfOneStepUpstreamClump = clumpsOfThisDiagram.IndexOf(oneStepUpstreamClump);
                    Verifier.Verify(indexOfOneStepUpstreamClump, indexOfOneStepUpstreamClump >= 0, ExceptionGenerator.InvalidOperation, "indexOfOneStepUpstreamClump");
                    // When the candidate sits right before currentClump no clump lies between them
                    // to reach it through, so it is kept.
                    var currentSave = clumpsOfThisDiagram.IndexOf(currentClump) - 1;
                    if (indexOfOneStepUpstreamClump != currentSave)
                    {
                        clumpList.Clear();
                        foreach (var otherClump in currentClump.UpstreamClumps)
                        {
                            if (otherClump != oneStepUpstreamClump)
                            {
                                clumpList.Add(otherClump);
                            }
                        }
                        for (int otherClumpIndex = currentSave; otherClumpIndex != indexOfOneStepUpstreamClump; otherClumpIndex--)
                        {
                            Clump clump = clumpsOfThisDiagram[otherClumpIndex];
                            if (clumpList.Contains(clump))
                            {
                                foreach (Clump clumpUpstreamClump in clump.UpstreamClumps)
                                {
                                    clumpList.Add(clumpUpstreamClump);
                                }
                            }
                        }
                        // Example: in [D, A, B, C] where C's upstreams are A and B and B's
                        // upstream is A, checking A starts the list with B, the walk at B adds A,
                        // so the direct A to C link is dropped.
                        if (clumpList.Contains(oneStepUpstreamClump))
                        {
                            removeList.Add(oneStepUpstreamClump);
                        }
                    }
                }
                // Links are removed after the loop because UpstreamClumps is enumerated above.
                foreach (Clump clump in removeList)
                {
                    Verifier.Verify(clump, clump.DownstreamClumps.Contains(currentClump), ExceptionGenerator.InvalidOperation, "oneStepUpstreamClump");
                    clump.DownstreamClumps.Remove(currentClump);
                    currentClump.UpstreamClumps.Remove(clump);
                }
            }
        }

        internal void SetClumpIds()
        {
            // Renumbers every clump globally: the root gets 0, then each diagram's clumps in
            // DiagramClumps order. After a clump is numbered, its chain of last downstream clumps
            // is numbered consecutively while they are unnumbered and owned by it or by nothing.
            // Example: with sub clumps [D, A, B], D's last downstream A and A's last downstream B,
            // both ownerless, D, A and B get 1, 2 and 3.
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

            foreach (var diagramClump in DiagramClumps)
            {
                foreach (var subClump in diagramClump.ClumpsOfDiagram)
                {
                    // Marking with -1 lets the numbering pass tell unnumbered clumps apart, so
                    // each clump gets exactly one id.
                    subClump._ClumpId = -1;
                }
                foreach (var subClump in diagramClump.ClumpsOfDiagram)
                {
                    if (subClump.ClumpId == -1)
                    {
                        subClump.ClumpId = NumberOfClumps;
                        subClump.ParallelBits.MakeEmpty();
                        subClump.DependUponBits.MakeEmpty();
                        NumberOfClumps++;
                        if (subClump.Owner == null)
                        {
                            NumberOfUniqueClumps++;
                        }
                        if (subClump.DownstreamClumps.Count > 0)
                        {
                            var oneStepDownClump = subClump.DownstreamClumps[subClump.DownstreamClumps.Count - 1];
                            int oneStepDownClumpId = oneStepDownClump.ClumpId;
                            while ((oneStepDownClumpId == -1) && ((oneStepDownClump.Owner == subClump) || (oneStepDownClump.Owner == null)))
                            {
                                oneStepDownClump.ClumpId = NumberOfClumps;
                                oneStepDownClump.ParallelBits.MakeEmpty();
                                oneStepDownClump.DependUponBits.MakeEmpty();
                                NumberOfClumps++;
                                if (oneStepDownClump.Owner == null)
                                {
                                    NumberOfUniqueClumps++;
                                }
                                if (oneStepDownClump.DownstreamClumps.Count > 0)
                                {
                                    oneStepDownClump = oneStepDownClump.DownstreamClumps[oneStepDownClump.DownstreamClumps.Count - 1];
                                    oneStepDownClumpId = oneStepDownClump.ClumpId;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // The bits were emptied above, so parallel queries fall back to their defaults until
            // SetClumpParallelBits runs.
            _bitsValid = false;
        }

        /// <summary>
        /// Sets the parallel bits of the clumps.
        /// </summary>
        public void SetClumpParallelBits()
        {
            // Needs RootClump and at least one diagram clump, reading the block diagram's clump as
            // the first entry. Two passes start from the root's id: the downstream pass fills
            // DependUponBits, the upstream pass fills ParallelBits, and the root's ParallelBits
            // also take in its DependUponBits.
            Clump firstClumpInDiagramClumps = _diagramClumps[0];

            BitVector cPar = new BitVector(RootClump.ClumpId);
            BitVector xPar = new BitVector();
            RootClump.DependUponBits.Copy(cPar);
            firstClumpInDiagramClumps.DiagramSetDownstreamBits(this, cPar, ref xPar);
            RootClump.DependUponBits |= xPar;
            // xPar and cPar are reset between passes so the upstream walk does not inherit the
            // downstream results.
            xPar.MakeEmpty();
            cPar.SetOnlyOneBit(RootClump.ClumpId);
            RootClump.ParallelBits.Copy(cPar);
            firstClumpInDiagramClumps.DiagramSetUpstreamBits(this, cPar, ref xPar);
            RootClump.ParallelBits |= xPar;
            RootClump.ParallelBits |= RootClump.DependUponBits;

            _bitsValid = true;

            if (!CheckParallelClumps())
            {
                _bitsValid = false;
            }
        }

        /// <summary>
        /// Uses a custom run queue sorter to change the execution order of the nodes in the clumps.
        /// </summary>
        public void SetClumpsToExecutionOrder()
        {
            // For each diagram clump, re-sorts its diagram with a selector that honors clump start
            // nodes, then rebuilds member lists from the new node order: nodes before the first
            // ClumpStart go to the diagram clump, and each ClumpStart opens a run for the clump
            // carrying its id. Node ids from GetClumpId are matched against Clump.ClumpId, so the
            // two must agree.
            foreach (var clump in _diagramClumps)
            {
                var clumpedDiagram = (Diagram)clump.Nodes[0]; // force diagram into this clump in front of everything else
                Verifier.VerifyValueIsNotNull(clumpedDiagram, "diagram");
                int diagramId = clumpedDiagram.GetClumpId();
                
                List<Node> first = new List<Node>();
                List<Node> rest = new List<Node>();

                first.Add(clumpedDiagram);
                var subclumps = clump.ClumpsOfDiagram;
                // ClumpStart Nodes will start a new clump.  Since our implementation stores the subclumps of a Diagram Clump in an array, we must have
                // a non-changing index to note which subclump we're creating.
                int subclumpIndex = diagramId;

                Func<Node, bool> startNodeSelector = node => node.GetAttribute(NodeShouldStartClumpAttribute);
                ExecutionOrderSortingVisitor visitor = new ExecutionOrderSortingVisitor(clumpedDiagram.DfirRoot);
                visitor.RunQueueNodeSelector = new ClumpedNodeSelector(startNodeSelector);
                visitor.SortDiagram(clumpedDiagram);

                // Now make sure clump nodes are in the correct clumps
                foreach (var clumpNode in clumpedDiagram.Nodes)
                {
                    if (clumpNode.GetType() == typeof(ClumpStart))
                    {
                        // A run for a sub clump is ending here, so its collected nodes replace
                        // that sub clump's members.
                        if (subclumpIndex != diagramId)
                        {
                            bool found = false;
                            foreach (var subclump in subclumps)
                            {
                                if (subclump.ClumpId == subclumpIndex)
                                {
                                    int newCount = rest.Count;
                                    // Members are replaced only when the run has exactly as many
                                    // nodes as the clump; otherwise the clump is left as it was.
                                    if (newCount == subclump.Nodes.Count)
                                    {
                                        subclump.Clear();
                                        for (int i = 0; i < newCount; i++)
                                        {
                                            subclump.AddNode(rest[i]);
                                        }
                                    }
                                    rest.Clear();
                                    // Save the ClumpStart of the next clump
                                    subclumpIndex = clumpNode.GetClumpId();
                                    // The ClumpStart currently being inspected (at clumpNode) is the beginning of the next clump.
                                    // Hence, this node and all subsequent nodes need to be added to their clump.
                                    if (subclumpIndex == diagramId)
                                    {
                                        first.Add(clumpNode);
                                    }
                                    else
                                    {
                                        rest.Add(clumpNode);
                                    }
                                    found = true;
                                    break;
                                }
                            }
                            // Every ClumpStart id reached here must match a sub clump of this
                            // diagram.
                            Verifier.Verify(found, found, ExceptionGenerator.InvalidOperation, "found");
                        }
                        else
                        {
                            subclumpIndex = clumpNode.GetClumpId();
                            rest.Add(clumpNode);
                        }
                    }
                    else
                    {
                        if (subclumpIndex != diagramId)
                        {
                            rest.Add(clumpNode);
                        }
                        else
                        {
                            first.Add(clumpNode);
                        }
                    }
                }
                int newCount1 = first.Count;
                // The diagram clump gets the same all-or-nothing replacement based on node count.
                if (newCount1 == clump.Nodes.Count)
                {
                    clump.Clear();
                    for (int i = 0; i < newCount1; i++)
                    {
                        clump.AddNode(first[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the clump connections of the larger clumps.
        /// </summary>
        /// <param name="currentClump">Current clump the node is added to.</param>
        /// <param name="node">Node that is being added to current clump.</param>
        /// <param name="diagramClump">Diagram clump.</param>
        private void UpdateClumpConnectionsForNode(Clump currentClump, Node node, Clump diagramClump)
        {
            // Records a two-way link between currentClump and each different clump feeding node by
            // data or execution order, skipping duplicates, so upstream and downstream lists
            // mirror each other; border nodes resolve to their associated structure or diagram as
            // in CalculateNodeDependencyBits.
            bool sawUpstreamNode = false;
            foreach (Terminal childTerminal in node.InputTerminals.Where(t => t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                sawUpstreamNode = true;
                Node parentUpstreamNode = childTerminal.ParentNode;

                Clump upstreamClump;
                BorderNode upstreamBorderNode = parentUpstreamNode as BorderNode;
                if (upstreamBorderNode != null)
                {
                    var owner = upstreamBorderNode.GetAssociatedStructureOrDiagram(childTerminal);
                    upstreamClump = owner.GetAttribute(ClumpAttribute);
                }
                else
                {
                    upstreamClump = parentUpstreamNode.GetAttribute(ClumpAttribute);
                }

                if (!ReferenceEquals(currentClump, upstreamClump))
                {
                    if (!currentClump.UpstreamClumps.Contains(upstreamClump))
                    {
                        currentClump.UpstreamClumps.Add(upstreamClump);
                    }
                    if (!upstreamClump.DownstreamClumps.Contains(currentClump))
                    {
                        upstreamClump.DownstreamClumps.Add(currentClump);
                    }
                }
            }
            foreach (Node upstreamNode in node.OrderUpstreamNodes)
            {
                sawUpstreamNode = true;
                Clump upstreamClump = upstreamNode.GetAttribute(ClumpAttribute);
                if (!ReferenceEquals(currentClump, upstreamClump))
                {
                    if (!currentClump.UpstreamClumps.Contains(upstreamClump))
                    {
                        currentClump.UpstreamClumps.Add(upstreamClump);
                    }
                    if (!upstreamClump.DownstreamClumps.Contains(currentClump))
                    {
                        upstreamClump.DownstreamClumps.Add(currentClump);
                    }
                }
            }
            // A source node outside the diagram clump makes its clump a direct successor of the
            // diagram clump, so source clumps hang off the diagram clump.
            if (!sawUpstreamNode && !ReferenceEquals(currentClump, diagramClump))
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
    }
}
