/*
 * Defines the source-model node for taking the absolute value of a double analog waveform. The
 * base class receives one output, "abs(x)", and one input, "x". Create is the XML loading factory:
 * it runs the private constructor and then Initialize. EnsureView picks the 30 by 30 icon layout
 * or a list layout, and BuildDfirNode maps the node to its compiled Dfir node.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Source model element for WaveformAbsoluteValue node.
    /// </summary>
    [ExportOverloadInformation("NI:AbsoluteValue")]
    public class WaveformAbsoluteValue : WaveformUnaryOperation
    {
        /// <summary>
        /// The XML element name for saving and loading node element.
        /// </summary>
        private const string ElementName = "WaveformAbsoluteValue";

        /// <summary>
        /// The output is passed before the input, and SetIconViewGeometry places index 0 on the
        /// right edge and index 1 on the left to match this order.
        /// </summary>
        private WaveformAbsoluteValue()
            : base(
                  new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "abs(x)"),
                  new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "x"))
        {
            // Sets the geometry at construction, so a new node has its bounds and hotspots before
            // any EnsureView call.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc />
        protected override string RootElementName => "AbsoluteValue";

        /// <summary>
        /// Instantiates and initializes a new instance of the <see cref="WaveformAbsoluteValue"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">Parsed XML fragment for the element.</param>
        /// <returns>A new instance of the <see cref="WaveformAbsoluteValue"/> class.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static WaveformAbsoluteValue Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new WaveformAbsoluteValue();
            // Runs after the constructor, so the terminals already exist when the parsed XML is
            // applied.
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes priority, and a bounds hint is handled only when no template
            // hint is present.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and resets the size to 30 by 30.
            Bounds = new SMRect(Left, Top, 30f, 30f);

            var terminals = NodeTerminals.ToArray();
            // The point (30, 15) is the midpoint of the right edge of the 30 by 30 bounds, and (0,
            // 15) is the midpoint of the left edge.
            terminals[0].Hotspot = new SMPoint(30, 15);
            terminals[1].Hotspot = new SMPoint(0, 15);
        }

        /// <inheritdoc />
        public override NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return Dfir.WaveformAbsoluteValueNode.Create(null);
        }
    }
}
