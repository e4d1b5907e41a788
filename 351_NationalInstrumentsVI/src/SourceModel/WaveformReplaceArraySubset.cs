/*
 * Declares a diagram node registered as an overload of NI:ReplaceArraySubset, with a waveform
 * input, an Int32 index input, a waveform subarray input and an output waveform, all of the double
 * analog waveform type except the index. The constructor builds the four terminals in a fixed
 * order, and the accessor properties, the icon hotspots and Components all rely on that order. The
 * XML factory constructs and then initializes instances. EnsureView redoes the layout when the
 * template or bounds change. BuildDfirNode hands the compiler a separate dataflow node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    [ExportOverloadInformation("NI:ReplaceArraySubset")]
    internal class WaveformReplaceArraySubset : Node, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Registers this type's fixed terminal set as a property that is persisted through the
        /// connected fixed-reference serializer.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Node.ExposeFixedNodeTerminalsProperty<WaveformReplaceArraySubset>(
            PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        /// <summary>
        /// Set once in the constructor, in the order waveform in, output waveform, index, subarray;
        /// the accessor properties below read fixed positions, so reordering this list changes what
        /// each of them returns.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// Serves both as the XML element name and as the documentation resource key for the node
        /// itself.
        /// </summary>
        private const string ElementName = "WaveformReplaceArraySubset";

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// The persistence layer calls this for elements with this name and namespace: the
        /// constructor builds the terminals first, then Initialize applies the create info.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformReplaceArraySubset Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformReplaceArraySubset result = new WaveformReplaceArraySubset();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Protected, so instances come from Create or a subclass rather than direct construction.
        /// </summary>
        protected WaveformReplaceArraySubset()
        {
            var Terminal1 = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "waveform");
            var Terminal2 = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "output_waveform");
            var Terminal3 = new NodeTerminal(Direction.Input, SolvaNia.Int32, "index");
            var Terminal4 = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "waveform_subarray");

            _terminals = ReadOnlyList.Create<NodeTerminal>(Terminal1, Terminal2, Terminal3, Terminal4);
            // Applies the icon layout at once, so every terminal has a hotspot before any view
            // hint arrives.
            SetIconViewGeometry();
        }

        private void SetIconViewGeometry()
        {
            var terminalsArray = _terminals.OfType<NodeTerminal>().ToArray();
            // Keeps Left and Top and only resets the size. This must come before the output
            // hotspot, because that hotspot is computed from Width, which becomes 40 here, putting
            // the output on the right edge.
            Bounds = new SMRect(Left, Top, 40.0f, 40.0f);

            // Indexes follow the constructor's order: waveform in, output, index, subarray.
            terminalsArray[0].Hotspot = TerminalHotspots.Input1;
            terminalsArray[1].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width);
            terminalsArray[2].Hotspot = TerminalHotspots.Input3;
            terminalsArray[3].Hotspot = TerminalHotspots.Input4;
        }

        /// <summary>
        /// Ignores both the terminal info and the helper; the dataflow node is created with a null
        /// argument.
        /// </summary>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            return WaveformReplaceArraySubsetNode.Create(null);
        }

        public NodeTerminal WaveformInTerminal
        {
            get { return _terminals[0]; }
        }

        public NodeTerminal WaveformOutTerminal
        {
            get { return _terminals[1]; }
        }

        public NodeTerminal IndexInTerminal
        {
            get { return _terminals[2]; }
        }

        public NodeTerminal ElementInTerminal
        {
            get { return _terminals[3]; }
        }

        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// A template hint switches the whole layout between icon and list view; a bounds hint on
        /// its own only moves the outputs back to the right edge.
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
                TerminalHotspots.ArrangeOutputsOnRight(this);
            }
        }

        protected override IDocumentation CreateDocumentation()
        {
            return ResourceBasedDocumentation.Retrieve(Host, this, ElementName);
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            const string typeName = nameof(WaveformReplaceArraySubset);

            // The input waveform terminal uses a shared resource key rather than one built from
            // this type's name.
            if (terminal.TerminalIdentifier == "waveform")
            {
                return ResourceBasedDocumentation.Retrieve(Host, this, "Waveform_waveform");
            }
            else
            {
                // Every other terminal gets a key built from the type name and its identifier, for
                // example WaveformReplaceArraySubset_index or
                // WaveformReplaceArraySubset_output_waveform.
                return ResourceBasedDocumentation.Retrieve(Host, this, typeName + "_" + terminal.TerminalIdentifier);
            }
        }
    }
}
