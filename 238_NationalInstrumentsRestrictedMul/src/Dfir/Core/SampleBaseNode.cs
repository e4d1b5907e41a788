using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// This class is the generic base for all types of sampling nodes.
    /// The user must provide a valid diagram and a uint to set the sampling rate of the root diagram.
    /// The sample base node then takes care of allocating all the terminals that the Dfir spec requires.
    /// </summary>
    public abstract class SampleBaseNode : NodeExtension, IAnalysisOverrides
    {
        /// <summary>
        /// Gets the minimum value allowed for the sampling factor for this node
        /// throughout the entire compilation process.
        /// </summary>
        protected const uint MinimumSamplingFactor = 1;

        /// <inheritdoc/>
        public override string GetNodeAnnotation()
        {
            // Example: a factor of 4 gives "Factor: 4" followed by the base annotation.
            return "Factor: " + Factor + base.GetNodeAnnotation();
        }

        /// <summary>
        /// Gets the sampling rate of the root diagram.
        /// This member variable stays immutable once the node is created, so all other nodes
        /// will correctly apply any sampling logic with respect to this member.
        /// </summary>
        public uint Factor { get; protected set; }

        /// <summary>
        /// Creates a new member of this class.
        /// </summary>
        /// <param name="diagram">The diagram to build this node upon.</param>
        /// <param name="factor">The attribute used to set the sampling factor for Specific/Fixed Rate DSP Resampling Expansion and Decimation.</param>
        protected SampleBaseNode(Diagram diagram, uint factor) : base(diagram)
        {
            AddSupportForLayer(DefinedLayers.FrontPanelBinding);
            // Two inputs and one output. InTerm, SamplingFactorParameterTerminal and OutTerm read
            // indices 0, 1 and 2, so they depend on this layout.
            AllocateAllTerminals(2, 1);
            Factor = factor;
        }

        /// <summary>
        /// The is a copy ctor that implements an override from node that allows Node.Copy to work correctly.
        /// </summary>
        /// <param name="newParentDiagram"></param>
        /// <param name="nodeToCopy"></param>
        /// <param name="copyInfo"></param>
        protected SampleBaseNode(Diagram newParentDiagram, SampleBaseNode nodeToCopy, NodeCopyInfo copyInfo) : base(
            newParentDiagram, nodeToCopy, copyInfo)
        {
            // The factor carries over unchanged from the source node.
            Factor = nodeToCopy.Factor;
        }

        /// <summary>
        /// Gets the input terminal for this node.
        /// </summary>
        public Terminal InTerm => Terminals[0];

        /// <summary>
        /// Gets the sampling factor parameter terminal for this node.
        /// </summary>
        public Terminal SamplingFactorParameterTerminal => Terminals[1];

        /// <summary>
        /// Gets the output terminal for this node.
        /// </summary>
        public Terminal OutTerm => Terminals[2];

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // An unwired input asks the target for a default numeric type, with Double as the
            // fallback, so the output type below is still defined.
            if (!InTerm.IsConnected)
            {
                InTerm.DataType = typePropagationAccessor.Target.GetDefaultNumericType(InTerm, PFTypes.Double);
            }
            // The connection test runs after the type is defaulted, so an unwired required input
            // still reports its error.
            InTerm.TestRequiredTerminalConnected();
            InTerm.PullInputType();

            // The output always takes the input's type after the pull.
            OutTerm.DataType = InTerm.DataType;
            // The factor terminal is always typed Int32 regardless of what is wired to it, even
            // though Factor itself is a uint.
            SamplingFactorParameterTerminal.DataType = PFTypes.Int32;
            SamplingFactorParameterTerminal.MarkDfirErrorsForParameterTerminalConnections();

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// This method indicates that this node is not clumpable. Because simulation-based targets
        /// always run on a single core, clumpability of nodes doesn't ultimately impact simulation
        /// performance. It would be more appropriate for a subdiagram representing a parameterized
        /// node that spans multiple tasks to be non-clumpable.
        /// </summary>
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            // True for every implementation mode.
            return true;
        }
    }
}
