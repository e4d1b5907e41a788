using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.LabVIEW;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// A visitor that marks data cycles by using temp attribute
    /// </summary>
    [SuppressMessage(@"NationalInstruments.MeasurementStudio.Libraries", @"LRT007:InternalTypesAreInInternalNamespace", Justification=@"TODO")]
    internal class CycleMarkingVisitor : NodeVisitor, IComparer<Node>
    {
        /// <summary>
        /// Depth first search colours: White is unvisited, Gray is on the current search path,
        /// Black is finished.
        /// </summary>
        internal enum CycleNodeColor
        {
            White = 0,
            Gray = 1,
            Black = 2
        }
        /// <summary>
        /// Constructor for the cycle detecting visitor
        /// </summary>
        /// <param name="semanticAnalyzer">The semantic analyzer the visitor assoicated to</param>
        internal CycleMarkingVisitor(SemanticAnalyzer semanticAnalyzer)
        {
            CallingSemanticAnalyzer = semanticAnalyzer;
            TempNodeTimeToken = semanticAnalyzer.VI.CreateAttributeToken<int>();
        }
        /// <summary>
        /// The semantic analyzer assoicated with the visitor
        /// </summary>
        internal SemanticAnalyzer CallingSemanticAnalyzer { get; private set; }
        
        /// <summary>
        /// The temp node attribute token that stores node time and color. If time is positive, node is BLACK, 
        /// if negative, node is GRAY, if 0, the node is WHITE
        /// </summary>
        internal AttributeToken<int > TempNodeTimeToken { get; private set; }

        /// <summary>
        /// Compare two nodes using their time stamps. Comparer is used to sort the
        /// diagram nodes by their time stamp;
        /// 
        /// Inputs:
        ///     NodeA, NodeB - The nodes tobe compared
        /// Outputs:
        ///     return type:    int, LT(0) if NodeA has greater/equal time than NodeB, GT(0) otherwise
        ///                            
        /// </summary>
        /// <param name="node1">1st node to be compared</param>
        /// <param name="node2">2nd node to be compared</param>
        /// <returns>result of comparison</returns>         
        public int Compare(Node node1, Node node2)
        {
            // We compare nodes by the time they were finished during the
            // depth first search. Sorting by decreasing time ensures the
            // data flow order.
            if (node1 == node2)
                return 0;
            uint time1 = this.GetNodeTime(node1);
            uint time2 = this.GetNodeTime(node2);
            // Equal times are never reported as equal; they fall through to -1, so a larger finish
            // time sorts first. Example: times 7 and 3 put the node with 7 ahead.
            return (time1 < time2) ? 1 : -1;
        }
        private CycleNodeColor GetNodeColor(Node node)
        {            
            int timeToken = node.GetAttribute<int>(this.TempNodeTimeToken);
            if (timeToken == 0)
                return CycleNodeColor.White;
            else if (timeToken < 0)
                return CycleNodeColor.Gray;
            else
                return CycleNodeColor.Black;
        }
        private uint GetNodeTime(Node node)
        {
            // The sign carries the colour and the magnitude the time, so the absolute value
            // recovers the time for both Gray and Black nodes.
            return (uint) Math.Abs(node.GetAttribute<int>(this.TempNodeTimeToken));
        }
        private void SetNodeTime(Node node, int time)
        {
            node.SetAttribute<int>(this.TempNodeTimeToken, time);
        }
        private void SetNodeTimeAndColor(Node node, CycleNodeColor color, uint time)
        {
            if (color == CycleNodeColor.White)
            {
                SetNodeTime(node, 0);
            }
            else
            {
                // A zero time would read back as White, so a non-white colour with time 0 is
                // rejected.
                if (time == 0)
                {
                    throw new ArgumentException(@"SetNodeTimeAndColor: where color is not white but time is 0? Node: " + node + @" Color: " + color);
                }
                // Example: time 5 is stored as -5 while Gray and as 5 once Black.
                SetNodeTime(node, (color == CycleNodeColor.Black) ? (int) time : - ((int) time));
            }
        }
        /// <summary>
        /// Mark nodes that are part of data cycle
        /// </summary>
        public void MarkCycles()
        {
            VirtualInstrument vi = CallingSemanticAnalyzer.VI;
            try
            {
                this.VisitStructure(vi);
            }
            catch (ArgumentException)
            {                
                // An ArgumentException from anywhere in the walk is reported on the VI as an
                // unknown direction problem instead of propagating.
                vi.GetSemanticUserMessages(CallingSemanticAnalyzer).AddMessage(VirtualInstrumentSpecificUserMessages.UnknownDirectionProblem);
            }
        }

        private bool VisitDepthFirstSearch(Node node, bool transposePhase, uint startTime, ref uint currentTime)
        {
            BorderNode borderNode = node as BorderNode;
            if (borderNode != null)
                return this.VisitDepthFirstSearch(borderNode, transposePhase, startTime, ref currentTime);

            // An already visited node means a cycle only in the transpose pass, when it is still
            // on the path (Gray) or was first reached after this search began.
            if (GetNodeColor(node) != CycleNodeColor.White)
                return (transposePhase) && (GetNodeColor(node) == CycleNodeColor.Gray || GetNodeTime(node) > startTime);
            // Gray node will have -ve time. Black node will have +ve time.
            SetNodeTimeAndColor(node, CycleNodeColor.Gray, currentTime++);

            bool cycleDetected = false;
            IEnumerable<Node> upstreamNodes = (transposePhase) ? node.OrderUpstreamNodes : node.OrderDownstreamNodes;
            foreach (Node n in upstreamNodes)
            {
                if (this.VisitDepthFirstSearch(n, transposePhase, startTime, ref currentTime))
                {
                    cycleDetected = true;
                }
            }

            foreach (Terminal terminal in node.Terminals)
            {
                if (this.VisitDepthFirstSearch(terminal, transposePhase, startTime, ref currentTime))
                {
                    cycleDetected = true;
                    // The backedge mark goes only on wires reached from the node where the current
                    // search started.
                    if(GetNodeTime(node) == startTime)
                    {
                        Wire wire = terminal.ConnectedTerminal.ParentNode as Wire;
                            if (wire != null)
                            {
                                wire.GetSemanticUserMessages(CallingSemanticAnalyzer).AddMessage(WireSpecificUserMessages.CycleBackedge);
                            }
                    }
                }
            }

            // Finish time comes from the same counter as the start time, so finish times grow in
            // completion order, which is what Compare sorts by.
            SetNodeTimeAndColor(node, CycleNodeColor.Black, currentTime++);
            if (cycleDetected)
            {
                node.GetSemanticUserMessages(CallingSemanticAnalyzer).AddMessage(CommonNodeUserMessages.MemberOfDataCycle);
            }
            return cycleDetected;
        }

        /// <summary>
        /// A border node continues into its parent structure only when it faces the followed
        /// direction: Output in the forward pass, Input in the transpose pass.
        /// </summary>
        private bool VisitDepthFirstSearch(BorderNode borderNode, bool transposePhase, uint startTime, ref uint currentTime)
        {
            Direction dirToFollow = (transposePhase) ? Direction.Input : Direction.Output;
            return ((borderNode.Direction == dirToFollow) && (VisitDepthFirstSearch(borderNode.ParentStructure, transposePhase, startTime, ref currentTime)));
        }

        private bool VisitDepthFirstSearch(Terminal terminal, bool transposePhase, uint startTime, ref uint currentTime)
        {
            bool hasDepth = false;
            Direction dirToFollow = (transposePhase) ?  Direction.Output : Direction.Input;
            // A terminal is followed only when it is connected, faces the followed direction, and
            // its partner faces the opposite way.
            if (terminal.IsConnected && (terminal.Direction == dirToFollow) &&
                (terminal.ConnectedTerminal.Direction == Terminal.InvertDirection(dirToFollow)) && 
                this.VisitDepthFirstSearch(terminal.ConnectedTerminal.ParentNode, transposePhase, startTime, ref currentTime))
            {
                hasDepth = true;
            }
            if (hasDepth)
            {
                // Both ends of the connection are marked so either terminal shows it lies in the
                // loop.
                terminal.GetSemanticUserMessages(CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.MemberOfCycle);
                terminal.ConnectedTerminal.GetSemanticUserMessages(CallingSemanticAnalyzer).AddMessage(TerminalUserMessages.MemberOfCycle); 
            }

            return hasDepth;
        }

        /// <summary>
        /// Sort all nodes in the diagram by level
        /// First run a depth search visitor in the data flow direction and then sort the nodes by time stamp
        /// </summary>
        /// <param name="diagram">The diagram to be visited</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            // First visit nodes and mark data cycles
            foreach (Node node in diagram.Nodes)
            {
                // Nested structures are visited first and old cycle messages are cleared, then the
                // time attribute is reset so every node starts White.
                node.AcceptVisitor(this);
                SetNodeTime(node, 0);
            }
            uint currentTime = 1;
            foreach (Node node in diagram.Nodes)
            {
                // The forward pass only gives finish times used for ordering; cycles are not
                // reported because transposePhase is false.
                VisitDepthFirstSearch(node, false, currentTime, ref currentTime);
            }

            // Sort all nodes by level (timestamp assigned during the above visit)            
            List<Node> sortedNodes = new List<Node>(diagram.Nodes);
            // Sorting by decreasing finish time puts the diagram's nodes in data flow order.
            sortedNodes.Sort(this);
            diagram.ReorderNodes(sortedNodes);                

            foreach (Node node in diagram.Nodes)
            {
                // Times are reset before the transpose pass so every node starts White again.
                SetNodeTime(node, 0);
            }
            currentTime = 1;
            foreach (Node node in diagram.Nodes)
            {
                // The transpose pass runs on the reordered list, so each search start follows flow
                // order and detects and marks the loops.
                VisitDepthFirstSearch(node, true, currentTime, ref currentTime);
            }
       }

        /// <summary>
        /// Overridden method to deal with semantic messages on a visited node in the diagram
        /// </summary>
        /// <param name="node">The visited node</param>
        protected override void VisitNode(Node node)
        {
            // Only the Cycle category is cleared, so earlier cycle marks don't survive a new run
            // while other messages are kept.
            node.GetSemanticUserMessages(CallingSemanticAnalyzer).ClearMessages(SemanticUserMessageCategory.Cycle);
            foreach (Terminal t in node.Terminals)
                t.GetSemanticUserMessages(CallingSemanticAnalyzer).ClearMessages(SemanticUserMessageCategory.Cycle);
        }

        /// <summary>
        /// Overridden to cover diagrams method to mark data cycles and sort node list
        /// </summary>
        /// <param name="structure">The structure containing the diagrams to be sorted</param>
        protected override void VisitStructure(Structure structure)
        {
            this.VisitNode(structure);
            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Overridden to mark data cycles and sort all nodes in the diagrams of the virtual instrument
        /// </summary>
        /// <param name="virtualInstrument">The virtual instrument to be sorted</param>
        protected override void VisitVirtualInstrument(VirtualInstrument virtualInstrument)
        {            
            // Entering through a VI starts the whole marking, which then walks the VI as a
            // structure.
            this.MarkCycles();
        }     
    }
}
