using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the &apos;Pattern Generator Gaussian Modulated Sine Waveform&apos; node.
    /// </summary>
    [ExportOverloadInformation("")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class PatternGeneratorGaussianModulatedSineWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name is the XML tag this node is saved under and the key the parser factory
        /// is registered by, so renaming it stops existing files from loading as this node.
        /// </summary>
        internal const string ElementName = "PatternGeneratorGaussianModulatedSineWaveform";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Gaussian Modulated Sine Pattern (Wfm).gvi");
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Name of the Amplitude terminal.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        /// <summary>
        /// Name of the Delay terminal.
        /// </summary>
        public const string DelayTerminalName = "delay";
        /// <summary>
        /// Name of the Center frequency terminal.
        /// </summary>
        public const string CenterFrequencyTerminalName = "center frequency";
        /// <summary>
        /// Name of the Normalized bandwidth terminal.
        /// </summary>
        public const string NormalizedBandwidthTerminalName = "normalized bandwidth";
        /// <summary>
        /// Name of the Attenuation terminal.
        /// </summary>
        public const string AttenuationTerminalName = "attenuation";
        /// <summary>
        /// Name of the Gaussian modulated sine pattern terminal.
        /// </summary>
        public const string GaussianModulatedSinePatternTerminalName = "Gaussian modulated sine pattern";
        /// <summary>
        /// Name of the dt terminal.
        /// </summary>
        public const string DtTerminalName = "dt";
        /// <summary>
        /// Name of the samples terminal.
        /// </summary>
        public const string SamplesTerminalName = "samples";
        /// <summary>
        /// Name of the error in terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// Name of the error out terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary>
        /// Name of the t0 terminal.
        /// </summary>
        public const string T0TerminalName = "t0";
        
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PatternGeneratorGaussianModulatedSineWaveformNode"/> class.
        /// </summary>
        public PatternGeneratorGaussianModulatedSineWaveformNode() : 
                base()
        {
            // Target names the function this node calls; it uses "::" separators while
            // FunctionIdentifier above uses single colons, so the two strings are not
            // interchangeable.
            this.Target = (NationalInstruments.Core.QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Generation::Gaussian Modulated Sine Pattern (Wfm).gvi")));
        }
        
        /// <summary>
        /// Gets the element name used for XML processing of this type
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                // The name is qualified with the loader namespace; the same name and namespace
                // pair is on the Create factory attribute, and the two must stay equal for save
                // and load to round-trip.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        
        /// <summary>
        /// Creates the <see cref="PatternGeneratorGaussianModulatedSineWaveformNode"/> instance based on the specified <see cref="IElementCreateInfo"/>.
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/> describing the node to create.</param>
        /// <returns>An instance of <see cref="PatternGeneratorGaussianModulatedSineWaveformNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PatternGeneratorGaussianModulatedSineWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction only sets Target; the terminals come from Init, so a node made without
            // this factory has no terminals.
            var result = new PatternGeneratorGaussianModulatedSineWaveformNode();
            result.Init(elementCreateInfo);
            return result;
        }
        
        /// <summary>
        /// Invoked after the node is constructed (including deserialization).
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/> describing the node to create.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Terminal identifiers follow a side-and-index pattern (L for left, T for top, R for
            // right, B for bottom), and each must match a key in GetTerminalAliases. Points are
            // offsets on the node, 0 to 50 on each axis.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal1 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, @"L0", new SMPoint(0f, 5f));
            nodeTerminal1.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal1);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal2 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, @"L1", new SMPoint(0f, 15f));
            nodeTerminal2.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal2);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal3 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, @"L2", new SMPoint(0f, 25f));
            nodeTerminal3.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal3);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal4 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, @"L3", new SMPoint(0f, 35f));
            nodeTerminal4.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal4);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal5 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, @"T1", new SMPoint(25f, 0f));
            nodeTerminal5.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal5);
            // The output is an analog waveform of doubles rather than the plain array of the array
            // variant; the other ten terminals match that node.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal6 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.DoubleAnalogWaveform, @"R0", new SMPoint(50f, 5f));
            nodeTerminal6.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal6);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal7 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, @"B0", new SMPoint(15f, 50f));
            nodeTerminal7.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal7);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal8 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, @"B1", new SMPoint(25f, 50f));
            nodeTerminal8.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal8);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal9 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, @"L4", new SMPoint(0f, 45f));
            nodeTerminal9.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal9);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal10 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, @"R4", new SMPoint(50f, 45f));
            nodeTerminal10.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal10);
            // t0 is the one terminal the array variant lacks. It is added last but sits on the
            // bottom edge at x 35, after dt at 15 and samples at 25.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal11 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Timestamp, @"B2", new SMPoint(35f, 50f));
            nodeTerminal11.Usage = TerminalUsage.Optional;
            this.AddComponent(nodeTerminal11);
            // Layout runs after all terminals are added so it sees the full signature; when
            // loading, parsed terminals with the same identifiers then replace these through
            // AddParsedComponent.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Don&apos;t add duplicate terminals when parsing. We already have terminals that will get attached
        /// during layout. This happens for typelibs that were not updated with the new signature.
        /// </summary>
        /// <param name="component">The child element</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by identifier only; the parsed terminal wins and the default one is
                // removed, so a saved node never ends up with two terminals of the same
                // identifier. A parsed terminal with an identifier not created in Init is simply
                // added.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }
        /// <summary>
        /// The generated implementation of IDfirBuilderNodeProvider.BuildDfirNode
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not passed on; the compilation node receives this source node
            // and the terminal info, with null in the middle argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PatternGeneratorGaussianModulatedSineWaveformNode(this,null,terminalInfo);
        }
        
        /// <summary>
        /// Gets terminal aliases used for this node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // Built lazily on first access and then shared by every instance. The null
                    // check is not locked, so two threads reaching it together could each build a
                    // dictionary; both get equal contents.
                    var aliases = new Dictionary<string, string>();
                    aliases["L0"] = AmplitudeTerminalName;
                    aliases["L1"] = DelayTerminalName;
                    aliases["L2"] = CenterFrequencyTerminalName;
                    aliases["L3"] = NormalizedBandwidthTerminalName;
                    aliases["T1"] = AttenuationTerminalName;
                    aliases["R0"] = GaussianModulatedSinePatternTerminalName;
                    aliases["B0"] = DtTerminalName;
                    aliases["B1"] = SamplesTerminalName;
                    aliases["L4"] = ErrorInTerminalName;
                    aliases["R4"] = ErrorOutTerminalName;
                    // B2 must stay in step with the timestamp terminal added last in Init.
                    aliases["B2"] = T0TerminalName;
                    System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }

                return _terminalAliases;
            }
        }
    }
}
