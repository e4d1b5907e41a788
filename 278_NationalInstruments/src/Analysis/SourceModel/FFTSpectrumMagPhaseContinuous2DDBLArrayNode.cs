/*
 * Declares a diagram node for the continuous magnitude-and-phase FFT spectrum overload whose
 * signal input is a 2D double array. Create builds an instance and runs Init, which adds thirteen
 * fixed terminals and lays them out. When a saved .gvi is loaded, each parsed terminal replaces
 * the default terminal with the same identifier. BuildDfirNode hands this node to a same-named
 * class in the compilation namespace, and a static map built on first read pairs each terminal
 * identifier with a readable alias.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Node = NationalInstruments.Dfir.Node;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>FFTSpectrumMagPhaseContinuous2DDBLArrayNode</summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseContinuous2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Local element name used in persistence; it must equal the name in the
        /// XmlParserFactoryMethod attribute on Create, or saved nodes would not load back through
        /// that factory.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseContinuous2DDBLArray";
        /// <summary>
        /// Names the same .gvi function as Target, but written with single-colon separators rather
        /// than the double-colon form parsed in the constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (2D DBL).gvi".NotLocalized();

        /// <summary>The XmlElementName</summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            // Pairs ElementName with the same XML namespace string the factory attribute uses, so
            // the element that is written and the parser registration agree.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
                /// <summary>
                /// Static cache shared by every instance of this class; it stays null until
                /// GetTerminalAliases is first read.
                /// </summary>
                private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>FFTSpectrumMagPhaseContinuous2DDBLArrayNode</summary>
        public FFTSpectrumMagPhaseContinuous2DDBLArrayNode() : base()
        {
            // Points the node at its implementing .gvi through a double-colon qualified name.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (2D DBL).gvi".NotLocalized());
        }
        /// <summary>Create</summary>
        /// <param name="elementCreateInfo">elementCreateInfo</param>
        /// <returns>FFTSpectrumMagPhaseContinuous2DDBLArrayNode</returns>
        [XmlParserFactoryMethod("FFTSpectrumMagPhaseContinuous2DDBLArray", "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseContinuous2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor itself adds no terminals; they are created only when Init runs on
            // the next line.
            var node = new FFTSpectrumMagPhaseContinuous2DDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }
        /// <summary>Init</summary>
        /// <param name="elementCreateInfo">elementCreateInfo</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added, so the terminals below join
            // an already initialized element.
            base.Init(elementCreateInfo);
            // Add terminals (in display order) and call layout
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0f, 5f)) { Usage = TerminalUsage.Required } );
            // Identifier prefixes follow placement: L terminals sit at x 0, T at y 0, R at x 50
            // and B at y 50, and there is no L1. Only the signal input L0 is Required; every other
            // terminal is Recommended.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0f, 25f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingParameters, "L3", new SMPoint(0f, 35f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfMagnitudeSpectrum, "R0", new SMPoint(50f, 5f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPhaseSpectrum, "R1", new SMPoint(50f, 15f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Boolean, "R2", new SMPoint(50f, 25f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R3", new SMPoint(50f, 35f)) { Usage = TerminalUsage.Recommended } );
            // In this overload the dt input B0 and the error pair come after the outputs, so
            // component order differs from the complex overload even though positions match.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage = TerminalUsage.Recommended } );
            // Layout runs once, after all thirteen terminals exist, with Initialization as the
            // reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>AddParsedComponent</summary>
        /// <param name="component">component</param>
        protected override void AddParsedComponent(Element component)
        {
            // This would be called once for each Element loaded from the .gvi
            if (component is NodeTerminal parsedTerminal)
            {
                // Since there could be both input/output node terminals at both ends of the node,
                // find the existing one associated with the parsed one and remove it,
                // so that the parsed one takes its place
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // If no terminal shares the identifier, nothing is removed and the parsed terminal
                // is added as an extra one.
                if (existingTerminal != null)
                {
                    // Removing first keeps one terminal per identifier; for example, a parsed R3
                    // replaces the default R3 built in Init rather than sitting beside it.
                    RemoveComponent(existingTerminal);
                }
            }
            // Every component, terminal or not, reaches the base class; only terminals get the
            // prior removal.
            base.AddParsedComponent(component);
        }
        
        /// <summary>BuildDfirNode</summary>
        /// <param name="terminalInfo">terminalInfo</param>
        /// <param name="helper">helper</param>
        /// <returns>Node</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument goes unused; the compile node receives this source node, null as
            // its second argument, and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseContinuous2DDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets a collection of terminal alias mappings. A terminal alias is a unique shorthand name that can be used to identify a corresponding terminal.
        /// </summary>
        /// <value>A collection of terminal alias mappings. A key is a terminal identifier and an associated value is the alias name.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled only on first read; later reads return the same dictionary instance, so a
                // change made by one caller is seen by all later callers.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the identifiers assigned in Init, and each of the thirteen
                    // terminals gets exactly one alias.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L2"] = "view";
                    _terminalAliases["L3"] = "averaging parameters";
                    _terminalAliases["T0"] = "restart averaging";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["R0"] = "magnitude";
                    _terminalAliases["R1"] = "phase";
                    _terminalAliases["R2"] = "averaging done";
                    _terminalAliases["R3"] = "averages completed";
                    _terminalAliases["B0"] = "dt";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
    }
}
