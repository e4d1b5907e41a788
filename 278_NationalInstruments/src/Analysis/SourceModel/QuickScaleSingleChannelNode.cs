using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Source model implementation of the Quick Scale function.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Quick Scale")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class QuickScaleSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Name of the XML element this node is saved under; it must match the factory attribute on
        /// Create, or saved files will not load back into this class.
        /// </summary>
        internal const string ElementName = "QuickScaleSingleChannel";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Scale by Max Abs Wfm.gvi");

        /// <summary>
        /// Built lazily on first read of GetTerminalAliases and shared by every instance; nothing
        /// here locks the first build.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// These public names are also the alias values below, so changing one changes the label
        /// shown for that terminal.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string SignalMaxSignalTerminalName = "signal / max(|signal|)";
        public const string MaxSignalTerminalName = "max(|signal|)";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Constructs a new node.
        /// </summary>
        public QuickScaleSingleChannelNode()
        {
            // The target uses "::" separators, while FunctionIdentifier uses ":" for the same
            // function.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Scale by Max Abs Wfm.gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method to create an instance of this node from XML.
        /// </summary>
        /// <remarks>
        /// This factory can create an instance of <see cref="QuickScaleSingleChannelNode"/> from XML.
        /// New instances of this node should ALWAYS be created with the default constructor.
        /// </remarks>
        /// <param name="elementCreateInfo">Provides information about the XML element.</param>
        /// <returns>Instance of <see cref="QuickScaleSingleChannelNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static QuickScaleSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create runs the default constructor before Init, so Target is set before base.Init
            // sees the XML element.
            var node = new QuickScaleSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            //  Add Terminals
            var termInput_signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5));
            // This node takes a single waveform, not an array. It has only two data outputs, so
            // there is no "R2" here.
            termInput_signal.Usage = TerminalUsage.Optional;
            AddComponent(termInput_signal);
            // R0 carries the signal divided by its largest absolute value. For samples 2, -4 and 1
            // it gives 0.5, -1 and 0.25, and R1 gives 4.
            var termOutput_signalMAXsignal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50, 5));
            termOutput_signalMAXsignal.Usage = TerminalUsage.Required;
            AddComponent(termOutput_signalMAXsignal);
            var termOutput_MAXsignal = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
            termOutput_MAXsignal.Usage = TerminalUsage.Required;
            AddComponent(termOutput_MAXsignal);
            // Error terminals keep identifiers "L4" and "R4" at y = 45, the same as the other
            // scale nodes, even though identifiers 2 and 3 are unused.
            var termInput_errorin = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            termInput_errorin.Usage = TerminalUsage.Required;
            AddComponent(termInput_errorin);
            var termOutput_errorout = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            termOutput_errorout.Usage = TerminalUsage.Required;
            AddComponent(termOutput_errorout);

            // Lay out terminals
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Special override to handle terminals not included in the function's current
        /// terminal specification.  These terminals are preemptively
        /// added when first constructed in this class and are not removed after the
        /// node is built.  When this function is resolved these uncompiled
        /// method call terminals will clash with the resolved function.
        /// <para/>
        /// This override will remove a terminal if one is already present
        /// of the same terminal identifier simulating the terminal being replaced.
        /// </summary>
        /// <param name="component">The component will be added to this element.</param>
        protected override void AddParsedComponent(Element component)
        {
            // terminals loaded from xml may have different directions
            // than the existing terminals added by this source model
            // element
            var newTerminal = component as NodeTerminal;
            if (newTerminal != null)
            {
                // Matching is by identifier only, so a parsed terminal replaces the default one
                // with the same id whatever its direction.
                var originalTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier
                    == newTerminal.TerminalIdentifier);

                if (originalTerminal != null)
                {
                    // Without this removal, a loaded node would hold two terminals with the same
                    // identifier: the one Init added and the one from XML.
                    RemoveComponent(originalTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node for this function.
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node is passed this source node and the terminal info; the second
            // argument is always null here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.QuickScaleSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Has five entries with no "R2", matching the terminals created in Init.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["R0"] = SignalMaxSignalTerminalName;
                    _terminalAliases["R1"] = MaxSignalTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
        }
    }
}
