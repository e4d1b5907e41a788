/*
 * Represents one diagram owned by a structure: an ordered list of child nodes, plus the queries
 * and edits done on it. Side-effect and state properties are computed on demand from the direct
 * children. Depth walks up through parent structures, and GetAllNodes walks down through nested
 * structures lazily. Copying goes through CopyNodeInto, which each node type implements to build
 * its copy under a new parent, with one NodeCopyInfo shared across a copy operation.
 * DisconnectAndMove detaches a node group's outside wires and order connections, reports them in
 * caller-supplied maps, and then reparents the nodes here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.Class']/*" />
    public sealed class Diagram : Node
    {
        /// <summary>
        /// Direct child nodes in their current order; Nodes wraps this list read-only, and
        /// ReorderNodes swaps in a fresh list rather than editing this one.
        /// </summary>
        private List<Node> _nodes;

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.ctor']/*" />
        internal Diagram(Structure parentStructure, int index)
            : base(parentStructure)
        {
            // The base constructor has already run with parentStructure by the time these checks
            // throw; index 0 is accepted and -1 is rejected as out of range.
            Verifier.VerifyArgumentIsNotNull(parentStructure, "parentStructure");
            Verifier.Verify(index, index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            _nodes =  new List<Node>();
            Index = index;
        }

        /// <summary>
        /// Copy constructor: it keeps the source's Index but starts with an empty node list;
        /// CopyContents is the method in this class that copies a source diagram's nodes.
        /// </summary>
        private Diagram(Structure newParentStructure, Diagram nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentStructure, nodeToCopy, copyInfo)
        {
            _nodes = new List<Node>();
            Index = nodeToCopy.Index;
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Node.CopyNodeInto']/*" />  
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast requires the new parent to be a Structure; any other node type throws
            // InvalidCastException here.
            var copiedDiagram = new Diagram((Structure)newParentNode, this, copyInfo);
            return copiedDiagram;
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.CausesRuntimeSideEffects']/*" />
        public override bool CausesRuntimeSideEffects
        {
            // True as soon as one direct child reports runtime side effects, and an empty diagram
            // reports false; deeper nodes count only through what their containing child reports.
            get { return Nodes.Any(innerNode => innerNode.CausesRuntimeSideEffects); }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.CausesVIInvariantSideEffects']/*" />
        public override bool CausesVIInvariantSideEffects
        {
            // Same rule as CausesRuntimeSideEffects, applied to the direct children's VI-invariant
            // side effects.
            get { return Nodes.Any(innerNode => innerNode.CausesVIInvariantSideEffects); }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.Depth']/*" />
        public int Depth
        {
            get
            {
                int depth = 0;
                // Counts the enclosing structures that themselves sit in a diagram. Example: if
                // this diagram's structure S1 has no parent diagram, depth is 0; if S1 sits in a
                // diagram of structure S0 and S0 has none, the loop counts once for S1 and stops
                // at S0, giving 1.
                for (Structure currentParent = this.ParentStructure;
                    currentParent.ParentDiagram != null;
                    currentParent = currentParent.ParentDiagram.ParentStructure)
                    depth++;
                return depth;
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.Index']/*" />
        public int Index { get; private set; }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.IsYielding']/*" />
        public override bool IsYielding
        {
            // Always false for a diagram, whatever it contains, unlike the side-effect properties
            // that ask the children.
            get {return false;}
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.Nodes']/*" />
        public ReadOnlyCollection<Node> Nodes
        {
            get
            {
                // AsReadOnly wraps the live list without copying, so the view reflects later
                // AddNode and RemoveNode calls; after ReorderNodes replaces _nodes, a view taken
                // earlier still shows the old list.
                return _nodes.AsReadOnly();
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.GetAllNodes']/*" />
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification="TODO")]
        public IEnumerable<Node> GetAllNodes()
        {
            // Lazy pre-order walk of this diagram's contents that does not include the diagram
            // itself; because the list is read as the caller consumes the results, adding or
            // removing nodes mid-enumeration makes the next step throw InvalidOperationException.
            foreach(Node node in this.Nodes)
            {
                yield return node;
                Structure structure = node as Structure;
                if(structure != null)
                {
                    foreach(Diagram diagram in structure.Diagrams)
                    {
                        yield return diagram;

                        // Each level of structure nesting adds another nested iterator to the
                        // recursion.
                        foreach(var subnode in diagram.GetAllNodes())
                        {
                            yield return subnode;
                        }
                    }

                    // Border nodes come after every diagram of the structure: a structure with
                    // diagrams D0 and D1 yields the structure, D0, D0's contents, D1, D1's
                    // contents, then its border nodes.
                    foreach(var borderNode in structure.BorderNodes)
                    {
                        yield return borderNode;
                    }
                }
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.ParentStructure']/*" />
        public Structure ParentStructure
        {
            // Cast of the base parent; the constructors pass a Structure, so the cast holds for
            // diagrams they create.
            get { return (Structure)ParentNode; }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.ReliesOnRuntimeState']/*" />
        public override bool ReliesOnRuntimeState
        {
            get { return Nodes.Any(innerNode => innerNode.ReliesOnRuntimeState); }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.ReliesOnVIInvariantState']/*" />
        public override bool ReliesOnVIInvariantState
        {
            get { return Nodes.Any(innerNode => innerNode.ReliesOnVIInvariantState); }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.Destroy']/*" />
        public override void Destroy()
        {
            // Walks backwards so that, if a child's Destroy removes it from _nodes, the indices
            // still to visit are unaffected; a forward loop would skip the entry shifted into the
            // removed slot.
            for(int i = _nodes.Count - 1; i >= 0; i--)
            {
                _nodes[i].Destroy();
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Node.AcceptVisitor']/*" />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Double dispatch picks the visitor's diagram method; NodeVisitor passes it on to
            // VisitNode unless a subclass overrides VisitDiagram.
            visitor.VisitDiagram(this);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.AddNode']/*" />
        internal void AddNode(Node node)
        {
            // Only null is rejected; the node is appended at the end, and a node already present
            // is appended again.
            Verifier.VerifyArgumentIsNotNull(node, "node");
            _nodes.Add(node);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.AssociateBorderNodeTerminals']/*" />
        internal void AssociateBorderNodeTerminals(BorderNode copiedBorderNode, BorderNode nodeToCopy, Diagram diagramToCopy)
        {
            // Scans every terminal of the source diagram and keeps those owned by the source
            // border node. Each match is mapped to the copied border node's terminal with the same
            // per-node Index, and that terminal is associated at i, the position the original held
            // in the source diagram's terminal list.
            for(int i = 0; i < diagramToCopy.Terminals.Count; i++)
            {
                var terminalInOriginalDiagram = diagramToCopy.Terminals[i];
                if(terminalInOriginalDiagram.ParentNode == nodeToCopy)
                {
                    var terminalInClonedStructureerminal = copiedBorderNode.Terminals[terminalInOriginalDiagram.Index];
                    AssociateTerminal(terminalInClonedStructureerminal, i);
                }
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.CopyContents']/*" />
        internal void CopyContents(Diagram diagramToCopy, NodeCopyInfo copyInfo)
        {
            // All copies share the caller's copyInfo, and each node's CopyNodeInto builds its copy
            // with this diagram as the parent.
            foreach(Node innerNodeToCopy in diagramToCopy.Nodes)
            {
                innerNodeToCopy.CopyNodeInto(this, copyInfo);
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.CopyNode']/*" />
        public NodeCopyInfo CopyNode(Node nodeToCopy)
        {
            // A new NodeCopyInfo is made for each call and handed back to the caller once the
            // single node is copied.
            NodeCopyInfo copyInfo = new NodeCopyInfo();
            nodeToCopy.CopyNodeInto(this, copyInfo);
            return copyInfo;
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.CopyNodesFromDiagram']/*" />
        public NodeCopyInfo CopyNodesFromDiagram(Diagram contentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(contentDiagram, "contentDiagram");
            // The loop enumerates contentDiagram.Nodes while copies are built under this diagram,
            // so source and target must differ; passing this diagram throws InvalidOperation.
            Verifier.Verify(this, !ReferenceEquals(contentDiagram, this), ExceptionGenerator.InvalidOperation, "Cannot copy onto the same diagram.");
            NodeCopyInfo copyInfo = new NodeCopyInfo();
            // Nodes are copied in source order, all with the same copyInfo, which is then
            // returned.
            foreach(Node node in contentDiagram.Nodes)
            {
                node.CopyNodeInto(this, copyInfo);
            }
            return copyInfo;
        }

        /// <summary>
        /// Move the Node into this diagram and disconnect it as you move it.
        /// </summary>
        /// <param name="node">The node to move.</param>
        public void DisconnectAndMove(Node node)
        {
            // Wraps the node in a one-node group and passes throwaway maps, so the removed
            // connections are not reported to the caller.
            NodeGroup nodeGroup = new NodeGroup();
            nodeGroup.AddNode(node);
            DisconnectAndMove(nodeGroup, new Dictionary<Terminal, Terminal>(), new HashSet<OrderConnection>());
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.DisconnectAndMove']/*" />
        public void DisconnectAndMove(NodeGroup nodeGroup, Dictionary<Terminal, Terminal> terminalConnectionMap, HashSet<OrderConnection> orderConnectionMap)
        {
            Verifier.VerifyArgumentIsNotNull(terminalConnectionMap, "terminalConnectionMap");
            Verifier.VerifyArgumentIsNotNull(orderConnectionMap, "orderConnectionMap");
            // The caller's maps are emptied first, so afterwards they hold only this move's
            // connections; an empty group returns here with both maps empty.
            terminalConnectionMap.Clear();
            orderConnectionMap.Clear();

            if(nodeGroup.Nodes.Count == 0)
                return;

            foreach(var perimeterTerminal in nodeGroup.PerimeterTerminals)
            {
                // Each connected perimeter terminal is stored with the terminal it was wired to
                // before the wire is cut; Dictionary.Add throws if the same terminal appears
                // twice.
                if(perimeterTerminal.IsConnected)
                {
                    terminalConnectionMap.Add(perimeterTerminal, perimeterTerminal.ConnectedTerminal);
                    perimeterTerminal.Disconnect();
                }
            }

            foreach(var orderConnection in nodeGroup.PerimeterOrderConnections)
            {
                // A new OrderConnection records the upstream and downstream pair before the live
                // order connection is destroyed.
                orderConnectionMap.Add(new OrderConnection(orderConnection.UpstreamNode, orderConnection.DownstreamNode));
                Node.DestroyOrderConnection(orderConnection.UpstreamNode, orderConnection.DownstreamNode);
            }

            // Reparenting runs only after every perimeter wire and order connection has been
            // removed, so no node moves while still connected across the group's boundary.
            foreach(var node in nodeGroup.Nodes)
            {
                node.ReparentTo(this);
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.RemoveNode']/*" />
        internal void RemoveNode(Node nodeToRemove)
        {
            // List.Remove drops the first matching entry; if none matches, Verify throws an
            // Argument exception.
            bool removed = _nodes.Remove(nodeToRemove);
            Verifier.Verify(nodeToRemove, removed, ExceptionGenerator.Argument, "Node that was asked to remove is not present in the Diagram");
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Diagram.ReorderNodes']/*" />
        public void ReorderNodes(IList<Node> reorderedNodes)
        {
            Verifier.VerifyArgumentIsNotNull(reorderedNodes, "reorderedNodes");
            // Verify that the same nodes are present but ignore the order
            Verifier.Verify(reorderedNodes, EnumerableHelper.UnorderedReferenceEquals(Nodes, reorderedNodes), ExceptionGenerator.Argument, "reorderedNodes");
            // ToList copies the caller's list, so later changes to reorderedNodes don't reach this
            // diagram.
            _nodes = reorderedNodes.ToList();
        }

        /// <summary>
        /// Visitor that walks a subtree without acting on any node: VisitNode is empty, and the
        /// overrides only add descent into diagrams, their nodes and border nodes.
        /// </summary>
        internal class NodeCounter : NodeVisitor
        {
            /// <include file="XmlDoc.xml" path="doc/member[@name='NodeCounter.VisitNodeSameDepth']/*" />
            protected override void VisitNode(Node node)
            {
            }

            protected override void VisitStructure(Structure structure)
            {
                // The base call ends in the empty VisitNode; each diagram and border node is then
                // visited through AcceptVisitor, and structure kinds that NodeVisitor routes to
                // VisitStructure, such as loops, frames and case structures, descend here too.
                base.VisitStructure(structure);
                foreach (var diagram in structure.Diagrams)
                {
                    diagram.AcceptVisitor(this);
                }

                foreach (var borderNode in structure.BorderNodes)
                {
                    borderNode.AcceptVisitor(this);
                }
            }

            protected override void VisitDiagram(Diagram diagram)
            {
                // The base call ends in the empty VisitNode; each child's own AcceptVisitor then
                // picks the visit method for its type.
                base.VisitDiagram(diagram);
                foreach (var node in diagram.Nodes)
                {
                    node.AcceptVisitor(this);
                }
            }
        }
    }
}
