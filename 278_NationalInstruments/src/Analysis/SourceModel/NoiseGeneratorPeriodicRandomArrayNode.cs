/*
 * Defines a diagram node whose periodic random noise output is a one-dimensional array of doubles.
 * The constructor sets Target, and Create, the XML parser factory, then runs Init, which adds
 * seven data terminals on a grid and lays them out. When a saved node is loaded,
 * AddParsedComponent lets each parsed terminal replace the default terminal with the same
 * identifier. BuildDfirNode hands the node to the compilation-side class of the same name, and
 * GetTerminalAliases maps each terminal identifier to a display-name constant in one static table
 * built on first use.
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
    ///     NoiseGeneratorPeriodicRandomArrayNode
    /// </summary>
    [ExportOverloadInformation("")]
	[PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorPeriodicRandomArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        ///     The element name of NoiseGeneratorPeriodicRandomArrayNode.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorPeriodicRandomArray";

        /// <summary>
        /// Static, so one table is shared by every instance; it stays null until GetTerminalAliases
        /// first reads it.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;

        /// <summary>
        ///     NoiseGeneratorPeriodicRandomArrayNode default constructor.
        /// </summary>
        public NoiseGeneratorPeriodicRandomArrayNode()
        {
            // Target is parsed from a double-colon-separated path into a QualifiedName, and it is
            // set in the constructor so it is already in place when Create calls Init.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Generation::Periodic Random Noise.gvi"));
        }

        /// <summary>
        ///     The XML element name that represents this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Debug.Assert is compiled only into debug builds, so this check has no effect on
                // what release builds return.
                Debug.Assert(XNamespace.None == XNamespace.Get(""));
                // Create's XmlParserFactoryMethod attribute carries the same element name and
                // namespace, so changing one without the other makes the written and parsed names
                // differ.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        ///     Creates a node from the given IElementCreateInfo.
        /// </summary>
        /// <param name="elementCreateInfo">Information necessary to create the node.</param>
        /// <returns>
        ///     The newly created NoiseGeneratorPeriodicRandomArrayNode.
        /// </returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorPeriodicRandomArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction only sets Target; the terminals exist only after Init runs on the next
            // line.
            var ret = new NoiseGeneratorPeriodicRandomArrayNode();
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
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            //Create the newly instantiated elements in their default size
            const float layoutMultiplier = 5f;

            // Positions are grid units times layoutMultiplier, so L0 sits at (1*5, 1*5) = (5, 5).
            // The inputs L0, L3 and L4 share x = 5 on the left, and the outputs R0 and R4 share x
            // = 50 on the right.
            var L0NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, @"L0", new SMPoint(1 * layoutMultiplier, 1 * layoutMultiplier));
			L0NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(L0NodalTerminal);

            // Per the alias table, L3 is the Int32 seed input, placed at (5, 35).
            var L3NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(1 * layoutMultiplier, 7 * layoutMultiplier));
			L3NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(L3NodalTerminal);

            // T0 is the Boolean reset input, placed on the top edge at (15, 0).
            var T0NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(3 * layoutMultiplier, 0 * layoutMultiplier));
			T0NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(T0NodalTerminal);

            // R0 is the noise output, a one-dimensional double array at (10*5, 1*5) = (50, 5).
            var R0NodalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, @"R0", new SMPoint(10 * layoutMultiplier, 1 * layoutMultiplier));
			R0NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(R0NodalTerminal);


            // B1 is the Int32 samples input on the bottom edge at (25, 50).
            var B1NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, @"B1", new SMPoint(5 * layoutMultiplier, 10 * layoutMultiplier));
			B1NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(B1NodalTerminal);

            // The error input L4 and the error output R4 share the row y = 45 on opposite sides.
            var L4NodalTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(1 * layoutMultiplier, 9 * layoutMultiplier));
			L4NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(L4NodalTerminal);

            var R4NodalTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(10 * layoutMultiplier, 9 * layoutMultiplier));
			R4NodalTerminal.Usage = TerminalUsage.Data;
            AddComponent(R4NodalTerminal);

			// Layout runs once, after all seven terminals have been added, with Initialization
			// given as the reason.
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
                // Loading goes through Create, so Init's default terminals already exist when
                // parsed terminals arrive. A parsed terminal therefore removes the first default
                // with the same TerminalIdentifier, which keeps each identifier from appearing
                // twice. A parsed terminal with no match is simply added.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            // Every component, whether or not it is a terminal, is passed on to the base class.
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
            // Builds the compilation-side node of the same class name from this source node and
            // the terminal info, passing null as its second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorPeriodicRandomArrayNode(this, null, terminalInfo);
        }
        /// <summary>
        /// Holds the same path as Target, but with single-colon separators and as a plain string
        /// rather than a parsed QualifiedName.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Generation:Periodic Random Noise.gvi");

        /// <summary>
        /// Returns the same dictionary to every caller, keyed by terminal identifier, for example
        /// "L0" maps to "spectral amplitude".
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // The table is filled in a local variable and stored in the field only once
                    // all seven entries are in it.
                    var aliases = new Dictionary<string, string>();
                    aliases["L0"] = SpectralAmplitudeTerminalName; 
					aliases["L3"] = SeedTerminalName; 
					aliases["T0"] = ResetTerminalName; 
					aliases["R0"] = PeriodicRandomNoiseTerminalName; 
					aliases["B1"] = SamplesTerminalName; 
					aliases["L4"] = ErrorInTerminalName; 
					aliases["R4"] = ErrorOutTerminalName; 
                    _terminalAliases = aliases;
                }
                return _terminalAliases;
            }
        }
		/// <summary>
		/// Display names that the alias table assigns to the seven terminal identifiers created in
		/// Init.
		/// </summary>
		public const string SpectralAmplitudeTerminalName = "spectral amplitude";
		public const string SeedTerminalName = "seed";
		public const string ResetTerminalName = "reset";
		public const string PeriodicRandomNoiseTerminalName = "periodic random noise";
		public const string SamplesTerminalName = "samples";
		public const string ErrorInTerminalName = "error in";
		public const string ErrorOutTerminalName = "error out";
	}
}
