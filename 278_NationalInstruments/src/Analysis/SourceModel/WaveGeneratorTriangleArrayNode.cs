using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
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
    /// Represents a Wave Generator Triangle Array.gvi call node
    /// </summary>
    [ExportOverloadInformation("")]
    public sealed class WaveGeneratorTriangleArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Fields and constants

        /// <summary>
        /// The XML element name under which this node is saved; the factory attribute on Create
        /// repeats the same literal, so the two must change together.
        /// </summary>
        internal const string ElementName = "WaveGeneratorTriangleArray";
        /// <summary>
        /// The identifier names "Triangle Wave" while the class and element say TriangleArray; it
        /// matches the path that the constructor's Target parses.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Triangle Wave.gvi");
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
        /// The name of the triangle wave terminal.
        /// </summary>
        public const string TriangleWaveTerminalName = "triangle wave";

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
        /// Maps terminal identifiers to display names; the keys must match the identifiers passed
        /// in Init. L3 is absent because this function has no duty cycle input, and B2 is absent
        /// because an array output carries no t0.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Lazily built and cached for the process; the check is not locked, so concurrent
                // first readers may each build their own equivalent copy.
                if (_terminalAliases == null)
                {
                    var terminalAliases = new Dictionary<string, string>();
                    terminalAliases["L0"] = AmplitudeTerminalName;
                    terminalAliases["L1"] = FrequencyTerminalName;
                    terminalAliases["L2"] = PhaseInTerminalName;
                    terminalAliases["L4"] = ErrorInTerminalName;
                    terminalAliases["T0"] = ResetPhaseTerminalName;
                    terminalAliases["T1"] = OffsetTerminalName;
                    terminalAliases["R0"] = TriangleWaveTerminalName;
                    terminalAliases["R2"] = PhaseOutTerminalName;
                    terminalAliases["R4"] = ErrorOutTerminalName;
                    terminalAliases["B0"] = SampleRateTerminalName;
                    terminalAliases["B1"] = SamplesTerminalName;
                    Interlocked.CompareExchange(ref _terminalAliases, terminalAliases, null);
                }

                // Every caller receives the same instance, so a change made by one caller is seen
                // by all nodes of this type.
                return _terminalAliases;
            }
        }
        #endregion Fields and constants

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveGeneratorTriangleArrayNode"/> class.
        /// </summary>
        public WaveGeneratorTriangleArrayNode()
        {
            // We aren't actually talking to the framework so we
            // don't need to localize the value.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Triangle Wave.gvi"));
        }

        #endregion Constructor

        #region Public members

        #region SM

        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                // The namespace must match the one in the factory attribute on Create so that
                // loading resolves back to this class.
                return XName.Get(WaveGeneratorTriangleArrayNode.ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method used to create a WaveGeneratorTriangleArrayNode instance.
        /// </summary>
        /// <param name="elementCreateInfo">The information needed to create the node.</param>
        /// <returns>A new WaveGeneratorTriangleArrayNode instance.</returns>
        [XmlParserFactoryMethodAttribute("WaveGeneratorTriangleArray", "http://www.ni.com/LabVIEW.VI")]
        public static WaveGeneratorTriangleArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Terminals are created only in Init, so use Create rather than the bare constructor.
            var node = new WaveGeneratorTriangleArrayNode();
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
            // The base initialization must run before terminals are added.
            base.Init (elementCreateInfo);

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

            // L4 keeps the y 45 slot even though L3 is not present, so error in lines up with
            // error out on R4 and the layout matches the square-wave node.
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

            // A plain one-dimensional double array, unlike the square-wave node's waveform output,
            // so the result carries no timing information.
            var r0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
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

            // Laid out once, after every terminal has been added.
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
                // A terminal loaded from a saved diagram replaces the default terminal with the
                // same identifier created in Init, so no identifier appears twice on the node.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }

            base.AddParsedComponent (component);
        }

        #endregion SM

        #region Compilation

        /// <inheritdoc/>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node receives this source node and the terminal info; the second
            // argument is null.
            return new CompLEX.WaveGeneratorTriangleArrayNode(this, null, terminalInfo);
        }
        #endregion Compilation

        #endregion Public members
    }
}
