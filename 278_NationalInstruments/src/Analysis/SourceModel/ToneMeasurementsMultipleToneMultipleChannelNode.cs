/*
 * Defines the source-model node for a multi-channel tone measurement function, with twelve
 * terminals whose short identifiers map to display names through a static dictionary built on
 * first use. Create constructs the node, whose constructor sets Target, and then Init adds the
 * terminals in a fixed order and lays out the method call. When terminals are read back from XML,
 * AddParsedComponent drops an existing terminal with the same identifier, so a parsed terminal
 * replaces one Init added instead of sitting beside it. BuildDfirNode hands this node and the
 * terminal info to the compilation-side class of the same name.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary> Provides Source Model support for the Multiple Tone Measurements VI found in the Spectral Measurements palette (Analysis>Signal Processing>Spectral Measurements). </summary> 
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Multiple Tone Measurements")]
    [System.ComponentModel.Composition.PartMetadata(
        "ExportIdentifier",
        "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ToneMeasurementsMultipleToneMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
        {
        /// <summary>
        /// Used both by XmlElementName and by the parser factory attribute on Create, so changing
        /// it changes the element that is written and the element that is mapped back to Create.
        /// </summary>
        internal const String ElementName = "ToneMeasurementsMultipleToneMultipleChannel";

        /// <summary>
        /// Written with single colons, unlike the double-colon path that the constructor parses
        /// into Target.
        /// </summary>
        internal static readonly String FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Multiple Tone Measurements N Chan.gvi");

        /// <summary> Constructor </summary> 
        public ToneMeasurementsMultipleToneMultipleChannelNode()
        {
            // Set in the constructor, so every instance points at the N Chan function, including
            // those made through Create.
            Target =  QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Multiple Tone Measurements N Chan.gvi"));
        }

        /// <summary> Get the XML element name. </summary>
        public override XName XmlElementName
        {
            // The namespace must stay equal to the one in the XmlParserFactoryMethod attribute, or
            // saved elements will not be routed back to Create.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary> Creates a new instance using settings from the element create info. </summary>
        /// <remarks> This method will also initialize the new element with the given element create info.</remarks>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ToneMeasurementsMultipleToneMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ToneMeasurementsMultipleToneMultipleChannelNode();
            // Create returns the node only after Init has added all terminals.
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary> Initializes a new instance. Called by <see cref="Create(IElementCreateInfo)"/>.</summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs before any terminal is added. Positions put inputs on
            // the left edge (x 0, y 5 to 45), the export terminals on the top edge (y 0, x 15, 25,
            // 35) and outputs on the right edge (x 50).
            base.Init(elementCreateInfo);
            // L0 is the only Required terminal, and every other terminal is Optional. Here it
            // takes a one-dimensional array of analog waveforms.
            NodeTerminal L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5));
            L0.Usage = TerminalUsage.Required;
            AddComponent(L0);
            NodeTerminal L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            L1.Usage = TerminalUsage.Optional;
            AddComponent(L1);
            NodeTerminal L2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L2", new SMPoint(0, 25));
            L2.Usage = TerminalUsage.Optional;
            AddComponent(L2);
            NodeTerminal L3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ToneSorting, "L3", new SMPoint(0, 35));
            L3.Usage = TerminalUsage.Optional;
            AddComponent(L3);
            NodeTerminal T0 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ExportMode, "T0", new SMPoint(15, 0));
            T0.Usage = TerminalUsage.Optional;
            AddComponent(T0);
            // T1, R0, R1 and R2 use array typedefs from TypedefsForAnalysisNodes, such as arrays
            // of amplitude, frequency or phase clusters.
            NodeTerminal T1 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfSpectrum, "T1", new SMPoint(25, 0));
            T1.Usage = TerminalUsage.Optional;
            AddComponent(T1);
            NodeTerminal R0 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfAmplitude, "R0", new SMPoint(50, 5));
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);
            NodeTerminal R1 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfFrequency, "R1", new SMPoint(50, 15));
            R1.Usage = TerminalUsage.Optional;
            AddComponent(R1);
            NodeTerminal R2 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfClusterOfPhase, "R2", new SMPoint(50, 25));
            R2.Usage = TerminalUsage.Optional;
            AddComponent(R2);
            // The error pair uses row y 45 on both sides. No terminal uses the identifier R3 or
            // the right-edge slot at y 35.
            NodeTerminal L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            L4.Usage = TerminalUsage.Optional;
            AddComponent(L4);
            NodeTerminal T2 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "T2", new SMPoint(35, 0));
            T2.Usage = TerminalUsage.Optional;
            AddComponent(T2);
            NodeTerminal R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            R4.Usage = TerminalUsage.Optional;
            AddComponent(R4);
            // Runs once all twelve terminals exist, with Initialization as the reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
            }

        /// <summary>
        /// Overrides <see cref="Connectable.AddParsedComponent(Element)"/>
        /// Removes terminals that have the same terminal ID as the added terminal
        /// before actually adding it.
        /// </summary>
        /// <param name="component">The <see cref="Element"/> added after parse.</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by TerminalIdentifier only, and FirstOrDefault means at most one
                // existing terminal is removed. If nothing matches, the parsed terminal is simply
                // added.
                var matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingTerminal != null)
                    RemoveComponent(matchingTerminal);
            }

            // Components that are not NodeTerminal skip the duplicate check and go straight to the
            // base.
            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider

        /// <summary> Create the DFIR representation of the node. </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this node and terminalInfo, with null as the middle argument; the helper
            // parameter is not forwarded.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsMultipleToneMultipleChannelNode(this, null, terminalInfo);
        }

        #endregion

        /// <summary>
        /// Stays null until GetTerminalAliases is first read.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        /// <summary> Dictionary of terminal aliases. </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases 
        { 
            get
            { 
                // The dictionary is built on the first read, and later reads return that same
                // instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    // Keys match the terminal identifiers created in Init, so "L2" maps to "max
                    // number of tones" and "R4" maps to "error out".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "threshold";
                    _terminalAliases["L2"] = "max number of tones";
                    _terminalAliases["L3"] = "sorting";
                    _terminalAliases["T0"] = "export mode";
                    _terminalAliases["T1"] = "exported spectrum";
                    _terminalAliases["R0"] = "amplitude";
                    _terminalAliases["R1"] = "frequency";
                    _terminalAliases["R2"] = "phase";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "exported signal";
                    _terminalAliases["R4"] = "error out";
                } 
                return _terminalAliases; 
            } 
        }
    }
}
