using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Same overload key as the single-waveform node; this class is the member taking an array of
    /// waveforms.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:Statistics:HistogramSingleShot")]
    public sealed class HistogramSingleShotWfmMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Fields
        /// <summary>
        /// Must match the name given to XmlParserFactoryMethod and returned by XmlElementName so
        /// saved diagrams resolve to this class.
        /// </summary>
        internal const string ElementName = "HistogramSingleShotWfmMultipleChannel";
        /// <summary>
        /// Differs from the single-channel identifier only by the plural Wfms; keep the two
        /// distinct so each overload maps to its own function.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Statistics:Histogram (single-shot)(Wfms).gvi");
        private static IDictionary<string, string> _terminalAliases;
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramSingleShotWfmMultipleChannelNode"/> class
        /// </summary>
        public HistogramSingleShotWfmMultipleChannelNode()
        {
            // Target is parsed from a non-localized string with double-colon separators, unlike
            // FunctionIdentifier.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Statistics::Histogram (single-shot)(Wfms).gvi"));
        }
        #endregion Constructor

        #region XmlElementName
        /// <summary>Returns node's XML element name.</summary>
        public override XName XmlElementName
        {
            get
            {
                // Changing the element name or namespace breaks loading of diagrams already saved
                // with this node.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        #endregion XmlElementName

        #region Persistence
        /// <summary>
        /// Called by the element importing infrastructure when parsing the XML.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The information provided to this element by its parent.
        /// </param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static HistogramSingleShotWfmMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new HistogramSingleShotWfmMultipleChannelNode();
            // Default terminals exist before parsing adds saved components, so AddParsedComponent
            // can replace them.
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion
        #region Create Element
        /// <summary>
        /// Initializes the new instance of the histogram node based on the
        /// initialization data supplied by parent.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The information provided to this element by the factory.
        /// </param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Terminal identifiers and positions match the single-channel node; only the signal
            // and result types change to arrays, one entry per waveform.
            base.Init(elementCreateInfo);
            // signal
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
            };
            // The signal is the only InputMethodCall terminal; every other terminal here, outputs
            // included, is marked Required.
            AddComponent(signal);
            // number of bins
            var numberOfBins = new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0, 15))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(numberOfBins);
            // maximum
            var maximum = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(maximum);
            // minimum
            var minimum = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0, 35))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(minimum);
            // output representation
            var outputRepresentation = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.OutputRepresentation, "T1", new SMPoint(25, 0))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(outputRepresentation);
            // histogram
            var histogram = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfHistogram, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(histogram);
            // actual number of bins
            var actualNumberOfBins = new NodeTerminal(Direction.Output, PFTypes.Int32Array1D, "R1", new SMPoint(50, 15))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(actualNumberOfBins);
            // actual maximum
            var actualMaximum = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(actualMaximum);
            // actual minimum
            var actualMinimum = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R3", new SMPoint(50, 35))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(actualMinimum);
            // inclusion
            var inclusion = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.Inclusion, "B0", new SMPoint(15, 50))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(inclusion);
            // error in
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(errorIn);
            // error out
            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(errorOut);
            // samples outside
            var samplesOutside = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfSamplesOutside, "B2", new SMPoint(35, 50))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(samplesOutside);
            // Runs after all terminals are added so the layout covers the complete set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        #endregion Create Element
        #region Unparsed Node Methods
        /// <summary>
        /// Because the node definition may be updated independently of any information (terminals, etc) contained in
        /// a node that the user has placed on their block diagram, it's possible that a newly-updated node definition
        /// resulted in different terminal identifiers (L0, L1, L2 ...), or even different sets of terminals. The intent of
        /// this method is to prevent a situation where the user's nodes can no longer compile, or lose connectivity, as a
        /// result of the node definition being updated.
        /// </summary>
        /// <param name="component">The specific element being added, based on parsed XML</param>
        protected override void AddParsedComponent(Element component)
        {
            // Only terminal components are checked against the defaults; other parsed elements
            // pass straight through.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // If a terminal of the default node definition has the same identifier as a parsed terminal,
                // remove the terminal from the node definition.
                var implicitTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // A saved identifier absent from the current definition is kept as an extra
                // terminal rather than dropped.
                if (implicitTerminal != null)
                {
                    // Replacing the default terminal leaves one terminal per identifier and keeps
                    // the saved wiring.
                    RemoveComponent(implicitTerminal);
                }
            }

            // Add the parsed component to the Node's Components collection.
            base.AddParsedComponent(component);
        }
        #endregion Unparsed Node methods
        
            /// <summary>
            /// Builds the DFIR for this node.
            /// </summary>
            /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> which provides
            /// information about this node's terminals.</param>
            /// <param name="helper">The <see cref="IPluginNodeDfirBuilderHelper"/> which provides
            /// utilities for building a plug-in block diagram node.</param>
            /// <returns>The <see cref="Dfir.Node"/> built.</returns>
            public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used and null is passed in its place.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.HistogramSingleShotWfmMultipleChannelNode(this, null, terminalInfo);
            
        }

        #region Terminal Aliases
        /// <summary>
        /// Gets a mapping containing terminal identifiers to aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Lazily built, unsynchronized static cache shared by every caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Left Side Terminals
                    _terminalAliases["L0"] = "signal";
                    // Unlike the single-channel node these aliases are literal strings, so a
                    // rename there does not reach this map; keep the two in step by hand.
                    _terminalAliases["L1"] = "number of bins";
                    _terminalAliases["L2"] = "maximum";
                    _terminalAliases["L3"] = "minimum";

                    // Top Side Terminals
                    _terminalAliases["T1"] = "output representation";

                    // Right Side Terminals
                    _terminalAliases["R0"] = "histogram";
                    _terminalAliases["R1"] = "actual number of bins";
                    _terminalAliases["R2"] = "actual maximum";
                    _terminalAliases["R3"] = "actual minimum";

                    // Bottom Side Terminals
                    _terminalAliases["B0"] = "inclusion";

                    // Left Side Terminals
                    _terminalAliases["L4"] = "error in";

                    // Right Side Terminals
                    _terminalAliases["R4"] = "error out";

                    // Bottom Side Terminals
                    _terminalAliases["B2"] = "samples outside";
                }

                return _terminalAliases;
            }
        }
        #endregion
    }
}
