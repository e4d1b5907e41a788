/*
 * Defines a diagram node whose periodic random noise output is an analog waveform of doubles.
 * Compared with the array and scalar forms, it adds a sample rate input and a timestamp t0 input,
 * for nine terminals in all. The constructor sets Target, and Create, the XML parser factory, then
 * runs Init to add and lay out the terminals. On load, AddParsedComponent swaps each default
 * terminal for the parsed one with the same identifier, BuildDfirNode passes the node to the
 * compilation-side class of the same name, and GetTerminalAliases supplies a static
 * identifier-to-name table built on first use.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    ///     NoiseGeneratorPeriodicRandomWaveformNode
    /// </summary>
    [ExportOverloadInformation("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorPeriodicRandomWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        ///     The element name of NoiseGeneratorPeriodicRandomWaveformNode.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorPeriodicRandomWaveform";

        /// <summary>
        /// Shared across all instances and left null until GetTerminalAliases first builds it.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;

        /// <summary>
        ///     NoiseGeneratorPeriodicRandomWaveformNode default constructor.
        /// </summary>
        public NoiseGeneratorPeriodicRandomWaveformNode()
        {
            // The target path names the waveform function and is parsed into a QualifiedName in
            // the constructor, before Create calls Init.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Generation::Periodic Random Noise Waveform.gvi"));
        }

        /// <summary>
        ///     The XML element name that represents this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Debug.Assert is compiled only into debug builds, so it does not affect the value
                // the getter returns.
                Debug.Assert(XNamespace.None == XNamespace.Get(""));
                // Create's XmlParserFactoryMethod attribute repeats this name and namespace, and
                // the two must match for a written element to be read back through Create.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        ///     Creates a node from the given IElementCreateInfo.
        /// </summary>
        /// <param name="elementCreateInfo">Information necessary to create the node.</param>
        /// <returns>
        ///     The newly created NoiseGeneratorPeriodicRandomWaveformNode.
        /// </returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorPeriodicRandomWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction sets only Target; the nine terminals come from Init on the next line.
            var ret = new NoiseGeneratorPeriodicRandomWaveformNode();
            ret.Init(elementCreateInfo);
            return ret;
        }

        /// <summary>
        ///      Does basic initialization on a methodCall that was just created.
        /// </summary>
        /// <param name="elementCreateInfo">
        ///     Creation information passed down from createInstance.
        /// </param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization is done before any terminal is added.
            base.Init(elementCreateInfo);

            //Create the newly instantiated elements in their default size
            const float layoutMultiplier = 5f;

            // Coordinates are grid units times 5, so L0, the Double spectral amplitude input, is
            // at (5, 5). The left inputs share x = 5, and the right outputs share x = 50.
            var L0NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"L0", new SMPoint(1 * layoutMultiplier, 1 * layoutMultiplier));
			L0NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(L0NodalTerminal);

            // L3, the Int32 seed input, is at (5, 35).
            var L3NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(1 * layoutMultiplier, 7 * layoutMultiplier));
			L3NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(L3NodalTerminal);

            // T0, the Boolean reset input, is on the top edge at (15, 0).
            var T0NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(3 * layoutMultiplier, 0 * layoutMultiplier));
			T0NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(T0NodalTerminal);

            // R0 carries the noise as a DoubleAnalogWaveform at (50, 5), not as a bare array.
            var R0NodalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, @"R0", new SMPoint(10 * layoutMultiplier, 1 * layoutMultiplier));
			R0NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(R0NodalTerminal);


            // B0, the Double sample rate, opens a bottom-edge row at y = 50 that also holds B1 at
            // x = 25 and B2 at x = 35, each 10 units apart: 3*5 = 15, 5*5 = 25, 7*5 = 35.
            var B0NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint(3 * layoutMultiplier, 10 * layoutMultiplier));
			B0NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(B0NodalTerminal);

            // B1 is the Int32 samples input at (25, 50).
            var B1NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, @"B1", new SMPoint(5 * layoutMultiplier, 10 * layoutMultiplier));
			B1NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(B1NodalTerminal);

            // The error input L4 and the error output R4 share y = 45 on opposite sides.
            var L4NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(1 * layoutMultiplier, 9 * layoutMultiplier));
			L4NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(L4NodalTerminal);

            var R4NodalTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(10 * layoutMultiplier, 9 * layoutMultiplier));
			R4NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(R4NodalTerminal);

            // B2, the Timestamp t0 input, is added last, after the error terminals, at (35, 50).
            var B2NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Timestamp, @"B2", new SMPoint(7 * layoutMultiplier, 10 * layoutMultiplier));
			B2NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(B2NodalTerminal);

			// Layout is run once, after all nine terminals exist, with Initialization as the
			// reason.
			LayoutMethodCall (MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        ///     Adds the given component to this element.
        /// </summary>
        /// <param name="component">Component parsed by the <see cref="IParser"/>.</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Loading goes through Create, so Init's defaults are already present when parsed
                // terminals arrive. The first default with the same TerminalIdentifier is removed
                // so that the saved terminal replaces it rather than duplicating it. An unmatched
                // parsed terminal is just added.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            // All components, terminals or not, reach the base class.
            base.AddParsedComponent(component);
        }
        /// <summary>
        /// Gets the DFIR node in its generic form. Do not implement another BuildDfirNode in derived nodes, because it will
        /// be ignored by the FDS which just calls this method.
        /// </summary>
        /// <remarks>
        /// During compilation this is invoked to retrieve the DFIR for the node.
        /// </remarks>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Constructs the compilation-side node of the same class name from this source node
            // and the terminal info, with null for its second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorPeriodicRandomWaveformNode(this, null, terminalInfo);
        }
        /// <summary>
        /// Holds the same path as Target, with single-colon separators, as an unparsed string.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Generation:Periodic Random Noise Waveform.gvi");

        /// <summary>
        /// Returns one dictionary for all callers, keyed by terminal identifier, for example "B0"
        /// maps to "sample rate" and "B2" maps to "t0".
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // The dictionary is assigned to the field and then filled with nine entries,
                    // one for each terminal created in Init.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SpectralAmplitudeTerminalName; 
					_terminalAliases["L3"] = SeedTerminalName; 
					_terminalAliases["T0"] = ResetTerminalName; 
					_terminalAliases["R0"] = PeriodicRandomNoiseTerminalName; 
					_terminalAliases["B0"] = SampleRateTerminalName; 
					_terminalAliases["B1"] = SamplesTerminalName; 
					_terminalAliases["L4"] = ErrorInTerminalName; 
					_terminalAliases["R4"] = ErrorOutTerminalName; 
					_terminalAliases["B2"] = T0TerminalName; 
                }
                return _terminalAliases;
            }
        }
		/// <summary>
		/// Display names for the nine terminal identifiers; only SampleRateTerminalName and
		/// T0TerminalName have no counterpart among the terminals of the array and scalar nodes.
		/// </summary>
		public const string SpectralAmplitudeTerminalName = "spectral amplitude";
		public const string SeedTerminalName = "seed";
		public const string ResetTerminalName = "reset";
		public const string PeriodicRandomNoiseTerminalName = "periodic random noise";
		public const string SampleRateTerminalName = "sample rate";
		public const string SamplesTerminalName = "samples";
		public const string ErrorInTerminalName = "error in";
		public const string ErrorOutTerminalName = "error out";
		public const string T0TerminalName = "t0";
	}
}
