using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Waveform representation of the Complex To Polar primitive.
    /// </summary>
    [ExportOverloadInformation("NI:ComplexToPolar")]
    public class WaveformComplexToPolar : WaveformOperation
    {
        private const string ElementName = "WaveformComplexToPolar";
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        private WaveformComplexToPolar()
        {
            NodeTerminal terminalZ = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, "z");
            NodeTerminal terminalR = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "r");
            NodeTerminal terminalTheta = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "theta");
            // Order is input, magnitude, phase; the three terminal properties and the hotspots
            // index into this list directly.
            _terminals = ReadOnlyList.Create(terminalZ, terminalR, terminalTheta);
            SetIconViewGeometry();
        }
        /// <summary>
        /// Left terminal of the node (with its label).
        /// </summary>
        public NodeTerminal ComplexInTerminal { get { return _terminals[0]; } }
        /// <summary>
        /// The output terminal representing the magnitude.
        /// </summary>
        public NodeTerminal RhoTerminal { get { return _terminals[1]; } }
        /// <summary>
        /// The output terminal representing the phase.
        /// </summary>
        public NodeTerminal ThetaTerminal { get { return _terminals[2]; } }
        /// <include file='Element.xml' path='doc/property[@name="Components"]/*'/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }
        /// <include file='Element.xml' path='doc/property[@name="XmlElementName"]/*'/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        /// <summary>
        /// Saves the name of the root element.
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                return "ComplexToPolar";
            }
        }
        /// <include file='Element.xml' path='doc/method[@name="Create_IElementCreateInfo"]/*'/>
        /// <remarks>This element uses the default creator method.</remarks>
        [XmlParserFactoryMethod("WaveformComplexToPolar", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformComplexToPolar Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformComplexToPolar waveformComplexToPolar = new WaveformComplexToPolar();
            waveformComplexToPolar.Initialize(elementCreateInfo);
            return waveformComplexToPolar;
        }
        /// <include file='Element.xml' path='doc/method[@name="EnsureView"]/*'/>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }
        /// <summary>
        /// Sets the element's view geometry to default geometry for icon view
        /// </summary>
        private void SetIconViewGeometry()
        {
            Bounds = new SMRect(Left, Top, 30, 30);
            var inOutTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Input z is centred on the left (0, 15); r sits high on the right (30, 5) and theta
            // low (30, 20), matching list indexes 0, 1 and 2.
            inOutTerminals[0].Hotspot = new SMPoint(0, 15);
            inOutTerminals[1].Hotspot = new SMPoint(30, 5);
            inOutTerminals[2].Hotspot = new SMPoint(30, 20);
        }
        /// <include file='Node.xml' path='doc/method[@name="BuildDfirNode"]/*'/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is built without consulting terminal info because the terminal
            // types never vary.
            return WaveformComplexToPolarNode.Create(null);
        }
        /// <summary>
        /// Creates the documentation instance for the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal on which documentation provider is requested.</param>
        /// <returns>The created documentation instance.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Only the input z gets a help key with the element prefix, for example
            // "WaveformComplexToPolar_z"; r and theta fall back to the base lookup.
            if (terminal.TerminalIdentifier == "z")
                return ResourceBasedDocumentation.Retrieve(Host, this, @"WaveformComplexToPolar_" + terminal.TerminalIdentifier);
            return base.CreateDocumentationForTerminal(terminal);
        }
    }
}
