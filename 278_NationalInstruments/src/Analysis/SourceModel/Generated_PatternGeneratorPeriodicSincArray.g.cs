using System.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary> 
    /// Provides a mechanism for obtaining an <see cref="NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode"/> 
    /// that represents polymorphic instance "NI:Analysis:Generation:Periodic Sinc Pattern.gvi" 
    /// in the  NI Analysis library.
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation(""),
    System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class PatternGeneratorPeriodicSincArrayNode : global::NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, global::NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        #region Element metadata
        internal const string ElementName = "PatternGeneratorPeriodicSincArray";
        #endregion

        #region Terminal definitions

        /// <summary>
        /// The name of the 'amplitude' terminal.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";

        /// <summary>
        /// The name of the 'delay' terminal.
        /// </summary>
        public const string DelayTerminalName = "delay";

        /// <summary>
        /// The name of the 'order' terminal.
        /// </summary>
        public const string OrderTerminalName = "order";

        /// <summary>
        /// The name of the 'periodic sinc pattern' terminal.
        /// </summary>
        public const string PeriodicSincPatternTerminalName = "periodic sinc pattern";

        /// <summary>
        /// The name of the 'dt' terminal.
        /// </summary>
        public const string DtTerminalName = "dt";

        /// <summary>
        /// The name of the 'samples' terminal.
        /// </summary>
        public const string SamplesTerminalName = "samples";

        /// <summary>
        /// The name of the 'error in' terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The name of the 'error out' terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        #endregion

        internal static readonly string FunctionIdentifier = Core.LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Periodic Sinc Pattern.gvi");

        #region Constructors

        /// <summary>
        /// Intended only for internal use. Use PatternGeneratorPeriodicSincArrayNode.Create instead.
        /// </summary>
        public PatternGeneratorPeriodicSincArrayNode() : base()
        {
            this.Target = Core.QualifiedName.Parse(global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Periodic Sinc Pattern.gvi"));
        }

        /// <summary>
        /// Returns the element name "PatternGeneratorPeriodicSincArray".
        /// </summary>
        public override global::System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method uesd by XML deserialization code.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PatternGeneratorPeriodicSincArrayNode Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            PatternGeneratorPeriodicSincArrayNode node = new PatternGeneratorPeriodicSincArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Intended for internal use only. Use Create() static method instead
        /// </summary>	
        protected override void Init(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            NationalInstruments.SourceModel.NodeTerminal @node = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "L0", new NationalInstruments.Core.SMPoint(0, 5));
            @node.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node);
            NationalInstruments.SourceModel.NodeTerminal @node1 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0, 15));
            @node1.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node1);
            NationalInstruments.SourceModel.NodeTerminal @node2 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Int32, "L2", new NationalInstruments.Core.SMPoint(0, 25));
            @node2.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node2);
            NationalInstruments.SourceModel.NodeTerminal @node3 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new NationalInstruments.Core.SMPoint(50, 5));
            @node3.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node3);
            NationalInstruments.SourceModel.NodeTerminal @node4 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "B0", new NationalInstruments.Core.SMPoint(15, 50));
            @node4.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node4);
            NationalInstruments.SourceModel.NodeTerminal @node5 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Int32, "B1", new NationalInstruments.Core.SMPoint(25, 50));
            @node5.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node5);
            NationalInstruments.SourceModel.NodeTerminal @node6 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45));
            @node6.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node6);
            NationalInstruments.SourceModel.NodeTerminal @node7 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45));
            @node7.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node7);
            this.LayoutMethodCall(global::NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary> 
        /// Add a clone (SHALLOW COPY) of the argument to this instance's component list.
        /// This method should not be called outside of PersistenceCode.
        /// </summary>
        /// <param name="component">The component to add.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            NationalInstruments.SourceModel.NodeTerminal @parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (@parsedTerminal != null)
            {
                NationalInstruments.SourceModel.Terminal @deslotedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == @parsedTerminal.TerminalIdentifier);
                if (@deslotedTerminal != null)
                {
                    RemoveComponent(@deslotedTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        #endregion

        #region IDfirBuilderNodeProvider Members
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorPeriodicSincArrayNode(this, null, terminalInfo);
        }

        private static global::System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        /// <inheritdoc/>
        public static global::System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = DelayTerminalName;
                    _terminalAliases["L2"] = OrderTerminalName;
                    _terminalAliases["R0"] = PeriodicSincPatternTerminalName;
                    _terminalAliases["B0"] = DtTerminalName;
                    _terminalAliases["B1"] = SamplesTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }
        #endregion
    }

    /// <summary> 
    /// Provides a mechanism for obtaining an <see cref="NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode"/> 
    /// that represents polymorphic instance "NI:Analysis:Generation:Periodic Sinc Pattern (Wfm).gvi" 
    /// in the  NI Analysis library.
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation(""),
    System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class PatternGeneratorPeriodicSincWaveformNode : global::NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, global::NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        #region Element metadata
        internal const string ElementName = "PatternGeneratorPeriodicSincWaveform";
        #endregion

        #region Terminal definitions

        /// <summary>
        /// The name of the 'amplitude' terminal.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";

        /// <summary>
        /// The name of the 'delay' terminal.
        /// </summary>
        public const string DelayTerminalName = "delay";

        /// <summary>
        /// The name of the 'order' terminal.
        /// </summary>
        public const string OrderTerminalName = "order";

        /// <summary>
        /// The name of the 'periodic sinc pattern' terminal.
        /// </summary>
        public const string PeriodicSincPatternTerminalName = "periodic sinc pattern";

        /// <summary>
        /// The name of the 'dt' terminal.
        /// </summary>
        public const string DtTerminalName = "dt";

        /// <summary>
        /// The name of the 'samples' terminal.
        /// </summary>
        public const string SamplesTerminalName = "samples";

        /// <summary>
        /// The name of the 'error in' terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The name of the 'error out' terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// The name of the 't0' terminal.
        /// </summary>
        public const string T0TerminalName = "t0";
        #endregion

        internal static readonly string FunctionIdentifier = Core.LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Periodic Sinc Pattern (Wfm).gvi");

        #region Constructors

        /// <summary>
        /// Intended only for internal use. Use PatternGeneratorPeriodicSincWaveformNode.Create instead.
        /// </summary>
        public PatternGeneratorPeriodicSincWaveformNode() : base()
        {
            this.Target = Core.QualifiedName.Parse(global::NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Periodic Sinc Pattern (Wfm).gvi"));
        }

        /// <summary>
        /// Returns the element name "PatternGeneratorPeriodicSincWaveform".
        /// </summary>
        public override global::System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return global::System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method uesd by XML deserialization code.
        /// </summary>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PatternGeneratorPeriodicSincWaveformNode Create(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            PatternGeneratorPeriodicSincWaveformNode node = new PatternGeneratorPeriodicSincWaveformNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Intended for internal use only. Use Create() static method instead
        /// </summary>	
        protected override void Init(global::NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            NationalInstruments.SourceModel.NodeTerminal @node = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "L0", new NationalInstruments.Core.SMPoint(0, 5));
            @node.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node);
            NationalInstruments.SourceModel.NodeTerminal @node1 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0, 15));
            @node1.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node1);
            NationalInstruments.SourceModel.NodeTerminal @node2 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Int32, "L2", new NationalInstruments.Core.SMPoint(0, 25));
            @node2.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node2);
            NationalInstruments.SourceModel.NodeTerminal @node3 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new NationalInstruments.Core.SMPoint(50, 5));
            @node3.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node3);
            NationalInstruments.SourceModel.NodeTerminal @node4 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Double, "B0", new NationalInstruments.Core.SMPoint(15, 50));
            @node4.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node4);
            NationalInstruments.SourceModel.NodeTerminal @node5 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Int32, "B1", new NationalInstruments.Core.SMPoint(25, 50));
            @node5.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node5);
            NationalInstruments.SourceModel.NodeTerminal @node6 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45));
            @node6.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node6);
            NationalInstruments.SourceModel.NodeTerminal @node7 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Output, global::NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45));
            @node7.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node7);
            NationalInstruments.SourceModel.NodeTerminal @node8 = new NationalInstruments.SourceModel.NodeTerminal(global::NationalInstruments.SourceModel.Direction.Input, global::NationalInstruments.DataTypes.PFTypes.Timestamp, "B2", new NationalInstruments.Core.SMPoint(35, 50));
            @node8.Usage = NationalInstruments.CommonModel.TerminalUsage.Recommended;
            AddComponent(@node8);
            this.LayoutMethodCall(global::NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary> 
        /// Add a clone (SHALLOW COPY) of the argument to this instance's component list.
        /// This method should not be called outside of PersistenceCode.
        /// </summary>
        /// <param name="component">The component to add.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            NationalInstruments.SourceModel.NodeTerminal @parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (@parsedTerminal != null)
            {
                NationalInstruments.SourceModel.Terminal @deslotedTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == @parsedTerminal.TerminalIdentifier);
                if (@deslotedTerminal != null)
                {
                    RemoveComponent(@deslotedTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        #endregion

        #region IDfirBuilderNodeProvider Members
        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorPeriodicSincWaveformNode(this, null, terminalInfo);
        }

        private static global::System.Collections.Generic.IDictionary<string, string> _terminalAliases;

        /// <inheritdoc/>
        public static global::System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    _terminalAliases["L0"] = AmplitudeTerminalName;
                    _terminalAliases["L1"] = DelayTerminalName;
                    _terminalAliases["L2"] = OrderTerminalName;
                    _terminalAliases["R0"] = PeriodicSincPatternTerminalName;
                    _terminalAliases["B0"] = DtTerminalName;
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
}
