/*
 * Defines three source-model nodes for pattern generators: a Gaussian monopulse that outputs an
 * analog waveform, and a sinc pattern that outputs either a one-dimensional double array or an
 * analog waveform. Each node is made by an XML parser factory that runs the constructor, which
 * sets the node's target, and then Init, which adds a fixed set of optional terminals at set
 * positions and lays the node out. When a saved node is loaded, each parsed terminal replaces the
 * Init-created terminal with the same identifier. BuildDfirNode hands the node to a matching
 * compilation node, and a lazily built static table maps terminal identifiers to display names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using Restrict = NationalInstruments.Restricted.Analysis;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    #region PatternGeneratorGaussianMonopulseWaveformNode

    /// <summary>
    /// Source-model node for the Gaussian monopulse generator; it has four left inputs, two right
    /// outputs and three bottom inputs, and it can build its own compiler node through
    /// IDfirBuilderNodeProvider.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class PatternGeneratorGaussianMonopulseWaveformNode : Restrict.SourceModel.BaseAnalysisNode,
        NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Local XML element name; XmlElementName and the Create factory attribute both use it, so
        /// saved files and the parser agree only while these stay the same string.
        /// </summary>
        internal const string ElementName = "PatternGeneratorGaussianMonopulseWaveform";

        /// <summary>
        /// Colon-separated form of the function path; the constructor parses a double-colon form of
        /// the same path into Target, so a rename has to change both strings together.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Gaussian Monopulse (Wfm).gvi");

        /// <summary>
        /// Cache for GetTerminalAliases; it stays null until the first read and is then shared by
        /// every instance of this class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Only the target is set here; terminals are added later by Init, so a node built with
        /// this constructor alone has none of the terminals listed below.
        /// </summary>
        public PatternGeneratorGaussianMonopulseWaveformNode()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Gaussian Monopulse (Wfm).gvi"));
        }

        /// <summary>
        /// Pairs ElementName with the fixed namespace, giving the same qualified name that the
        /// Create factory is registered under.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        
        /// <summary>
        /// Parser entry point for this element; the node is created first so Target is already set
        /// when Init adds the terminals and runs layout.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PatternGeneratorGaussianMonopulseWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            PatternGeneratorGaussianMonopulseWaveformNode node = new PatternGeneratorGaussianMonopulseWaveformNode();
            node.Init(elementCreateInfo);
            return node;
        }

        // This method is overwritten only because the terminal count has changed
        // and the node has to be layed out properly.
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base class is initialised before any terminal is added, so the terminals below
            // are attached to a node that is already set up.
            base.Init(elementCreateInfo);

            // amplitude
            NodeTerminal leftDataTerminal0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5));
            // Every terminal, outputs included, is marked optional, so the node stays valid with
            // any subset of them wired.
            leftDataTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(leftDataTerminal0);

            // delay
            NodeTerminal leftDataTerminal1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15));
            leftDataTerminal1.Usage = TerminalUsage.Optional;
            AddComponent(leftDataTerminal1);

            // center frequency
            NodeTerminal leftDataTerminal2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0, 25));
            leftDataTerminal2.Usage = TerminalUsage.Optional;
            AddComponent(leftDataTerminal2);

            // error in
            NodeTerminal leftErrorTerminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0, 45));
            leftErrorTerminal.Usage = TerminalUsage.Optional;
            AddComponent(leftErrorTerminal);

            // Gaussian monopulse
            NodeTerminal rightDataTerminal0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            rightDataTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(rightDataTerminal0);

            // error out
            NodeTerminal rightErrorTerminal = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50, 45));
            rightErrorTerminal.Usage = TerminalUsage.Optional;
            AddComponent(rightErrorTerminal);

            // dt
            NodeTerminal bottomDataTerminal0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
            bottomDataTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(bottomDataTerminal0);

            // samples
            NodeTerminal bottomDataTerminal1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "B1", new SMPoint(25, 50));
            bottomDataTerminal1.Usage = TerminalUsage.Optional;
            AddComponent(bottomDataTerminal1);

            // t0
            NodeTerminal bottomDataTerminal2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Timestamp, "B2", new SMPoint(35, 50));
            bottomDataTerminal2.Usage = TerminalUsage.Optional;
            AddComponent(bottomDataTerminal2);

            // Layout runs after the last AddComponent so it sees all nine terminals; calling it
            // earlier would lay out only the terminals added so far.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Called for each child read from a saved file. Init has already created a default
        /// terminal for each identifier, so without this step a loaded node would hold two
        /// terminals named, say, "L0".
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Only terminals are checked here; any other parsed component goes straight to the
            // base method.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // The match is on TerminalIdentifier only, so a parsed "B1" replaces the
                // Init-created "B1" even if its type or position differs; at most the first match
                // is removed.
                Terminal delete = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (delete != null)
                {
                    // Removal happens before the add, so the node never holds both the default and
                    // the parsed terminal at the same time.
                    RemoveComponent(delete);
                }
            }

            // If no default terminal matched, the parsed terminal is simply added next to the
            // defaults.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the compiler's dataflow node for this source node by passing this node and the
        /// terminal info to the compilation class of the same name.
        /// </summary>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorGaussianMonopulseWaveformNode(this, null, terminalInfo);
        }


        #region Parameter Terminal Names

        /// <summary>
        /// Display names for the terminals; GetTerminalAliases maps the short identifiers used in
        /// Init onto these strings.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        public const string DelayTerminalName = "delay";
        public const string CenterFrequencyTerminalName = "center frequency";
        public const string GaussianMonopulseTerminalName = "Gaussian monopulse";
        public const string DtTerminalName = "dt";
        public const string SamplesTerminalName = "samples";

        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        #endregion

        #region Static Terminal Aliases
        /// <summary>
        /// Built on first read and cached in _terminalAliases, so every later call returns the same
        /// dictionary object. For example, GetTerminalAliases["B1"] gives "samples" and ["R4"]
        /// gives "error out"; an identifier not set here, such as "L3", is not a key.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is filled only while the cache is null, so later changes to the
                // constants do not reach a table that is already built.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = PatternGeneratorGaussianMonopulseWaveformNode.AmplitudeTerminalName;
                    _terminalAliases["L1"] = PatternGeneratorGaussianMonopulseWaveformNode.DelayTerminalName;
                    _terminalAliases["L2"] = PatternGeneratorGaussianMonopulseWaveformNode.CenterFrequencyTerminalName;
                    _terminalAliases["R0"] = PatternGeneratorGaussianMonopulseWaveformNode.GaussianMonopulseTerminalName;
                    _terminalAliases["B0"] = PatternGeneratorGaussianMonopulseWaveformNode.DtTerminalName;
                    _terminalAliases["B1"] = PatternGeneratorGaussianMonopulseWaveformNode.SamplesTerminalName;
                    _terminalAliases["L4"] = PatternGeneratorGaussianMonopulseWaveformNode.ErrorInTerminalName;
                    _terminalAliases["R4"] = PatternGeneratorGaussianMonopulseWaveformNode.ErrorOutTerminalName;
                    // T0TerminalName is declared after this property; a const in C# can be used
                    // before its declaration, so this line reads "t0".
                    _terminalAliases["B2"] = PatternGeneratorGaussianMonopulseWaveformNode.T0TerminalName;
                }
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Display name for the timestamp input "B2", the only input of this node that is not a
        /// number or an error.
        /// </summary>
        public const string T0TerminalName = "t0";
        #endregion
    }
    #endregion

    #region PatternGeneratorSincArrayNode

    /// <summary>
    /// Source-model node for the sinc pattern that outputs a one-dimensional double array; unlike
    /// the waveform nodes it has no center frequency and no timestamp input.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class PatternGeneratorSincArrayNode : Restrict.SourceModel.BaseAnalysisNode,
        NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name under which this node is saved and parsed; the Create attribute and
        /// XmlElementName both refer to it.
        /// </summary>
        internal const string ElementName = "PatternGeneratorSincArray";

        /// <summary>
        /// Colon-separated form of the same path the constructor parses into Target with double
        /// colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sinc Pattern.gvi");

        /// <summary>
        /// Lazy cache for GetTerminalAliases, separate from the caches of the other two classes.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public PatternGeneratorSincArrayNode()
        {
            // Sets the function this node calls; Init adds the terminals afterwards.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Sinc Pattern.gvi"));
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        
        /// <summary>
        /// The factory always calls Init right after construction, so each parsed node starts with
        /// the seven default terminals before its saved children are read.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PatternGeneratorSincArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            PatternGeneratorSincArrayNode node = new PatternGeneratorSincArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        // This method is overwritten only because the terminal count has changed
        // and the node has to be layed out properly.
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup comes first, as in the other nodes, before the terminals are attached.
            base.Init(elementCreateInfo);

            // amplitude
            NodeTerminal leftDataTerminal0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5));
            leftDataTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(leftDataTerminal0);

            // delay
            NodeTerminal leftDataTerminal1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15));
            leftDataTerminal1.Usage = TerminalUsage.Optional;
            AddComponent(leftDataTerminal1);

            // error in
            NodeTerminal leftErrorTerminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0, 45));
            leftErrorTerminal.Usage = TerminalUsage.Optional;
            AddComponent(leftErrorTerminal);

            // Sinc pattern
            NodeTerminal rightDataTerminal0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            rightDataTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(rightDataTerminal0);

            // error out
            NodeTerminal rightErrorTerminal = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50, 45));
            rightErrorTerminal.Usage = TerminalUsage.Optional;
            AddComponent(rightErrorTerminal);

            // dt
            NodeTerminal bottomDataTerminal0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
            bottomDataTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(bottomDataTerminal0);

            // samples
            NodeTerminal bottomDataTerminal1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "B1", new SMPoint(25, 50));
            bottomDataTerminal1.Usage = TerminalUsage.Optional;
            AddComponent(bottomDataTerminal1);

            // Layout is run once all seven terminals exist, so the node size matches the full
            // terminal set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Parsed terminals replace the defaults with the same TerminalIdentifier, so reloading a
        /// node does not duplicate identifiers such as "R0".
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by identifier alone; a saved terminal with an unknown identifier
                // removes nothing and is added next to the defaults.
                Terminal delete = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (delete != null)
                {
                    RemoveComponent(delete);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Passes this node and the terminal info to the compilation node of the same name to
        /// produce the compiler's dataflow node.
        /// </summary>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorSincArrayNode(this, null, terminalInfo);
        }

        #region Parameter Terminal Names

        /// <summary>
        /// The sinc pattern output uses a lower-case "sinc pattern" display name, which is the
        /// string the alias table returns for "R0".
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        public const string DelayTerminalName = "delay";
        public const string ErrorInTerminalName = "error in";
        public const string SincPatternTerminalName = "sinc pattern";
        public const string ErrorOutTerminalName = "error out";
        public const string DtTerminalName = "dt";
        public const string SamplesTerminalName = "samples";

        #endregion

        #region Static Terminal Aliases
        /// <summary>
        /// Seven entries, one for each terminal added in Init; for example ["L4"] returns "error
        /// in" and ["B0"] returns "dt". The dictionary is built once and returned as the same
        /// object on every call.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = PatternGeneratorSincArrayNode.AmplitudeTerminalName;
                    _terminalAliases["L1"] = PatternGeneratorSincArrayNode.DelayTerminalName;
                    _terminalAliases["L4"] = PatternGeneratorSincArrayNode.ErrorInTerminalName;
                    _terminalAliases["R0"] = PatternGeneratorSincArrayNode.SincPatternTerminalName;
                    _terminalAliases["R4"] = PatternGeneratorSincArrayNode.ErrorOutTerminalName;
                    _terminalAliases["B0"] = PatternGeneratorSincArrayNode.DtTerminalName;
                    _terminalAliases["B1"] = PatternGeneratorSincArrayNode.SamplesTerminalName;
                }
                return _terminalAliases;
            }
        }
        #endregion
    }
    #endregion

    #region PatternGeneratorSincWaveformNode

    /// <summary>
    /// Source-model node for the sinc pattern as an analog waveform; it has the array node's
    /// terminals plus a timestamp input "B2".
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class PatternGeneratorSincWaveformNode : Restrict.SourceModel.BaseAnalysisNode,
        NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name used for both saving and the parser registration of this node.
        /// </summary>
        internal const string ElementName = "PatternGeneratorSincWaveform";

        /// <summary>
        /// Colon-separated counterpart of the double-colon path the constructor parses into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Sinc Pattern (Wfm).gvi");

        /// <summary>
        /// Per-class lazy cache behind GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public PatternGeneratorSincWaveformNode()
        {
            // Only the target is chosen here; the terminal set comes from Init.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Sinc Pattern (Wfm).gvi"));
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        
        /// <summary>
        /// Creation order matters: Target is set by the constructor before Init adds terminals and
        /// lays the node out.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PatternGeneratorSincWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            PatternGeneratorSincWaveformNode node = new PatternGeneratorSincWaveformNode();
            node.Init(elementCreateInfo);
            return node;
        }

        // This method is overwritten only because the terminal count has changed
        // and the node has to be layed out properly.
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialisation runs first so the terminals below attach to a set-up node.
            base.Init(elementCreateInfo);

            // amplitude
            NodeTerminal leftDataTerminal0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5));
            leftDataTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(leftDataTerminal0);

            // delay
            NodeTerminal leftDataTerminal1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15));
            leftDataTerminal1.Usage = TerminalUsage.Optional;
            AddComponent(leftDataTerminal1);

            // error in
            NodeTerminal leftErrorTerminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0, 45));
            leftErrorTerminal.Usage = TerminalUsage.Optional;
            AddComponent(leftErrorTerminal);

            // Sinc pattern
            NodeTerminal rightDataTerminal0 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            rightDataTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(rightDataTerminal0);

            // error out
            NodeTerminal rightErrorTerminal = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50, 45));
            rightErrorTerminal.Usage = TerminalUsage.Optional;
            AddComponent(rightErrorTerminal);

            // dt
            NodeTerminal bottomDataTerminal0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
            bottomDataTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(bottomDataTerminal0);

            // samples
            NodeTerminal bottomDataTerminal1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "B1", new SMPoint(25, 50));
            bottomDataTerminal1.Usage = TerminalUsage.Optional;
            AddComponent(bottomDataTerminal1);

            // t0
            NodeTerminal bottomDataTerminal2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Timestamp, "B2", new SMPoint(35, 50));
            bottomDataTerminal2.Usage = TerminalUsage.Optional;
            AddComponent(bottomDataTerminal2);

            // Runs layout only after all eight terminals are present.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Saved terminals replace the Init defaults that share their TerminalIdentifier, so a
        /// loaded node has one terminal per identifier.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Only the first terminal with a matching identifier is removed; non-terminal
                // components skip this check.
                Terminal delete = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (delete != null)
                {
                    RemoveComponent(delete);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Hands this node and its terminal info to the compilation node of the same name.
        /// </summary>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorSincWaveformNode(this, null, terminalInfo);
        }

        #region Parameter Terminal Names

        public const string AmplitudeTerminalName = "amplitude";
        public const string DelayTerminalName = "delay";
        public const string ErrorInTerminalName = "error in";
        public const string SincPatternTerminalName = "sinc pattern";
        public const string ErrorOutTerminalName = "error out";
        public const string DtTerminalName = "dt";
        public const string SamplesTerminalName = "samples";

        #endregion

        #region Static Terminal Aliases
        /// <summary>
        /// Eight entries, one for each Init terminal; ["B2"] returns "t0" and ["R0"] returns "sinc
        /// pattern". The dictionary is built on first use and the same object is returned on every
        /// later call.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = PatternGeneratorSincWaveformNode.AmplitudeTerminalName;
                    _terminalAliases["L1"] = PatternGeneratorSincWaveformNode.DelayTerminalName;
                    _terminalAliases["L4"] = PatternGeneratorSincWaveformNode.ErrorInTerminalName;
                    _terminalAliases["R0"] = PatternGeneratorSincWaveformNode.SincPatternTerminalName;
                    _terminalAliases["R4"] = PatternGeneratorSincWaveformNode.ErrorOutTerminalName;
                    _terminalAliases["B0"] = PatternGeneratorSincWaveformNode.DtTerminalName;
                    _terminalAliases["B1"] = PatternGeneratorSincWaveformNode.SamplesTerminalName;
                    _terminalAliases["B2"] = PatternGeneratorSincWaveformNode.T0TerminalName;
                }
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Declared after the property that reads it, which a C# const allows; it names the
        /// timestamp input "B2".
        /// </summary>
        public const string T0TerminalName = "t0";
        #endregion
    }
    #endregion
}
