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
    /// Belongs to the same overload group as the scalar variants and is the multichannel member.
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:Elliptic Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Uses colon separators, while Target uses double colons; the two are not interchangeable.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Elliptic Lowpass Filter NChan (DBL).gvi");
        internal const string ElementName = "EllipticLowpassFilter2DDBLArray";

        public EllipticLowpassFilter2DDBLArrayNode()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Elliptic Lowpass Filter NChan (DBL).gvi"));
        }

        public override XName XmlElementName
        {
            // Must match the name and namespace on the Create attribute so saved nodes load back
            // into this class.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Parsing finds this factory by element name, so renaming ElementName breaks files saved
        /// under the old name.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EllipticLowpassFilter2DDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var component = new EllipticLowpassFilter2DDBLArrayNode();
            component.Init(elementCreateInfo);
            return component;
        }

        /// <summary>
        /// Initializes the object for general use.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // The signal is a two dimensional double array; the filter settings stay scalar and
            // apply to every channel alike.
            var term0 = new NodeTerminal(
                Direction.Input,
                PFTypes.DoubleArray2D,
                "L0", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(0, 5)
                );
            // The signal is the only required input.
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
            var term5 = new NodeTerminal(
                Direction.Input,
                PFTypes.Boolean,
                "T0", //$NON-NLS-1$ Has to match the dataitem name in gvi_xdc but not the type. Not localized.
                new SMPoint(15, 0)
                );
            term5.Usage = TerminalUsage.Optional;
            AddComponent(term5);
            // The output is also a two dimensional array, matching the shape of the input signal.
            var term6 = new NodeTerminal(
                Direction.Output,
                PFTypes.DoubleArray2D,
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

            // Runs after all terminals are added, so the layout covers the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // A terminal read from a file replaces the default one from Init that has the same
                // identifier, so each identifier is kept once.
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
            // The helper argument is not used here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilter2DDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Filled lazily and shared across instances, without locking; the keys must match the
        /// terminal identifiers used in Init.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();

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
