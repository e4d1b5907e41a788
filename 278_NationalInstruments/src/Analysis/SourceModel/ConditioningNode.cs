/*
 * Defines five design-time node classes for one table-mapping analysis function, one class per
 * data shape: a single waveform, an array of waveforms, a scalar double, a 1D double array and a
 * 2D double array. Each class sets its Target in the constructor and builds the same five
 * terminals in Init: a signal input, a 2D double table input, an output of the signal input's
 * type, and an error in/out pair. When a node is read back from XML, a parsed terminal replaces
 * any terminal that already has its identifier. During DFIR building, each class hands itself to a
 * compile-time node of the same simple name, and each lazily fills a static map from terminal
 * identifiers to alias names.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;


namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Single-waveform variant: the signal input and the scaled signal output are both double
    /// analog waveforms. Unlike the other four classes, its table map input is optional. It shares
    /// its overload-information key and export metadata with the other four classes.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// The parser factory attribute on Create repeats this element name as a literal.
        /// XmlElementName and that attribute must stay equal, or a saved node will not be read back
        /// by this class.
        /// </summary>
        internal const string ElementName = "MapTableSingleChannel";
        /// <summary>
        /// Colon-separated identifier of the function this node calls. The Target set in the
        /// constructor names the same function, written with double-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Map Table Wfm.gvi".NotLocalized();

        /// <summary>
        /// Public alias names for the five terminals. GetTerminalAliases maps L0, L1, R0, L4 and R4
        /// to these, in the order declared here.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string TableMapTerminalName = "table map";
        public const string ScaledSignalTerminalName = "scaled signal";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MapTableSingleChannelNode class.
        /// </summary>
        public MapTableSingleChannelNode()
        {
            // QualifiedName.Parse takes the double-colon form, so this string differs from
            // FunctionIdentifier only in its separators. Because it is set in the constructor,
            // Target is in place before Create calls Init.
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Map Table Wfm.gvi".NotLocalized());
        }

        #endregion


        #region XmlBase Overrides

        /// <summary>
        /// Gets the name of the element used when saving.
        /// </summary>
        /// <value>The name of the XML element.</value>
        /// <seealso cref="Element.XmlElementName"/>
        public override XName XmlElementName
        {
            // Pairs ElementName with the document's XML namespace. The parser factory attribute on
            // Create uses the same pair, so saving and parsing agree.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion


        #region Parsing

        /// <summary> 
        /// This is the IMocParserFactory compliant method for creating instances of MapTableSingleChannelNode from an XML
        /// element. 
        /// </summary>
        [XmlParserFactoryMethodAttribute("MapTableSingleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static MapTableSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Creation is two steps. The constructor binds Target, then Init runs base
            // initialization with the creation info and adds the default terminals. The returned
            // node already has all terminals and its layout.
            MapTableSingleChannelNode newInstance = new MapTableSingleChannelNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        /// <summary>
        /// Runs base initialization first, then adds the five default terminals. AddParsedComponent
        /// matches terminals by identifier, and GetTerminalAliases uses the same identifiers as
        /// keys, so renaming an identifier here means changing both.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Inputs sit on the left edge at x 0 and outputs on the right at x 50. The signal pair
            // shares row 5, the table map input is at row 15, and the error pair shares row 45.
            // Only the signal input is required in this class.
            NodeTerminal l0Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
            l0Terminal.Usage = TerminalUsage.Required;
            AddComponent(l0Terminal);

            // Optional only in this class; the other four classes mark the table map input
            // required.
            NodeTerminal l1Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L1", new SMPoint(0, 15));
            l1Terminal.Usage = TerminalUsage.Optional;
            AddComponent(l1Terminal);

            NodeTerminal r0Terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            r0Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r0Terminal);

            // Error in and error out use index 4 in the same L/R identifier scheme, matching the
            // keys in the alias map.
            NodeTerminal l4Terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            l4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(l4Terminal);

            NodeTerminal r4Terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            r4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r4Terminal);

            // Called once, after every terminal has been added.
            this.LayoutMethodCall();
        }

        /// <inheritdoc cref="Element.AddParsedComponent"/>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not NodeTerminals skip the replacement check and go straight to
            // the base implementation.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches on TerminalIdentifier only and removes the first terminal found, such as
                // a default added by Init, so the parsed terminal takes its place. For example, a
                // saved L1 terminal replaces the default L1 instead of leaving the node with two
                // L1 terminals.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // Runs for every component after any replacement, so the parsed component is always
            // added.
            base.AddParsedComponent(component);
        }

        #endregion


        #region Compiler

        /// <summary>
        /// Creates the DFIR node for this instance.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo.</param>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this source node, null as the second argument, and the terminal info to the
            // compile-time node. That node lives in the Compilation namespace, and the fully
            // qualified name is needed because it has the same simple name as this class.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableSingleChannelNode(this, null, terminalInfo);
        }

        #endregion


        #region Dpb

        /// <summary>
        /// Cache behind GetTerminalAliases. It stays null until the first read, is filled once, and
        /// then the same instance is returned on every later read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Gets the dictionary of terminal identifiers and their alias names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Builds the dictionary only on first access. Later calls return that same
                // dictionary instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the terminal identifiers used in Init; values are this class's
                    // public name constants.
                    _terminalAliases["L0"] = MapTableSingleChannelNode.SignalTerminalName;
                    _terminalAliases["L1"] = MapTableSingleChannelNode.TableMapTerminalName;
                    _terminalAliases["R0"] = MapTableSingleChannelNode.ScaledSignalTerminalName;
                    _terminalAliases["L4"] = MapTableSingleChannelNode.ErrorInTerminalName;
                    _terminalAliases["R4"] = MapTableSingleChannelNode.ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }

        #endregion
    }

    // *******************************************************************
    // Map Table multiple channel node.
    // *******************************************************************

    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// Array-of-waveforms variant: the signal input and the scaled signal output are 1D arrays
        /// of double analog waveforms. Both the signal input and the table map input are required.
        /// This element name must match the literal in the parser factory attribute on Create.
        /// </summary>
        internal const string ElementName = "MapTableMultipleChannel";
        /// <summary>
        /// Same function family as the single-waveform identifier, but naming the plural waveform
        /// function. Target names it again with double-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Map Table Wfms.gvi".NotLocalized();

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MapTableMultipleChannelNode class.
        /// </summary>
        public MapTableMultipleChannelNode()
        {
            // Parsed from the double-colon form of the function named by FunctionIdentifier,
            // before Create calls Init.
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Map Table Wfms.gvi".NotLocalized());
        }

        #endregion


        #region XmlBase Overrides

        /// <summary>
        /// Gets the name of the element used when saving.
        /// </summary>
        /// <value>The name of the XML element.</value>
        /// <seealso cref="Element.XmlElementName"/>
        public override XName XmlElementName
        {
            // Must agree with the name and namespace in the parser factory attribute on Create, so
            // saved elements are read back by this class.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion


        #region Parsing

        /// <summary> 
        /// This is the IMocParserFactory compliant method for creating instances of MapTableMultipleChannelNode from an XML
        /// element. 
        /// </summary>
        [XmlParserFactoryMethodAttribute("MapTableMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static MapTableMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The same two-step creation as the other classes: the constructor sets Target, then
            // Init adds and lays out the terminals.
            MapTableMultipleChannelNode newInstance = new MapTableMultipleChannelNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // The identifiers and positions match the other classes; only the data type of the
            // signal pair differs.
            NodeTerminal l0Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5));
            l0Terminal.Usage = TerminalUsage.Required;
            AddComponent(l0Terminal);

            NodeTerminal l1Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L1", new SMPoint(0, 15));
            // Required here, while the single-waveform class leaves the table map optional.
            l1Terminal.Usage = TerminalUsage.Required;
            AddComponent(l1Terminal);

            NodeTerminal r0Terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50, 5));
            r0Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r0Terminal);

            NodeTerminal l4Terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            l4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(l4Terminal);

            NodeTerminal r4Terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            r4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r4Terminal);

            // Called after all five terminals have been added.
            this.LayoutMethodCall();
        }

        /// <inheritdoc cref="Element.AddParsedComponent"/>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A terminal read from the saved element replaces the one with the same
                // identifier, for example the default from Init, so identifiers stay unique on the
                // node.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        #endregion


        #region Compiler

        /// <summary>
        /// Creates the DFIR node for this instance.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo.</param>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compile-time array-of-waveforms node from this source node and the
            // terminal info, with null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableMultipleChannelNode(this, null, terminalInfo);
        }

        #endregion


        #region Dpb

        /// <summary>
        /// Each class has its own static cache; this map is not shared with the other classes'
        /// maps.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Gets the dictionary of terminal identifiers and their alias names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The same alias strings as the single-waveform class's constants, written
                    // here as literals. If those names change, these literals must be updated to
                    // match.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "table map";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

        #endregion
    }

    // *******************************************************************
    // Map Table scalar node.
    // *******************************************************************

    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTableDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// Scalar variant: a double signal in and a double scaled signal out, with a required table
        /// map input. This element name must match the literal in the parser factory attribute on
        /// Create.
        /// </summary>
        internal const string ElementName = "MapTableDBL";
        /// <summary>
        /// Names the scalar function; the constructor's Target names the same function with
        /// double-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Map Table Scalar.gvi".NotLocalized();

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MapTableDBLNode class.
        /// </summary>
        public MapTableDBLNode()
        {
            // Set before Init, so the node is bound to the scalar function before any terminal
            // exists.
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Map Table Scalar.gvi".NotLocalized());
        }

        #endregion


        #region XmlBase Overrides

        /// <summary>
        /// Gets the name of the element used when saving.
        /// </summary>
        /// <value>The name of the XML element.</value>
        /// <seealso cref="Element.XmlElementName"/>
        public override XName XmlElementName
        {
            // The name and namespace here match the parser factory attribute, which keeps save and
            // load consistent.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion


        #region Parsing

        /// <summary> 
        /// This is the IMocParserFactory compliant method for creating instances of MapTableDBLNode from an XML
        /// element. 
        /// </summary>
        [XmlParserFactoryMethodAttribute("MapTableDBL", "http://www.ni.com/LabVIEW.VI")]
        public static MapTableDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets Target, then Init adds the five terminals and lays them out.
            MapTableDBLNode newInstance = new MapTableDBLNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // A scalar double signal; the table map is still a 2D double array, as in every class
            // in this file.
            NodeTerminal l0Terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            l0Terminal.Usage = TerminalUsage.Required;
            AddComponent(l0Terminal);

            NodeTerminal l1Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L1", new SMPoint(0, 15));
            // Required, as in every class except the single-waveform one.
            l1Terminal.Usage = TerminalUsage.Required;
            AddComponent(l1Terminal);

            NodeTerminal r0Terminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
            r0Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r0Terminal);

            NodeTerminal l4Terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            l4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(l4Terminal);

            NodeTerminal r4Terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            r4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r4Terminal);

            // Called after every terminal has been added.
            this.LayoutMethodCall();
        }

        /// <inheritdoc cref="Element.AddParsedComponent"/>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Replaces a same-identifier terminal, such as the Init default, with the parsed
                // one, so identifiers stay unique.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        #endregion


        #region Compiler

        /// <summary>
        /// Creates the DFIR node for this instance.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo.</param>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compile-time scalar node from this source node and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTableDBLNode(this, null, terminalInfo);
        }

        #endregion


        #region Dpb

        /// <summary>
        /// Per-class static cache, filled on the first read of GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Gets the dictionary of terminal identifiers and their alias names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The same five identifiers map to the same alias strings as in the other
                    // classes.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "table map";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

        #endregion
    }

    // *******************************************************************
    // Map Table 1D node.
    // *******************************************************************

    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTable1DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// 1D variant: the signal input and the scaled signal output are 1D double arrays, and the
        /// table map input is required. This element name must match the parser factory attribute
        /// on Create.
        /// </summary>
        internal const string ElementName = "MapTable1DDBL";
        /// <summary>
        /// Names the 1D function; Target repeats it with double-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Map Table 1D.gvi".NotLocalized();

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MapTable1DDBLNode class.
        /// </summary>
        public MapTable1DDBLNode()
        {
            // Parsed once per instance, before Create calls Init.
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Map Table 1D.gvi".NotLocalized());
        }

        #endregion


        #region XmlBase Overrides

        /// <summary>
        /// Gets the name of the element used when saving.
        /// </summary>
        /// <value>The name of the XML element.</value>
        /// <seealso cref="Element.XmlElementName"/>
        public override XName XmlElementName
        {
            // Must match the name and namespace given to the parser factory attribute below.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion


        #region Parsing

        /// <summary> 
        /// This is the IMocParserFactory compliant method for creating instances of MapTable1DDBLNode from an XML
        /// element. 
        /// </summary>
        [XmlParserFactoryMethodAttribute("MapTable1DDBL", "http://www.ni.com/LabVIEW.VI")]
        public static MapTable1DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Two-step creation again: Target first, then the terminals and layout in Init.
            MapTable1DDBLNode newInstance = new MapTable1DDBLNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // The signal pair uses 1D double arrays at the shared row-5 positions.
            NodeTerminal l0Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
            l0Terminal.Usage = TerminalUsage.Required;
            AddComponent(l0Terminal);

            NodeTerminal l1Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L1", new SMPoint(0, 15));
            // Required, like every class except the single-waveform one.
            l1Terminal.Usage = TerminalUsage.Required;
            AddComponent(l1Terminal);

            NodeTerminal r0Terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            r0Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r0Terminal);

            NodeTerminal l4Terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            l4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(l4Terminal);

            NodeTerminal r4Terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            r4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r4Terminal);

            // Called after all five terminals have been added.
            this.LayoutMethodCall();
        }

        /// <inheritdoc cref="Element.AddParsedComponent"/>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Only the first terminal with a matching identifier is removed before the parsed
                // one is added.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        #endregion


        #region Compiler

        /// <summary>
        /// Creates the DFIR node for this instance.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo.</param>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compile-time 1D node from this source node and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTable1DDBLNode(this, null, terminalInfo);
        }

        #endregion


        #region Dpb

        /// <summary>
        /// Separate cache for this class, filled lazily by GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Gets the dictionary of terminal identifiers and their alias names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys match the identifiers in Init; the values are the same alias strings
                    // used by the other classes.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "table map";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

        #endregion
    }

    // *******************************************************************
    // Map Table 2D node.
    // *******************************************************************

    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Table")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapTable2DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constants

        /// <summary>
        /// 2D variant: the signal input, the table map input and the scaled signal output are all
        /// 2D double arrays. This element name must match the parser factory attribute on Create.
        /// </summary>
        internal const string ElementName = "MapTable2DDBL";
        /// <summary>
        /// Names the 2D function; Target repeats it with double-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Map Table 2D.gvi".NotLocalized();

        #endregion


        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MapTable2DDBLNode class.
        /// </summary>
        public MapTable2DDBLNode()
        {
            // Set before Init, so Target exists before any terminal is added.
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Map Table 2D.gvi".NotLocalized());
        }

        #endregion


        #region XmlBase Overrides

        /// <summary>
        /// Gets the name of the element used when saving.
        /// </summary>
        /// <value>The name of the XML element.</value>
        /// <seealso cref="Element.XmlElementName"/>
        public override XName XmlElementName
        {
            // Must match the name and namespace in the parser factory attribute so saved nodes
            // come back as this class.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion


        #region Parsing

        /// <summary> 
        /// This is the IMocParserFactory compliant method for creating instances of MapTable2DDBLNode from an XML
        /// element. 
        /// </summary>
        [XmlParserFactoryMethodAttribute("MapTable2DDBL", "http://www.ni.com/LabVIEW.VI")]
        public static MapTable2DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets Target, then Init builds the terminals and the layout.
            MapTable2DDBLNode newInstance = new MapTable2DDBLNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Here the signal and the table map have the same type, 2D double array, but they
            // remain distinct terminals with identifiers L0 and L1.
            NodeTerminal l0Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0, 5));
            l0Terminal.Usage = TerminalUsage.Required;
            AddComponent(l0Terminal);

            NodeTerminal l1Terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L1", new SMPoint(0, 15));
            l1Terminal.Usage = TerminalUsage.Required;
            AddComponent(l1Terminal);

            NodeTerminal r0Terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "R0", new SMPoint(50, 5));
            r0Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r0Terminal);

            NodeTerminal l4Terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            l4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(l4Terminal);

            NodeTerminal r4Terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            r4Terminal.Usage = TerminalUsage.Optional;
            AddComponent(r4Terminal);

            // Called after all five terminals have been added.
            this.LayoutMethodCall();
        }

        /// <inheritdoc cref="Element.AddParsedComponent"/>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches on identifier alone, so a parsed L0 replaces only the default L0 even
                // though L1 has the same data type.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        #endregion


        #region Compiler

        /// <summary>
        /// Creates the DFIR node for this instance.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo.</param>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compile-time 2D node from this source node and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapTable2DDBLNode(this, null, terminalInfo);
        }

        #endregion


        #region Dpb

        /// <summary>
        /// Per-class static cache, filled on the first read of GetTerminalAliases and reused
        /// afterward.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Gets the dictionary of terminal identifiers and their alias names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The same alias strings as the other four classes, keyed by this class's
                    // terminal identifiers.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "table map";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

        #endregion
    }
}
