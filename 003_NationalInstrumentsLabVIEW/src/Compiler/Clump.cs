using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.Compiler
{
    public class Clump
    {
        /// <summary>
        /// Valid ClumpIds are non-negative.  -1 is reserved for marking elements that have not been clumped (also for invalid clumps).
        /// </summary>
        public const int InvalidClumpId = -1;
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF004:InstanceFieldsArePrefixedWithUnderscore", Justification = "TODO")]
        internal int _ClumpId;

        private NodeGroup _nodeGroup;
        private int _shortCount;

        public Clump()
            : this(InvalidClumpId)
        {
        }

        public Clump(int clumpId)
        {
            _nodeGroup = new NodeGroup();

            // Residence ownership
            Owner = null;
            IsDiagramClump = false;

            // Parallelism information
            HasParallelism = false;

            // Upstream/Downstream information
            ClumpStart = null;
            ClumpEnd = null;

            // Information used for bit propagation
            _shortCount = 0;
            DependUponBits = new BitVector();
            ParallelBits = new BitVector();

            // Clumps within the current diagram
            ClumpsOfDiagram = new List<Clump>();

            // Downstream clumps
            DownstreamClumps = new List<Clump>(); //Clumps

            // Upstream clumps
            UpstreamClumps = new List<Clump>(); //Clumps;
            _ClumpId = clumpId;
        }

        internal BitVector ParallelBits { get; set; }
        public ClumpEnd ClumpEnd { get; set; }

        public int ClumpId
        {
            get { return _ClumpId; }
            set
            {
                Verifier.Verify(value, i => i >= 0, ExceptionGenerator.Argument, "value");
                _ClumpId = value;
                foreach (Node node in _nodeGroup.Nodes)
                {
                    node.ClumpId = _ClumpId;
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Clump> ClumpsOfDiagram { get; private set; }

        public ClumpStart ClumpStart { get; set; }
        internal BitVector DependUponBits { get; set; }
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Clump> DownstreamClumps { get; private set; }

        public Glob Glob { get; internal set; }

        public bool HasParallelism { get; set; }

        public bool IsDiagramClump { get; set; }
        public bool IsLastDiagramShare { get; internal set; }

        public int MaxShareableDepth
        {
            get
            {
                int shareableDepth = 0;

                if (UpstreamClumps.Count == 1)
                {
                    if (!IsDiagramClump)
                    {
                        foreach (Clump clump in DownstreamClumps)
                        {
                            int currentDepth = clump.MaxShareableDepth;
                            if (currentDepth > shareableDepth)
                            {
                                shareableDepth = currentDepth;
                            }
                        }
                    }
                    shareableDepth++;
                }
                return shareableDepth;
            }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<Node> Nodes
        {
            get { return _nodeGroup.Nodes; }
        }

        public Clump Owner { get; set; }

        public System.Collections.Generic.HashSet<Terminal> PerimeterTerminals
        {
            get
            {
                return _nodeGroup.PerimeterTerminals;
            }
        }

        /// <summary>
        /// Indicates whether this clump shares with the diagram.  It is possible for one or more subclumps of a clump 
        /// to share with a diagram without the parent clump actually sharing with it.
        /// </summary>
        public bool SharesWithDiagram { get; internal set; }

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public List<Clump> UpstreamClumps { get; private set; }

        public void AddNode(Node node)
        {
            AddNode(node, true);
        }

        public void AddNode(Node node, bool append)
        {
            _nodeGroup.AddNode(node, append);
        }

        public void AddNodeAfter(Node node, Node nodeToInsertAfter)
        {
            _nodeGroup.AddNodeAfter(node, nodeToInsertAfter);
        }

        public void Clear()
        {
            _nodeGroup.Clear();
        }

        internal void DiagramSetDownstreamBits(Clumper clumper, BitVector ownerBits, ref BitVector allDiagramBits)
        {
            BitVector upstreamBits = new BitVector(ownerBits);
            upstreamBits.SetOneBit(_ClumpId);

            DependUponBits.Copy(upstreamBits);

            BitVector bits = new BitVector();

            using (IEnumerator<Node> nodeEnumerator = Nodes.GetEnumerator())
            {
                while (nodeEnumerator.MoveNext())
                {
                    Node node = nodeEnumerator.Current;
                    if (node is ClumpEnd)
                    {
                        break;
                    }

                    Structure structure = node as Structure;
                    if (structure != null)
                    {
                        foreach (Diagram diagram in structure.Diagrams)
                        {
                            Clump subClump = diagram.GetAttribute<Clump>(clumper.ClumpAttribute);
                            subClump.DiagramSetDownstreamBits(clumper, upstreamBits, ref bits);
                            upstreamBits |= bits;
                        }
                    }
                }

                if (DownstreamClumps.Count > 0)
                {
                    foreach (Clump clump in ClumpsOfDiagram)
                    {
                        int upstreamCount = clump.UpstreamClumps.Count;
                        clump._shortCount = upstreamCount;
                        if (!clump.IsDiagramClump)
                        {
                            clump.DependUponBits.MakeEmpty();
                        }
                    }

                    foreach (Clump clump in DownstreamClumps)
                    {
                        clump.SetDownstreamBits(clumper, upstreamBits);
                    }
                    upstreamBits |= DependUponBits;

                    //  A diagram clump will get the downstream bits of all of the diagram
                    //  share clumps.  The diagram clump has a different net upstream/downstream
                    //  count (it starts with one upstream and zero downstream.
                    //  The reason this is the case is that we need the diagram clump to know
                    //  (beforehand) any structures that may be encountered on the diagram.
                    //  For example a for loop might be on the diagram and within that for loop
                    //  there could be another loop that has both parallelism from the diagram
                    //  structure and from this loop.  In this case if the diagram clump didn't
                    //  propogate this forward on the diagram, the downstream bits in the for loop
                    //  clump may trigger before the for loop nodes are fully visited.  By
                    //  propogating the downstream bits of all of the diagram share clumps
                    //  forward, then the structures will be properly propogated.
                    while (nodeEnumerator.MoveNext())
                    {
                        Structure structure = nodeEnumerator.Current as Structure;
                        if (structure != null)
                        {
                            foreach (Diagram diagram in structure.Diagrams)
                            {
                                Clump subClump = diagram.GetAttribute<Clump>(clumper.ClumpAttribute);
                                subClump.DiagramSetDownstreamBits(clumper, upstreamBits, ref bits);
                                upstreamBits |= bits;
                            }
                        }
                    }
                    DependUponBits |= upstreamBits;
                }
                else
                {
                    DependUponBits |= upstreamBits;
                }
            }

            allDiagramBits |= DependUponBits;
        }

        internal void DiagramSetUpstreamBits(Clumper clumper, BitVector ownerBits, ref BitVector allDiagramBits)
        {
            BitVector downstreamBits = new BitVector(ownerBits);
            downstreamBits.SetOneBit(_ClumpId);

            ParallelBits.Copy(downstreamBits);

            BitVector bits = new BitVector();

            using (IEnumerator<Node> nodeEnumerator = _nodeGroup.Nodes.Reverse().GetEnumerator())
            {
                while (nodeEnumerator.MoveNext())
                {
                    Node node = nodeEnumerator.Current;
                    if (node is ClumpStart)
                    {
                        break;
                    }

                    Structure structure = node as Structure;
                    if (structure != null)
                    {
                        foreach (Diagram diagram in structure.Diagrams.Reverse())
                        {
                            Clump subClump = diagram.GetAttribute<Clump>(clumper.ClumpAttribute);
                            subClump.DiagramSetUpstreamBits(clumper, downstreamBits, ref bits);
                            downstreamBits |= bits;
                        }
                    }
                }

                if (UpstreamClumps.Count > 0)
                {
                    foreach (Clump clump in ClumpsOfDiagram)
                    {
                        int downstreamCount = clump.DownstreamClumps.Count;
                        clump._shortCount = downstreamCount;
                        if (!clump.IsDiagramClump)
                        {
                            clump.ParallelBits.MakeEmpty();
                        }
                    }

                    foreach (Clump clump in Enumerable.Reverse(UpstreamClumps))
                    {
                        clump.SetUpstreamBits(clumper, downstreamBits);
                    }
                    downstreamBits |= ParallelBits;

                    //  A diagram clump will get the upstream bits of all of the diagram
                    //  share clumps.  The diagram clump has a different net upstream/downstream
                    //  count (it starts with one upstream and zero downstream.
                    //  The reason this is the case is that we need the diagram clump to know
                    //  (beforehand) any structures that may be encountered on the diagram.
                    //  For example a for loop might be on the diagram and within that for loop
                    //  there could be another loop that has both parallelism from the diagram
                    //  structure and from this loop.  In this case if the diagram clump didn't
                    //  propogate this forward on the diagram, the upstream bits in the for loop
                    //  clump may trigger before the for loop nodes are fully visited.  By
                    //  propogating the upstream bits of all of the diagram share clumps
                    //  forward, then the structures will be properly propogated.
                    while (nodeEnumerator.MoveNext())
                    {
                        Structure structure = nodeEnumerator.Current as Structure;
                        if (structure != null)
                        {
                            foreach (Diagram diagram in structure.Diagrams.Reverse())
                            {
                                Clump subClump = diagram.GetAttribute<Clump>(clumper.ClumpAttribute);
                                subClump.DiagramSetUpstreamBits(clumper, downstreamBits, ref bits);
                                downstreamBits |= bits;
                            }
                        }
                    }

                    ParallelBits |= downstreamBits;
                }
                else
                {
                    ParallelBits |= downstreamBits;
                }
            }

            allDiagramBits |= ParallelBits;

            ParallelBits |= DependUponBits;
        }

        public void RemoveNode(Node node)
        {
            _nodeGroup.RemoveNode(node);
        }

        internal void SetDownstreamBits(Clumper clumper, BitVector upstreamBits)
        {
            BitVector bits = new BitVector(upstreamBits);
            bits.SetOneBit(_ClumpId);
            DependUponBits |= bits;
            _shortCount--;

            if (!IsDiagramClump && _shortCount == 0)
            {
                bits |= DependUponBits;
                BitVector diagramClumpBits = new BitVector();

                foreach (Node node in _nodeGroup.Nodes)
                {
                    Structure structure = node as Structure;
                    if (structure != null)
                    {
                        foreach (Diagram diagram in structure.Diagrams)
                        {
                            Clump subClump = diagram.GetAttribute<Clump>(clumper.ClumpAttribute);
                            subClump.DiagramSetDownstreamBits(clumper, bits, ref diagramClumpBits);
                            bits |= diagramClumpBits;
                        }
                    }
                }

                DependUponBits |= bits;

                foreach (Clump clump in DownstreamClumps)
                {
                    clump.SetDownstreamBits(clumper, bits);
                }
            }
        }

        internal void SetUpstreamBits(Clumper clumper, BitVector upstreamBits)
        {
            BitVector bits = new BitVector(upstreamBits);
            bits.SetOneBit(_ClumpId);
            ParallelBits |= bits;
            _shortCount--;

            if (!IsDiagramClump && _shortCount == 0)
            {
                bits |= ParallelBits;
                BitVector diagramClumpBits = new BitVector();

                foreach (Node node in _nodeGroup.Nodes.Reverse())
                {
                    Structure structure = node as Structure;
                    if (structure != null)
                    {
                        foreach (Diagram diagram in structure.Diagrams.Reverse())
                        {
                            Clump subClump = diagram.GetAttribute<Clump>(clumper.ClumpAttribute);
                            subClump.DiagramSetUpstreamBits(clumper, bits, ref diagramClumpBits);
                            bits |= diagramClumpBits;
                        }
                    }
                }

                ParallelBits |= bits;

                foreach (Clump clump in Enumerable.Reverse(UpstreamClumps))
                {
                    clump.SetUpstreamBits(clumper, bits);
                }

                ParallelBits |= DependUponBits;
            }
        }
    }
}
