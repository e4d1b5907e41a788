/*
 * Defines a compiler plugin node that builds a waveform from Y, dt, t0 and attributes inputs. Type
 * propagation reads Y's incoming type and picks the output waveform type from it. Decomposition,
 * which runs before semantic analysis, expands the node into a property node that writes the four
 * fields into a value of that output type. Unwired inputs are fed constants, and the node's
 * terminals are then associated by identifier with the property node's terminals. All terminals
 * are reached by fixed position in Terminals.
 */
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Dfir implementation of the BuildWaveform
    /// </summary>
    public sealed class BuildWaveformDfirImplementation : PluginNode
    {
        /// <summary>
        /// These identifiers serve twice: as the field names written on the property node and as
        /// the keys the terminal associator uses to match this node's terminals.
        /// </summary>
        const string YTerminalIdentifier = "Y";
        const string DeltaTimeTerminalIdentifier = "dt";
        const string StartTimeTerminalIdentifier = "t0";
        const string AttributesTerminalIdentifier = "attributes";
        const string OutputWaveformTerminalIdentifier = "output waveform";

        private readonly Terminal _yTerminal;
        private readonly Terminal _deltaTime;
        private readonly Terminal _startTime;
        private readonly Terminal _attributes;
        private readonly Terminal _waveformOut;

        /// <summary>
        /// Primary Constructor
        /// </summary>
        /// <param name="parentNode"><see cref="BuildWaveformDfirImplementation"/></param>
        public BuildWaveformDfirImplementation(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="newParentNode"><see cref="Node.Copy"/></param>
        /// <param name="node"><see cref="BuildWaveformDfirImplementation"/></param>
        /// <param name="copyInfo"><see cref="NodeCopyInfo"/></param>
        public BuildWaveformDfirImplementation(
            Node newParentNode,
            BuildWaveformDfirImplementation node,
            NodeCopyInfo copyInfo)
            : base(newParentNode, node, copyInfo)
        {
            _yTerminal = node._yTerminal;
            _startTime = node._startTime;
            _deltaTime = node._deltaTime;
            _attributes = node._attributes;
            _waveformOut = node._waveformOut;
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BuildWaveformDfirImplementation(newParentNode, this, copyInfo);
        }

        #region Terminals

        /// <summary>
        /// Gets the Y terminal.
        /// </summary>
        public Terminal YTerminal
        {
            // Terminal order is positional: Y at 0, dt at 1, t0 at 2, attributes at 3 and the
            // output waveform at 4; every accessor depends on that order.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the DeltaTime terminal.
        /// </summary>
        public Terminal DeltaTime
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the StartTime terminal.
        /// </summary>
        public Terminal StartTime
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Gets the Attributes terminal.
        /// </summary>
        public Terminal Attributes
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// Gets the Waveform terminal.
        /// </summary>
        public Terminal WaveformOut
        {
            get { return Terminals[4]; }
        }
        #endregion

        /// <inheritdoc />
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // The property node's instance type is the output waveform type, so it reflects
            // whatever DoTypePropagationAsync last set on WaveformOut.
            var propertyNode = PropertyNode.Create(diagram, WaveformOut.DataType);
            // With pulling turned off, the instance type stays the one given at creation instead
            // of being taken from a wired terminal.
            propertyNode.PullInstanceTypeFromConnectedTerminal = false;
            // The property items are added in the same order as the input terminals, Y, dt, t0,
            // attributes, because the loop below pairs them by position.
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Write, YTerminal.DataType, YTerminalIdentifier);
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.Double, DeltaTimeTerminalIdentifier);
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.Timestamp, StartTimeTerminalIdentifier);
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Write, PFTypes.Variant, AttributesTerminalIdentifier);
            // The offset is where the first property item terminal sits within the property node's
            // Terminals; item n is at offset plus n.
            var propertyNodeTerminalOffset = propertyNode.PropertyItemsTerminalOffset;
            var index = 0;
            // The index pairs the nth input terminal with the nth property item terminal.
            foreach (var terminal in InputTerminals)
            {
                if (!terminal.IsConnected)
                {
                    // An unwired dt gets 1.0 rather than its type's default; any other unwired
                    // input gets its type's default value. For example, an unwired t0 gets a
                    // default timestamp constant wired to the terminal at offset plus 2.
                    var defaultValue = terminal == DeltaTime ? 1.0 : terminal.DataType.CreateDefaultValue();
                    WiringHelpers.WireTogether(
                        Constant.Create(diagram, defaultValue, terminal.DataType).OutputTerminal,
                        propertyNode.Terminals.ElementAt(index + propertyNodeTerminalOffset),
                        SourceModelIdSource.VisualModel);
                }

                // The index advances for connected terminals too, so the pairing holds when only
                // some inputs are wired.
                index++;
            }

            // Each identifier maps a terminal of this node onto the property node, linking the
            // waveform output to the instance output and each input to its property item.
            terminalAssociator.AssociateTerminalByIdentifier(OutputWaveformTerminalIdentifier, propertyNode.InstanceOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(YTerminalIdentifier, propertyNode.PropertyItems[0].Terminal);
            terminalAssociator.AssociateTerminalByIdentifier(DeltaTimeTerminalIdentifier, propertyNode.PropertyItems[1].Terminal);
            terminalAssociator.AssociateTerminalByIdentifier(StartTimeTerminalIdentifier, propertyNode.PropertyItems[2].Terminal);
            terminalAssociator.AssociateTerminalByIdentifier(AttributesTerminalIdentifier, propertyNode.PropertyItems[3].Terminal);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition is requested before semantic analysis for every target.
            return DecomposeStrategy.BeforeSemanticAnalysis;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Y's type is taken from its wire before the checks below, so the output type follows
            // the data wired into Y.
            SemanticAnalysisTools.PullInputType(YTerminal);
            // A digital table is checked first and gives a digital waveform.
            if (YTerminal.DataType.IsDigitalTable())
            {
                WaveformOut.DataType = PFTypes.DigitalWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsSingle(), 1))
            {
                // Each 1D array of a numeric or complex element type maps to the analog waveform
                // of that element type; for example, a 1D Int16 array gives Int16AnalogWaveform.
                // Only rank 1 matches, so a 2D array falls through to the last branch.
                WaveformOut.DataType = SolvaNia.SingleAnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsInt8(), 1))
            {
                WaveformOut.DataType = SolvaNia.Int8AnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsUInt8(), 1))
            {
                WaveformOut.DataType = SolvaNia.UInt8AnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsInt16(), 1))
            {
                WaveformOut.DataType = SolvaNia.Int16AnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsUInt16(), 1))
            {
                WaveformOut.DataType = SolvaNia.UInt16AnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsInt32(), 1))
            {
                WaveformOut.DataType = SolvaNia.Int32AnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsUInt32(), 1))
            {
                WaveformOut.DataType = SolvaNia.UInt32AnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsInt64(), 1))
            {
                WaveformOut.DataType = SolvaNia.Int64AnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsUInt64(), 1))
            {
                WaveformOut.DataType = SolvaNia.UInt64AnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsComplexSingle(), 1))
            {
                WaveformOut.DataType = SolvaNia.ComplexSingleAnalogWaveform;
            }
            else if (YTerminal.DataType.IsArrayOfType(t => t.IsComplexDouble(), 1))
            {
                WaveformOut.DataType = SolvaNia.ComplexDoubleAnalogWaveform;
            }
            else
            {
                // Any other type, such as a 1D double array, a 2D array or a non-array, gives a
                // double analog waveform.
                WaveformOut.DataType = SolvaNia.DoubleAnalogWaveform;
                // Y is also set to a 1D double array here, so the Y terminal's type matches the
                // double waveform chosen above.
                YTerminal.DataType = PFTypes.DoubleArray1D;
            }
            // Type propagation completes synchronously, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
