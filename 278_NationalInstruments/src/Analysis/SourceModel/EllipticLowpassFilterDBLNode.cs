#pragma warning disable 1591

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// All three variants share this overload name and export identifier, so the three classes form
    /// one overload group and differ only in the types of the signal terminals L0 and R0.
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticLowpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Uses colon separators, while Target below uses double colons; the two strings are kept
        /// separate and are not interchangeable.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Elliptic Lowpass Filter (Scalar DBL).gvi");
        internal const string ElementName = "EllipticLowpassFilterDBL";

        public EllipticLowpassFilterDBLNode()
        {
            // Every instance, whether created directly or through Create, points at the scalar
            // double implementation.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Lowpass Filter (Scalar DBL).gvi"));
        }

        public override XName XmlElementName
        {
            // The element name and namespace here must stay equal to the ones on the Create
            // attribute, or a saved node will not load back into this class.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// The parser finds this factory by element name and namespace; renaming ElementName breaks
        /// files that were saved under the old name.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EllipticLowpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var component = new EllipticLowpassFilterDBLNode();
            // Init must run after construction, because the terminals are added there and not in
            // the constructor.
            component.Init(elementCreateInfo);
            return component;
        }

        /// <summary>
        /// Initializes the object for general use.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The identifiers L0 to L4, T0, R0, R4 and B0 to B2 are the keys used by
            // GetTerminalAliases and by AddParsedComponent, so renaming one here means renaming it
            // there too.
            var term0 = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "L0", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(0, 5)
                );
            // The signal is the only required input; every other terminal is optional.
            term0.Usage = TerminalUsage.Required;
            AddComponent(term0);
            var term1 = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "L1", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(0, 15)
                );
            term1.Usage = TerminalUsage.Optional;
            AddComponent(term1);
            var term3 = new NodeTerminal(
                Direction.Input,
                PFTypes.Int32,
                "L3", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(0, 35)
                );
            term3.Usage = TerminalUsage.Optional;
            AddComponent(term3);
            // T0 sits on the top edge at x 15, while the B terminals sit on the bottom edge at y
            // 50, spaced 10 apart from x 15.
            var term5 = new NodeTerminal(
                Direction.Input,
                PFTypes.Boolean,
                "T0", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(15, 0)
                );
            term5.Usage = TerminalUsage.Optional;
            AddComponent(term5);
            // Outputs sit on the right edge at x 50, lined up with inputs at the same y: R0
            // opposite L0 at 5, and R4 opposite L4 at 45.
            var term6 = new NodeTerminal(
                Direction.Output,
                PFTypes.Double,
                "R0", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(50, 5)
                );
            term6.Usage = TerminalUsage.Optional;
            AddComponent(term6);
            var term7 = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "B0", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(15, 50)
                );
            term7.Usage = TerminalUsage.Optional;
            AddComponent(term7);
            var term12 = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "B1", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(25, 50)
                );
            term12.Usage = TerminalUsage.Optional;
            AddComponent(term12);
            // The error pair L4 and R4 is placed lowest on the sides so the error wire runs
            // straight across the node.
            var term13 = new NodeTerminal(
                Direction.Input,
                PFTypes.Error,
                "L4", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(0, 45)
                );
            term13.Usage = TerminalUsage.Optional;
            AddComponent(term13);
            var term14 = new NodeTerminal(
                Direction.Output,
                PFTypes.Error,
                "R4", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(50, 45)
                );
            term14.Usage = TerminalUsage.Optional;
            AddComponent(term14);
            var term15 = new NodeTerminal(
                Direction.Input,
                PFTypes.Double,
                "B2", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(35, 50)
                );
            term15.Usage = TerminalUsage.Optional;
            AddComponent(term15);

            // Called only after every terminal exists, so the layout sees the full set of
            // terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A terminal read from a file replaces the default terminal that Init made with
                // the same identifier, which keeps one terminal per identifier. A parsed terminal
                // with a new identifier is added without any removal.
                Terminal terminalToRemove = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalToRemove != null)
                {
                    RemoveComponent(terminalToRemove);
                }
            }

            base.AddParsedComponent(component);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used; the compiler node is built from this node and the
            // terminal info alone.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Filled lazily on first read and shared by all instances. The check and the fill are not
        /// locked.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

                    // These labels are the readable names for the terminal identifiers and match
                    // the order of terminals in Init.
                    _terminalAliases[@"L0"] = "signal";
                    _terminalAliases[@"L1"] = "cutoff frequency";
                    _terminalAliases[@"L3"] = "order";
                    _terminalAliases[@"T0"] = "reset";
                    _terminalAliases[@"R0"] = "filtered signal";
                    _terminalAliases[@"B0"] = "sampling frequency";
                    _terminalAliases[@"B1"] = "passband ripple";
                    _terminalAliases[@"L4"] = "error in";
                    _terminalAliases[@"R4"] = "error out";
                    _terminalAliases[@"B2"] = "stopband attenuation";
                }
                return _terminalAliases;
            }
        }
    }
}

#pragma warning restore 1591
