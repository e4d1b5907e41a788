using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;

namespace NationalInstruments.VI.Compiler
{
    /// <summary>
    /// Visits the diagram and collects the nodes with floating-point inputs that have the fewest
    /// unknown, non-constant sources.
    /// </summary>
    public class ConversionListSelector : NodeVisitor
    {
        CompileCancellationToken _compileCancellationToken;
        public static IList<Node> Run(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            var visitor = new ConversionListSelector(dfirRoot, cancellationToken);
            // The constructor has already cleared the old "ConvertToFixedPoint" messages, so the
            // hint transform sees only the results of this run.
            dfirRoot.AcceptVisitor(visitor);
            return visitor.Nodes;
        }

        List<Node> _nodes = new List<Node>();
        /// <summary>
        /// This starts at int.MaxValue so that the first qualifying node always sets the minimum.
        /// </summary>
        int _iterationMinUnknowns = int.MaxValue;

        public ConversionListSelector(DfirRoot dfirRoot, CompileCancellationToken compileCancellationToken)
        {
            // Clear messages that previous iterations might have written so we can roll up all the messages we need to
            dfirRoot.ClearDfirMessagesRecursively(LocalizationHelpers.NotLocalized("ConvertToFixedPoint"));
            dfirRoot.MarkErrorCategoryChanged("ConvertToFixedPoint");
            _compileCancellationToken = compileCancellationToken;
        }

        public IList<Node> Nodes => _nodes;

        /// <summary>
        /// These overrides are empty, so data accessors, constants, wires, method calls and debug
        /// points never become candidates.
        /// </summary>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // We don't need to attempt to convert anything here.
        }

        protected override void VisitConstant(Constant constant)
        {
             // We don't need to attempt to convert any constants here.
        }

        protected override void VisitWire(Wire wire)
        {
        }

        protected override void VisitMethodCall(MethodCall methodCall)
        {
        }

        protected override void VisitDebugPoint(DebugPoint debugPoint)
        {
        }

        /// <summary>
        /// Cancellation is checked once per structure and once per diagram, not once per node.
        /// Border nodes are visited before the inner diagrams.
        /// </summary>
        protected override void VisitStructure(Structure structure)
        {
            if (_compileCancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            foreach (BorderNode borderNode in structure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }

        }

        protected override void VisitDiagram(Diagram diagram)
        {
            if (_compileCancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            foreach (Node node in diagram.Nodes)
            {
                node.AcceptVisitor(this);
            }
        }

        protected override void VisitNode(Node node)
        {
            // Output of node is floating point and input is floating point

            bool hasFloatingPointInOut = false;
            // This counts the connected floating-point inputs whose ultimate source is neither a
            // DataAccessor nor a Constant.
            int unknowns = 0;
            foreach (var terminal in node.InputTerminals)
            {
                if (terminal.IsConnected)
                {
                    // make sure its floating-point
                    var type = terminal.DataType;
                    // Both ends of the wire must be floating-point, or arrays of floating-point
                    // elements. An input with any other type is not counted.
                    if (type.IsArray() ? type.GetElementType().IsFloatingPoint() : type.IsFloatingPoint())
                    {
                        var otherType = terminal.ConnectedTerminal.DataType;
                        if (otherType.IsArray() ? otherType.GetElementType().IsFloatingPoint() : otherType.IsFloatingPoint())
                        {
                            if (!hasFloatingPointInOut)
                            {
                                hasFloatingPointInOut = true;
                            }

                            var connectedTerminal = terminal.GetUltimateSourceTerminal();
                            var sourceNode = connectedTerminal.ParentNode;
                            // so long as its not a data accessor, count it here. Parallelization does wonky things that can basically cause this to go off track.
                            if (!(sourceNode is DataAccessor) && !(sourceNode is Constant))
                            {
                                unknowns++;
                            }
                        }
                    }
                }
            }

            if (hasFloatingPointInOut)
            {
                // A tie with the current minimum adds the node to the list. For example, if the
                // minimum is 2, another node with 2 unknowns joins the list.
                if (unknowns == _iterationMinUnknowns)
                {
                    // add this node to the list of nodes with the fewest unknowns so far. Either of these whithin
                    // some specified threshold will be OK.
                    _nodes.Add(node);
                }
                // A new, lower minimum throws away the earlier list. Nodes with 0 unknowns also
                // qualify, as long as they have at least one floating-point input.
                if (unknowns < _iterationMinUnknowns)
                {
                    // we have a node that has fewer unknowns than any others seen so far.  Just go with this one.
                    _nodes = new List<Node> { node };
                    _iterationMinUnknowns = unknowns;
                }
            }
            
        }
    }
}
