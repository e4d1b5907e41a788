/*
 * Three sealed diagram nodes describe overloads of one equi-ripple bandstop filter function: one
 * takes a complex double, one a 2D double array and one a double analog waveform. Each node names
 * its target by a qualified path in its constructor. Its Create factory builds the node and runs
 * Init, which adds the default terminals and then lays them out. While the node is read back,
 * AddParsedComponent swaps each default terminal for the parsed terminal with the same identifier.
 * BuildDfirNode hands the node and its terminal info to a matching compilation node, and
 * GetTerminalAliases lazily maps terminal identifiers to readable names.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The overload attribute puts this complex-double variant under the same overload name that
    /// the other two classes in this namespace use, so all three are listed as overloads of one
    /// function.
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleBandstopFilterCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both as the XML element name and, as a literal, in the parser factory attribute on
        /// Create, so the two must stay equal or saved nodes of this type will not be matched to
        /// this factory.
        /// </summary>
        internal const string ElementName = "EquiRippleBandstopFilterCDB";
        /// <summary>
        /// Default constructor which initializes any default state, for example target.
        /// </summary>
        public EquiRippleBandstopFilterCDBNode()
        {
            // Target uses "::" separators, while FunctionIdentifier below names the same function
            // with single ":" separators, so the two strings are not interchangeable.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Bandstop Filter (Scalar CDB).gvi"));
        }
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        /// <summary>
        /// Factory method for reading an EquiRippleBandstopFilterCDBNode from XML.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("EquiRippleBandstopFilterCDB", "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleBandstopFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The parameterless constructor sets only Target, so a node built this way has no
            // terminals until Init runs on the next line.
            EquiRippleBandstopFilterCDBNode equiripplebandstopfiltercdbnode = new EquiRippleBandstopFilterCDBNode();
            equiripplebandstopfiltercdbnode.Init(elementCreateInfo);
            return equiripplebandstopfiltercdbnode;
        }
        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs first and the default terminals are added after it, so
            // each terminal is attached to a node that is already initialized.
            base.Init(elementCreateInfo);
            // Terminal positions follow their identifier prefix: every L terminal sits at x 0, R
            // at x 50, T at y 0 and B at y 50, and the digit orders them along that edge, for
            // example L0 to L4 at y 5, 15, 25, 35 and 45.
            NodeTerminal terminalL0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.ComplexDouble, "L0", new SMPoint(0.0f, 5.0f));
            // L0 is the only Required terminal on this node; every other input and output is
            // Optional.
            terminalL0.Usage = TerminalUsage.Required;
            AddComponent(terminalL0);
            NodeTerminal terminalL1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            terminalL1.Usage = TerminalUsage.Optional;
            AddComponent(terminalL1);
            NodeTerminal terminalL2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0.0f, 25.0f));
            terminalL2.Usage = TerminalUsage.Optional;
            AddComponent(terminalL2);
            NodeTerminal terminalL3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            terminalL3.Usage = TerminalUsage.Optional;
            AddComponent(terminalL3);
            NodeTerminal terminalT0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            terminalT0.Usage = TerminalUsage.Optional;
            AddComponent(terminalT0);
            // R0 is an output of the same complex-double type as the L0 input, so this overload
            // returns one scalar for each scalar it is given.
            NodeTerminal terminalR0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.ComplexDouble, "R0", new SMPoint(50.0f, 5.0f));
            terminalR0.Usage = TerminalUsage.Optional;
            AddComponent(terminalR0);
            NodeTerminal terminalB0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f));
            terminalB0.Usage = TerminalUsage.Optional;
            AddComponent(terminalB0);
            NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B1", new SMPoint(25.0f, 50.0f));
            terminalB1.Usage = TerminalUsage.Optional;
            AddComponent(terminalB1);
            // The L4 input and R4 output share the Error type and the same y of 45 on opposite
            // edges, forming the error pass-through pair.
            NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            terminalL4.Usage = TerminalUsage.Optional;
            AddComponent(terminalL4);
            NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            terminalR4.Usage = TerminalUsage.Optional;
            AddComponent(terminalR4);
            NodeTerminal terminalB2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f));
            terminalB2.Usage = TerminalUsage.Optional;
            AddComponent(terminalB2);
            // This runs once, after all eleven terminals have been added, so it acts on the full
            // terminal set.
            LayoutMethodCall();
        }
        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not NodeTerminals skip the lookup and go straight to the base
            // class.
            if (component is NodeTerminal parsedTerminal)
            {
                // Matching is by TerminalIdentifier alone, so a parsed terminal replaces the
                // default one whatever its type or position. For example, a parsed "L3" replaces
                // the Int32 "L3" that Init created.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // The default terminal is removed before the parsed one is added, so the node
                    // never holds two terminals with the same identifier.
                    RemoveComponent(existingTerminal);
                }
            }
            // If no default matches the identifier, nothing is removed and the parsed terminal is
            // simply added.
            base.AddParsedComponent(component);
        }
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Each call builds a new compilation node from this source node and the given terminal
            // info; the helper argument is not passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandstopFilterCDBNode((EquiRippleBandstopFilterCDBNode)this, null, terminalInfo
            );
        }
        /// <summary>
        /// Unlike Target, this uses ":" separators; it is computed once per class when the class is
        /// first used.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Bandstop Filter (Scalar CDB).gvi");
        /// <summary>
        /// Starts null and is filled on the first read of GetTerminalAliases; each of the three
        /// classes has its own copy.
        /// </summary>
        static IDictionary<string, string> _terminalAliases = null;
        /// <summary>
        /// Gets the dictionary of terminal identifiers to terminal aliases, which are different ways the terminal can be referred to.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built only while the field is null, so every later read
                // returns the same dictionary object without rebuilding it.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "lower passband frequency";
                    _terminalAliases["L2"] = "lower stopband frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "higher passband frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "higher stopband frequency";
                }
                // Keys are exactly the eleven identifiers that Init creates, each mapped to a
                // readable name such as "L3" to "number of taps".
                return _terminalAliases;
            }
        }
    }

    /// <summary>
    /// Same overload name as the scalar variant; this class differs only in the type of the signal
    /// input and of the filtered output.
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleBandstopFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the element name in the XmlParserFactoryMethod attribute on Create for stored
        /// nodes of this type to be read back.
        /// </summary>
        internal const string ElementName = "EquiRippleBandstopFilter2DDBLArray";
        /// <summary>
        /// Default constructor which initializes any default state, for example target.
        /// </summary>
        public EquiRippleBandstopFilter2DDBLArrayNode()
        {
            // The path names the multichannel function, which fits the 2D array signal type used
            // by L0 and R0.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Bandstop Filter NChan (DBL).gvi"));
        }
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        /// <summary>
        /// Factory method for reading an EquiRippleBandstopFilter2DDBLArrayNode from XML.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("EquiRippleBandstopFilter2DDBLArray", "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleBandstopFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // As in the scalar variant, a new node gets its terminals only from the Init call that
            // follows.
            EquiRippleBandstopFilter2DDBLArrayNode equiripplebandstopfilter2ddblarraynode = new EquiRippleBandstopFilter2DDBLArrayNode();
            equiripplebandstopfilter2ddblarraynode.Init(elementCreateInfo);
            return equiripplebandstopfilter2ddblarraynode;
        }
        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // L0 carries the whole 2D double array; L1, L2, L3, B0, B1 and B2 are scalar settings
            // and T0 is a single Boolean.
            NodeTerminal terminalL0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray2D, "L0", new SMPoint(0.0f, 5.0f));
            terminalL0.Usage = TerminalUsage.Required;
            AddComponent(terminalL0);
            NodeTerminal terminalL1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            terminalL1.Usage = TerminalUsage.Optional;
            AddComponent(terminalL1);
            NodeTerminal terminalL2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0.0f, 25.0f));
            terminalL2.Usage = TerminalUsage.Optional;
            AddComponent(terminalL2);
            NodeTerminal terminalL3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            terminalL3.Usage = TerminalUsage.Optional;
            AddComponent(terminalL3);
            NodeTerminal terminalT0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            terminalT0.Usage = TerminalUsage.Optional;
            AddComponent(terminalT0);
            // R0 has the same 2D double array type as L0, so the output keeps the input's shape
            // type.
            NodeTerminal terminalR0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray2D, "R0", new SMPoint(50.0f, 5.0f));
            terminalR0.Usage = TerminalUsage.Optional;
            AddComponent(terminalR0);
            NodeTerminal terminalB0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f));
            terminalB0.Usage = TerminalUsage.Optional;
            AddComponent(terminalB0);
            NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B1", new SMPoint(25.0f, 50.0f));
            terminalB1.Usage = TerminalUsage.Optional;
            AddComponent(terminalB1);
            NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            terminalL4.Usage = TerminalUsage.Optional;
            AddComponent(terminalL4);
            NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            terminalR4.Usage = TerminalUsage.Optional;
            AddComponent(terminalR4);
            NodeTerminal terminalB2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f));
            terminalB2.Usage = TerminalUsage.Optional;
            AddComponent(terminalB2);
            // Called after all eleven terminals are in place, as in the scalar variant.
            LayoutMethodCall();
        }
        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Same replace-by-identifier rule as the scalar variant: a terminal read from XML
            // displaces the default with the same identifier, and other components pass through
            // unchanged.
            if (component is NodeTerminal parsedTerminal)
            {
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the 2D array compilation node from this node and the terminal info on every
            // call.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandstopFilter2DDBLArrayNode((EquiRippleBandstopFilter2DDBLArrayNode)this, null, terminalInfo
            );
        }
        /// <summary>
        /// Names the multichannel function with ":" separators, in contrast to the "::" form in
        /// Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Bandstop Filter NChan (DBL).gvi");
        static IDictionary<string, string> _terminalAliases = null;
        /// <summary>
        /// Gets the dictionary of terminal identifiers to terminal aliases, which are different ways the terminal can be referred to.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Lazily filled on first access; the keys match the eleven terminals added in
                // Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "lower passband frequency";
                    _terminalAliases["L2"] = "lower stopband frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "higher passband frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "higher stopband frequency";
                }
                return _terminalAliases;
            }
        }
    }

    /// <summary>
    /// The waveform variant uses the same overload name but has ten terminals, because it adds no
    /// B0 terminal.
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Equi-Ripple Bandstop Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleBandstopFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Ties the XML element to the factory attribute on Create; changing one without the other
        /// stops saved nodes from loading.
        /// </summary>
        internal const string ElementName = "EquiRippleBandstopFilterSingleChannel";
        /// <summary>
        /// Default constructor which initializes any default state, for example target.
        /// </summary>
        public EquiRippleBandstopFilterSingleChannelNode()
        {
            // Target names the waveform function; FunctionIdentifier below gives the same path
            // with ":" separators.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Bandstop Filter (Waveform).gvi"));
        }
        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
        /// <summary>
        /// Factory method for reading an EquiRippleBandstopFilterSingleChannelNode from XML.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod("EquiRippleBandstopFilterSingleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleBandstopFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor only sets Target; the Init call that follows adds the terminals.
            EquiRippleBandstopFilterSingleChannelNode equiripplebandstopfiltersinglechannelnode = new EquiRippleBandstopFilterSingleChannelNode();
            equiripplebandstopfiltersinglechannelnode.Init(elementCreateInfo);
            return equiripplebandstopfiltersinglechannelnode;
        }
        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The signal input is a double analog waveform. Only this variant has no B0 terminal,
            // so its bottom edge holds only B1 at x 25 and B2 at x 35, and x 15 stays empty.
            NodeTerminal terminalL0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5.0f));
            terminalL0.Usage = TerminalUsage.Required;
            AddComponent(terminalL0);
            NodeTerminal terminalL1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            terminalL1.Usage = TerminalUsage.Optional;
            AddComponent(terminalL1);
            NodeTerminal terminalL2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0.0f, 25.0f));
            terminalL2.Usage = TerminalUsage.Optional;
            AddComponent(terminalL2);
            NodeTerminal terminalL3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            terminalL3.Usage = TerminalUsage.Optional;
            AddComponent(terminalL3);
            NodeTerminal terminalT0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            terminalT0.Usage = TerminalUsage.Optional;
            AddComponent(terminalT0);
            // R0 returns the same waveform type that L0 accepts.
            NodeTerminal terminalR0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50.0f, 5.0f));
            terminalR0.Usage = TerminalUsage.Optional;
            AddComponent(terminalR0);
            // B1 keeps its x of 25 even though B0 is absent, so the bottom terminals line up with
            // those of the other two variants.
            NodeTerminal terminalB1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B1", new SMPoint(25.0f, 50.0f));
            terminalB1.Usage = TerminalUsage.Optional;
            AddComponent(terminalB1);
            NodeTerminal terminalL4 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            terminalL4.Usage = TerminalUsage.Optional;
            AddComponent(terminalL4);
            NodeTerminal terminalR4 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            terminalR4.Usage = TerminalUsage.Optional;
            AddComponent(terminalR4);
            NodeTerminal terminalB2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f));
            terminalB2.Usage = TerminalUsage.Optional;
            AddComponent(terminalB2);
            // Runs after the ten terminals are added.
            LayoutMethodCall();
        }
        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // A parsed terminal replaces the default with the same identifier. A parsed identifier
            // with no default here, such as "B0", removes nothing and is simply added.
            if (component is NodeTerminal parsedTerminal)
            {
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns a new waveform compilation node for this source node and terminal info on
            // each call.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleBandstopFilterSingleChannelNode((EquiRippleBandstopFilterSingleChannelNode)this, null, terminalInfo
            );
        }
        /// <summary>Determines the name of the signal terminal: signal</summary>
        public const string SignalTerminalName = "signal";
        /// <summary>Determines the name of the lower passband frequency terminal: lower passband
        /// frequency</summary>
        public const string LowerPassbandFrequencyTerminalName = "lower passband frequency";
        /// <summary>Determines the name of the lower stopband frequency terminal: lower stopband
        /// frequency</summary>
        public const string LowerStopbandFrequencyTerminalName = "lower stopband frequency";
        /// <summary>Determines the name of the number of taps terminal: number of taps</summary>
        public const string NumberOfTapsTerminalName = "number of taps";
        /// <summary>Determines the name of the reset terminal: reset</summary>
        public const string ResetTerminalName = "reset";
        /// <summary>Determines the name of the filtered signal terminal: filtered signal</summary>
        public const string FilteredSignalTerminalName = "filtered signal";
        /// <summary>Determines the name of the higher passband frequency terminal: higher passband
        /// frequency</summary>
        public const string HigherPassbandFrequencyTerminalName = "higher passband frequency";
        /// <summary>Determines the name of the error in terminal: error in</summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>Determines the name of the error out terminal: error out</summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary>Determines the name of the higher stopband frequency terminal: higher
        /// stopband frequency</summary>
        public const string HigherStopbandFrequencyTerminalName = "higher stopband frequency";
        /// <summary>
        /// Built once when the class is first used, with ":" separators instead of the "::" used by
        /// Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Bandstop Filter (Waveform).gvi");
        /// <summary>
        /// Null until the first read of GetTerminalAliases, which fills and keeps it.
        /// </summary>
        static IDictionary<string, string> _terminalAliases = null;
        /// <summary>
        /// Gets the dictionary of terminal identifiers to terminal aliases, which are different ways the terminal can be referred to.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Unlike the other two classes, the values come from the name constants above,
                    // so changing a constant also changes its alias.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = LowerPassbandFrequencyTerminalName;
                    _terminalAliases["L2"] = LowerStopbandFrequencyTerminalName;
                    _terminalAliases["L3"] = NumberOfTapsTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    // No "B0" entry is made, which matches the absence of a B0 terminal in Init; a
                    // lookup for "B0" finds no key.
                    _terminalAliases["B1"] = HigherPassbandFrequencyTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = HigherStopbandFrequencyTerminalName;
                }
                // The same dictionary object is returned on every read after the first, with ten
                // entries.
                return _terminalAliases;
            }
        }
    }
}
