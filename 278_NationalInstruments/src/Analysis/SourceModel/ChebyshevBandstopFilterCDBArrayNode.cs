using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;


namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents a "ChebyshevBandstopFilterCDBArray" element in the source model tree.
    /// This class provides the implementation of methods to build and persist the source model element.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandstopFilterCDBArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constructors

        /// <summary>
        /// Instantiates a new instance of the <see cref="ChebyshevBandstopFilterCDBArrayNode"/> class.
        /// </summary>
        public ChebyshevBandstopFilterCDBArrayNode()
        {
            // The target names the CDB array overload; it has to stay paired with
            // FunctionIdentifier below, which spells the same function with single colons.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Chebyshev Bandstop Filter (CDB).gvi"));
        }
        #endregion

        #region Properties

        /// <summary>The XML element name of this element.</summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        #endregion Properties

        #region Factory methods

        /// <summary>Factory method used by the persistence mechanism.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevBandstopFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init is called here, before the saved XML is parsed, so a loaded node starts out
            // with the full default terminal set.
            var element = new ChebyshevBandstopFilterCDBArrayNode();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion Factory methods

        /// <summary>
        /// Initializes the source model element.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// Information needed to initialize the element.
        /// If the element was parsed from a file, this contains the information from the file.
        /// </param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base state must be initialized before terminals are added, since every
            // AddComponent call works on this node.
            base.Init(elementCreateInfo);

            // Add input terminals
            var signalInTerminal = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0, 5));
            // Only the signal input is marked necessary; every other terminal may be left unwired.
            signalInTerminal.Usage = TerminalUsage.Required;
            AddComponent(signalInTerminal);

            // Terminal identifiers encode the side: L is left, R is right, T is top, B is bottom.
            // Left inputs sit 10 units apart (y = 5, 15, 25, 35, 45).
            var lowCutoffFrequencyInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            lowCutoffFrequencyInTerminal.Usage = TerminalUsage.Optional;
            AddComponent(lowCutoffFrequencyInTerminal);

            var highCutoffFrequencyInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25));
            highCutoffFrequencyInTerminal.Usage = TerminalUsage.Optional;
            AddComponent(highCutoffFrequencyInTerminal);

            var orderInTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            orderInTerminal.Usage = TerminalUsage.Optional;
            AddComponent(orderInTerminal);

            // The reset input sits on the top edge, at x = 15.
            var resetInTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            resetInTerminal.Usage = TerminalUsage.Optional;
            AddComponent(resetInTerminal);

            // Add output terminals
            var filteredSignalOutTerminal = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50, 5));
            filteredSignalOutTerminal.Usage = TerminalUsage.Optional;
            AddComponent(filteredSignalOutTerminal);


            // Add hidden terminals
            var samplingFrequencyInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            samplingFrequencyInTerminal.Usage = TerminalUsage.Optional;
            AddComponent(samplingFrequencyInTerminal);

            var passbandRippleInTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50));
            passbandRippleInTerminal.Usage = TerminalUsage.Optional;
            AddComponent(passbandRippleInTerminal);
            // Add common terminals
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            errorInTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorInTerminal);

            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOutTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorOutTerminal);

            // Do an initial layout.
            LayoutMethodCall();
        }

        /// <summary>
        /// A saved terminal replaces the default terminal with the same identifier, so no
        /// identifier appears twice. Parsed components that are not terminals pass straight to the
        /// base class.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Since we call Init() before parsing the XML, the Terminals
                // property will already be filled with terminals. We do not want
                // this for terminals that are coming from the XML, so we remove
                // any old terminals here as they are replaced with the parsed ones.
                var oldTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (oldTerminal != null)
                {
                    // The default is removed before the parsed terminal is added, so the lookup
                    // never finds the terminal that is being added.
                    RemoveComponent(oldTerminal);
                }
            }

            base.AddParsedComponent(component);
        }
        #region Code generation

        /// <summary>
        /// Implementation of the BuildDfirNode method required by IDfirBuilderNodeProvider.
        /// The DFIR node returned by this method is the node object that is inserted into the DFIR tree.
        /// </summary>
        public Dfir.Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node gets this source element and the terminal info, with null passed
            // for its second argument.
            return new Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandstopFilterCDBArrayNode(this, null, terminalInfo);
        }

        #endregion Code generation

        #region Terminal aliases
        /// <summary>
        /// List of aliases for unclear or cryptic terminal names.
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built lazily on first read and then shared by every instance,
                // because the field is static. Two threads reading at the same time could each
                // build one.
                if(_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys are the terminal identifier constants below, so renaming an
                    // identifier in Init also means changing its constant here.
                    _terminalAliases[Signal] = "signal";
                    _terminalAliases[LowPassCutoff] = "low cutoff frequency";
                    _terminalAliases[HighPassCutoff] = "high cutoff frequency";
                    _terminalAliases[Order] = "order";
                    _terminalAliases[Reset] = "reset";
                    _terminalAliases[FilteredSignal] = "filtered signal";
                    _terminalAliases[SamplingFrequency] = "sampling frequency";
                    _terminalAliases[PassbandRipple] = "passband ripple";
                    _terminalAliases[ErrorIn] = "error in";
                    _terminalAliases[ErrorOut] = "error out";
                }
                return _terminalAliases;
            }
        }
        #endregion Terminal aliases

        /// <summary>
        /// This name, in the LabVIEW.VI namespace, is what the parser factory matches on. Changing
        /// it stops existing files from loading as this node.
        /// </summary>
        internal const string ElementName = "ChebyshevBandstopFilterCDBArray";
        private static IDictionary<string, string> _terminalAliases;

        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Chebyshev Bandstop Filter (CDB).gvi");

        #region Terminal name constants
        /// <summary>
        /// Terminal identifier for the "signal" terminal.
        /// </summary>
        private const string Signal = "L0";
        /// <summary>
        /// Terminal identifier for the "low cutoff frequency" terminal.
        /// </summary>
        private const string LowPassCutoff = "L1";
        /// <summary>
        /// Terminal identifier for the "high cutoff frequency" terminal.
        /// </summary>
        private const string HighPassCutoff = "L2";
        /// <summary>
        /// Terminal identifier for the "order" terminal.
        /// </summary>
        private const string Order = "L3";
        /// <summary>
        /// Terminal identifier for the "reset" terminal.
        /// </summary>
        private const string Reset = "T0";
        /// <summary>
        /// Terminal identifier for the "filtered signal" terminal.
        /// </summary>
        private const string FilteredSignal = "R0";
        /// <summary>
        /// Terminal identifier for the "sampling frequency" terminal.
        /// </summary>
        private const string SamplingFrequency = "B0";
        /// <summary>
        /// Terminal identifier for the "passband ripple" terminal.
        /// </summary>
        private const string PassbandRipple = "B1";
        /// <summary>
        /// Standard terminal identifier for the 'error in' terminal.
        /// </summary>
        private const string ErrorIn = "L4";
        /// <summary>
        /// Standard terminal identifier for the 'error out' terminal.
        /// </summary>
        private const string ErrorOut = "R4";
        #endregion Terminal name constants
    }
}
