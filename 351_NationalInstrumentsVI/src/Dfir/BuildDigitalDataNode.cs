using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents a Digital Data node in a DFIR diagram.
    /// </summary>
    public sealed class BuildDigitalDataNode : PluginNode
    {
        /// <summary>
        /// The identifier strings name the property fields written during decomposition and also
        /// key the terminal association, so each must match a field name of the digital table type.
        /// </summary>
        private const string ValueInTerminalIdentifier = "data";
        private const string TransitionsTerminalIdentifier = "transitions";
        private const string TableOutTerminalIdentifier = "digital data out";

        /// <summary>
        /// Represents the terminal that accepts the value for digital data.
        /// </summary>
        public Terminal ValueInTerminal => Terminals[0];

        /// <summary>
        /// Represents the terminal that accepts an array of indices
        /// that indicate the indices at which transitions occur.
        /// </summary>
        public Terminal TransitionsTerminal => Terminals[1];

        /// <summary>
        /// Gets the terminal that outputs digital data.
        /// </summary>
        public Terminal TableOutTerminal => Terminals[2];

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildDigitalDataNode"/> class.
        /// </summary>
        /// <param name="parentDiagram">Diagram to append the BuildDigitalData node to.</param>
        /// <param name="terminalInfo">Collection containing the BuildDigitalData terminal information.</param>
        public BuildDigitalDataNode(
            Diagram parentDiagram,
            IReadOnlyList<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentDiagram, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BuildDigitalDataNode"/> class based on a node to copy during a Copy operation.
        /// </summary>
        /// <param name="newParentNode">New parent node.</param>
        /// <param name="nodeToCopy">Original BuildDigitalDataNode for reference.</param>
        /// <param name="copyInfo">Node copy mapping information.</param>
        public BuildDigitalDataNode(Node newParentNode, BuildDigitalDataNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentNode, nodeToCopy, copyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BuildDigitalDataNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Decomposition replaces the node with a property node that writes the data and
            // transitions fields into a new digital table instance.
            PropertyNode buildDigitalDataProperty = PropertyNode.Create(diagram, TableOutTerminal.DataType);
            // The instance type comes from the output terminal's type rather than from any wire,
            // because no instance input is wired here.
            buildDigitalDataProperty.PullInstanceTypeFromConnectedTerminal = false;
            buildDigitalDataProperty.AddPropertyItem(NIFieldAccessPolicies.Write, ValueInTerminal.DataType, ValueInTerminalIdentifier);
            buildDigitalDataProperty.AddPropertyItem(NIFieldAccessPolicies.Write, TransitionsTerminal.DataType, TransitionsTerminalIdentifier);

            // Property item terminals start at PropertyItemsTerminalOffset, so input j maps to
            // terminal i + j. This relies on InputTerminals being in the same order as the
            // property items were added: data first, then transitions.
            int i = buildDigitalDataProperty.PropertyItemsTerminalOffset;
            int j = 0;
            foreach (var terminal in InputTerminals)
            {
                // An unwired input would leave a property item with no source, so a constant of
                // that terminal's default value is wired in its place.
                if (!terminal.IsConnected)
                {
                    object defaultValue = terminal.DataType.CreateDefaultValue();
                    WiringHelpers.WireTogether(Constant.Create(diagram, defaultValue, terminal.DataType).OutputTerminal, buildDigitalDataProperty.Terminals.ElementAt(j + i));
                }
                ++j;
            }

            // Association uses the identifiers above, so the node's original wires move onto the
            // matching property node terminals.
            terminalAssociator.AssociateTerminalByIdentifier(TableOutTerminalIdentifier, buildDigitalDataProperty.InstanceOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ValueInTerminalIdentifier, buildDigitalDataProperty.PropertyItems[0].Terminal);
            terminalAssociator.AssociateTerminalByIdentifier(TransitionsTerminalIdentifier, buildDigitalDataProperty.PropertyItems[1].Terminal);

            return Core.AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Types are fixed whatever is wired. The data input is always a 2D U8 array,
            // transitions a 1D U32 array, and the output a digital table.
            ValueInTerminal.DataType = SolvaNia.UInt8Array2D;
            TransitionsTerminal.DataType = SolvaNia.UInt32Array1D;
            TableOutTerminal.DataType = SolvaNia.DigitalTable;

            SemanticAnalysisTools.TestRequiredTerminalConnected(ValueInTerminal);
            // Transitions are only recommended, so leaving them unwired is not an error.
            // Decomposition then supplies an empty default array.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(TransitionsTerminal);

            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
