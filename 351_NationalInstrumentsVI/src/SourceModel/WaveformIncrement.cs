/*
 * Models the waveform overload of Increment as a node with one input and one output on
 * WaveformUnaryOperation. Create is the parser's factory: it runs the private constructor, then
 * Initialize with the create info. EnsureView applies the fixed icon layout or the list layout
 * depending on the hints, and BuildDfirNode turns the node into a WaveformIncrementNode.
 */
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
    /// Represents the overload of the Increment primitive that works on a waveform.
    /// </summary>
    [ExportOverloadInformation("NI:Increment")]
    public class WaveformIncrement : WaveformUnaryOperation
    {
        /// <summary>
        /// The same string appears as a literal in the XmlParserFactoryMethod attribute on Create,
        /// so both must change together.
        /// </summary>
        private const string ElementName = "WaveformIncrement";
        /// <summary>
        /// Output "x+1" is passed before input "x", both DoubleAnalogWaveform; SetIconViewGeometry
        /// reads the terminals back by index in that order.
        /// </summary>
        private WaveformIncrement()
            : base(new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "x+1"), new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "x"))
        {
            SetIconViewGeometry();
        }
        /// <include file='Element.xml' path='doc/property[@name="XmlElementName"]/*'/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(WaveformIncrement.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        /// <summary>
        /// Saves the name of the root element.
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                // Bare primitive name, without the Waveform prefix used by XmlElementName.
                return "Increment";
            }
        }
        /// <include file='Element.xml' path='doc/method[@name="Create_IElementCreateInfo"]/*'/>
        /// <remarks>This element uses the default creator method.</remarks>
        [XmlParserFactoryMethod("WaveformIncrement", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformIncrement Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformIncrement waveformIncrement = new WaveformIncrement();
            // Called after construction, so the create info is applied to a node whose terminals
            // and icon size already exist.
            waveformIncrement.Initialize(elementCreateInfo);
            return waveformIncrement;
        }
        /// <include file='Element.xml' path='doc/method[@name="EnsureView"]/*'/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // When the template and bounds hints both arrive, only the template branch is taken.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                    SetIconViewGeometry();
                else
                    ArrangeListView();
            }
            else if(hints.HasBoundsHint())
            {
                // With only a bounds hint, the outputs are rearranged and the icon geometry is not
                // reset.
                this.ArrangeListViewOutputs();
            }
        }
        /// <summary>
        /// Sets the element's view geometry to default geometry for icon view
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Leaves the node where it is and resets only its size to 30 by 30.
            Bounds = new SMRect(Left, Top, 30, 30);
            var inOutTerminals = NodeTerminals.ToArray();
            // The output gets the right edge at half height (30, 15) and the input the left edge
            // at (0, 15).
            inOutTerminals[0].Hotspot = new SMPoint(30, 15);
            inOutTerminals[1].Hotspot = new SMPoint(0, 15);
        }
        /// <include file='Node.xml' path='doc/method[@name="BuildDfirNode"]/*'/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // terminalInfo and helper play no part in building the node.
            return WaveformIncrementNode.Create(null);
        }
    }
}
