/*
 * Defines three diagram nodes for Bernoulli noise generation that differ only in the type of their
 * R0 noise output and in the inputs placed at y = 50: a one-dimensional UInt8 array with a sample
 * count, a single UInt8 value, and a UInt8 waveform with sample rate, sample count and a start
 * timestamp. Each node's constructor fixes the function it calls, and its XML factory also runs
 * Init, which adds a default set of optional terminals and lays them out. When a saved node is
 * read back, AddParsedComponent drops the default terminal that shares an identifier with each
 * parsed one, so the stored terminal takes its place. BuildDfirNode hands the element to a
 * compiler node of the same class name, and GetTerminalAliases lazily builds a per-class static
 * map from terminal identifiers to readable names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;


namespace NationalInstruments.Analysis.SourceModel
{
    #region Noise Generator Bernoulli Array node

    /// <summary>
    /// Export metadata here is identical to that on the other two node classes, so all three carry
    /// the same export identifier value.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorBernoulliArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both by XmlElementName when writing and by the XmlParserFactoryMethod attribute on
        /// Create when reading, so renaming it means saved elements written under the old name no
        /// longer match this factory.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorBernoulliArray";
        /// <summary>
        /// A static readonly field rather than a const, because NotLocalized() is a method call and
        /// a const needs a compile-time value. It spells the function path with single colons,
        /// whereas the constructor parses the same path with double colons into Target.
        /// </summary>
        internal readonly static string FunctionIdentifier = "NI:Analysis:Generation:Bernoulli Noise.gvi".NotLocalized();

        /// <summary>
        /// Creates the node and sets the function it calls
        /// </summary>
        public NoiseGeneratorBernoulliArrayNode()
        {
            // Set here rather than in Init, so it holds both for direct construction and for
            // Create, which runs this constructor before Init.
            Target = QualifiedName.Parse("NI::Analysis::Generation::Bernoulli Noise.gvi".NotLocalized());
        }

        #region Public Properties

        /// <summary>
        /// Gets the qualified XML element name for this class
        /// </summary>
        public override XName XmlElementName
        {
            // The namespace must stay the same as the one in the XmlParserFactoryMethod attribute
            // on Create, so an element written under this name is found again by that factory.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        #endregion Public Properties
        #region Persistence

        /// <summary>
        /// Create parser for persistence of this object
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        /// <returns>A NoiseGeneratorBernoulliArrayNode</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorBernoulliArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor runs first, so Target is already set when Init adds the default
            // terminals.
            var node = new NoiseGeneratorBernoulliArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// On initialization, we ensure some special properties of the element are initialized.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialisation runs before any terminal is added, so the terminals below are
            // added on top of whatever the base class sets up.
            base.Init(elementCreateInfo);

            // Important: a node must always have default terminals. Otherwise, no connections can be made to the node
            // on the diagram.
            var newTerminal0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            // Every terminal on this node, inputs and outputs alike, is given
            // TerminalUsage.Optional.
            newTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal0);

            // The random state pair, L2 in and R2 out, is marked Optional, not Optional, unlike every
            // other terminal on the node.
            var newTerminal2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.RandomStateType, "L2", new SMPoint(0, 25));
            newTerminal2.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal2);

            // Positions follow a 10-unit grid down each side: a terminal with row index n sits at
            // y = 5 + 10n, so L3 is at y = 35 and L4 at y = 45, with inputs at x = 0 and outputs
            // at x = 50.
            var newTerminal3 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            newTerminal3.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal3);

            var newTerminal4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            newTerminal4.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal4);

            // T0 is the only terminal placed at y = 0, at x = 15; its Boolean value is aliased as
            // reset below.
            var newTerminalT0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            newTerminalT0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalT0);

            // The array variant's noise output is a one-dimensional UInt8 array; the other two
            // classes in this file give R0 a scalar UInt8 and a UInt8 waveform instead.
            var newTerminalR0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.UInt8Array1D, "R0", new SMPoint(50, 5));
            newTerminalR0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalR0);

            // R2 at y = 25 lines up with L2, and both use the same random state type, so an R2
            // output has exactly the type an L2 input expects.
            var newTerminalR2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, TypedefsForAnalysisNodes.RandomStateType, "R2", new SMPoint(50, 25));
            newTerminalR2.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalR2);

            var newTerminalR4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            newTerminalR4.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalR4);

            // B1 sits at y = 50, the edge opposite T0, and carries the Int32 sample count that
            // only the array and waveform variants have.
            var newTerminalB1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
            newTerminalB1.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalB1);

            // Called once, after all nine terminals have been added.
            LayoutMethodCall();
        }

        /// <summary>
        /// Cache shared by every instance of this class; each of the three classes has its own
        /// static field, so their maps stay separate even where keys coincide. Null until
        /// GetTerminalAliases is first read.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Input display names; each is stored in GetTerminalAliases under the identifier of the
        /// matching terminal created in Init.
        /// </summary>
        public const string OnesProbabilityTerminalName = "ones probability";
        public const string StateInTerminalName = "state in";
        public const string SeedTerminalName = "seed";
        public const string ErrorInTerminalName = "error in";
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// Output names plus the samples name for the B1 input; the strings are the same as in the
        /// other classes of this file, so matching terminals carry the same readable name on all
        /// three nodes.
        /// </summary>
        public const string BernoulliNoiseTerminalName = "Bernoulli noise";
        public const string StateOutTerminalName = "state out";
        public const string ErrorOutTerminalName = "error out";
        public const string SamplesTerminalName = "samples";

        /// <summary>
        /// Create has already run Init, so the node holds a default terminal for each identifier
        /// before stored components arrive; without the removal below, a stored terminal would sit
        /// beside its default twin and the node would have two terminals with one identifier.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not a NodeTerminal skip the removal and go straight to the base
            // class.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by TerminalIdentifier only, not by type or position, so a stored L0
                // replaces the default L0 even if its data type differs. FirstOrDefault removes at
                // most one match; if no default has that identifier, the parsed terminal is simply
                // added.
                var ghostTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (ghostTerminal != null)
                    RemoveComponent(ghostTerminal);
            }

            // Runs for every component, after any replaced default has been removed.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the compiler node for this element
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiler-side node of the same class name from the Restricted compilation
            // namespace, passing this element, null as the second argument, and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorBernoulliArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Returns the same dictionary instance on every read after the first, so any change a
        /// caller makes to the returned map is seen by all later callers.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Example: the first read finds null, fills nine entries and stores the map; a
                // second read skips this block and returns the stored map, where L0 gives ones
                // probability.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // Keys are exactly the nine identifiers created in Init; a terminal added
                    // there without a key here has no readable alias in this map.
                    _terminalAliases["L0"] = OnesProbabilityTerminalName;
                    _terminalAliases["L2"] = StateInTerminalName;
                    _terminalAliases["L3"] = SeedTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = BernoulliNoiseTerminalName;
                    _terminalAliases["R2"] = StateOutTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B1"] = SamplesTerminalName;
                }

                return _terminalAliases;
            }
        }

        #endregion
    }
    #endregion
    #region Noise Generator Bernoulli DBL node

    /// <summary>
    /// Same structure as the array node; only the type of R0 and the absence of the B1 samples
    /// input differ.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorBernoulliDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "NoiseGeneratorBernoulliDBL";
        /// <summary>
        /// Names the scalar variant of the function, again in the single-colon form, kept apart
        /// from the double-colon Target.
        /// </summary>
        internal readonly static string FunctionIdentifier = "NI:Analysis:Generation:Bernoulli Noise (Scalar DBL).gvi".NotLocalized();

        /// <summary>
        /// Creates the node and sets the function it calls
        /// </summary>
        public NoiseGeneratorBernoulliDBLNode()
        {
            // Set before Create calls Init, so every node of this class targets the scalar
            // function.
            Target = QualifiedName.Parse("NI::Analysis::Generation::Bernoulli Noise (Scalar DBL).gvi".NotLocalized());
        }

        #region Public Properties

        /// <summary>
        /// Gets the qualified XML element name for this class
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        #endregion Public Properties
        #region Persistence

        /// <summary>
        /// Create parser for persistence of this object
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        /// <returns>A NoiseGeneratorBernoulliDBLNode</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorBernoulliDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new NoiseGeneratorBernoulliDBLNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// On initialization, we ensure some special properties of the element are initialized.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Same order as in the array node: base set-up first, then eight default terminals,
            // then layout.
            base.Init(elementCreateInfo);

            // Important: a node must always have default terminals. Otherwise, no connections can be made to the node
            // on the diagram.
            var newTerminal0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            // As on the array node, each default terminal here, the random state pair included, is
            // marked Optional.
            newTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal0);

            var newTerminal2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.RandomStateType, "L2", new SMPoint(0, 25));
            newTerminal2.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal2);

            var newTerminal3 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            newTerminal3.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal3);

            var newTerminal4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            newTerminal4.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal4);

            var newTerminalT0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            newTerminalT0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalT0);

            // Scalar UInt8 output in place of the array node's UInt8 array; with no B1 terminal,
            // this node takes no sample count.
            var newTerminalR0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.UInt8, "R0", new SMPoint(50, 5));
            newTerminalR0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalR0);

            var newTerminalR2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, TypedefsForAnalysisNodes.RandomStateType, "R2", new SMPoint(50, 25));
            newTerminalR2.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalR2);

            var newTerminalR4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            newTerminalR4.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalR4);

            // Called once, after the eight terminals have been added.
            LayoutMethodCall();
        }

        /// <summary>
        /// Separate static cache for this class, null until GetTerminalAliases is first read.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;

        public const string OnesProbabilityTerminalName = "ones probability";
        public const string StateInTerminalName = "state in";
        public const string SeedTerminalName = "seed";
        public const string ErrorInTerminalName = "error in";
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// No samples constant here, matching the absence of B1 in Init.
        /// </summary>
        public const string BernoulliNoiseTerminalName = "Bernoulli noise";
        public const string StateOutTerminalName = "state out";
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Same replacement rule as the array node: a parsed terminal evicts the default one with
        /// the same TerminalIdentifier before the base class attaches it.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var ghostTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (ghostTerminal != null)
                    RemoveComponent(ghostTerminal);
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the compiler node for this element
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the scalar compiler-side node, built from this element and the terminal
            // info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorBernoulliDBLNode(this, null, terminalInfo);
        }

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once with eight entries, one per terminal from Init; R0 still maps to
                // Bernoulli noise even though it carries a single value here.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    _terminalAliases["L0"] = OnesProbabilityTerminalName;
                    _terminalAliases["L2"] = StateInTerminalName;
                    _terminalAliases["L3"] = SeedTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = BernoulliNoiseTerminalName;
                    _terminalAliases["R2"] = StateOutTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }

        #endregion
    }
    #endregion
    #region Noise Generator Bernoulli Waveform node

    /// <summary>
    /// Waveform variant: R0 is a waveform output, and three extra inputs at y = 50 supply sample
    /// rate, sample count and a start timestamp.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NoiseGeneratorBernoulliWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "NoiseGeneratorBernoulliWaveform";
        internal readonly static string FunctionIdentifier = "NI:Analysis:Generation:Bernoulli Noise Waveform.gvi".NotLocalized();

        /// <summary>
        /// Creates the node and sets the function it calls
        /// </summary>
        public NoiseGeneratorBernoulliWaveformNode()
        {
            // Targets the waveform function; as in the other classes, this double-colon path is
            // separate from the single-colon FunctionIdentifier.
            Target = QualifiedName.Parse("NI::Analysis::Generation::Bernoulli Noise Waveform.gvi".NotLocalized());
        }

        #region Public Properties

        /// <summary>
        /// Gets the qualified XML element name for this class
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        #endregion Public Properties
        #region Persistence

        /// <summary>
        /// Create parser for persistence of this object
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        /// <returns>A NoiseGeneratorBernoulliWaveformNode</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorBernoulliWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new NoiseGeneratorBernoulliWaveformNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// On initialization, we ensure some special properties of the element are initialized.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Eleven terminals follow in a different order from the other classes, with the error
            // pair L4 and R4 after the B inputs; each position is still set explicitly, so L4
            // still lands at y = 45.
            base.Init(elementCreateInfo);

            // Important: a node must always have default terminals. Otherwise, no connections can be made to the node
            // on the diagram.
            var newTerminal0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            newTerminal0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal0);

            var newTerminal2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.RandomStateType, "L2", new SMPoint(0, 25));
            newTerminal2.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal2);

            var newTerminal3 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            newTerminal3.Usage = TerminalUsage.Optional;
            AddComponent(newTerminal3);

            var newTerminalT0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            newTerminalT0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalT0);

            // The output type comes from SolvaNia rather than PFTypes; it is the only terminal
            // type in this file taken from there.
            var newTerminalR0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.UInt8AnalogWaveform, "R0", new SMPoint(50, 5));
            newTerminalR0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalR0);

            var newTerminalR2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, TypedefsForAnalysisNodes.RandomStateType, "R2", new SMPoint(50, 25));
            newTerminalR2.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalR2);

            // B0 to B2 step 10 units along y = 50, at x = 15, 25 and 35, carrying sample rate,
            // samples and t0 in that order.
            var newTerminalB0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            newTerminalB0.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalB0);

            var newTerminalB1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "B1", new SMPoint(25, 50));
            newTerminalB1.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalB1);

            var newTerminalL4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            newTerminalL4.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalL4);

            var newTerminalR4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            newTerminalR4.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalR4);

            // B2 takes a Timestamp and is aliased as t0 below.
            var newTerminalB2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35, 50));
            newTerminalB2.Usage = TerminalUsage.Optional;
            AddComponent(newTerminalB2);

            // Called once, after all eleven terminals exist.
            LayoutMethodCall();
        }

        /// <summary>
        /// Separate static cache for this class, null until GetTerminalAliases is first read.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;

        public const string OnesProbabilityTerminalName = "ones probability";
        public const string StateInTerminalName = "state in";
        public const string SeedTerminalName = "seed";
        public const string ResetTerminalName = "reset";

        public const string BernoulliNoiseTerminalName = "Bernoulli noise";
        public const string StateOutTerminalName = "state out";
        /// <summary>
        /// Waveform-only names: sample rate for B0 and t0 for B2, next to samples for B1 as on the
        /// array node.
        /// </summary>
        public const string SampleRateTerminalName = "sample rate";
        public const string SamplesTerminalName = "samples";
        public const string ErrorInTerminalName = "error in";

        public const string ErrorOutTerminalName = "error out";
        public const string T0TerminalName = "t0";

        /// <summary>
        /// Same replacement rule as the other two nodes: a stored terminal evicts the default with
        /// its identifier before the base class attaches it.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var ghostTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (ghostTerminal != null)
                    RemoveComponent(ghostTerminal);
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the compiler node for this element
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns the waveform compiler-side node, built from this element and the terminal
            // info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorBernoulliWaveformNode(this, null, terminalInfo);
        }

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Fills eleven entries on first read; the keys follow Init's order rather than
                // identifier order, which makes no difference to dictionary lookups.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    _terminalAliases["L0"] = OnesProbabilityTerminalName;
                    _terminalAliases["L2"] = StateInTerminalName;
                    _terminalAliases["L3"] = SeedTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = BernoulliNoiseTerminalName;
                    _terminalAliases["R2"] = StateOutTerminalName;
                    _terminalAliases["B0"] = SampleRateTerminalName;
                    _terminalAliases["B1"] = SamplesTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = T0TerminalName;
                }

                return _terminalAliases;
            }
        }

        #endregion
    }
    #endregion
}
