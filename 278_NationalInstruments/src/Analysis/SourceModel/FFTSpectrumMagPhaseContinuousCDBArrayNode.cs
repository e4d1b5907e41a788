/*
 * Declares the node for the same continuous magnitude-and-phase FFT spectrum overload set, taking
 * a 1D complex double array as its signal and returning single magnitude and phase spectra. A
 * factory method constructs the node and calls Init, which adds thirteen terminals and runs
 * layout. On load, any parsed terminal displaces the default one carrying its identifier. For
 * compilation the node is wrapped by a same-named class in the compilation namespace, and a lazily
 * built static dictionary maps terminal identifiers to aliases.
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
    /// <summary>FFTSpectrumMagPhaseContinuousCDBArrayNode</summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Mag-Phase Continuous")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FFTSpectrumMagPhaseContinuousCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the element name in the XmlParserFactoryMethod attribute on Create, since
        /// that attribute is how saved elements of this name are routed back to the factory.
        /// </summary>
        internal const string ElementName = "FFTSpectrumMagPhaseContinuousCDBArray";
        /// <summary>
        /// Refers to the same 1D CDB .gvi as Target, in single-colon form rather than the
        /// double-colon qualified name parsed by the constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Measurement:FFT Spectrum (Mag-Phase) (1D CDB).gvi".NotLocalized();

        /// <summary>The XmlElementName</summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            // Qualifies ElementName with the namespace string also passed to the factory
            // attribute, keeping writing and parsing consistent.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        /// <summary>
        /// One cache for all instances; it is null until the alias property is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>FFTSpectrumMagPhaseContinuousCDBArrayNode</summary>
        public FFTSpectrumMagPhaseContinuousCDBArrayNode() : base()
        {
            // Selects the implementing 1D CDB .gvi by its double-colon qualified name.
            Target = QualifiedName.Parse("NI::Analysis::Measurement::FFT Spectrum (Mag-Phase) (1D CDB).gvi".NotLocalized());
        }
        /// <summary>Create</summary>
        /// <param name="elementCreateInfo">elementCreateInfo</param>
        /// <returns>FFTSpectrumMagPhaseContinuousCDBArrayNode</returns>
        [XmlParserFactoryMethod("FFTSpectrumMagPhaseContinuousCDBArray", "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumMagPhaseContinuousCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction alone creates no terminals; Init on the next line supplies them.
            var node = new FFTSpectrumMagPhaseContinuousCDBArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>Init</summary>
        /// <param name="elementCreateInfo">elementCreateInfo</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base class is initialized before terminals are attached, so it is ready when
            // AddComponent is called.
            base.Init(elementCreateInfo);
            // Add terminals (in display order) and call layout
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0f, 5f)) { Usage = TerminalUsage.Required } );
            // Positions follow the prefixes: L at x 0, T at y 0, R at x 50, B at y 50, with no L1.
            // L0 above is the only Required terminal.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.MeasurementView, "L2", new SMPoint(0f, 25f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.AveragingParameters, "L3", new SMPoint(0f, 35f)) { Usage = TerminalUsage.Recommended } );
            // Here terminals are grouped by side, so the error input follows the left-side inputs,
            // unlike the 2D overload where it is added after the outputs.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25f, 0f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0f)) { Usage = TerminalUsage.Recommended } );
            // Outputs carry a single magnitude and phase spectrum, matching the 1D signal, where
            // the 2D overload returns arrays of spectra.
            AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.MagnitudeSpectrum, "R0", new SMPoint(50f, 5f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PhaseSpectrum, "R1", new SMPoint(50f, 15f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Boolean, "R2", new SMPoint(50f, 25f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R3", new SMPoint(50f, 35f)) { Usage = TerminalUsage.Recommended } );
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f)) { Usage = TerminalUsage.Recommended } );
            // B0 is added last, after every output, although it is an input.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f)) { Usage = TerminalUsage.Recommended } );
            // Layout is requested once, after all thirteen terminals are present.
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
                // With no match, the parsed terminal is simply added next to the existing ones.
                if (existingTerminal != null)
                {
                    // Dropping the default first means a parsed L4, for example, takes the place
                    // of the L4 from Init instead of duplicating it.
                    RemoveComponent(existingTerminal);
                }
            }
            // All parsed components, terminals included, are passed on to the base implementation.
            base.AddParsedComponent(component);
        }
        
        /// <summary>BuildDfirNode</summary>
        /// <param name="terminalInfo">terminalInfo</param>
        /// <param name="helper">helper</param>
        /// <returns>Node</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Only this node, null and the terminal info reach the compile node; the helper is
            // ignored.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FFTSpectrumMagPhaseContinuousCDBArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets a collection of terminal alias mappings. A terminal alias is a unique shorthand name that can be used to identify a corresponding terminal.
        /// </summary>
        /// <value>A collection of terminal alias mappings. A key is a terminal identifier and an associated value is the alias name.</value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is created on first access and then reused, so it is one mutable
                // instance shared by every caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Entries are inserted in the same order the terminals are added in Init, one
                    // alias per identifier, thirteen in all.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L2"] = "view";
                    _terminalAliases["L3"] = "averaging parameters";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "restart averaging";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R0"] = "magnitude";
                    _terminalAliases["R1"] = "phase";
                    _terminalAliases["R2"] = "averaging done";
                    _terminalAliases["R3"] = "averages completed";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "dt";
                }
                return _terminalAliases;
            }
        }
    }
}
