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
    /// <summary>The function node view model for ChebyshevBandpassFilterMultipleChannelNode.</summary>
    [ExportOverloadInformation(@"NI:Analysis:Signal Processing:Chebyshev Bandpass Filter")]
    [PartMetadata("ExportIdentifier", @"ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandpassFilterMultipleChannelNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Saved files name this node by this element name, so renaming it stops existing files
        /// from loading as this node type.
        /// </summary>
        internal const string ElementName = @"ChebyshevBandpassFilterMultipleChannel";

        /// <summary>Initializes a new instance of the ChebyshevBandpassFilterMultipleChannelNode class.</summary>
        public ChebyshevBandpassFilterMultipleChannelNode()
        {
            // This multichannel overload targets the NChan function, while FunctionIdentifier
            // below names the same function with ":" separators; the two strings must change
            // together.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Chebyshev Bandpass Filter NChan (Waveform).gvi"));
        }

        /// <summary> Gets the name to use while serializing the element to XML. </summary>
        public override XName XmlElementName => XName.Get(ElementName, @"http://www.ni.com/LabVIEW.VI");

        /// <summary>Initializes a new instance of the ChebyshevBandpassFilterMultipleChannelNode class.</summary>
        /// <param name="elementCreateInfo">A data structure used to pass common pieces of information through the SourceModel creation process.</param>
        /// <returns>An instance of the ChebyshevBandpassFilterMultipleChannelNode class.</returns>
        [XmlParserFactoryMethod(ElementName, @"http://www.ni.com/LabVIEW.VI")]
        public static ChebyshevBandpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init adds the terminals, so a node built without this factory call has no
            // connectors.
            var element = new ChebyshevBandpassFilterMultipleChannelNode();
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
            // The base Init runs first, before this node adds its own terminals.
            base.Init(elementCreateInfo);

            // Takes a one-dimensional array of waveforms, one element per channel. The other
            // terminals match the single-channel node.
            var nodeTerminalL0 = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, @"L0", new SMPoint(0, 5)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Configuration};
            AddComponent(nodeTerminalL0);
            var nodeTerminalL1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, 15)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalL1);
            var nodeTerminalL2 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L2", new SMPoint(0, 25)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalL2);
            var nodeTerminalL3 = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0, 35)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalL3);
            var nodeTerminalT0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15, 0)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalT0);
            // The output has the same array-of-waveforms type as the input.
            var nodeTerminalR0 = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, @"R0", new SMPoint(50, 5)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalR0);
            var nodeTerminalB1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"B1", new SMPoint(25, 50)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalB1);
            var nodeTerminalL4 = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, 45)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(nodeTerminalL4);
            var newNode = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, 45)) {Usage = NationalInstruments.CommonModel.TerminalUsage.Control};
            AddComponent(newNode);

            // Layout runs after every terminal has been added, so it sees the full connector set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary> Performs type specific work when adding a component that was found when parsing. </summary>
        /// <param name="component">The component to be added</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            //Remove any existing NodeTerminal with the same terminal identifier if adding a new NodeTerminal
            if (component is NodeTerminal parsedTerminal)
            {
                // A terminal read from a file replaces the default with the same identifier that
                // Init already created, which prevents duplicate identifiers.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            base.AddParsedComponent(component);
        }

        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Chebyshev Bandpass Filter NChan (Waveform).gvi");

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
            // The helper argument is not used in building the compiled node.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>The mapping of the internal terminal names to the display names.</summary>
        static IDictionary<string, string> _terminalAliases = null;
        /// <summary>The mapping of the internal terminal names to the display names.</summary>
        public static IDictionary<string, string> GetTerminalAliases  {
            get  {
                // The table is built once on first read and the same instance is returned
                // afterwards. There is no locking.
                if (_terminalAliases == null) {
                    _terminalAliases = new Dictionary<string, string>();
                    // Display names are written here as literals, so they must be kept in step
                    // with the single-channel node by hand.
                    _terminalAliases["L0"] = @"signal";
                    _terminalAliases["L1"] = @"low cutoff frequency";
                    _terminalAliases["L2"] = @"high cutoff frequency";
                    _terminalAliases["L3"] = @"order";
                    _terminalAliases["T0"] = @"reset";
                    _terminalAliases["R0"] = @"filtered signal";
                    _terminalAliases["B1"] = @"passband ripple";
                    _terminalAliases["L4"] = @"error in";
                    _terminalAliases["R4"] = @"error out";
                }

                return _terminalAliases;
            }
        }
    }
}
