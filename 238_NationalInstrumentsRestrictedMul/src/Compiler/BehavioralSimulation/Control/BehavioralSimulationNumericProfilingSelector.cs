/*
 * Chooses which nodes numeric profiling should treat as interesting or as wire-like by extending
 * the shared NumericProfilingSelector. Each static Run overload builds a selector, has it visit
 * the whole DfirRoot and then returns the Selection it gathered. All constructors funnel into the
 * one that takes options and a cancellation token. The two overrides keep the base decision and
 * only widen it with node kinds from this assembly.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
    public class BehavioralSimulationNumericProfilingSelector : NumericProfilingSelector
    {
        public static SelectionForNumericProfiling Run(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            var visitor = new BehavioralSimulationNumericProfilingSelector(cancellationToken);
            // Selection is read only after AcceptVisitor returns, since the visit is what fills
            // it.
            dfirRoot.AcceptVisitor(visitor);
            return visitor.Selection;
        }
        public static SelectionForNumericProfiling Run(DfirRoot dfirRoot, bool profileInputsOfInterestingNodes, CompileCancellationToken cancellationToken)
        {
            var visitor = new BehavioralSimulationNumericProfilingSelector(profileInputsOfInterestingNodes, cancellationToken);
            dfirRoot.AcceptVisitor(visitor);
            return visitor.Selection;
        }

        public static SelectionForNumericProfiling Run(DfirRoot dfirRoot, INumericProfilingOptions numericProfilingOptions, CompileCancellationToken cancellationToken)
        {
            var visitor = new BehavioralSimulationNumericProfilingSelector(numericProfilingOptions, cancellationToken);
            dfirRoot.AcceptVisitor(visitor);
            return visitor.Selection;
        }

        /// <summary>
        /// Uses default options and a new cancellation token, so a selector built this way cannot
        /// be cancelled from outside.
        /// </summary>
        public BehavioralSimulationNumericProfilingSelector()
            : this(new NumericProfilingOptions(), new CompileCancellationToken())
        { }

        public BehavioralSimulationNumericProfilingSelector(CompileCancellationToken cancellationToken)
            : this(new NumericProfilingOptions(), cancellationToken)
        { }

        /// <summary>
        /// The flag is only forwarded into a new NumericProfilingOptions; the base class decides
        /// what it changes.
        /// </summary>
        public BehavioralSimulationNumericProfilingSelector(bool profileInputsOfInterestingNodes, CompileCancellationToken cancellationToken)
            : this(new NumericProfilingOptions(profileInputsOfInterestingNodes), cancellationToken)
        { }
        public BehavioralSimulationNumericProfilingSelector(
            INumericProfilingOptions numericProfilingOptions,
            CompileCancellationToken cancellationToken
        ) : base(numericProfilingOptions, cancellationToken) { }

        public override bool IsInteresting(Node node)
        {
            // Base results come first, so this override never drops a node the base already finds
            // interesting.
            if (base.IsInteresting(node))
                return true;
            // Beyond the base set, counters, lookup tables, stream constants, the listed IP node
            // type and any node implementing IAsyncDspNodeDfirTransform also count as interesting.
            return node is XilinxIPNode || node is CounterNode || node is LookupTableNode || node is StreamConstantNode || node is IAsyncDspNodeDfirTransform;
        }
        public override bool IsWireLike(Node node)
        {
            // As in IsInteresting, a base answer of true is kept; only BranchNode is added as
            // wire-like.
            if (base.IsWireLike(node))
                return true;
            return node is BranchNode;
        }
    }
}
