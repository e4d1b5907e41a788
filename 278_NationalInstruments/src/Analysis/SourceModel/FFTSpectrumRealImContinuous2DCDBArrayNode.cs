/*
 * Defines the source-model node for a continuous FFT spectrum (real and imaginary parts) over a 2D
 * complex double array, with averaging. The constructor sets Target; the XML factory Create then
 * calls Init, which adds seven inputs and five outputs and lays out the call. Parsed terminals
 * replace the defaults that share their identifier through AddParsedComponent. BuildDfirNode
 * creates the compilation counterpart, and GetTerminalAliases gives display names for all twelve
 * terminals from one lazily built static map.
 */
using NationalInstruments;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using Compilation = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Exported under the FFT Spectrum Real-Im Continuous overload name; the 2D real double node in
    /// this namespace carries the same overload name, so both appear as forms of one function.
    /// </summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FFT Spectrum Real-Im Continuous")]
    public sealed class FFTSpectrumRealImContinuous2DCDBArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Colon-separated function identifier; the constructor parses a "::"-separated form of the
        /// same path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized ("NI:Analysis:Measurement:FFT Spectrum (Real-Im) (2D CDB).gvi");
        /// <summary>
        /// Must stay equal to the name in the XmlParserFactoryMethod attribute on Create and to the
        /// name returned by XmlElementName, or saved elements would not map back to this factory.
        /// </summary>
        internal const string ElementName = "FFTSpectrumRealImContinuous2DCDBArray";
        /// <summary>
        /// Shared by every instance and filled on the first read of GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public FFTSpectrumRealImContinuous2DCDBArrayNode()
        {
            // Target names the function this node calls, parsed from its double-colon form.
            Target = QualifiedName.Parse (LocalizationHelpers.NotLocalized ("NI::Analysis::Measurement::FFT Spectrum (Real-Im) (2D CDB).gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // Element name and LabVIEW VI namespace; this is the same pair the factory attribute
            // uses.
            get { return XName.Get (FFTSpectrumRealImContinuous2DCDBArrayNode.ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Creates an object of this type using an <see cref="IElementCreateInfo"/> object.
        /// Called by the framework.
        /// </summary>
        /// <param name="elementCreateInfo">The information to use for creating this element.</param>
        /// <returns>A newly created <see cref="FFTSpectrumRealImContinuous2DCDBArrayNode"/>.</returns>
        [XmlParserFactoryMethod ("FFTSpectrumRealImContinuous2DCDBArray", "http://www.ni.com/LabVIEW.VI")]
        public static FFTSpectrumRealImContinuous2DCDBArrayNode Create (IElementCreateInfo elementCreateInfo)
        {
            // Construction sets Target before Init adds the terminals.
            var theInstance = new FFTSpectrumRealImContinuous2DCDBArrayNode ();
            theInstance.Init (elementCreateInfo);
            return theInstance;
        }

        /// <summary>
        /// Initializes this instance using the specified <see cref="IElementCreateInfo" />. This
        /// method is only called by the framework, and should not be called by user code.
        /// </summary>
        /// <param name="elementCreateInfo">Used to create and initialize this element.</param>
        protected override void Init (IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes first so the node is ready before components are added.
            base.Init (elementCreateInfo);

            // MakeArray(2) builds a two-dimensional array of complex doubles for the signal input,
            // at the top row of the left edge.
            var L0 = new NodeTerminal (Direction.Input, PFTypes.ComplexDouble.MakeArray(2), "L0", new SMPoint (0.00F,  5.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (L0);
            // Left-edge rows step by 10 from y 5; rows y 15 and y 25 hold no input, so averaging
            // parameters take y 35.
            var L3 = new NodeTerminal (Direction.Input, TypedefsForAnalysisNodes.AveragingParameters, "L3", new SMPoint (0.00F, 35.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (L3);
            var L4 = new NodeTerminal (Direction.Input, PFTypes.Error, "L4", new SMPoint (0.00F, 45.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (L4);
            // Restart averaging, window type and window parameter fill the top edge at x 15, 25
            // and 35.
            var T0 = new NodeTerminal (Direction.Input, PFTypes.Boolean, "T0", new SMPoint (15.00F,  0.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (T0);
            var T1 = new NodeTerminal (Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint (25.00F,  0.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (T1);
            var T2 = new NodeTerminal (Direction.Input, PFTypes.Double, "T2", new SMPoint (35.00F,  0.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (T2);
            // Outputs fill all five right-edge rows at x 50, from real spectrum at y 5 down to
            // error out at y 45.
            var R0 = new NodeTerminal (Direction.Output, TypedefsForAnalysisNodes.ArrayOfRealSpectrum, "R0", new SMPoint (50.00F,  5.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (R0);
            var R1 = new NodeTerminal (Direction.Output, TypedefsForAnalysisNodes.ArrayOfImaginarySpectrum, "R1", new SMPoint (50.00F, 15.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (R1);
            var R2 = new NodeTerminal (Direction.Output, PFTypes.Boolean, "R2", new SMPoint (50.00F, 25.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (R2);
            var R3 = new NodeTerminal (Direction.Output, PFTypes.Double, "R3", new SMPoint (50.00F, 35.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (R3);
            var R4 = new NodeTerminal (Direction.Output, PFTypes.Error, "R4", new SMPoint (50.00F, 45.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (R4);
            // The dt input sits alone on the bottom edge at y 50.
            var B0 = new NodeTerminal (Direction.Input, PFTypes.Double, "B0", new SMPoint (15.00F, 50.00F)) { Usage = TerminalUsage.Optional };
            AddComponent (B0);

            // Layout runs once, after all twelve terminals exist.
            LayoutMethodCall (MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// A parsed NodeTerminal replaces the default terminal with the same TerminalIdentifier:
        /// the first match is removed before the base class adds the parsed one, which keeps one
        /// terminal per identifier. Components that are not terminals pass through unchanged.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                    RemoveComponent(terminal);
            }
            base.AddParsedComponent(component);
        }

        /// <inheritdoc />
        public Node BuildDfirNode (PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is ignored; the compiled node is built from this node, a null second
            // argument and the terminal info.
            return new Compilation.FFTSpectrumRealImContinuous2DCDBArrayNode (this, null, terminalInfo);
        }
    
        /// <summary>
        /// Gets the aliases for all terminals on this node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first read only. Entries are inserted in a different order from
                // Init, but lookups go by key, so the order has no effect; there are twelve keys,
                // one for each terminal.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L3"] = "averaging parameters";
                    _terminalAliases["T0"] = "restart averaging";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["R0"] = "real";
                    _terminalAliases["R1"] = "imaginary";
                    _terminalAliases["R2"] = "averaging done";
                    _terminalAliases["R3"] = "averages completed";
                    _terminalAliases["B0"] = "dt";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R4"] = "error out";
                }
                // The same dictionary instance goes to every caller, so changes made through it
                // persist for later reads.
                return _terminalAliases;
            }
        }
    }
}
