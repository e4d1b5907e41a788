/*
 * Declares the waveform form of the round-to-nearest operation: a unary waveform node with one
 * double analog waveform input and an output of the same type. The base class receives the output
 * terminal first and the input second. This class adds its XML identity, a fixed icon layout, view
 * updates on template or bounds hints, and the dataflow node handed to the compiler.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    [ExportOverloadInformation("NI:RoundToNearest")]
    public class WaveformRoundToNearest : WaveformUnaryOperation
    {
        private const string ElementName = "WaveformRoundToNearest";

        /// <summary>
        /// Private, so the only way in is Create, which always follows construction with
        /// Initialize.
        /// </summary>
        private WaveformRoundToNearest() : base(new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform,
            "nearest integer value"), new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
        {
            // Lays out the icon at construction so both terminals have hotspots before any view
            // hint.
            SetIconViewGeometry();
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Gives the base class the scalar operation's name, without the Waveform prefix that
        /// ElementName carries.
        /// </summary>
        protected override string RootElementName
        {
            get { return "RoundToNearest"; }
        }

        /// <summary>
        /// The persistence layer calls this for elements with this name and namespace.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformRoundToNearest Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformRoundToNearest result = new WaveformRoundToNearest();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// A template hint selects icon or list layout; a bounds hint alone only rearranges the
        /// list view outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
            return;
        }

        private void SetIconViewGeometry()
        {
            // A 30 by 30 icon that keeps Left and Top and resets only the size.
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);

            var terminalsArray = NodeTerminals.ToArray();
            // (30, 15) is the middle of the right edge and (0, 15) the middle of the left edge, so
            // the terminals at index 0 and 1 of NodeTerminals face opposite sides.
            terminalsArray[0].Hotspot = new SMPoint(30, 15);
            terminalsArray[1].Hotspot = new SMPoint(0, 15);
        }

        /// <summary>
        /// Both parameters are unused; the dataflow node is created with a null argument.
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformRoundToNearestNode.Create(null);
        }
    }
}
