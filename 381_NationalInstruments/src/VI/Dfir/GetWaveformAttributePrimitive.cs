using System;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.Annotations;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A plugin primitive that reads an attribute from the top-level waveform terminal.
    /// </summary>
    public sealed class GetWaveformAttributePrimitive : PluginNode
    {
        private bool _getAllAttributes;

        private GetWaveformAttributePrimitive(Diagram diagram)
            : base(diagram, PluginPrimitiveNode.GetTerminalInfo(_terminalData))
        {
            // The base constructor builds the eight terminals from the static table before the
            // flag is set to single-attribute mode.
            Initialize(diagram);
        }

        private GetWaveformAttributePrimitive(Diagram newParentDiagram, GetWaveformAttributePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The base constructor copies the terminals, and this call carries over the mode flag,
            // which the base copy does not know about.
            CopyNode(newParentDiagram, nodeToCopy, copyInfo);
        }

        /// <summary>
        /// Creates a new <see cref="GetWaveformAttributePrimitive"/> in a diagram.
        /// </summary>
        /// <param name="diagram">The parent diagram of the new node.</param>
        /// <returns>A new instance of GetWaveformAttributePrimitive in the given diagram.</returns>
        [UsedImplicitly]
        public static GetWaveformAttributePrimitive Create(Diagram diagram)
        {
            return new GetWaveformAttributePrimitive(diagram);
        }

        private void Initialize(Diagram diagram)
        {
            // Set default values
            _getAllAttributes = false;
        }

        private void CopyNode(Diagram newParentDiagram, GetWaveformAttributePrimitive nodeToCopy, NodeCopyInfo copyInfo)
        {
            // Copy over custom configuration
            GetAllAttributes = nodeToCopy.GetAllAttributes;
        }

        /// <summary>
        /// Runtime behavior flags for the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            // The node declares no special runtime behavior flags.
            get { return RuntimeBehaviorFlags.None; }
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copying goes through the private copy constructor so the all-attributes setting
            // survives.
            return new GetWaveformAttributePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Named terminals

        /// <summary>
        /// The error out terminal.
        /// </summary>
        [UsedImplicitly]
        public Terminal ErrorOutTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// The value terminal.
        /// </summary>
        [UsedImplicitly]
        public Terminal ValueTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// The found terminal.
        /// </summary>
        [UsedImplicitly]
        public Terminal FoundTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>
        /// The duplicate waveform terminal.
        /// </summary>
        [UsedImplicitly]
        public Terminal DuplicateWaveformTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>
        /// The error in terminal.
        /// </summary>
        [UsedImplicitly]
        public Terminal ErrorInTerminal
        {
            get { return Terminals[4]; }
        }

        /// <summary>
        /// The default value terminal.
        /// </summary>
        [UsedImplicitly]
        public Terminal DefaultValueTerminal
        {
            get { return Terminals[5]; }
        }

        /// <summary>
        /// The name terminal.
        /// </summary>
        [UsedImplicitly]
        public Terminal NameTerminal
        {
            get { return Terminals[6]; }
        }

        /// <summary>
        /// The waveform terminal.
        /// </summary>
        [UsedImplicitly]
        public Terminal WaveformTerminal
        {
            get { return Terminals[7]; }
        }

        #endregion

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is swapped for the legacy primitive while types propagate. This runs after
            // this node's own type propagation has set the terminal types.
            return DecomposeStrategy.DuringTypePropagation;
        }

        /// <inheritdoc />
        public override System.Threading.Tasks.Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // the primitive is all wired up for you. You just need to decompose it now.
            this.CreateLegacyPrimitiveFromPluginPrimitive(diagram, terminalAssociator, TypeSpecificData, _terminalData, ResourceId);
            // Decomposition finishes synchronously, so an already-completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The legacy ResourceId for use during decomposition. This does not effect the execution model in any way,
        /// and should be removed later.
        /// </summary>
        [UsedImplicitly]
        public int ResourceId => StaticResourceId;

        /// <summary>
        /// Returns an instance of the core primitive data associated with this node instance's signature.
        /// </summary>
        [UsedImplicitly]
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <inheritdoc />
        [UsedImplicitly]
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// Returns an instance of the core primitive terminals by index.
        /// </summary>
        /// <paramref name="index">index</paramref>
        [UsedImplicitly]
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // This guards the static table lookup so an index outside 0 to 7 is rejected as an
            // argument error.
            Verifier.VerifyArgumentInRange(index, _terminalData, nameof(index));
            return _terminalData[index];
        }

        /// <inheritdoc />
        [UsedImplicitly]
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index) => GetStaticTypeSpecificTerminalData(index);

        /// <summary>
        /// Whether the node reads all attributes of the waveform instead of a single named one.
        /// </summary>
        public bool GetAllAttributes
        {
            get { return _getAllAttributes; }
            set
            {
                // The change notification is raised only on a real change. Setting the same value
                // again notifies nobody.
                if (_getAllAttributes != value)
                {
                    _getAllAttributes = value;
                    NotifyPropertyChange("GetAllAttributes");
                }
            }
        }

        /// <summary>
        /// This primitive's lvserver resource ID.
        /// </summary>
        [UsedImplicitly]
        public static readonly int StaticResourceId = 0x2010;

        #region Major breaking ripped primitive data

        /// <summary>
        /// The terminal getters index this list directly, 0 through 7. The getters, this list and
        /// the type checking must change together when terminals are reordered.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out", 0, 4, false, true, false, false, false, false, false, PFTypes.Error),
            new TypeSpecificTerminalData("value", 1, 5, false, true, false, false, false, false, false, PFTypes.Variant),
            new TypeSpecificTerminalData("found", 2, 0, false, true, false, false, false, false, false, PFTypes.Boolean),
            new TypeSpecificTerminalData("duplicate waveform", 3, 7, false, false, false, false, false, false, false, PFTypes.DoubleAnalogWaveform),
            new TypeSpecificTerminalData("error in (no error)", 4, 0, true, true, false, false, false, true, false, PFTypes.Error),
            new TypeSpecificTerminalData("default value (empty Variant)", 5, 0, true, true, false, false, false, true, false, PFTypes.Variant),
            new TypeSpecificTerminalData("name", 6, 0, true, false, false, false, false, false, false, PFTypes.String),
            new TypeSpecificTerminalData("waveform", 7, 0, true, false, true, false, false, false, false, PFTypes.DoubleAnalogWaveform)
        };

        /// <summary>
        /// Statically initialized instance of the TypeSpecificPrimitiveData for the GetWaveformAttributePrimitive primitive.
        /// </summary>
        [UsedImplicitly]
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            (PrimitiveProc)8,
            64,
            "Get Waveform Attribute",
            0x2010,
            8,
            4,
            4,
            4812,
            12,
            0,
            false,
            _terminalData,
            true,
            false,
            false
        );

        #endregion

        /// <inheritdoc />
        public override async System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Read before the base propagation runs, because that call may reset the waveform
            // terminal's type. Without it a digital waveform input that is no longer connected to
            // a waveform would fall back to the analog default.
            bool inputWasDigitalWaveform = WaveformTerminal.DataType.IsDigitalWaveform();

            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // In all-attributes mode the name and default value inputs are ignored. The outputs
            // become parallel arrays: the found terminal carries the attribute names as strings,
            // and the value terminal carries their values as variants.
            if (_getAllAttributes)
            {
                DefaultValueTerminal.Usage = TerminalUsage.Unused;
                NameTerminal.Usage = TerminalUsage.Unused;
                FoundTerminal.DataType = PFTypes.StringArray1D;
                ValueTerminal.DataType = PFTypes.VariantArray1D;
            }
            else
            {
                // do propagation from inputs to outputs - pass the datatype of the default value to the value
                if (DefaultValueTerminal.IsConnected)
                {
                    // propagate from input to output
                    DefaultValueTerminal.DataType = DefaultValueTerminal.ConnectedTerminal.DataType;
                    // The value output takes the default value's type, so a wired default sets the
                    // type of the result. When nothing is wired, the value output keeps the
                    // variant type from the terminal table.
                    ValueTerminal.DataType = DefaultValueTerminal.DataType;
                }

                // These checks run only in single-attribute mode. Name is required there, and
                // default value is only recommended.
                SemanticAnalysisTools.TestRequiredTerminalConnected(NameTerminal);
                SemanticAnalysisTools.TestRecommendedTerminalConnected(DefaultValueTerminal);
            }

            // The wired type is adopted only when it is a waveform. A non-waveform source leaves
            // the terminal type as it stands, or restores the digital type captured before base
            // propagation.
            if (WaveformTerminal.IsConnected && WaveformTerminal.ConnectedTerminal.DataType.IsWaveform())
            {
                WaveformTerminal.DataType = WaveformTerminal.ConnectedTerminal.DataType;
            }
            else if (inputWasDigitalWaveform)
            {
                WaveformTerminal.DataType = PFTypes.DigitalWaveform;
            }
            // The duplicate output always mirrors the final waveform input type, so a digital
            // waveform in gives a digital waveform out.
            DuplicateWaveformTerminal.DataType = WaveformTerminal.DataType;
        }
    }
}
