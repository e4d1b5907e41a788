/*
 * Finds the nodes in a dataflow graph whose floating-point inputs come from the fewest sources
 * other than constants or data accessors. Run creates the visitor, whose constructor first clears
 * earlier ConvertToFixedPoint messages, and then the root accepts it. Structures visit their
 * border nodes before their diagrams, and each diagram visits all of its nodes. Data accessors,
 * constants, wires, method calls and debug points are skipped. Each other node is scored, and the
 * lowest score seen so far and the list of nodes with that score are shared across the whole walk
 * and returned by Run.
 */
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
    /// <summary />
    public class ConversionListSelector : NodeVisitor
    {
        /// <summary />
        public static IList<Node> Run(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            var cls = new ConversionListSelector(dfirRoot, cancellationToken);
            dfirRoot.AcceptVisitor(cls);
            return cls.Nodes;
        }

        private List<Node> _nodes = new List<Node>();
        /// <summary>
        /// Starts at int.MaxValue so that the first node that qualifies always sets the minimum.
        /// </summary>
        private int _iterationMinUnknowns = int.MaxValue;
        private CompileCancellationToken _compileCancellationToken;

        /// <summary />
        public ConversionListSelector(DfirRoot dfirRoot, CompileCancellationToken compileCancellationToken)
        {
            // Clears messages left from a previous pass so that only this pass's results remain in
            // that category.
            DfirMessageHelper.ClearDfirMessagesRecursively(dfirRoot, new[] { "ConvertToFixedPoint" });
            DfirMessageHelper.MarkErrorCategoryChanged(dfirRoot, "ConvertToFixedPoint");
            _compileCancellationToken = compileCancellationToken;
        }

        /// <summary />
        public IList<Node> Nodes
        {
            get { return _nodes; }
        }

        /// <summary />
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
        }

        /// <summary />
        protected override void VisitConstant(Constant constant)
        {
        }

        /// <summary />
        protected override void VisitWire(Wire wire)
        {
        }

        /// <summary />
        protected override void VisitMethodCall(MethodCall methodCall)
        {
        }

        /// <summary />
        protected override void VisitDebugPoint(DebugPoint debugPoint)
        {
        }

        /// <summary />
        protected override void VisitStructure(Structure structure)
        {
            // Cancellation is checked once per structure and once per diagram, not once per node.
            if (_compileCancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            // visit border nodes first because they may provide short-circuiting informaton
            foreach (BorderNode borderNode in structure.BorderNodes)
            {
                borderNode.AcceptVisitor(this);
            }

            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
            }
        }

        /// <summary />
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

        /// <summary />
        protected override void VisitNode(Node node)
        {
            bool hasKnownFxPs = false;
            int iterationSum = 0;

            foreach (var inTerm in node.InputTerminals)
            {
                if (inTerm.IsConnected)
                {
                    // An input counts only when both its own type and its connected terminal's
                    // type are floating point; for arrays, the element type is checked.
                    if (inTerm.DataType.IsArray() ? inTerm.DataType.GetElementType().IsFloatingPoint() : inTerm.DataType.IsFloatingPoint())
                    {
                        if (inTerm.ConnectedTerminal.DataType.IsArray() ? inTerm.ConnectedTerminal.DataType.GetElementType().IsFloatingPoint() : inTerm.ConnectedTerminal.DataType.IsFloatingPoint())
                        {
                            if (!hasKnownFxPs)
                            {
                                hasKnownFxPs = true;
                            }

                            var ultimateSourceNode = inTerm.GetUltimateSourceTerminal().ParentNode;

                            // only track terminals that we don't know the fxp of (are not constants or locals)
                            if (!(ultimateSourceNode is DataAccessor || ultimateSourceNode is Constant))
                            {
                                iterationSum++;
                            }
                        }
                    }
                }
            }

            if (hasKnownFxPs)
            {
                // The equality check must run before the less-than check. If the order were
                // reversed, a node that just lowered the minimum would also match the new minimum
                // and be added twice.
                if (iterationSum == _iterationMinUnknowns)
                {
                    _nodes.Add(node);
                }

                // Example: with a minimum of 2, a node scoring 2 is appended to the list, while a
                // node scoring 0 replaces the list with only itself and sets the minimum to 0.
                if (iterationSum < _iterationMinUnknowns)
                {
                    List<Node> nodes = new List<Node> { node };
                    _nodes = nodes;
                    _iterationMinUnknowns = iterationSum;
                }
            }
        }
    }
}
