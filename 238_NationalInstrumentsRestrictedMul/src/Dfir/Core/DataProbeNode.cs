using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Data Probe Node. Result of using a Indicator or Control in a DSPD Diagram
    /// </summary>
    public class DataProbeNode : NodeExtension, IAnalysisOverrides
    {
        /// <summary>
        /// Defaults to true in the creating constructor, is carried over by the copy constructor,
        /// and changes only through SetCausesRuntimeSideEffects.
        /// </summary>
        private bool _causesRuntimeSideEffects;

        private DataProbeNode(Diagram diagram)
        : base(diagram)
        {
            AddSupportForLayer(DefinedLayers.DSPD);

            // One input and no outputs. InputTerminal depends on the input sitting at index 0.
            this.AllocateAllTerminals(1, 0);
            // Stays null until a later analysis assigns it, so readers must handle null.
            OptimizedTokensPerFiring = null;
            _causesRuntimeSideEffects = true; // By default this probe causes Run-Time side effects.
        }

        /// <summary>
        /// Creates the DataProbe node
        /// </summary>
        /// <param name="diagram">diagram that the node will belong to</param>
        /// <returns>the newly created node</returns>
        public static DataProbeNode Create(Diagram diagram)
        {
            return new DataProbeNode(diagram);
        }

        /// <summary>
        /// The DFIR <see cref="Terminal"/> associated with the input terminal on this DataProbe node.
        /// </summary>
        /// <remarks>This terminal should be connected by the user</remarks>
        public Terminal InputTerminal
        {
            get
            {
                return Terminals[0];
            }
        }

        /// <summary>
        /// IToken count information collected by the <see cref="DSPDCompileChain.OptimizeTokenCounts"/>. This will
        /// be null if that analysis step has not yet been performed.
        /// </summary>
        public ITokenCount OptimizedTokensPerFiring { get; set; }

        /// <summary>
        /// Deep copy constructor used in <see cref="Node.Copy"/>
        /// </summary>
        /// <param name="parentDiagram">The parent DFIR diagram</param>
        /// <param name="nodeToCopy">The node to copy</param>
        /// <param name="copyInfo">Node copy information</param>
        protected DataProbeNode(Diagram parentDiagram, DataProbeNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentDiagram, nodeToCopy, copyInfo)
        {
            // Only the side-effect flag is copied here, so a probe marked as having no side
            // effects stays that way in its copies.
            this._causesRuntimeSideEffects = nodeToCopy._causesRuntimeSideEffects;
        }

        /// <seealso cref="Node.DoTypePropagationAsync"/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // An unconnected probe still needs a type. It takes the target's default numeric type,
            // with Double as the fallback.
            if (!InputTerminal.IsConnected)
            {
                InputTerminal.DataType = typePropagationAccessor.Target.GetDefaultNumericType(InputTerminal, PFTypes.Double);
            }

            // Runs after the defaulting so that base propagation sees the default type on an
            // unconnected input.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
        }

        /// <summary>
        /// Indicates whether the probe causes run-time side-effects after compile time analysis
        /// </summary>
        /// <param name="causesRuntimeSideEffects">Whether the probe causes run-time side effects.</param>
        public void SetCausesRuntimeSideEffects(bool causesRuntimeSideEffects)
        {
            _causesRuntimeSideEffects = causesRuntimeSideEffects;
        }

        /// <summary>
        /// Flag indicating if the Data Probe causes runtime side effects
        /// </summary>
        public override bool CausesRuntimeSideEffects
        {
            get
            {
                return _causesRuntimeSideEffects;
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // DSPD-aware visitors get the dedicated callback. Any other visitor gets the generic
            // base visit instead, never both.
            var dspdVisitor = visitor as INodeVisitorDSPDExtensions;
            if (dspdVisitor != null)
            {
                dspdVisitor.VisitDataProbeNode(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <seealso cref="NodeExtension.GetTerminalName"/>
        public override string GetTerminalName(Terminal terminal)
        {
            ////Default the names to staying "value" (legacy).
            return "value";
        }

        /// <seealso cref="NodeExtension.CopyNodeInto(Node, NodeCopyInfo)"/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DataProbeNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            // This node is never clumped, whatever the implementation mode.
            return true;
        }
    }
}
