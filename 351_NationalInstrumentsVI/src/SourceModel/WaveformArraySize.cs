/*
 * Models a node that takes one analog waveform and outputs an Int32 named size(s). It follows the
 * same shape as the other unary waveform nodes: the constructor hands the output and input to the
 * base class and lays out a 40 by 20 icon, Create runs Initialize after construction, and
 * BuildDfirNode supplies the compiled node. Terminal documentation comes from named resources,
 * with no fallback for unknown terminals.
 */
using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.VI.Dfir;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.SourceModel
{
    ///<summary>
    /// Models the NI:WaveformArraySize node
    /// </summary>
    [ExportOverloadInformation("NI:ArraySize")]
    public class WaveformArraySize : WaveformUnaryOperation
    {
        private const string ElementName = "WaveformArraySize";
        /// <summary>
        /// Output first, input second; the hotspot indexes in SetIconViewGeometry assume this
        /// order.
        /// </summary>
        private WaveformArraySize() : base(new NodeTerminal(Direction.Output, SolvaNia.Int32, "size(s)"), new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "waveform"))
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
                // Root name handed to the base class, without the Waveform prefix.
                return "ArraySize";
            }
        }

        /// <summary>
        /// Create an element
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformArraySize Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new WaveformArraySize();
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        /// <inheritdoc />   
        public override void EnsureView(EnsureViewHints hints)
        {
            // Template hints choose between the icon and list layouts; a bounds hint alone only
            // re-arranges the list view outputs.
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
            // Keeps the position and sets a 40 by 20 box; array[0], the output passed first, sits
            // on the right edge at (40, 15) and array[1], the input, on the left edge at (0, 5).
            Bounds = new SMRect(Left, Top, 40f, 20f);
            Terminal[] array = NodeTerminals.ToArray<NodeTerminal>();
            array[0].Hotspot = new SMPoint(40f, 15f);
            array[1].Hotspot = new SMPoint(0f, 5f);
        }

        /// <summary>
        /// Builds Dfir node for waveform array size.
        /// </summary>
        /// <param name="terminalInfo">Mapping from terminals to their terminal info</param>
        /// <param name="helper">Helper object for Dfir node builder</param>>
        /// <returns>Dfir node for the WFArraySize primitive</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformArraySizeNode.Create(null);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // The identifier waveform maps to the shared Waveform_waveform resource, size(s) to
            // WaveformArraySize_size(s), and any other identifier returns null instead of base
            // documentation.
            switch (terminal.TerminalIdentifier)
            {
                case "waveform":
                    return ResourceBasedDocumentation.Retrieve(Host, this, "Waveform_waveform");
                case "size(s)":
                    return ResourceBasedDocumentation.Retrieve(Host, this, "WaveformArraySize_" + terminal.TerminalIdentifier);
                default:
                    return null;
            }
        }
    }
}
