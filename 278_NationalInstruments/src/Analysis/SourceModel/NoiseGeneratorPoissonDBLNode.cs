using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Color = System.Windows.Media.Color;
using Node = NationalInstruments.Dfir.Node;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Generated the poisson distribution noise per channel based on input generator state
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorPoissonDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name under which this node is saved in the diagram XML. Both XmlElementName and
        /// the factory attribute use it, so changing it stops saved diagrams from loading into this
        /// class.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorPoissonDBL";
        
        /// <summary>
        /// Built on first read of GetTerminalAliases and then shared by every instance of this
        /// node.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Poisson Noise (Scalar DBL).gvi");

        /// <summary>
        /// kC string for Mean
        /// </summary>
        public const string MeanTerminalName = "mean";
        /// <summary>
        /// kC string for State In
        /// </summary>
        public const string StateInTerminalName = "state in";
        /// <summary>
        /// kC string for Seed
        /// </summary>
        public const string SeedTerminalName = "seed";
        /// <summary>
        /// kC string for Reset
        /// </summary>
        public const string ResetTerminalName = "reset";
        /// <summary>
        /// kC string for Poisson Noise
        /// </summary>
        public const string PoissonNoiseTerminalName = "Poisson noise";
        /// <summary>
        /// kC string for State Out
        /// </summary>
        public const string StateOutTerminalName = "state out";
        /// <summary>
        /// kC string for Error In
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// kC string for Error Out
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        
        /// <summary>
        /// Constructor is used when a blank node is created graphically by the user
        /// </summary>
	    public NoiseGeneratorPoissonDBLNode()
		{
            // The target is set here rather than in Init, so nodes made by the user and nodes made
            // by Create both carry it.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Poisson Noise (Scalar DBL).gvi"));
		}
	
		/// <summary>
        /// XmlElementName is the name that is used when this element (node) is serialized out in the block-diagram XML
		/// </summary>		
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
		}

        /// <summary>
        /// Factory method is used to create a new instance of this NoiseGeneratorPoissonDBLNode node when it is loaded from the diagram XML
        /// </summary>
        /// <param name="elementCreateInfo">Factory method must accept IElementCreateInfo, which is used to initialize the model element.</param>
        /// <returns>Returns the newly created element.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]

        public static NoiseGeneratorPoissonDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create runs the constructor and then Init, so loaded nodes start with the default
            // terminals. AddParsedComponent then replaces those defaults.
            NoiseGeneratorPoissonDBLNode instance = new NoiseGeneratorPoissonDBLNode();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Initialize this node.  Initialize will manually create all the NodeTerminals.
        /// </summary>
        /// <param name="elementCreateInfo">Initializes the element with the specified information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Terminal identifiers are matched in AddParsedComponent and used as keys in
            // GetTerminalAliases, so they must stay in step with both. Inputs sit at x 0 and
            // outputs at x 50.
            NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);

            // Generator state in and out are Required, while every other terminal may take a
            // constant.
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.RandomStateType, "L2", new SMPoint(0, 25));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);

            terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);

            terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);

            // This scalar variant outputs a single double, so unlike the array and waveform nodes
            // it has no samples terminal.
            terminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);

            terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RandomStateType, "R2", new SMPoint(50, 25));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);

            terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);

            terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);

            // Runs once, after all terminals are added, so the layout covers the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// This method is called when a node is parsed from a VI XML.  When a node is initialized
        /// (created via the toolpalette) we don't use the XML.  Therefore the Parsed Terminals (aka Child
        /// terminals) won't get added twice.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Anything other than a NodeTerminal goes straight to the base class.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            
            if (parsedTerminal != null)
            {
                // Replaces the default terminal that Init created with the same identifier, so a
                // loaded node never holds two of them.
                Terminal terminalToRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (terminalToRemove != null)
                    RemoveComponent(terminalToRemove);
            }
            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider Members

        /// <summary>
        /// Builds Dfir node
        /// </summary>
        /// <param name="terminalInfo"></param>
        /// <param name="helper"></param>
        /// <returns></returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Hands this source-model node and the terminal info to the compile-side scalar node.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorPoissonDBLNode(this, null, terminalInfo);
        }

        #endregion

        #region Terminal Aliases
        /// <summary>
        /// TerminalAliases for this node for easier readability and ease of use.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The map is filled only when first read, and later reads return the same
                // dictionary.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = MeanTerminalName;
                    _terminalAliases["L2"] = StateInTerminalName;
                    _terminalAliases["L3"] = SeedTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = PoissonNoiseTerminalName;
                    _terminalAliases["R2"] = StateOutTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
        }
        #endregion
	}
}
