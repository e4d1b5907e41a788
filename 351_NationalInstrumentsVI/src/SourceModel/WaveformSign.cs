/*
 * Declares the waveform form of the sign operation: a unary waveform node with a double analog
 * waveform input named number and an output of the same type. The base class receives the output
 * terminal first and the input second. This class contributes only its XML identity, a fixed 30 by
 * 30 icon layout, hint-driven view updates and the dataflow node handed to the compiler.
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
    [ExportOverloadInformation("NI:Sign")]
    public class WaveformSign : WaveformUnaryOperation
    {
        private const string ElementName = "WaveformSign";

        /// <summary>
        /// Private, so instances come only from Create, which calls Initialize after construction.
        /// </summary>
        private WaveformSign() : base(new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "-1, 0, 1"),
            new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "number"))
        {
            // Sets icon hotspots immediately, so the terminals are placed before any view hint.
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
        /// The operation name without the Waveform prefix that ElementName carries.
        /// </summary>
        protected override string RootElementName
        {
            get { return "Sign"; }
        }

        /// <summary>
        /// The persistence layer calls this for elements with this name and namespace.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformSign Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformSign result = new WaveformSign();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// A template hint selects icon or list layout; a bounds-only hint rearranges just the list
        /// view outputs.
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
            // Keeps the node's position and sets its size to 30 by 30.
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);

            var terminalsArray = NodeTerminals.ToArray();
            // Index 0 is centered on the right edge at (30, 15) and index 1 on the left edge at
            // (0, 15).
            terminalsArray[0].Hotspot = new SMPoint(30, 15);
            terminalsArray[1].Hotspot = new SMPoint(0, 15);
        }

        /// <summary>
        /// Both parameters are unused; the dataflow node gets null.
        /// </summary>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformSignNode.Create(null);
        }
    }
}
