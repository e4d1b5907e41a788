using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core.Resources;
using CompLEX = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents a Wave Generator Square Waveform.gvi call node
    /// </summary>
    [ExportOverloadInformation("")]
    public sealed class WaveGeneratorSquareWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Fields and constants

        /// <summary>
        /// The XML element name under which this node is saved; the factory attribute on Create
        /// repeats the same literal, so the two must change together or saved diagrams will no
        /// longer load.
        /// </summary>
        internal const string ElementName = "WaveGeneratorSquareWaveform";
        /// <summary>
        /// Uses single colons between segments, while the Target set in the constructor parses a
        /// double-colon form of the same path; keep the two paths in step when renaming the
        /// function.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Square Waveform.gvi");
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// The name of the amplitude terminal.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";

        /// <summary>
        /// The name of the frequency terminal.
        /// </summary>
        public const string FrequencyTerminalName = "frequency";

        /// <summary>
        /// The name of the phase input terminal.
        /// </summary>
        public const string PhaseInTerminalName = "phase in";

        /// <summary>
        /// The name of the duty cycle terminal.
        /// </summary>
        public const string DutyCycleTerminalName = "duty cycle";

        /// <summary>
        /// The name of the error input terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The name of the reset phase terminal.
        /// </summary>
        public const string ResetPhaseTerminalName = "reset phase";

        /// <summary>
        /// The name of the offset terminal.
        /// </summary>
        public const string OffsetTerminalName = "offset";

        /// <summary>
        /// The name of the square wave terminal.
        /// </summary>
        public const string SquareWaveTerminalName = "square wave";

        /// <summary>
        /// The name of the phase output terminal.
        /// </summary>
        public const string PhaseOutTerminalName = "phase out";

        /// <summary>
        /// The name of the error output terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// The name of the sample rate terminal.
        /// </summary>
        public const string SampleRateTerminalName = "sample rate";

        /// <summary>
        /// The name of the samples terminal.
        /// </summary>
        public const string SamplesTerminalName = "samples";

        /// <summary>
        /// The name of the t0 terminal.
        /// </summary>
        public const string T0TerminalName = "t0";

        /// <summary>
        /// Maps each terminal identifier given in Init to its display name. The keys must match the
        /// identifiers passed to the NodeTerminal constructors exactly, or the terminal shows no
        /// alias.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built lazily on first read and then cached for the life of the process. The null
                // check is not locked, so two first readers on different threads may each build a
                // dictionary; both hold the same entries.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // L keys are the left-edge inputs, T the top edge, R the right-edge outputs
                    // and B the bottom edge, matching the positions set in Init.
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = FrequencyTerminalName;
                    _terminalAliases["L2"] = PhaseInTerminalName;
                    _terminalAliases["L3"] = DutyCycleTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = ResetPhaseTerminalName;
                    _terminalAliases["T1"] = OffsetTerminalName;
                    _terminalAliases["R0"] = SquareWaveTerminalName;
                    // R1 and R3 are not used; outputs sit at y 5, 25 and 45 so they line up with
                    // the L0, L2 and L4 inputs across the node.
                    _terminalAliases["R2"] = PhaseOutTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B0"] = SampleRateTerminalName;
                    _terminalAliases["B1"] = SamplesTerminalName;
                    _terminalAliases["B2"] = T0TerminalName;
                }

                // The same dictionary instance is handed to every caller, so a change made by one
                // caller is seen by all nodes of this type.
                return _terminalAliases;
            }
        }
        #endregion Fields and constants

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveGeneratorSquareWaveformNode"/> class.
        /// </summary>
        public WaveGeneratorSquareWaveformNode()
        {
            // We aren't actually talking to the framework so we
            // don't need to localize the value.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Square Waveform.gvi"));
        }

        #endregion Constructor

        #region Public members

        #region SM

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                // The namespace here must match the one in the XmlParserFactoryMethodAttribute on
                // Create, or the parser will not route the saved element back to this class.
                return XName.Get(WaveGeneratorSquareWaveformNode.ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method used to create a WaveGeneratorSquareWaveformNode instance.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed to create the node.</param>
        /// <returns>A new WaveGeneratorSquareWaveformNode instance.</returns>
        [XmlParserFactoryMethodAttribute("WaveGeneratorSquareWaveform", "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorSquareWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor only sets Target; terminals exist only after Init, so a node built
            // without Create has none.
            var node = new WaveGeneratorSquareWaveformNode();
            node.Init(elementCreateInfo);

            return node;
        }

        /// <inheritdoc />
        /// <summary>
        /// Performs any node initialization that needs to happen at creation time.
        /// Any component that is a child of your call node should be CREATED here and then
        /// added to your call node using AddComponent(child).
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs first so that the node exists in its container before
            // child terminals are added to it.
            base.Init (elementCreateInfo);

            // Left-edge inputs are spaced 10 units apart starting at y 5; the L4 slot at y 45 is
            // kept for the error terminal so error in and error out line up on the same row.
            var l0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            l0.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(l0);

            var l1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            l1.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(l1);

            var l2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
            l2.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(l2);

            var l3 = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0, 35));
            l3.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(l3);

            // The error cluster enters on L4 and leaves on R4, both at y 45, so error wires can
            // run straight through.
            var l4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            l4.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(l4);

            var t0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            t0.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(t0);

            var t1 = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25, 0));
            t1.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(t1);

            // The main output is a whole analog waveform rather than a bare array, which is why
            // the timing inputs on B0 to B2 (sample rate, samples, t0) are present.
            var r0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            r0.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(r0);

            var r2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
            r2.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(r2);

            var r4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            r4.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(r4);

            var b0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            b0.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(b0);

            var b1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
            b1.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(b1);

            // The bottom inputs sit at x 15, 25 and 35 along y 50, the node's bottom edge; the
            // right-edge outputs use x 50.
            var b2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50));
            b2.Usage = TerminalUsage.Optional;
            // Add the terminal to your terminals!
            AddComponent(b2);

            // Runs once after all terminals are added, so the final layout accounts for every
            // terminal position.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        /// <summary>
        /// Adds a parsed component as a child of the current call. If there is a compatible component
        /// that already exists then that component is removed and the parsed component is added in its
        /// place.
        /// </summary>
        /// <param name="component">The component to add to your call node</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Terminals matching the parsed identifier replace the default terminals created
                // in Init, so a loaded node never ends up with two terminals sharing one
                // identifier. A parsed terminal with an identifier Init never created is added
                // without removing anything.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }

            // Non-terminal components reach the base unchanged.
            base.AddParsedComponent (component);
        }

        #endregion SM

        #region Compilation

        /// <inheritdoc/>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node receives this source node and the terminal info; the second
            // argument is passed as null.
            return new CompLEX.WaveGeneratorSquareWaveformNode(this, null, terminalInfo);
        }
        #endregion Compilation

        #endregion Public members
    }
}
