namespace NationalInstruments.Analysis.SourceModel
{
    using NationalInstruments;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.DataTypes;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.SourceModel;
    using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
    using NationalInstruments.Restricted.Analysis.SourceModel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Xml.Linq;
    using Direction = NationalInstruments.SourceModel.Direction;
    using Terminal = NationalInstruments.SourceModel.Terminal;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

    /// <summary>
    /// Represents the Butterworth Highpass Filter (DBL) VI.</summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Highpass Filter")]
    public sealed class ButterworthHighpassFilterDBLArrayNode : Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Identifier of the highpass overload for a 1D double array; it matches the Target path
        /// but uses single colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Butterworth Highpass Filter (DBL).gvi".NotLocalized();

        /// <summary>
        /// Must equal the name in XmlParserFactoryMethod on Create for saved nodes to load as this
        /// class.
        /// </summary>
        internal const string ElementName = "ButterworthHighpassFilterDBLArray";

        public ButterworthHighpassFilterDBLArrayNode() :
            base()
        {
            // Double-colon form for QualifiedName.Parse; keep it in step with FunctionIdentifier.
            this.Target = QualifiedName.Parse("NI::Analysis::Filtering::Butterworth Highpass Filter (DBL).gvi".NotLocalized());
        }

        /// <summary>
        /// The name of the XML element representing this type.</summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Called by Element's FromXml(XElement element) to construct an element from an XmlElement.</summary>
        /// <param name="elementCreateInfo">Struct that encapsulates arguments used for instantiating and initializing elements. </param>
        /// <returns>the new instance</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ButterworthHighpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Init are split, so terminals come from Init with the create info.
            ButterworthHighpassFilterDBLArrayNode node = new ButterworthHighpassFilterDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// This function contains instructions to initialize the element and should be re-implemented in each element class.
        /// This is formerly done in the element constructor.</summary>
        /// <param name="elementCreateInfo">Struct that encapsulates arguments used for instantiating and initializing elements.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Only the 1D signal input is required; L2 is skipped, and the L/T/R/B prefixes match
            // the alias keys below.
            NodeTerminal signal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
            signal.Usage = TerminalUsage.Required;
            this.AddComponent(signal);

            NodeTerminal cutoffFrequency = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15));
            cutoffFrequency.Usage = TerminalUsage.Normal;
            this.AddComponent(cutoffFrequency);

            NodeTerminal order = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0, 35));
            order.Usage = TerminalUsage.Normal;
            this.AddComponent(order);

            NodeTerminal errorIn = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0, 45));
            errorIn.Usage = TerminalUsage.Normal;
            this.AddComponent(errorIn);

            NodeTerminal reset = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15, 0));
            reset.Usage = TerminalUsage.Normal;
            this.AddComponent(reset);

            // The output has the same 1D double array type as the input.
            NodeTerminal filteredSignal = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            filteredSignal.Usage = TerminalUsage.Normal;
            this.AddComponent(filteredSignal);

            NodeTerminal errorOut = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Normal;
            this.AddComponent(errorOut);

            // The sampling frequency terminal sits on the bottom edge and is added last; layout
            // follows once every terminal exists.
            NodeTerminal samplingFrequency = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
            samplingFrequency.Usage = TerminalUsage.Normal;
            this.AddComponent(samplingFrequency);
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Replaces an existing terminal that has the same identifier as the parsed one.</summary>
        /// <param name="component">The component to add.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Parsed terminals replace the defaults made in Init that have the same identifier, so
            // loading does not leave duplicates.
            NodeTerminal nodeTerminal = component as NodeTerminal;
            if (nodeTerminal != null)
            {
                Terminal firstOrDefault = this.Terminals.FirstOrDefault((t) => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
                if (firstOrDefault != null)
                {
                    this.RemoveComponent(firstOrDefault);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Called when the node is being converted into DFIR. The node needs to provide a DFIR node which represents the operation
        /// or if there is no operation to be performed then the source terminals
        /// need to be unbufferd and sticky.</summary>
        /// <param name="terminalInfo">Plugin terminal information.</param>
        /// <param name="helper">Inteface to access the node and methodBody of DFIR being built.</param>
        /// <returns>A Dfir.Node or null</returns>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The second constructor argument is always null here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthHighpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Shared identifier-to-name map; it must cover every terminal made in Init.
        /// </summary>
        private static Dictionary<string, string> _terminalAliases;

        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Lazy, unlocked initialization; simultaneous first reads may each build a table.
                if (ButterworthHighpassFilterDBLArrayNode._terminalAliases == null)
                {
                    Dictionary<string, string> aliases = new Dictionary<string, string>();
                    // Add throws on a repeated key, while the other files use the indexer, which
                    // overwrites, so a repeated identifier here fails at first read.
                    aliases.Add("L0", "signal");
                    aliases.Add("L1", "cutoff frequency");
                    aliases.Add("L3", "order");
                    aliases.Add("L4", "error in");
                    aliases.Add("T0", "reset");
                    aliases.Add("R0", "filtered signal");
                    aliases.Add("R4", "error out");
                    aliases.Add("B0", "sampling frequency");
                    ButterworthHighpassFilterDBLArrayNode._terminalAliases = aliases;
                }

                return ButterworthHighpassFilterDBLArrayNode._terminalAliases;
            }
        }
    }
}
