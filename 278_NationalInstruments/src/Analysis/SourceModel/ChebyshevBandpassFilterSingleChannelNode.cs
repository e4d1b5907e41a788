using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>The function node view model for ChebyshevBandpassFilterSingleChannelNode.</summary>
    [ExportOverloadInformation(@"NI:Analysis:Signal Processing:Chebyshev Bandpass Filter")]
    [PartMetadata("ExportIdentifier", @"ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandpassFilterSingleChannelNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Saved files name this node by this element name, so renaming it stops existing files
        /// from loading as this node type.
        /// </summary>
        internal const string ElementName = @"ChebyshevBandpassFilterSingleChannel";

        /// <summary>Initializes a new instance of the ChebyshevBandpassFilterSingleChannelNode class.</summary>
        public ChebyshevBandpassFilterSingleChannelNode()
        {
            // Target names the function this node calls, with "::" separators; FunctionIdentifier
            // below names the same function with ":" separators, so the two strings must change
            // together.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Chebyshev Bandpass Filter (Waveform).gvi"));
        }

        /// <summary> Gets the name to use while serializing the element to XML. </summary>
        public override XName XmlElementName => XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");

        /// <summary>Initializes a new instance of the ChebyshevBandpassFilterSingleChannelNode class.</summary>
        /// <param name="elementCreateInfo">A data structure used to pass common pieces of information through the SourceModel creation process.</param>
        /// <returns>An instance of the ChebyshevBandpassFilterSingleChannelNode class.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevBandpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The parameterless constructor sets only Target, and Init adds the terminals, so a
            // factory that skips Init yields a node with no connectors.
            var element = new ChebyshevBandpassFilterSingleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initialize the element. Typically, this is separated from construction to allow for dependency injection
        /// and composition during element construction in the front panel and block diagrams.
        /// </summary>
        /// <param name="elementCreateInfo">Provides to the element additional information about how its created.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base Init runs first so the node is set up before its terminals are added to it.
            base.Init(elementCreateInfo);

            // Signal input. The terminal identifiers L0, L1 and so on are the keys in
            // GetTerminalAliases and in saved files, so renaming one breaks both lookups.
            var nodeTerminalL0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, @"L0", new SMPoint(0, 5)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Configuration};
            AddComponent(nodeTerminalL0);
            var nodeTerminalL1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, 15)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalL1);
            var nodeTerminalL2 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L2", new SMPoint(0, 25)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalL2);
            var nodeTerminalL3 = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0, 35)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalL3);
            // The reset input sits on the top edge, at x = 15.
            var nodeTerminalT0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15, 0)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalT0);
            // The filtered signal output has the same waveform type as the input and sits at the
            // same height on the right edge.
            var nodeTerminalR0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, @"R0", new SMPoint(50, 5)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalR0);
            // The passband ripple input sits on the bottom edge, at x = 25.
            var nodeTerminalB1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"B1", new SMPoint(25, 50)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalB1);
            // The error in and error out terminals share the same height, 45, at the left and
            // right edges.
            var nodeTerminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, 45)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalL4);
            var newNode = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, 45)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(newNode);

            // Layout runs only after every terminal has been added, so it sees the full connector
            // set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary> Performs type specific work when adding a component that was found when parsing. </summary>
        /// <param name="component">The component to be added</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            //Remove any existing NodeTerminal with the same terminal identifier if adding a new NodeTerminal
            if (component is NodeTerminal parsedTerminal)
            {
                // A terminal read from a file replaces the default one that Init already created
                // with the same identifier, so the node never holds two terminals under one
                // identifier.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            // The parsed component is always added, whether or not a terminal was replaced.
            base.AddParsedComponent(component);
        }

        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Chebyshev Bandpass Filter (Waveform).gvi");

        /// <summary>
        ///  Creates a Dfir node representing this function, used during Dfir graph creation.
        ///  <para> This function is called by the framework and should not be called directly. </para>
        /// </summary>
        /// <param name="terminalInfo"> Maps a node terminal to a corresponding connector pane location on the node. </param>
        /// <param name="helper">
        ///  IPluginNodeDfirBuilderHelper instance to get services which are needed for building DFIR
        /// </param>
        /// <returns> A Dfir function node. </returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not used; only this node and the terminal map are passed to
            // the compiled node.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>The mapping of the internal terminal names to the display names.</summary>
        static IDictionary<string, string> _terminalAliases = null;
        /// <summary>The mapping of the internal terminal names to the display names.</summary>
        public static IDictionary<string, string> GetTerminalAliases  {
            get  {
                // The alias table is filled on the first read and the same instance is returned
                // afterwards. This lazy check has no lock.
                if (_terminalAliases == null) {
                    _terminalAliases = new Dictionary<string, string>();
                    // These keys must match the terminal identifiers created in Init; a terminal
                    // without a key here has no display name in this table.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = LowCutoffFrequencyTerminalName;
                    _terminalAliases["L2"] = HighCutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = OrderTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["B1"] = PassbandRippleTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }

        /// <summary>The friendly signal terminal name for the node.</summary>
        public const string SignalTerminalName = @"signal";

        /// <summary>The friendly low cutoff frequency (Hz) terminal name for the node.</summary>
        public const string LowCutoffFrequencyTerminalName = @"low cutoff frequency";

        /// <summary>The friendly high cutoff frequency (Hz) terminal name for the node.</summary>
        public const string HighCutoffFrequencyTerminalName = @"high cutoff frequency";

        /// <summary>The friendly order terminal name for the node.</summary>
        public const string OrderTerminalName = @"order";

        /// <summary>The friendly reset terminal name for the node.</summary>
        public const string ResetTerminalName = @"reset";

        /// <summary>The friendly filtered signal terminal name for the node.</summary>
        public const string FilteredSignalTerminalName = @"filtered signal";

        /// <summary>The friendly passband ripple (decibels) terminal name for the node.</summary>
        public const string PassbandRippleTerminalName = @"passband ripple";

        /// <summary>The friendly error terminal name for the node.</summary>
        public const string ErrorInTerminalName = @"error in";

        /// <summary>The friendly error terminal name for the node.</summary>
        public const string ErrorOutTerminalName = @"error out";
    }
}
