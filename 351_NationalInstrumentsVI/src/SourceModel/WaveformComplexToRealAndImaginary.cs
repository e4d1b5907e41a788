using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the overload of the Complex To Real and Imaginary primitive that works on a complex waveform.
    /// </summary>
    [ExportOverloadInformation("NI:ComplexToRealAndImaginary")]
    public class WaveformComplexToRealAndImaginary : WaveformOperation
    {
        private const string ElementName = "WaveformComplexToRealAndImaginary";
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        private WaveformComplexToRealAndImaginary()
        {
            NodeTerminal terminalInOut = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, @"x + iy");
            NodeTerminal terminalOut0 = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "x");
            NodeTerminal terminalOut1 = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "y");
            // Order is complex input, real part, imaginary part; the properties and hotspots rely
            // on these indexes.
            _terminals = ReadOnlyList.Create(terminalInOut, terminalOut0, terminalOut1);
            SetIconViewGeometry();
        }
        /// <summary>
        /// Left terminal of the node (with its label).
        /// </summary>
        public NodeTerminal ComplexInTerminal { get { return _terminals[0]; } }
        /// <summary>
        /// The output terminal representing the real part.
        /// </summary>
        public NodeTerminal RealTerminal { get { return _terminals[1]; } }
        /// <summary>
        /// The output terminal representing the imaginary part.
        /// </summary>
        public NodeTerminal ImaginaryTerminal { get { return _terminals[2]; } }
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
                return "ComplexToRealAndImaginary";
            }
        }
        /// <include file='Element.xml' path='doc/method[@name="Create_IElementCreateInfo"]/*'/>
        /// <remarks>This element uses the default creator method.</remarks>
        [XmlParserFactoryMethod("WaveformComplexToRealAndImaginary", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformComplexToRealAndImaginary Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformComplexToRealAndImaginary waveformComplexToRealAndImaginary = new WaveformComplexToRealAndImaginary();
            waveformComplexToRealAndImaginary.Initialize(elementCreateInfo);
            return waveformComplexToRealAndImaginary;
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
                // Resizing only realigns the two outputs along the right edge and keeps the user's
                // bounds.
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
            // The x + iy input is centred on the left at (0, 15); x goes high right (30, 5) and y
            // low right (30, 20).
            inOutTerminals[0].Hotspot = new SMPoint(0, 15);
            inOutTerminals[1].Hotspot = new SMPoint(30, 5);
            inOutTerminals[2].Hotspot = new SMPoint(30, 20);
        }
        /// <include file='Node.xml' path='doc/method[@name="BuildDfirNode"]/*'/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Terminal info is unused because both outputs always have the real waveform type.
            return WaveformComplexToRealAndImaginaryNode.Create(null);
        }
    }
}
