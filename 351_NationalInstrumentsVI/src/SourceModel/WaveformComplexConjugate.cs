/*
 * Models the complex-waveform overload of Complex Conjugate as a node with one input and one
 * output on top of WaveformUnaryOperation. The XML parser reaches it through Create, which runs
 * the private constructor and then Initialize. EnsureView re-lays the node when its template or
 * bounds change, and BuildDfirNode hands the compiler a WaveformComplexConjugateNode.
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
    /// Represents the overload of the Complex Conjugate primitive that works on a complex waveform.
    /// </summary>
    [ExportOverloadInformation("NI:ComplexConjugate")]
    public class WaveformComplexConjugate : WaveformUnaryOperation
    {
        /// <summary>
        /// Also written as a literal in the XmlParserFactoryMethod attribute on Create, so a rename
        /// must change both.
        /// </summary>
        private const string ElementName = "WaveformComplexConjugate";
        /// <summary>
        /// Private, so instances come only from Create; the output goes to the base before the
        /// input, and SetIconViewGeometry expects that order.
        /// </summary>
        private WaveformComplexConjugate()
            : base(new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveform, "x - iy"), new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, "x + iy"))
        {
            SetIconViewGeometry();
        }
        /// <include file='Element.xml' path='doc/property[@name="XmlElementName"]/*'/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(WaveformComplexConjugate.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        /// <summary>
        /// Saves the name of the root element.
        /// </summary>
        protected override string RootElementName
        {
            get
            {
                return "ComplexConjugate";
            }
        }
        /// <include file='Element.xml' path='doc/method[@name="Create_IElementCreateInfo"]/*'/>
        /// <remarks>This element uses the default creator method.</remarks>
        [XmlParserFactoryMethod("WaveformComplexConjugate", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformComplexConjugate Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformComplexConjugate waveformComplexConjugate = new WaveformComplexConjugate();
            // Runs after the constructor, so the terminals and the 30 by 30 icon layout already
            // exist when the create info is applied.
            waveformComplexConjugate.Initialize(elementCreateInfo);
            return waveformComplexConjugate;
        }
        /// <include file='Element.xml' path='doc/method[@name="EnsureView"]/*'/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint: when both are set, only this branch runs.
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
            // Keeps the current Left and Top and resets only the size, so switching to icon view
            // does not move the node.
            Bounds = new SMRect(Left, Top, 30, 30);
            var inOutTerminals = NodeTerminals.ToArray();
            // Index 0 is taken as the output and placed at the midpoint of the right edge; index
            // 1, the input, gets the midpoint of the left edge.
            inOutTerminals[0].Hotspot = new SMPoint(30, 15);
            inOutTerminals[1].Hotspot = new SMPoint(0, 15);
        }
        /// <include file='Node.xml' path='doc/method[@name="BuildDfirNode"]/*'/>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Ignores terminalInfo and helper, so every call builds the DFIR node the same way.
            return WaveformComplexConjugateNode.Create(null);
        }
    }
}
