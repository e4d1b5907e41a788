/*
 * Wraps a diagram Node so snapping code can ask one object about its kind, bounds, terminals and
 * which sides it may snap on, and can move it. Kind and the other properties are worked out from
 * the node's runtime type on each access. SequenceNode and BuiltInConfigurableMethodCall count as
 * structure special nodes. Shift moves the node and then asks the owning loop or case structure to
 * line up its built-in pieces again, which setting Top and Left directly would not do.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.Model.Wiring
{
    public class SnapperWrapper
    {
        public Node Node { get; private set; }

        public SequenceNode SequenceNode
        {
            get
            {
                // Throws for any other node, so check Kind before reading this.
                if (Kind == WrapperKind.SequenceNode)
                    return (SequenceNode) Node;
                throw new InvalidOperationException("Not a SequenceNode wrapper");
            }
        }

        public WrapperKind Kind
        {
            get
            {
                if (Node is SequenceNode)
                    return WrapperKind.SequenceNode;
                return WrapperKind.Node;
            }
        }

        public StructureBuiltInHelper StructureBuiltInHelperForStructureSpecialNode
        {
            get
            {
                if (Node is SequenceNode)
                    return SequenceNode.StructureBuiltInHelper;
                if (Node is BuiltInConfigurableMethodCall)
                    return (Node as BuiltInConfigurableMethodCall).StructureBuiltInHelper;
                return null;
            }
        }

        public bool IsStructureSpecialNode
        {
            get { return Node is SequenceNode || Node is BuiltInConfigurableMethodCall; }
        }

        public bool IsRightStructureSpecialNode
        {
            get
            {
                // Output sequence nodes and stop-condition built-ins count as right-side special
                // nodes, and the same two cases also make CannotSnapToMyRight true.
                if (Node is SequenceNode)
                    return SequenceNode.Direction == Direction.Output;
                if (Node is BuiltInConfigurableMethodCall)
                    return (Node as BuiltInConfigurableMethodCall).CallType ==
                           BuiltInConfigurableMethodCallType.StopCondition;
                return false;
            }
        }

        public double RightStructureSpecialNodePadding
        {
            get
            {
                // Only sequence nodes give padding, taken from their case diagram. Every other
                // node gives 0.
                if (Node is SequenceNode)
                    return SequenceNode.ConfigurableCaseDiagram.RightPadding;
                return 0;
            }
        }

        /// <summary>
        /// Static and takes any object, so it can be asked before a wrapper exists. It names the
        /// while loop, the case structures and method calls by type.
        /// </summary>
        public static bool CanSnapTo(object element)
        {
            return element is ConfigurableWhileLoop || element is ConfigurableCaseStructure ||
                   element is ConfigurableMethodCall || element is ConfigurableFlatCaseStructure ||
                   element is SequenceNode;
        }

        public void Shift(double x, double y)
        {
            // For a node tied to a master sequence terminal, the vertical move goes to that
            // terminal's node, not to this node. The horizontal move always goes to this node.
            if (Node is IHaveSequenceTerminalMaster)
            {
                var specialNode = (IHaveSequenceTerminalMaster) Node;
                specialNode.MasterSequenceTerminal.Node.Top += y;
            }
            else
            {
                Node.Top += y;
            }
            Node.Left += x;

            // Lines up the owning structure again after the move, so the snap uses the new
            // position. The cast below throws if a sequence node's diagram is not a
            // ConfigurableCaseDiagram.
            if (Node is BuiltInConfigurableMethodCall)
            {
                var methodCall = (BuiltInConfigurableMethodCall) Node;
                methodCall.ConfigurableWhileLoop.SnapSidesToBuiltIns();
                methodCall.ConfigurableWhileLoop.SlaveSequenceTerminalsToBuiltIns();
            }
            else if (Node is SequenceNode)
            {
                SequenceNode.ConfigurableCaseStructure.SnapSidesToBuiltIns((ConfigurableCaseDiagram) SequenceNode.Diagram); 
                SequenceNode.ConfigurableCaseStructure.KeepSequenceTerminalsInLine();
            }
        }

        public SnapperWrapper(Wireable wireable)
        {
            // Any Wireable that is not a Node is rejected, and so is null, so Node is never null
            // after construction.
            if (wireable is Node)
                Node = ((Node) wireable);
            else
                throw new ArgumentException("SnapperWrapper only supports Node and SequenceNode");
        }

        public Rect Bounds
        {
            get { return Node.Bounds; }
        }

        public IEnumerable<WireableTerminal> WireableTerminals
        {
            get { return Node.WireableTerminals; }
        }

        public Diagram TerminalDiagram
        {
            get { return Node.Diagram; }
        }

        public bool CannotInsertOver
        {
            get
            {
                // Nothing may be inserted over a while loop, a case structure, a loop-index
                // built-in or an input sequence node.
                return Node is ConfigurableWhileLoop ||
                       Node is ConfigurableCaseStructure ||
                       (Node is BuiltInConfigurableMethodCall && ((BuiltInConfigurableMethodCall) Node).CallType ==
                        BuiltInConfigurableMethodCallType.LoopIndex)
                       || (Kind == WrapperKind.SequenceNode && SequenceNode.Direction == Direction.Input);
            }
        }

        public bool CannotSnapToMyRight
        {
            get
            {
                return Node is PairedConfigurableMethodCall ||
                       (Node is BuiltInConfigurableMethodCall && ((BuiltInConfigurableMethodCall) Node).CallType ==
                        BuiltInConfigurableMethodCallType.StopCondition)
                       || (Kind == WrapperKind.SequenceNode && SequenceNode.Direction == Direction.Output);
            }
        }

        public bool CannotSnapToMyLeft
        {
            get
            {
                // Same cases as CannotInsertOver, except that a while loop may be snapped to on
                // its left.
                return Node is ConfigurableCaseStructure || (Node is BuiltInConfigurableMethodCall &&
                                                             ((BuiltInConfigurableMethodCall) Node).CallType ==
                                                             BuiltInConfigurableMethodCallType.
                                                                 LoopIndex)
                       || (Kind == WrapperKind.SequenceNode && SequenceNode.Direction == Direction.Input);
            }
        }

        public ITransactionManager TransactionManager
        {
            get { return Node.TransactionManager; }
        }

        public bool AlreadySelected(HashSet<Node> selectedNodes)
        {
            // Sequence-node wrappers always report false, even when their node is in the set.
            return Kind == WrapperKind.Node && selectedNodes.Contains(Node);
        }
    }
}
