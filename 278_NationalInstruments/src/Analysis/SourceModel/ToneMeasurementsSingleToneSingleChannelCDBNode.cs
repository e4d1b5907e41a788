using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.DataTypes;
using System.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Both node classes carry the same overload group name and export identifier, so the
    /// single-channel and N-channel nodes are exported together as overloads of one function.
    /// </summary>
    [ExportOverloadInformationAttribute("NI:Analysis:Signal Processing:Single Tone Measurements")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    sealed public class ToneMeasurementsSingleToneSingleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Persisted element name, also used by the parser factory on Create; changing it stops
        /// saved files with the old name from loading into this class.
        /// </summary>
        internal const string ElementName = "ToneMeasurementsSingleToneSingleChannelCDB";
        /// <summary>
        /// The identifier uses colons as separators while the constructor's Target uses double
        /// colons; the two strings name the same function in different forms.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Single Tone Measurements 1 Chan (CDB).gvi");
        static private IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// The terminal name of the terminal named signal.
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// The terminal name of the terminal named center frequency.
        /// </summary>
        public const string CenterFrequencyTerminalName = "center frequency";
        /// <summary>
        /// The terminal name of the terminal named frequency width.
        /// </summary>
        public const string FrequencyWidthTerminalName = "frequency width";
        /// <summary>
        /// The terminal name of the terminal named export mode.
        /// </summary>
        public const string ExportModeTerminalName = "export mode";
        /// <summary>
        /// The terminal name of the terminal named exported spectrum.
        /// </summary>
        public const string ExportedSpectrumTerminalName = "exported spectrum";
        /// <summary>
        /// The terminal name of the terminal named amplitude.
        /// </summary>
        public const string AmplitudeTerminalName = "amplitude";
        /// <summary>
        /// The terminal name of the terminal named frequency.
        /// </summary>
        public const string FrequencyTerminalName = "frequency";
        /// <summary>
        /// The terminal name of the terminal named phase.
        /// </summary>
        public const string PhaseTerminalName = "phase";
        /// <summary>
        /// The terminal name of the terminal named error in.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// The terminal name of the terminal named exported signal.
        /// </summary>
        public const string ExportedSignalTerminalName = "exported signal";
        /// <summary>
        /// The terminal name of the terminal named error out.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        public ToneMeasurementsSingleToneSingleChannelCDBNode()
        {
            // The target name is not localized so it resolves the same way under every UI
            // language.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Single Tone Measurements 1 Chan (CDB).gvi"));
        }
        /// <summary>
        /// Gets the XML element name used when the Element is persisted.
        /// </summary>
        public override XName XmlElementName
        {
            // Element name and namespace must match the XmlParserFactoryMethod attribute on
            // Create, or saved nodes will not round-trip.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Instantiates an instance of this Element using passed in Element info.
        /// </summary>
        /// <param name="elementCreateInfo">An elementCreateInfo structure that has all of the context information for parsing the Element from Xml.</param>
        [XmlParserFactoryMethod(ElementName,  "http://www.ni.com/LabVIEW.VI")]
        public static ToneMeasurementsSingleToneSingleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            ToneMeasurementsSingleToneSingleChannelCDBNode element = new ToneMeasurementsSingleToneSingleChannelCDBNode();
            // Init runs here rather than in the constructor, so a node made with the bare
            // constructor has no terminals until Init is called.
            element.Init(elementCreateInfo);
            return element;
        }
        /// <summary>
        /// Called when a new Element is created.
        /// </summary>
        /// <param name="elementCreateInfo">An elementCreateInfo structure that has all of the context information for creating the new Element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization must run before terminals are added, because AddComponent and
            // the layout call rely on the base node state.
            base.Init(elementCreateInfo);
            // Terminal identifiers encode side and slot: L is left (x 0), T is top (y 0), R is
            // right (x 50). The y values 5, 15, 25 and 45 give a 10-unit pitch with slot 3 left
            // empty, so L4 and R4 sit at 45. Only the signal input is Mandatory; every other
            // terminal is GenerateConstant.
            NodeTerminal nodeterminal = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, "L0", new SMPoint((float)0 , (float)5 ));
            nodeterminal.Usage = NationalInstruments.CommonModel.TerminalUsage.Required;
            this.AddComponent(nodeterminal);
            NodeTerminal nodeterminal2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint((float)0 , (float)15 ));
            nodeterminal2.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(nodeterminal2);
            NodeTerminal nodeterminal3 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint((float)0 , (float)25 ));
            nodeterminal3.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(nodeterminal3);
            // Top terminals run left to right at x 15, 25 and 35 as T0, T1 and T2, but T2 is added
            // last, after the error input.
            NodeTerminal nodeterminal4 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ExportMode, "T0", new SMPoint((float)15 , (float)0 ));
            nodeterminal4.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(nodeterminal4);
            NodeTerminal nodeterminal5 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.Spectrum, "T1", new SMPoint((float)25 , (float)0 ));
            nodeterminal5.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(nodeterminal5);
            NodeTerminal nodeterminal6 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "R0", new SMPoint((float)50 , (float)5 ));
            nodeterminal6.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(nodeterminal6);
            NodeTerminal nodeterminal7 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint((float)50 , (float)15 ));
            nodeterminal7.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(nodeterminal7);
            NodeTerminal nodeterminal8 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint((float)50 , (float)25 ));
            nodeterminal8.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(nodeterminal8);
            // The error terminals are L4 and R4, not L3 and R3. Their identifiers must stay as
            // they are, because the alias table and saved files key on them.
            NodeTerminal error_in = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint((float)0 , (float)45 ));
            error_in.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(error_in);
            NodeTerminal exported_signal = new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveform, "T2", new SMPoint((float)35 , (float)0 ));
            exported_signal.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(exported_signal);
            NodeTerminal error_out = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint((float)50 , (float)45 ));
            error_out.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            this.AddComponent(error_out);
            // Layout runs once, after every terminal exists, so positions are computed from the
            // full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Called by the framework when a component is added.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
        	// When a file is parsed, Init has already created default terminals. A parsed terminal
        	// with the same identifier replaces the default, so each identifier is present only
        	// once.
        	NodeTerminal parsedTerminal = component as NodeTerminal;
        	if (parsedTerminal != null)
        	{
        		Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // The default is removed before the base add, so the lookup never finds two
                    // terminals that share an identifier.
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

         /// <summary>
        /// Gets the aliased names for each terminal.
        /// </summary>
        /// <returns>Dictionary with terminal ID as key and alias name as value</returns>
        static public IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built lazily on first read. The null check has no lock, so
                // concurrent first reads can each build a table; the last one written wins, and
                // all copies have the same content.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys must match the terminal identifiers used in Init. Any identifier
                    // left out of the table has no alias.
                    _terminalAliases["L0"] = ToneMeasurementsSingleToneSingleChannelCDBNode.SignalTerminalName;
                    _terminalAliases["L1"] = ToneMeasurementsSingleToneSingleChannelCDBNode.CenterFrequencyTerminalName;
                    _terminalAliases["L2"] = ToneMeasurementsSingleToneSingleChannelCDBNode.FrequencyWidthTerminalName;
                    _terminalAliases["T0"] = ToneMeasurementsSingleToneSingleChannelCDBNode.ExportModeTerminalName;
                    _terminalAliases["T1"] = ToneMeasurementsSingleToneSingleChannelCDBNode.ExportedSpectrumTerminalName;
                    _terminalAliases["R0"] = ToneMeasurementsSingleToneSingleChannelCDBNode.AmplitudeTerminalName;
                    _terminalAliases["R1"] = ToneMeasurementsSingleToneSingleChannelCDBNode.FrequencyTerminalName;
                    _terminalAliases["R2"] = ToneMeasurementsSingleToneSingleChannelCDBNode.PhaseTerminalName;
                    _terminalAliases["L4"] = ToneMeasurementsSingleToneSingleChannelCDBNode.ErrorInTerminalName;
                    _terminalAliases["T2"] = ToneMeasurementsSingleToneSingleChannelCDBNode.ExportedSignalTerminalName;
                    _terminalAliases["R4"] = ToneMeasurementsSingleToneSingleChannelCDBNode.ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Builds the dfir node for this node.
        /// </summary>
         public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler-side node has the same simple name in another namespace, so it is
            // written fully qualified. The helper argument is not used, and null is passed as the
            // second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ToneMeasurementsSingleToneSingleChannelCDBNode(this, null, terminalInfo);
        } 
    }
}
