using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    internal class Clumper
    {
        /// <summary>
        /// All <see cref="Clump"/>s in this <see cref="DfirRoot"/>.
        /// </summary>
        /// <remarks>
        /// Many, many, many tools need "the locations" of things.  They can use the
        /// <see cref="Diagram.Nodes"/> enumerator/parent and the <see cref="DfirRoot.Diagrams"/>
        /// enumerator to find all that.  However, that list is a little cumbersome, so having
        /// quick access if often quite helpful.
        /// </remarks>
        public List<Clump> DiagramClumps
        {
            get
            {
                return _diagramClumps;
            }
        }

        /// <summary>
        /// Returns the number of clumps in the program, which is an upper bound on the number of parallelized clumps.
        /// </summary>
        internal int NumberOfClumps { get; set; }

        /// <summary>
        /// Returns the number of clumps in the program as it executes (each diagram is only executed once).
        /// </summary>
        internal int NumberOfUniqueClumps { get; set; }

        public AttributeToken<Clump> ClumpAttribute { get; private set; }

        /// <summary>
        /// Name of the partially-computed clump attribute created by the clumper.
        /// </summary>
        public static readonly AttributeDescriptor ClumpAttributeName = new AttributeDescriptor("Clumper:Clump", false);

        /// <summary>
        /// Name of the clumps of the diagram attribute created by the DiagramClump.
        /// </summary>
        public static readonly AttributeDescriptor DiagramClumpsAttributeName = new AttributeDescriptor("Clumper:DiagramClumps", false);

        public AttributeToken<bool> NodeShouldStartClumpAttribute { get; private set; }

        public Clump RootClump { get; protected set; }

        private bool _bitsValid;

        private Dictionary<Clump, BitVector> _clumpCreationBits;

        private readonly List<Clump> _diagramClumps;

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
        /// Reorders the clumps of one diagram so that each clump comes after all its upstream
        /// clumps. The diagram clump is always accepted where it stands because it has no upstream
        /// clumps within the diagram.
        /// </summary>
        private static void SortClumpsOfDiagram(List<Clump> clumpsOfOneDiagram)
        {
            // A clump whose upstream clumps are not all placed yet is moved to the end of the
            // list, and the same position is tried again with the next clump.
            int numStepsAllowed = clumpsOfOneDiagram.Count;

            // cannot take more than this many iterations or we've got a cycle
            int maxTotalSteps = (numStepsAllowed * numStepsAllowed);
            int totalTimes = 0;
            int currentPosition = 0;
            bool foundCycle = false;

            List<int> doneClumps = new List<int>(numStepsAllowed);
            while (currentPosition < numStepsAllowed)
            {
                bool allIn = true;
                Clump currentClump = clumpsOfOneDiagram[currentPosition];
                if (!currentClump.IsDiagramClump)
                {
                    foreach (Clump upstreamClump in currentClump.UpstreamClumps)
                    {
                        bool foundIt = false;
                        // Matching is by ClumpId, so the ids given by the clump constructor must
                        // be unique within the diagram.
                        foreach (int position in doneClumps)
                        {
                            if (foundIt)
                            {
                                break;
                            }

                            foundIt = position == upstreamClump.ClumpId;
                        }

                        if (!foundIt)
                        {
                            allIn = false;
                            break;
                        }
                    }
                }

                if (allIn)
                {
                    doneClumps.Add(currentClump.ClumpId);
                    currentPosition++;
                }
                else
                {
                    // Rotating rather than swapping keeps the relative order of the clumps that
                    // are still waiting.
                    clumpsOfOneDiagram.RemoveAt(currentPosition);
                    clumpsOfOneDiagram.Add(currentClump);
                    foundCycle = true;
                }

                totalTimes++;
                if (totalTimes > maxTotalSteps)
                {
                    break;
                } // detect cycle if true
            }
        }

        /// <summary>
        /// Add a diagram clump to the root of the dfirroot. Also set whether it has parallelization
        /// and the owner/isContextSwitchable/numberOfClumps/numberOfUniqueClumps fields.
        /// </summary>
        /// <param name="diagramClump"></param>
        /// <param name="clumpsOfThisDiagram"></param>
        private void AddDiagramClumpToDfirRoot(Clump diagramClump, List<Clump> clumpsOfThisDiagram)
        {
            // Any diagram with more than one clump marks itself and every owning clump above it as
            // having parallelism.
            _diagramClumps.Add(diagramClump);
            if (clumpsOfThisDiagram.Count > 1)
            {
                diagramClump.HasParallelism = true;
                Clump tmpClump = diagramClump.Owner;
                while (tmpClump != null)
                {
                    tmpClump.HasParallelism = true;
                    tmpClump = tmpClump.Owner;
                }
            }

            foreach (Clump clump in clumpsOfThisDiagram)
            {
                // Every clump counts towards NumberOfClumps, but only clumps without an Owner
                // count as unique.
                NumberOfClumps++;
                if (clump.Owner == null)
                {
                    NumberOfUniqueClumps++;
                }

                Verifier.Verify(
                    clump,
                    clump.Nodes.Count > 0,
                    ExceptionGenerator.InvalidOperation,
                    "clumpOfDiagram");

                // The creation bits are only needed while clumping this diagram and are emptied
                // once the diagram is registered.
                _clumpCreationBits[clump].MakeEmpty();
            }
        }

        /// <summary>
        /// Tells whether clumps parallel or not - done solely
        /// </summary>
        /// <returns>true if clumps are parallelable, false if they are only sequential</returns>
        public bool AreClumpsParallel(Clump clump1, Clump clump2)
        {
            // Until the parallel bits have been computed, any two clumps are reported as parallel,
            // which is the conservative answer for a scheduler.
            bool areClumpsParallel;
            if (_bitsValid)
            {
                // ParallelBits of clump2 is indexed by the ClumpId of clump1; a set bit means the
                // two are ordered, so a clear bit means they may run in parallel.
                areClumpsParallel = !clump2.ParallelBits[clump1.ClumpId];
            }
            else
            {
                areClumpsParallel = true;
            }

            return areClumpsParallel;
        }

        /// <summary>
        /// Builds the set of creation bits that a node depends on: the union of the creation bits
        /// of every clump feeding it by wire or by order connection. Two nodes with equal sets can
        /// share a clump.
        /// </summary>
        private BitVector CalculateNodeDependencyBits(Node node, Clump diagramClump)
        {
            BitVector nodeDependencyBits = new BitVector();
            bool hasNoUpstreamClumps = false;
            foreach (Terminal terminal in node.InputTerminals.Where(t => t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                // Set as soon as any connected input or order predecessor is seen; when it stays
                // false the node depends only on the diagram clump.
                hasNoUpstreamClumps = true;
                Node parent = terminal.ParentNode;
                Clump terminalClump;
                if (parent is BorderNode borderNode)
                {
                    // A wire from a border node stands for the structure or diagram on the other
                    // side of the border, so the clump of that element is used.
                    terminalClump = borderNode.GetAssociatedStructureOrDiagram(terminal).GetAttribute(ClumpAttribute);
                }
                else
                {
                    terminalClump = parent.GetAttribute(ClumpAttribute);
                }

                nodeDependencyBits |= _clumpCreationBits[terminalClump];
            }

            foreach (Node upstreamNode in node.OrderUpstreamNodes)
            {
                hasNoUpstreamClumps = true;
                Clump upstreamClump = upstreamNode.GetAttribute(ClumpAttribute);
                nodeDependencyBits |= _clumpCreationBits[upstreamClump];
            }

            // A node with no inputs and no order predecessors inherits the diagram clump's bit,
            // bit 0, so such nodes group together with the diagram's entry.
            if (!hasNoUpstreamClumps)
            {
                nodeDependencyBits |= _clumpCreationBits[diagramClump];
            }

            return nodeDependencyBits;
        }

        private bool CheckParallelClumps()
        {
            return _bitsValid;
        }

        /// <summary>
        /// Undoes the counts kept by Clump, in the same units: one for the root clump, one per
        /// diagram clump and one per other clump of each diagram. The counts must end at zero.
        /// </summary>
        public void Clear()
        {
            if (null != RootClump)
            {
                RootClump = null;
                NumberOfUniqueClumps--;
                NumberOfClumps--;
            }

            foreach (Clump diagramClump in DiagramClumps)
            {
                List<Clump> clumpsOfThisDiagram = diagramClump.ClumpsOfDiagram;

                foreach (Clump clump in clumpsOfThisDiagram)
                {
                    // The diagram clump is in its own ClumpsOfDiagram list, so it is skipped here
                    // and counted once below.
                    if (diagramClump != clump)
                    {
                        if (clump.Owner == null)
                        {
                            NumberOfUniqueClumps--;
                        }

                        NumberOfClumps--;
                    }
                }

                clumpsOfThisDiagram.Clear();

                if (diagramClump.Owner == null)
                {
                    NumberOfUniqueClumps--;
                }

                NumberOfClumps--;
            }

            Verifier.Verify(
                NumberOfClumps,
                NumberOfClumps == 0,
                ExceptionGenerator.InvalidOperation,
                "_numberClumps");

            _diagramClumps.Clear();
            ClumpAttribute = null;
        }

        /// <summary>
        /// Sets the ClumpId in DFIR to 0
        /// </summary>
        private static void ClearDfirRoot(DfirRoot dfirRoot)
        {
            Queue<Node> nodesToProcess = new Queue<Node>();
            nodesToProcess.Enqueue(dfirRoot.BlockDiagram);

            while (nodesToProcess.Count > 0)
            {
                Node currentNode = nodesToProcess.Dequeue();
                ClumpIdAttributeHelper.SetClumpId(currentNode, 0);

                if (currentNode is Diagram diagram)
                {
                    foreach (Node node in diagram.Nodes)
                    {
                        nodesToProcess.Enqueue(node);
                    }
                }

                if (currentNode is Structure structure)
                {
                    foreach (Diagram diagramFromStructure in structure.Diagrams)
                    {
                        nodesToProcess.Enqueue(diagramFromStructure);
                    }
                }
            }
        }

        /// <summary>
        /// Clumps a diagram
        /// </summary>
        /// <param name="diagram"></param>
        private void Clump(Diagram diagram)
        {
            // Clump ids here are local to the diagram and are only used for ordering in
            // SortClumpsOfDiagram; SetClumpIds later renumbers all clumps globally.
            int clumpIdCount = 0;

            // the first outstanding create mask will have the 0'th bit (1) set
            int currentCreateMaskBit = 0;

            // create the clump for the diagram itself
            Clump diagramClump = new Clump(clumpIdCount);

            ++clumpIdCount;

            // The diagram clump owns creation bit 0. For example, a node with no inputs gets
            // dependency bits {0} and joins any clump whose creation bits are {0}.
            _clumpCreationBits[diagramClump] = new BitVector(currentCreateMaskBit);

            ++currentCreateMaskBit;

            // Queue of the other clumps in the diagram (next to be passed in DiagramOrder)
            List<Clump> clumpsOfThisDiagram = diagramClump.ClumpsOfDiagram;
            clumpsOfThisDiagram.Add(diagramClump);

            // Set the node for the diagram into its clump
            diagram.SetAttribute(ClumpAttribute, diagramClump);
            diagramClump.AddNode(diagram);
            diagramClump.IsDiagramClump = true;

            // Set the diagram clumps upstream clump to the owning structure's clump
            diagramClump.Owner = diagram.ParentStructure.GetAttribute(ClumpAttribute);

            // ordering of the nodes in diagram has already been done
            foreach (Node node in diagram.Nodes)
            {
                BitVector nodeDependencyBits = CalculateNodeDependencyBits(node, diagramClump);

                // are any of those dependencies outstanding clump creations?
                Clump nodeClump = null;
                // A node that must start a clump never joins an existing clump, even when its
                // dependency bits match one.
                if (!node.GetAttribute(NodeShouldStartClumpAttribute))
                {
                    // at this point, we have not exceeded our budget of clumps, so see if one already
                    // has these dependencies, and add it if so
                    nodeClump = clumpsOfThisDiagram.FirstOrDefault(c => _clumpCreationBits[c] == nodeDependencyBits);
                }

                if (nodeClump == null)
                {
                    // we need to create a new clump!
                    nodeClump = new Clump(clumpIdCount);
                    ++clumpIdCount;

                    _clumpCreationBits[nodeClump] = new BitVector(nodeDependencyBits);

                    // Only a node that starts a clump adds a fresh creation bit. Any other new
                    // clump keeps exactly its dependency bits, so later nodes with the same
                    // dependencies join it.
                    if (node.GetAttribute(NodeShouldStartClumpAttribute))
                    {
                        _clumpCreationBits[nodeClump].SetOneBit(currentCreateMaskBit);
                        ++currentCreateMaskBit;
                    }

                    // add it to the diagram's lists
                    clumpsOfThisDiagram.Add(nodeClump);
                }

                // add the node to the clump
                nodeClump.AddNode(node);
                node.SetAttribute(ClumpAttribute, nodeClump);

                // look for upstream and downstream links, and setup
                UpdateClumpConnectionsForNode(nodeClump, node, diagramClump);
            }

            // sort the nodes in the order they'd run
            SortClumpsOfDiagram(clumpsOfThisDiagram);

            RemoveRedundantUpstreamLinks(clumpsOfThisDiagram);
            // Merging runs after redundant links are gone, so more clumps have one upstream and
            // one downstream link and can be combined.
            MergeUnneededClumps(clumpsOfThisDiagram);

            // connect the other bits of the clump set on left side
            AddDiagramClumpToDfirRoot(diagramClump, clumpsOfThisDiagram);

            // depth first to possibly parallelize further into other diagrams
            foreach (Node outwardNode in diagram.Nodes)
            {
                if (outwardNode is Structure structure)
                {
                    foreach (Diagram structDiagram in structure.Diagrams)
                    {
                        Clump(structDiagram);
                    }
                }
            }
        }

        /// <summary>
        /// Entry point. Clears old ids, creates the attributes, makes the root clump, sorts every
        /// diagram into execution order and then clumps from the block diagram down.
        /// </summary>
        public void Clump(DfirRoot dfirRoot, ISetNodeClumpStart setNodeClumpStart)
        {
            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");
            Verifier.VerifyArgumentIsNotNull(setNodeClumpStart, "setNodeClumpStart");

            ClearDfirRoot(dfirRoot);
            _diagramClumps.Clear();
            // The attribute token is made before any clump is created because every node gets its
            // clump through it.
            ClumpAttribute = dfirRoot.CreateAttributeToken<Clump>(ClumpAttributeName);
            _clumpCreationBits = new Dictionary<Clump, BitVector>();

            NodeShouldStartClumpAttribute = setNodeClumpStart.SetNodeClumpStartAttributes(dfirRoot);

            Verifier.VerifyValueIsNotNull(
                NodeShouldStartClumpAttribute,
                "NodeShouldStartClumpAttribute");

            // Create the clump for the dfir root
            Clump dfirRootClump = new Clump(NumberOfClumps);
            NumberOfClumps++;
            NumberOfUniqueClumps++;
            dfirRoot.SetAttribute(ClumpAttribute, dfirRootClump);
            dfirRootClump.AddNode(dfirRoot);
            RootClump = dfirRootClump;
            var executionOrderSorter = new ExecutionOrderSortingVisitor(dfirRoot);
            // The per-diagram clumping assumes the nodes are already in execution order.
            executionOrderSorter.SortDfirRootDiagrams();

            Clump(dfirRoot.BlockDiagram);

            foreach (Clump diagramClump in DiagramClumps)
            {
                // create up/down connections for parallelism
                if (diagramClump.ClumpsOfDiagram.Count > 1)
                {
                    Diagram diagram = diagramClump.Nodes[0] as Diagram;
                    List<Clump> otherClumps = diagramClump.ClumpsOfDiagram;

                    // Because we call this function for every node in DiagramClumps,
                    // we will get some wasted computation here
                    Verifier.Verify(diagramClump, diagramClump == otherClumps[0], ExceptionGenerator.InvalidOperation, "diagramClump");

                    // The end is created before the start so that the end is linked only from real
                    // nodes; the start is appended to the diagram clump after it.
                    CreateAndConnectClumpEnd(diagramClump, diagram);
                    CreateClumpStart(diagramClump, diagram, true);
                    // The single tail clump, if there is one, is folded into the diagram clump
                    // before the other clumps get their markers, so it gets no start or end of its
                    // own.
                    MergeTailClump(diagramClump, otherClumps);

                    // create the clump-end, which is the target of all initial connections
                    foreach (Clump clump in otherClumps)
                    {
                        if (clump != diagramClump)
                        {
                            ClumpStart start = CreateClumpStart(clump, diagram, false);

                            // The start is ordered before each node of the clump that has no
                            // upstream link inside the clump.
                            ConnectClumpStart(start, clump);

                            foreach (Clump upstreamClump in clump.UpstreamClumps)
                            {
                                // Each upstream clump's end is ordered before this clump's start,
                                // so the end of an upstream clump must already exist; the sorted
                                // order of the list ensures that.
                                Node.CreateOrderConnection(upstreamClump.ClumpEnd, start);
                            }

                            // A clump with no downstream clump is tied back to the diagram clump
                            // so that the diagram clump waits for it.
                            if (clump.DownstreamClumps.Count == 0)
                            {
                                clump.DownstreamClumps.Add(diagramClump);
                                diagramClump.UpstreamClumps.Add(clump);
                            }

                            CreateAndConnectClumpEnd(clump, diagram);
                        }
                    }

                    // create the clump end/start connections
                    ClumpStart diagramClumpStart = diagramClump.ClumpStart;
                    // The diagram clump's start waits on the end of every clump that feeds back
                    // into it.
                    foreach (Clump upstreamClump in diagramClump.UpstreamClumps)
                    {
                        Node.CreateOrderConnection(upstreamClump.ClumpEnd, diagramClumpStart);
                    }
                }
            }

            SetClumpIds();
            SetClumpParallelBits();
        }

        /// <summary>
        /// Also attaches the end to the clump, and attaches the end to nodes with no downstreams
        /// </summary>
        private void CreateAndConnectClumpEnd(Clump clump, Diagram diagram)
        {
            // The end is ordered after every node of the clump, other than the diagram, that has
            // no downstream link inside the clump.
            ClumpEnd clumpEnd = ClumpEnd.Create(diagram);

            // Find all of the nodes in this clump with no downstream nodes in the clump, and point them to the new clump end
            foreach (Node node in clump.Nodes.Where(n => n != diagram))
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

        // Creates a ClumpStart for the given clump
        private ClumpStart CreateClumpStart(Clump clump, Diagram diagram, bool append)
        {
            ClumpStart clumpStart = ClumpStart.Create(diagram);

            // The append flag chooses whether the start is added at the end of the node list or in
            // its default position.
            clump.AddNode(clumpStart, append);
            clump.ClumpStart = clumpStart;
            clumpStart.SetAttribute(ClumpAttribute, clump);

            return clumpStart;
        }

        // Connects a ClumpStart to all of it's outgoing nodes
        private void ConnectClumpStart(ClumpStart clumpStart, Clump clump)
        {
            // Find all of the nodes in this clump with no upstream nodes in the clump, and connect the clump start to them
            foreach (Node node in clump.Nodes.Where(n => n != clumpStart && !(n is Diagram)))
            {
                if (!IsNodeConnectedToOtherNodeUpstreamInClump(node, clump))
                {
                    Node.CreateOrderConnection(clumpStart, node);
                }
            }
        }

        // FindMergeableTailClump returns a merge clump if
        // there is a single tail clump.
        private static Clump FindMergeableTailClump(IEnumerable<Clump> clumpsOfOneDiagram)
        {
            Clump mergableTailClump = null;
            int numTailClumps = 0;

            foreach (Clump clump in clumpsOfOneDiagram.Where(c => c.DownstreamClumps.Count == 0))
            {
                mergableTailClump = clump;
                ++numTailClumps;
            }

            if (numTailClumps != 1)
            {
                // if none found or more than one merging, can't do it
                mergableTailClump = null;
            }

            return mergableTailClump;
        }

        public BitVector GetParallelBits(Clump clump)
        {
            Verifier.Verify(
                _bitsValid,
                _bitsValid,
                ExceptionGenerator.InvalidOperation,
                "_bitsValid");

            // Inverted over NumberOfClumps bits, so a set bit in the result means the clump may
            // run in parallel with the clump of that id.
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
            return !(GetParallelBits(clump) & clumpVector).IsEmpty;
        }

        /// <summary>
        /// A wire into a border node that leads to a diagram counts as leaving the clump, while a
        /// wire into a structure counts by the structure's clump.
        /// </summary>
        private bool IsNodeConnectedToOtherNodeDownstreamInClump(Node node, Clump clump)
        {
            foreach (Terminal terminal in node.OutputTerminals.Where(t => t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                Node parent = terminal.ParentNode;
                Clump terminalClump;
                if (parent is BorderNode borderNode)
                {
                    Node leftNode = borderNode.GetAssociatedStructureOrDiagram(terminal);
                    if (leftNode is Diagram)
                    {
                        terminalClump = null;
                    }
                    else
                    {
                        terminalClump = leftNode.GetAttribute(ClumpAttribute);
                    }
                }
                else
                {
                    terminalClump = parent.GetAttribute(ClumpAttribute);
                }

                if (terminalClump == clump)
                {
                    return true;
                }
            }

            foreach (Node downstreamNode in node.OrderDownstreamNodes)
            {
                if (downstreamNode.GetAttribute(ClumpAttribute) == clump)
                {
                    return true;
                }
            }

            return false;
        }

        private bool IsNodeConnectedToOtherNodeUpstreamInClump(Node node, Clump clump)
        {
            foreach (Terminal terminal in node.InputTerminals.Where(t => t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                Node parent = terminal.ParentNode;
                BorderNode borderNode = parent as BorderNode;
                if ((borderNode != null ? borderNode.GetAssociatedStructureOrDiagram(terminal).GetAttribute(ClumpAttribute) : parent.GetAttribute(ClumpAttribute)) == clump)
                {
                    return true;
                }
            }

            foreach (Node upstreamNode in node.OrderUpstreamNodes)
            {
                if (upstreamNode.GetAttribute(ClumpAttribute) == clump)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves every node of downstreamClump into upstreamClump and updates each node's clump
        /// attribute. Index 0 is taken on each pass because RemoveNode shifts the remaining nodes
        /// forward.
        /// </summary>
        private void MergeClumpNodes(Clump upstreamClump, Clump downstreamClump)
        {
            if (upstreamClump != downstreamClump)
            {
                int numNodesToMerge = downstreamClump.Nodes.Count;
                for (int nodeToMerge = 0; nodeToMerge < numNodesToMerge; ++nodeToMerge)
                {
                    Node node = downstreamClump.Nodes[0];
                    downstreamClump.RemoveNode(node);
                    node.SetAttribute(ClumpAttribute, upstreamClump);
                    upstreamClump.AddNode(node);
                }
            }
        }

        // MergeTailClump will change the diagramclump to have a link
        // to the diagramclump, and all of the links the mergableTailClump
        // had upstream will now have a pointer downstream towards the
        // diagramclump.
        private void MergeTailClump(Clump diagramClump, List<Clump> clumpsOfOneDiagram)
        {
            Clump mergableTailClump = FindMergeableTailClump(clumpsOfOneDiagram);
            if (mergableTailClump != null)
            {
                Verifier.Verify(
                    mergableTailClump,
                    mergableTailClump != diagramClump,
                    ExceptionGenerator.InvalidOperation,
                    "mergeableTailClump");

                ConnectClumpStart(diagramClump.ClumpStart, mergableTailClump);

                MergeClumpNodes(diagramClump, mergableTailClump);
                // The diagram clump must have no upstream clumps at this point, otherwise the
                // redirected links would mix with existing ones.
                Verifier.Verify(
                    diagramClump,
                    diagramClump.UpstreamClumps.Count == 0,
                    ExceptionGenerator.InvalidOperation,
                    "diagramClump");

                int numUpstreamClumps = mergableTailClump.UpstreamClumps.Count;
                for (int upClump = 0; upClump < numUpstreamClumps; ++upClump)
                {
                    // Index 0 is taken each time because the link at position 0 is removed at the
                    // end of each pass.
                    Clump upstreamClump = mergableTailClump.UpstreamClumps[0];

                    // find where the mergableTailClump is in the upstream clump's vector
                    int upDownPos = upstreamClump.DownstreamClumps.IndexOf(mergableTailClump);
                    Verifier.Verify(upDownPos, upDownPos >= 0, ExceptionGenerator.InvalidOperation, "upDownPos");

                    // set it to be the diagramClump
                    upstreamClump.DownstreamClumps[upDownPos] = diagramClump;

                    // remove the upstream link from the target clump to the source clump
                    mergableTailClump.UpstreamClumps.RemoveAt(0);

                    if (upstreamClump != diagramClump)
                    {
                        // connect the upstream side downward
                        diagramClump.UpstreamClumps.Add(upstreamClump);
                    }
                }

                // remove it from diagram
                clumpsOfOneDiagram.Remove(mergableTailClump);

                // we will redirect all owners from merged clump to diagram clump
                int diagClumpPos = DiagramClumps.IndexOf(diagramClump);
                // Nested diagram clumps are added after their owning diagram clump, so only
                // entries from this diagram clump onwards can have the merged tail as Owner.
                for (int loopCount = diagClumpPos; loopCount < DiagramClumps.Count; loopCount++)
                {
                    Clump tempClump = DiagramClumps[loopCount];
                    if (tempClump.Owner == mergableTailClump)
                    {
                        tempClump.Owner = diagramClump;
                    }
                }

                mergableTailClump = null;

                // The merged clump was counted as one clump with no Owner, so both counts go down
                // by one.
                --NumberOfClumps;
                --NumberOfUniqueClumps;
            }
        }

        /// <summary>
        /// Both clumps must have exactly one link between them, checked below; the downstream clump
        /// is emptied into the upstream one and removed from the diagram list.
        /// </summary>
        private void MergeTwoClumps(Clump upstreamClump, Clump downstreamClump, List<Clump> clumpsOfThisDiagram)
        {
            // both clumps must have one up and one down - so just
            // move all kids to the up and connect new way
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

            // clean up just for cycle detections (pretty can run without this)
            upstreamClump.DownstreamClumps.RemoveAt(0);
            downstreamClump.UpstreamClumps.RemoveAt(0);

            // move any downward links to the upward one and set downward of upward
            int numDownstreamClumps = downstreamClump.DownstreamClumps.Count;
            for (int downClump = 0; downClump < numDownstreamClumps; ++downClump)
            {
                // Index 0 is taken each time because the downstream link at position 0 is removed
                // at the end of each pass.
                Clump junkyardClump = downstreamClump.DownstreamClumps[0];

                // point from upstream to the new dude
                upstreamClump.DownstreamClumps.Add(junkyardClump);

                // update friends vector to also have pointer upward
                int upDownPos = junkyardClump.UpstreamClumps.IndexOf(downstreamClump);
                // The downstream clump's upstream link is replaced in place, which keeps its
                // position in that clump's list.
                junkyardClump.UpstreamClumps[upDownPos] = upstreamClump;

                // delete the pending reference to upward clump
                downstreamClump.DownstreamClumps.RemoveAt(0);
            }

            // delete from the diagram and this function means it's merged
            clumpsOfThisDiagram.Remove(downstreamClump);
        }

        private void MergeUnneededClumps(List<Clump> clumpsOfThisDiagram)
        {
            bool grouped;
            do
            {
                grouped = false;
                // A merge changes the list being enumerated, so the loop stops after one merge and
                // starts over until a full pass merges nothing.
                foreach (Clump upstreamClump in clumpsOfThisDiagram)
                {
                    // if it's single upstream to single downstream - combine
                    if (upstreamClump.DownstreamClumps.Count == 1)
                    {
                        Clump downstreamClump = upstreamClump.DownstreamClumps[0];

                        // does it have only one link upward?
                        if (downstreamClump.UpstreamClumps.Count == 1)
                        {
                            MergeTwoClumps(upstreamClump, downstreamClump, clumpsOfThisDiagram);

                            // restart this clump otherwise the iterator ends up
                            // in that deleted clump.  but, it's at the end then
                            grouped = true;
                            break;
                        }
                    }
                }
            }
            while (grouped);
        }

        /// <summary>
        /// Removes unecessary clump links from clumpVec
        /// </summary>
        /// <remarks>
        /// Removes redundant connections between clumps.  A redundant connection
        /// is when A is connected downstream from B where you can find another
        /// downstream path from A to B.
        ///
        /// Clumps are necessarily in topological order because we plan them
        /// ourselves as the logical compiler builder translates into SFA.  This
        /// is helpful because we need to find redundant clump links, then
        /// remove them from clumpVecs that are already finished.
        /// </remarks>
        private static void RemoveRedundantUpstreamLinks(List<Clump> clumpsOfThisDiagram)
        {
            foreach (Clump clump in clumpsOfThisDiagram)
            {
                RemoveRedundantUpstreamLinksSingle(clumpsOfThisDiagram, clump);
            }
        }

        /// <summary>
        /// Removes redundant downstream links for a single clump, presumed to be within the given clumpVec.
        /// </summary>
        private static void RemoveRedundantUpstreamLinksSingle(List<Clump> clumpsOfThisDiagram, Clump currentClump)
        {
            List<Clump> junkyardClumps = new List<Clump>(clumpsOfThisDiagram.Count);
            List<Clump> deleteClumps = new List<Clump>();

            // A clump with one or no upstream clumps has no link that another path could make
            // redundant.
            if (currentClump.UpstreamClumps.Count > 1)
            {
                foreach (Clump upstreamClump in currentClump.UpstreamClumps)
                {
                    int upstreamClumpIndex = clumpsOfThisDiagram.IndexOf(upstreamClump);
                    Verifier.Verify(
                        upstreamClumpIndex,
                        upstreamClumpIndex >= 0,
                        ExceptionGenerator.InvalidOperation,
                        "diagramVecUpstreamClumpReverseIter");
                    // The index just before the current clump; an upstream clump sitting there has
                    // no clumps in between that could bypass it.
                    int currentClumpIndex = clumpsOfThisDiagram.IndexOf(currentClump) - 1;

                    if (upstreamClumpIndex != currentClumpIndex)
                    {
                        junkyardClumps.Clear();

                        // now kill off links if they either bypass us or
                        // will link ahead of us downstream
                        foreach (Clump oneStepUpstreamClump in currentClump.UpstreamClumps)
                        {
                            if (oneStepUpstreamClump != upstreamClump)
                            {
                                junkyardClumps.Add(oneStepUpstreamClump);
                            }
                        }

                        // Walks backward from just before the current clump to the upstream clump,
                        // spreading the set of clumps reachable upstream through the other links.
                        // This relies on the list being in topological order.
                        for (int currentScan = currentClumpIndex; currentScan != upstreamClumpIndex; currentScan--)
                        {
                            Clump clump = clumpsOfThisDiagram[currentScan];

                            // if this is marked for delete, then the
                            // upstream ones are already covered.
                            // this is a sort of cheat, but since we do a topological
                            // clump order, we know that everything upstream of
                            // the currentscan clumpvec is done - so this check
                            // works.
                            if (junkyardClumps.Contains(clump))
                            {
                                foreach (Clump clmp in clump.UpstreamClumps)
                                {
                                    junkyardClumps.Add(clmp);
                                }
                            }
                        }

                        // was it wiped by the questionable connections
                        if (junkyardClumps.Contains(upstreamClump))
                        {
                            deleteClumps.Add(upstreamClump);
                        }
                    }
                }

                // delete the bad links
                foreach (Clump oneStepUpstreamClump in deleteClumps)
                {
                    Verifier.Verify(
                        oneStepUpstreamClump,
                        oneStepUpstreamClump.DownstreamClumps.Contains(currentClump),
                        ExceptionGenerator.InvalidOperation,
                        "oneStepUpstreamClmp");

                    oneStepUpstreamClump.DownstreamClumps.Remove(currentClump);
                    currentClump.UpstreamClumps.Remove(oneStepUpstreamClump);
                }
            }
        }

        /// <summary>
        /// Builds the clump IDs for the clumps and sets NumberOfClumps and NumberOfUniqueClumps
        /// </summary>
        internal void SetClumpIds()
        {
            NumberOfUniqueClumps = 0;
            NumberOfClumps = 0;

            if (null != RootClump)
            {
                RootClump.ClumpId = NumberOfClumps;
                RootClump.ParallelBits.MakeEmpty();
                RootClump.DependUponBits.MakeEmpty();
                NumberOfUniqueClumps++;
                NumberOfClumps++;
            }

            // Really big assumption here...
            foreach (Clump clump in DiagramClumps)
            {
                // set them to something wrong
                foreach (Clump clumpOfDiagram in clump.ClumpsOfDiagram)
                {
                    // -1 marks a clump not yet numbered, so a clump reached through an earlier
                    // chain is not numbered twice.
                    clumpOfDiagram._ClumpId = -1;
                }

                foreach (Clump clumpOfDiagram in clump.ClumpsOfDiagram)
                {
                    if (-1 == clumpOfDiagram.ClumpId)
                    {
                        clumpOfDiagram.ClumpId = NumberOfClumps;
                        clumpOfDiagram.ParallelBits.MakeEmpty();
                        clumpOfDiagram.DependUponBits.MakeEmpty();
                        ++NumberOfClumps;

                        if (clumpOfDiagram.Owner == null)
                        {
                            ++NumberOfUniqueClumps;
                        }

                        // if you have downstream elements and they are in the same diagram
                        // moving to the last one - when we're done with that diagram, we
                        // want to pick back up there
                        if (clumpOfDiagram.DownstreamClumps.Count > 0)
                        {
                            Clump nextDownstreamClump = clumpOfDiagram.DownstreamClumps[clumpOfDiagram.DownstreamClumps.Count - 1];
                            int nextDownstreamClumpId = nextDownstreamClump.ClumpId;

                            // get next downstream clump
                            while (-1 == nextDownstreamClumpId && (nextDownstreamClump.Owner == clumpOfDiagram || nextDownstreamClump.Owner == null))
                            {
                                nextDownstreamClump.ClumpId = NumberOfClumps;
                                nextDownstreamClump.ParallelBits.MakeEmpty();
                                nextDownstreamClump.DependUponBits.MakeEmpty();
                                ++NumberOfClumps;
                                if (nextDownstreamClump.Owner == null)
                                {
                                    ++NumberOfUniqueClumps;
                                }

                                if (nextDownstreamClump.DownstreamClumps.Count > 0)
                                {
                                    nextDownstreamClump = nextDownstreamClump.DownstreamClumps[nextDownstreamClump.DownstreamClumps.Count - 1];
                                    nextDownstreamClumpId = nextDownstreamClump.ClumpId;
                                }
                                else
                                {
                                    // Any value other than -1 ends the chain when a clump has no
                                    // downstream clumps.
                                    nextDownstreamClumpId = 0;
                                }
                            }
                        }
                    }
                }
            }

            _bitsValid = false;
        }

        public void SetClumpParallelBits()
        {
            // The first diagram clump is the block diagram's clump because it is registered first.
            Clump diagramClump = DiagramClumps[0];

            // (re)create the dependence and parallelable diagramClump as well as the "root" clump
            // get the rootBit inherently set from above.
            BitVector parallelClumpsBits = new BitVector(RootClump.ClumpId);
            BitVector upstreamClumpsResult = new BitVector();
            BitVector downstreamClumpsResult = new BitVector();
            RootClump.DependUponBits.Copy(parallelClumpsBits);

            // Should always start at the index for the 'RootClump'
            diagramClump.DiagramSetDownstreamBits(this, parallelClumpsBits, ref downstreamClumpsResult);
            RootClump.DependUponBits |= downstreamClumpsResult;
            // The result vector is reused for the upstream pass, so it is emptied here.
            downstreamClumpsResult.MakeEmpty();

            parallelClumpsBits.SetOnlyOneBit(RootClump.ClumpId);
            RootClump.ParallelBits.Copy(parallelClumpsBits);

            diagramClump.DiagramSetUpstreamBits(this, parallelClumpsBits, ref upstreamClumpsResult);
            RootClump.ParallelBits |= upstreamClumpsResult;
            // The root clump is ordered with everything it depends on as well as everything
            // upstream, so all of those bits are set in its ParallelBits.
            RootClump.ParallelBits |= RootClump.DependUponBits;

            _bitsValid = true;

            // perform check, if failure, invalidate the bits.
            if (!CheckParallelClumps())
            {
                _bitsValid = false;
            }
        }

        /// <summary>
        /// Sets the nodes which belong to clumps to be in the correct order sequentially by execution order
        /// </summary>
        /// <remarks>
        /// THIS FUNCTION ASSUMES THAT ALL NODES IN DIAGRAMS ARE SORTED IN EXECUTION ORDER
        /// TO BE CALLED:
        /// After Clump() and SetParallelBits() AND before GraphSchedulingTransform()
        /// </remarks>
        public void SetClumpsToExecutionOrder()
        {
            foreach (Clump clump in DiagramClumps)
            {
                Diagram diagram = (Diagram)clump.Nodes[0];
                Verifier.VerifyValueIsNotNull(diagram, "diagram");
                // Nodes that carry the diagram's own clump id belong to the diagram clump; any
                // other id starts collecting nodes for another clump.
                int expectedId = ClumpIdAttributeHelper.GetClumpId(diagram);

                // initialize the current clump to be the diagram clump
                List<Node> nodesInOldOrder = new List<Node>();
                List<Node> newNodesInSpecificClumpOrder = new List<Node>();
                nodesInOldOrder.Add(diagram);
                List<Clump> clumps = clump.ClumpsOfDiagram;

                // sort the nodes by execution order, but keep ClumpStarts attached to the beginning of clumps; 
                //    otherwise, they'd be sorted to the bottom of the the clump

                // Execution order
                Func<Node, bool> nodeSelector = node => node.GetAttribute(NodeShouldStartClumpAttribute);

                // move the clumps to the execution sorted order
                ExecutionOrderSortingVisitor sortingVisitor = new ExecutionOrderSortingVisitor(diagram.DfirRoot)
                {
                    RunQueueNodeSelector = new ClumpedNodeSelector(nodeSelector)
                };
                // The selector keeps nodes that start a clump ahead in the run queue; without it
                // ClumpStarts would sort to the bottom of their clump.
                sortingVisitor.SortDiagram(diagram);

                int expectedClumpId = expectedId;

                // save the nodes in their current execution order
                foreach (Node nodeOfDiagram in diagram.Nodes)
                {
                    if (nodeOfDiagram.GetType() == typeof(ClumpStart))
                    {
                        // Reaching a new ClumpStart closes the clump collected so far.
                        if (expectedClumpId != expectedId)
                        {
                            // find the clump that we just finished
                            bool found = false;
                            foreach (Clump clumpOfDiagram in clumps)
                            {
                                if (clumpOfDiagram.ClumpId == expectedClumpId)
                                {
                                    // remove the old nodes in this clump
                                    int numNodes = newNodesInSpecificClumpOrder.Count;
                                    // A clump is refilled only when the collected node count
                                    // matches its own; otherwise its order is left as it was.
                                    if (numNodes == clumpOfDiagram.Nodes.Count)
                                    {
                                        clumpOfDiagram.Clear();

                                        // add them back in the new order
                                        for (int nodeIndex = 0; nodeIndex < numNodes; ++nodeIndex)
                                        {
                                            clumpOfDiagram.AddNode(newNodesInSpecificClumpOrder[nodeIndex]);
                                        }
                                    }

                                    newNodesInSpecificClumpOrder.Clear();

                                    expectedClumpId = ClumpIdAttributeHelper.GetClumpId(nodeOfDiagram);
                                    if (expectedClumpId == expectedId)
                                    {
                                        nodesInOldOrder.Add(nodeOfDiagram);
                                    }
                                    else
                                    {
                                        newNodesInSpecificClumpOrder.Add(nodeOfDiagram);
                                    }

                                    found = true;

                                    break;
                                }
                            }

                            Verifier.Verify(found, found, ExceptionGenerator.InvalidOperation, "found");
                        }
                        else
                        {
                            expectedClumpId = ClumpIdAttributeHelper.GetClumpId(nodeOfDiagram);
                            newNodesInSpecificClumpOrder.Add(nodeOfDiagram);
                        }
                    }
                    else
                    {
                        if (expectedClumpId != expectedId)
                        {
                            newNodesInSpecificClumpOrder.Add(nodeOfDiagram);
                        }
                        else
                        {
                            nodesInOldOrder.Add(nodeOfDiagram);
                        }
                    }
                }

                // finish the last clump off
                int numNodesInOldOrder = nodesInOldOrder.Count;
                // The diagram clump is refilled the same way and only when the counts match.
                if (numNodesInOldOrder == clump.Nodes.Count)
                {
                    clump.Clear();

                    // add them back in the new order
                    for (int nodeIndex = 0; nodeIndex < numNodesInOldOrder; ++nodeIndex)
                    {
                        clump.AddNode(nodesInOldOrder[nodeIndex]);
                    }
                }
            }
        }

        /// <summary>
        /// Links the node's clump with each clump feeding it by wire or order connection, adding
        /// each link once on both sides. A clump never links to itself.
        /// </summary>
        private void UpdateClumpConnectionsForNode(Clump currentClump, Node node, Clump diagramClump)
        {
            // look at the terminals input side for upstreamClump, downstreamClump connections changes
            bool hasUpstreamClump = false;
            foreach (Terminal terminal in node.InputTerminals.Where(t => t.IsConnected).Select(t => t.ConnectedTerminal))
            {
                hasUpstreamClump = true;
                Node parent = terminal.ParentNode;
                Clump upstreamClump;
                if (parent is BorderNode borderNode)
                {
                    upstreamClump = borderNode.GetAssociatedStructureOrDiagram(terminal).GetAttribute(ClumpAttribute);
                }
                else
                {
                    upstreamClump = parent.GetAttribute(ClumpAttribute);
                }

                if (currentClump != upstreamClump)
                {
                    // setup the upstreamClump to downstreamClump link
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

            // update upstreams from orderings
            foreach (Node upstreamNode in node.OrderUpstreamNodes)
            {
                hasUpstreamClump = true;
                var upstreamClump = upstreamNode.GetAttribute(ClumpAttribute);
                if (currentClump != upstreamClump)
                {
                    // setup the upstreamClump to downstreamClump link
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

            // if there was no input or order nodes, tie this clump to the diagram's clump - this
            // is a terminal clump - that happens to connect the diagram back into the rest of the
            // graph
            if (!hasUpstreamClump && currentClump != diagramClump)
            {
                // set both the upstream and downstream dependencies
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
