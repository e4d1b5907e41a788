using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Decomposes into a property node that writes a data array and a transitions array into a
    /// digital table instance.
    /// </summary>
    public sealed class BuildDigitalDataDfirPlugin : PluginNode
    {
        private const string DataTerminalIdentifier = "data";
        private const string TransitionsTerminalIdentifier = "transitions";
        private const string OutputDigitalTableTerminalIdentifier = "digital data out";

        /// <summary>
        /// Gets the data terminal that contains a list of numbers that will be translated into Digital Data Values.
        /// </summary>
        public Terminal DataTerminal => Terminals[0];

        /// <summary>
        ///  Gets the transitions terminal that contains a list of indexes into the dat terminal.  This is how the Digital Data type encodes sequences
        ///  of 1's and 0's compactly. 
        /// </summary>
        public Terminal TransitionsTerminal => Terminals[1];

        /// <summary>
        /// Gets the digital data out terminal that contains the digital data type constructed in the decomposition.
        /// </summary>
        public Terminal OutputDigitalTableTerminal => Terminals[2];

        /// <inheritdoc/>
        public BuildDigitalDataDfirPlugin(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <inheritdoc/>
        public BuildDigitalDataDfirPlugin(Node newParentNode, BuildDigitalDataDfirPlugin nodeToCopy,
            NodeCopyInfo copyInfo) : base(newParentNode, nodeToCopy, copyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BuildDigitalDataDfirPlugin(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The instance type is taken from the output terminal, set to DigitalTable during type
            // propagation.
            var makeDigitalDataPropertyNode = PropertyNode.Create(diagram, OutputDigitalTableTerminal.DataType, false);
            // Stops the property node from replacing that instance type with one from whatever is
            // wired to it.
            makeDigitalDataPropertyNode.PullInstanceTypeFromConnectedTerminal = false;

            // Add the two required inputs to the Property Node
            makeDigitalDataPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Write,
                DataTerminal.DataType, DataTerminalIdentifier);
            makeDigitalDataPropertyNode.AddPropertyItem(NIFieldAccessPolicies.Write,
                TransitionsTerminal.DataType, TransitionsTerminalIdentifier);
            // Property item terminals follow the instance terminals, so the offset converts an
            // input's index into the matching property item terminal.
            var offset = makeDigitalDataPropertyNode.PropertyItemsTerminalOffset;

            // For all of the input terminals, if they don't have a connection
            // then we add an inline constant
            var index = 0;
            // Relies on InputTerminals being in data, transitions order, the same as the property
            // items added above.
            foreach (var dataInputTerminal in InputTerminals)
            {
                // Unwired inputs get a default-valued constant so the write property node always
                // has a value; the transitions input is only recommended, so an empty array is
                // used when it is left unwired.
                if (!dataInputTerminal.IsConnected)
                {
                    var defaultValue = dataInputTerminal.DataType.CreateDefaultValue();
                    var constant = Constant.Create(diagram, defaultValue, dataInputTerminal.DataType);
                    WiringHelpers.WireTogether(constant.OutputTerminal, makeDigitalDataPropertyNode.Terminals.ElementAt(index + offset));
                }
                index++;
            }

            // Associations by name let the outer wires reach the decomposed nodes; for a connected
            // input this carries its wire into the property item.
            terminalAssociator.AssociateTerminalByIdentifier(OutputDigitalTableTerminalIdentifier, makeDigitalDataPropertyNode.InstanceOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(DataTerminalIdentifier, makeDigitalDataPropertyNode.PropertyItems[0].Terminal);
            terminalAssociator.AssociateTerminalByIdentifier(TransitionsTerminalIdentifier, makeDigitalDataPropertyNode.PropertyItems[1].Terminal);
            return Task.CompletedTask;
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Types are fixed here, not inferred: a 2D U8 array for data, a 1D U32 array of
            // indexes for transitions.
            DataTerminal.DataType = PFTypes.UInt8Array2D;
            TransitionsTerminal.DataType = PFTypes.UInt32Array1D;
            OutputDigitalTableTerminal.DataType = PFTypes.DigitalTable;

            // Data must be wired; a missing transitions wire only produces a recommendation.
            SemanticAnalysisTools.TestRequiredTerminalConnected(DataTerminal);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(TransitionsTerminal);
            return Task.CompletedTask;
        }
    }
}
