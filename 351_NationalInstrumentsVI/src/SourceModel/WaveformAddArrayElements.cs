/*
 * Models a node that takes one analog waveform and yields a double named sum. The private
 * constructor passes the output and input terminals to the unary base class and lays out the icon;
 * Create, registered for the WaveformAddArrayElements XML element, then runs Initialize.
 * EnsureView re-lays the node when its template or bounds change, and BuildDfirNode supplies the
 * compiled counterpart.
 */
using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Compiler;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    ///<summary>
    /// Models the NI:WaveformAddArrayElements node
    /// </summary>
    [ExportOverloadInformation("NI:AddArrayElements")]
    public class WaveformAddArrayElements : WaveformUnaryOperation
    {
        private const string ElementName = "WaveformAddArrayElements";
        /// <summary>
        /// The output terminal is passed first and the input second; SetIconViewGeometry relies on
        /// that order.
        /// </summary>
        private WaveformAddArrayElements() : base(new NodeTerminal(Direction.Output, SolvaNia.Double, "sum"), new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "waveform"))
        {
            SetIconViewGeometry();
        }
        
        /// <inheritdoc />
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <inheritdoc />
        protected override string RootElementName
        {
            get
            {
                // Returned to the base class as the root name; it omits the Waveform prefix that
                // ElementName carries.
                return "AddArrayElements";
            }
        }

        /// <summary>
        /// Create an element
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformAddArrayElements Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new WaveformAddArrayElements();
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        /// <inheritdoc />   
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence: the icon template gets the fixed 30 by 30 layout
            // and any other template gets the list layout. Only when no template hint is present
            // does a bounds hint re-arrange the list view outputs; with neither hint, nothing
            // changes.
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
            // Keeps the current position and fixes the size at 30 by 30; array[0] gets the
            // right-edge hotspot at x 30 and array[1] the left-edge one at x 0, both at mid-height
            // y 15, so this depends on NodeTerminals listing the output before the input.
            Bounds = new SMRect(Left, Top, 30f, 30f);
            Terminal[] array = NodeTerminals.ToArray<NodeTerminal>();
            array[0].Hotspot = new SMPoint(30f, 15f);
            array[1].Hotspot = new SMPoint(0f, 15f);
        }

        /// <summary>
        /// Builds Dfir node for waveform add array elements.
        /// </summary>
        /// <param name="terminalInfo">Mapping from terminals to their terminal info</param>
        /// <param name="helper">Helper object for Dfir node builder</param>>
        /// <returns>Dfir node for the WFAddArrayElements primitive</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformAddArrayElementsNode.Create(null);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // The waveform input shares the Waveform_waveform resource used by the other waveform
            // nodes; every other terminal uses the base documentation.
            if (terminal.TerminalIdentifier == "waveform")
            {
                return ResourceBasedDocumentation.Retrieve(Host, this, "Waveform_waveform");
            }
            return base.CreateDocumentationForTerminal(terminal);
        }
    }
}
