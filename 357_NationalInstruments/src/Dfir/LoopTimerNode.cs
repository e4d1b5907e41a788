using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.ExecutionFramework;
using System.Threading.Tasks;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This timing node specifies a loop period.  It is enforced using statically compiled delays, which is most
    /// useful for tasks with a lot of concurrency.
    /// </summary>
    public sealed class LoopTimerNode : TimingNodeBase
    {
        /// <summary>
        /// This identifier names the added terminal, which sits at index 1, after the terminals the
        /// base creates.
        /// </summary>
        private const string InputTerminalIdentifier = "loop period";

        /// <summary>
        /// Returns the <see cref="Terminal"/> that is used to input the delay value
        /// </summary>
        public Terminal InputTerminal { get { return Terminals[1]; } }

        /// <summary>Simple constructor.</summary>
        /// <param name="diagram">The diagram that contains this node.</param>
        public LoopTimerNode(Diagram diagram) :
            base(diagram)
        {
            CreateTerminal(Direction.Input, InputTerminalIdentifier);
        }

        // Copy CTor
        private LoopTimerNode(Diagram newParentDiagram, LoopTimerNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Static factory method for <see cref="LoopTimerNode"/>.
        /// </summary>
        /// <param name="diagram">The diagram to create this node in.</param>
        /// <returns>A <see cref="LoopTimerNode"/>.</returns>
        public static LoopTimerNode Create(Diagram diagram) { return new LoopTimerNode(diagram); }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation has to run first, because it settles CounterDataType, which is
            // assigned next.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // ensure that the counter-data-type matches the incoming delay value
            InputTerminal.DataType = CounterDataType;
            // The period has no default, so an unwired input is reported during semantic analysis.
            SemanticAnalysisTools.TestRequiredTerminalConnected(InputTerminal);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // The timer adds side effects, runtime state and yielding on top of whatever the
                // base node reports.
                return base.RuntimeBehavior
                       | RuntimeBehaviorFlags.CausesRuntimeSideEffects
                       | RuntimeBehaviorFlags.ReliesOnRuntimeState
                       | RuntimeBehaviorFlags.IsYielding;
            }
        }

        #region Node

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LoopTimerNode((Diagram)newParentNode, this, copyInfo);
        }

        #endregion

        #region Visitor

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLoopTimerNode(this);
        }

        #endregion
    }
}
