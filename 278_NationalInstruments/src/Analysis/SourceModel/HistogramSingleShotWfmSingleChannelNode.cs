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
    /// Both histogram node classes carry this same overload key, so they are offered as overloads
    /// of one histogram function; this class is the single-waveform member.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:Statistics:HistogramSingleShot")]
    public sealed class HistogramSingleShotWfmSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Fields
        /// <summary>
        /// Must match the name given to XmlParserFactoryMethod and returned by XmlElementName, or
        /// saved diagrams holding this node will not find their parser.
        /// </summary>
        internal const string ElementName = "HistogramSingleShotWfmSingleChannel";
        /// <summary>
        /// Function identifier uses single colons while the constructor's Target uses double
        /// colons; the two strings are parsed in different places and are not interchangeable.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Statistics:Histogram (single-shot)(Wfm).gvi");
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// These names are the values of GetTerminalAliases; renaming one changes the alias
        /// reported for its terminal identifier.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string NumberOfBinsTerminalName = "number of bins";
        public const string MaximumTerminalName = "maximum";
        public const string MinimumTerminalName = "minimum";
        public const string OutputRepresentationTerminalName = "output representation";
        public const string HistogramTerminalName = "histogram";
        public const string ActualNumberOfBinsTerminalName = "actual number of bins";
        public const string ActualMaximumTerminalName = "actual maximum";
        public const string ActualMinimumTerminalName = "actual minimum";
        public const string InclusionTerminalName = "inclusion";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        public const string SamplesOutsideTerminalName = "samples outside";
        #endregion Fields

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramSingleShotWfmSingleChannelNode"/> class
        /// </summary>
        public HistogramSingleShotWfmSingleChannelNode()
        {
            // Target names the implementing function; parsed from a fixed, non-localized string so
            // it stays the same in every locale.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Statistics::Histogram (single-shot)(Wfm).gvi"));
        }
        #endregion Constructor

        #region XmlElementName
        /// <summary>Returns node's XML element name.</summary>
        public override XName XmlElementName
        {
            get
            {
                // Element name and namespace together form the saved XML tag; changing either
                // breaks loading of existing diagrams.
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
        public static HistogramSingleShotWfmSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new HistogramSingleShotWfmSingleChannelNode();
            // Init adds the default terminals before any parsed XML components arrive, which
            // AddParsedComponent relies on to find duplicates.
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
            // The base setup runs first so that the terminals added below attach to an initialized
            // node.
            base.Init(elementCreateInfo);
            // signal
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5))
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
            var histogram = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.Histogram, "R0", new SMPoint(50, 5))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(histogram);
            // actual number of bins
            var actualNumberOfBins = new NodeTerminal(Direction.Output, PFTypes.Int32, "R1", new SMPoint(50, 15))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(actualNumberOfBins);
            // actual maximum
            var actualMaximum = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(actualMaximum);
            // actual minimum
            var actualMinimum = new NodeTerminal(Direction.Output, PFTypes.Double, "R3", new SMPoint(50, 35))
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
            var samplesOutside = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.SamplesOutside, "B2", new SMPoint(35, 50))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(samplesOutside);
            // Runs once after all thirteen terminals are added so the layout sees the full set;
            // terminal positions sit on a 50 by 50 frame with left at x 0, right at x 50, top at y
            // 0 and bottom at y 50.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        #endregion Create Element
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
            // The second argument is passed as null; the helper parameter is not used.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.HistogramSingleShotWfmSingleChannelNode(this, null, terminalInfo);
        }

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
            // Components that are not terminals skip the duplicate check and are added unchanged.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // If a terminal of the default node definition has the same identifier as a parsed terminal,
                // remove the terminal from the node definition.
                var implicitTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // When no default terminal shares the identifier, the parsed terminal is simply
                // added, so a saved terminal the current definition lacks still survives the
                // reload.
                if (implicitTerminal != null)
                {
                    // Removing the default first keeps exactly one terminal per identifier, with
                    // the saved one taking its place and keeping its wiring.
                    RemoveComponent(implicitTerminal);
                }
            }

            // Add the parsed component to the Node's Components collection.
            base.AddParsedComponent(component);
        }
        #endregion Unparsed Node methods

        #region Terminal Aliases
        /// <summary>
        /// Gets a mapping containing terminal identifiers to aliases
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built lazily on first read and cached in a static field; the check and
                // assignment are not synchronized, so concurrent first reads may each build a map.
                if (_terminalAliases == null)
                {
                    // The returned dictionary is mutable and shared by all callers, so a change by
                    // one caller is seen by every other.
                    _terminalAliases = new Dictionary<string, string>();

                    // Left Side Terminals
                    _terminalAliases["L0"] = SignalTerminalName;
                    // Keys must equal the identifiers passed to NodeTerminal in Init; a mismatch
                    // leaves a terminal without an alias.
                    _terminalAliases["L1"] = NumberOfBinsTerminalName;
                    _terminalAliases["L2"] = MaximumTerminalName;
                    _terminalAliases["L3"] = MinimumTerminalName;

                    // Top Side Terminals
                    _terminalAliases["T1"] = OutputRepresentationTerminalName;

                    // Right Side Terminals
                    _terminalAliases["R0"] = HistogramTerminalName;
                    _terminalAliases["R1"] = ActualNumberOfBinsTerminalName;
                    _terminalAliases["R2"] = ActualMaximumTerminalName;
                    _terminalAliases["R3"] = ActualMinimumTerminalName;

                    // Bottom Side Terminals
                    _terminalAliases["B0"] = InclusionTerminalName;

                    // Left Side Terminals
                    _terminalAliases["L4"] = ErrorInTerminalName;

                    // Right Side Terminals
                    _terminalAliases["R4"] = ErrorOutTerminalName;

                    // Bottom Side Terminals
                    _terminalAliases["B2"] = SamplesOutsideTerminalName;
                }

                return _terminalAliases;
            }
        }
        #endregion
    }
}
