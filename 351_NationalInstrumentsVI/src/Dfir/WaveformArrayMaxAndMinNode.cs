using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>The Array Max &amp; Min node for the array max &amp; min node scripting to the array max &amp; min primitive (waveform overload).</summary>
    public sealed class WaveformArrayMaxAndMinNode : PluginPrimitiveNode, IOverloadGroup
    {
        #region Constructors
        /// <summary>
        /// Every instance shares the single static terminal table, so the terminal order in that
        /// table fixes the index constants below.
        /// </summary>
        private WaveformArrayMaxAndMinNode(Diagram diagram) :
            base(diagram, _terminalData)
        {
        }

        private WaveformArrayMaxAndMinNode(Diagram newParentDiagram, WaveformArrayMaxAndMinNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        #endregion

        /// <summary>
        /// Creates a new instance of WaveformArrayMaxAndMinNode.
        /// </summary>
        /// <param name="diagram">The Array Max &amp; Min diagram</param>
        public static WaveformArrayMaxAndMinNode Create(Diagram diagram)
        {
            return new WaveformArrayMaxAndMinNode(diagram);
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes a copy is only ever placed into a diagram.
            return new WaveformArrayMaxAndMinNode((Diagram)newParentNode, this, copyInfo);
        }

        #region Udt overrides

        /// <summary>Input array terminal in the terminal list.</summary>
        public Terminal ArrayInTerminal
        {
            get
            {
                return this.Terminals[_arrayInTerminalIndex];
            }
        }

        /// <summary>Output max value terminal in the terminal list.</summary>
        public Terminal MaxValueTerminal
        {
            get
            {
                return this.Terminals[_maxValueTerminalIndex];
            }
        }

        /// <summary>Output max index terminal in the terminal list.</summary>
        public Terminal MaxIndexTerminal
        {
            get
            {
                return this.Terminals[_maxIndexTerminalIndex];
            }
        }

        /// <summary>Output min value terminal in the terminal list.</summary>
        public Terminal MinValueTerminal
        {
            get
            {
                return this.Terminals[_minValueTerminalIndex];
            }
        }

        /// <summary>Output min index terminal in the terminal list.</summary>
        public Terminal MinIndexTerminal
        {
            get
            {
                return this.Terminals[_minIndexTerminalIndex];
            }
        }

        /// <summary>Strategies for the Diagram.Decompose, if the decomposition is not supported for the current CompileTarget.</summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition always happens after semantic analysis, whatever the target, so the
            // input type is settled before the Y array is read.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        #endregion
        #region IOverloadGroup Implementation
        /// <summary>Gets the overload group identifier that should be used by members of this overload group, NOT including an instance name.</summary>
        public string OverloadGroup
        {
            get
            {
                return "NI:ArrayMaxAndMin";
            }
        }

        /// <summary>Gets the instance specific component id for the group member.</summary>
        public string OverloadGroupSubId
        {
            get { return typeof(WaveformArrayMaxAndMinNode).ToString(); }
        }

        /// <summary> Refers to the interpreted or original node that is connected to the built-in MocNode. </summary>
        public Node OriginalNode { get; set; }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            //Test if required terminals are not connected.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.ArrayInTerminal);

            //Flow type from input terminals
            SemanticAnalysisTools.PullInputType(this.ArrayInTerminal);

            //Type output terminal
            this.MaxIndexTerminal.DataType = SolvaNia.Int32;
            // The index outputs are always Int32, whatever the input is.
            this.MinIndexTerminal.DataType = SolvaNia.Int32;

            // Double is the default for the value outputs; only a real analog waveform input
            // narrows it to its sample type further down.
            this.MaxValueTerminal.DataType = SolvaNia.Double;
            this.MinValueTerminal.DataType = SolvaNia.Double;

            //complex doubles are not allowed
            if (this.ArrayInTerminal.DataType.IsComplexAnalogWaveform())
            {
                // A complex waveform is reported as a type conflict and then retyped to a double
                // waveform, so later stages still see a type they support.
                DfirMessageHelper.SetDfirMessage(this.ArrayInTerminal, TerminalUserMessages.CreateTypeConflictMessage(this.ArrayInTerminal.DataType, SolvaNia.DoubleAnalogWaveform));
                this.ArrayInTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
            }
            else if (this.ArrayInTerminal.DataType.IsAnalogWaveform())
            {
                // The min and max values take the waveform's sample type, so a waveform of singles
                // gives single outputs.
                this.MaxValueTerminal.DataType = this.ArrayInTerminal.DataType.GetAnalogWaveformSampleType();
                this.MinValueTerminal.DataType = this.MaxValueTerminal.DataType;
            }
            else
            {
                // Any input that is not a waveform, such as one that is unwired, is forced to a
                // double waveform without reporting a message. Any missing wire has already been
                // reported by the required-terminal test.
                this.ArrayInTerminal.DataType = SolvaNia.DoubleAnalogWaveform;
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            //Only decompose if the output terminals are connected
            if (!MaxValueTerminal.IsConnected && !MaxIndexTerminal.IsConnected && !MinValueTerminal.IsConnected && !MinIndexTerminal.IsConnected)
            {
                // With no outputs wired, nothing is scripted and the node produces no code.
                return AsyncHelpers.CompletedTask;
            }

            // The property node reads the waveform's Y array, and the primitive then works on
            // plain samples. Pulling the instance type from the wire lets non-double waveforms
            // pass through as well.
            PropertyNode propertyNode = PropertyNode.Create(diagram, SolvaNia.DoubleAnalogWaveform, false);
            propertyNode.PullInstanceTypeFromConnectedTerminal = true;
            propertyNode.AddPropertyItem(NIFieldAccessPolicies.Read, SolvaNia.DoubleArray1D, "Y");
            terminalAssociator.AssociateTerminalByIdentifier(this.ArrayInTerminal.Identifier, propertyNode.InstanceInTerminal);

            ArrayMaxAndMinPrimitive arrayMaxMinPrimitive = ArrayMaxAndMinPrimitive.Create(diagram);

            // Only the first property item exists, so index 0 is the Y read added just above.
            WiringHelpers.WireTogether(propertyNode.PropertyItems[0].Terminal, arrayMaxMinPrimitive.ArrayInTerminal, SourceModelIdSource.SourceVI);

            // Each output is associated by its identifier, so the order of these calls does not
            // matter.
            terminalAssociator.AssociateTerminalByIdentifier(this.MaxValueTerminal.Identifier, arrayMaxMinPrimitive.MaxValueTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(this.MinValueTerminal.Identifier, arrayMaxMinPrimitive.MinValueTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(this.MinIndexTerminal.Identifier, arrayMaxMinPrimitive.MinIndexTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(this.MaxIndexTerminal.Identifier, arrayMaxMinPrimitive.MaxIndexTerminal);

            return AsyncHelpers.CompletedTask;
        }


        #endregion

        #region Private members
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
            {
                new CommonPluginNodeTerminalInfo()
                {
                    // Terminal names serve as the identifiers that decomposition uses to associate
                    // terminals, so renaming one changes that mapping.
                    Name = "array",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Control,
                    DataType = SolvaNia.DoubleAnalogWaveform,
                    SideIndex = new SideIndex(TerminalSide.Left, 0),
                },
                new CommonPluginNodeTerminalInfo()
                 {
                     Name = "max value",
                     Direction = Direction.Output,
                     Usage = TerminalUsage.Indicator,
                     DataType = SolvaNia.Double,
                     SideIndex = new SideIndex(TerminalSide.Right, 0)
                 },
                 new CommonPluginNodeTerminalInfo()
                 {
                     Name = "max index(es)",
                     Direction = Direction.Output,
                     Usage = TerminalUsage.Indicator,
                     DataType = SolvaNia.Int32,
                     SideIndex = new SideIndex(TerminalSide.Right, 1)
                 },
                 new CommonPluginNodeTerminalInfo()
                 {
                     Name = "min value",
                     Direction = Direction.Output,
                     Usage = TerminalUsage.Indicator,
                     DataType = SolvaNia.Double,
                     SideIndex = new SideIndex(TerminalSide.Right, 2)
                 },
                 new CommonPluginNodeTerminalInfo()
                 {
                     Name = "min index(es)",
                     Direction = Direction.Output,
                     Usage = TerminalUsage.Indicator,
                     DataType = SolvaNia.Int32,
                     SideIndex = new SideIndex(TerminalSide.Right, 3)
                 },
            };

        /// <summary>
        /// These indices must match the order of the entries in _terminalData; reordering either
        /// one without the other binds the properties to the wrong terminals.
        /// </summary>
        private const int _arrayInTerminalIndex = 0;
        private const int _maxValueTerminalIndex = 1;
        private const int _maxIndexTerminalIndex = 2;
        private const int _minValueTerminalIndex = 3;
        private const int _minIndexTerminalIndex = 4;

        /// <summary>
        /// Gets the side index for the given terminal.
        /// </summary>
        /// <param name="terminal">Terminal that may be one of this node's terminals.</param>
        /// <returns>
        /// Side index for <paramref name="terminal"/> if it is a terminal of this node; otherwise SideIndex.Invalid.
        /// </returns>
        /// <remarks>Used to disambiguate overload candidates based on the structure to which they are wired.</remarks>
        SideIndex IOverloadGroup.GetSideIndexFromTerminal(Terminal terminal)
        {
            return base.GetSideIndexFromTerminal(terminal);
        }
        #endregion

    }
}
