using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the Butterworth Lowpass Filter Single Channel (Waveform) VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Lowpass Filter")]
    public sealed class ButterworthLowpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Identifier of the single-waveform overload; it matches the Target path but uses single
        /// colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Butterworth Lowpass Filter (Waveform).gvi".NotLocalized();

        /// <summary>
        /// Must equal the name in XmlParserFactoryMethod on Create so that saved nodes load as this
        /// class.
        /// </summary>
        internal const string ElementName = "ButterworthLowpassFilterSingleChannel";

        /// <summary>
        /// Public display names, used to build the alias table below.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string CutoffFrequencyTerminalName = "cutoff frequency";
        public const string OrderTerminalName = "order";
        public const string ErrorInTerminalName = "error in";

        public const string ResetTerminalName = "reset";
        public const string FilteredSignalTerminalName = "filtered signal";
        public const string ErrorOutTerminalName = "error out";

        public ButterworthLowpassFilterSingleChannelNode() :
            base()
        {
            // Parsed with double-colon separators; keep it in step with FunctionIdentifier.
            Target = QualifiedName.Parse("NI::Analysis::Filtering::Butterworth Lowpass Filter (Waveform).gvi".NotLocalized());
        }

        /// <summary>
        /// The name of the XML element representing this type.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Called by Element's FromXml(XElement element) to construct an element from an XmlElement
        /// </summary>
        /// <param name="elementCreateInfo">Struct that encapsulates arguments used for instantiating and initializing elements. </param>
        /// <returns>the new instance</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ButterworthLowpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create and Init are split so that terminals are made during Init from the create
            // info.
            ButterworthLowpassFilterSingleChannelNode node = new ButterworthLowpassFilterSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// This function contains instructions to initialize the element
        /// and should be re-implemented in each element class
        /// This is formerly done in the element constructor.
        /// </summary>
        /// <param name="elementCreateInfo">Struct that encapsulates arguments used for instantiating and initializing elements.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Only the signal is required. This overload has no sampling frequency terminal, so B0
            // is absent.
            NodeTerminal signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
            signal.Usage = TerminalUsage.Required;
            this.AddComponent(signal);

            NodeTerminal cutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            cutoffFrequency.Usage = TerminalUsage.Normal;
            this.AddComponent(cutoffFrequency);

            NodeTerminal order = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            order.Usage = TerminalUsage.Normal;
            this.AddComponent(order);

            NodeTerminal errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            errorIn.Usage = TerminalUsage.Normal;
            this.AddComponent(errorIn);

            NodeTerminal reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            reset.Usage = TerminalUsage.Normal;
            this.AddComponent(reset);

            // The output is the same analog waveform type as the input.
            NodeTerminal filteredSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            filteredSignal.Usage = TerminalUsage.Normal;
            this.AddComponent(filteredSignal);

            NodeTerminal errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Normal;
            this.AddComponent(errorOut);

            // Laid out once every terminal has been added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Replaces an existing terminal that has the same identifier as the parsed one.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Terminals already exist from Init, so a parsed terminal with the same identifier
            // replaces the default rather than being added as a duplicate.
            NodeTerminal parsedTerminal = component as NodeTerminal;

            if (parsedTerminal != null)
            {
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Called when the node is being converted into DFIR.
        /// The node needs to provide a DFIR node which represents the operation
        /// or if there is no operation to be performed then the source terminals
        /// need to be unbufferd and sticky.
        /// </summary>
        /// <param name="terminalInfo">Plugin terminal information.</param>
        /// <param name="helper">Inteface to access the node and methodBody of DFIR being built.</param>
        /// <returns>A Dfir.Node or null</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The second constructor argument is always null here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthLowpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Identifier-to-name map shared across instances; its keys must match the identifiers made
        /// in Init.
        /// </summary>
        private static Dictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled on first read; the check is unlocked, so simultaneous first reads may
                // each build the table.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Unlike the other overloads, the names come from the public constants above,
                    // so renaming a constant also changes the alias.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = CutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = OrderTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
