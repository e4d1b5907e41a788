/*
 * Models a node that extracts part of an analog waveform, taking the waveform plus Int32 index and
 * length inputs and producing a waveform named waveform_subset. Its four terminals are created
 * once in the constructor and kept in _terminals, whose positions drive the accessors, Components
 * and the 40 by 40 icon layout. Create, registered for the WaveformArraySubset element, constructs
 * the node and then calls Initialize; EnsureView redoes the layout on template or bounds hints,
 * and BuildDfirNode supplies the compiled node.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Dfir;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    ///<summary>
    /// Models the NI:WaveformArraySubset node
    /// </summary>
    [ExportOverloadInformation("NI:ArraySubset")]
    public class WaveformArraySubset : WaveformOperation
    {
        private const string ElementName = "WaveformArraySubset";
        /// <summary>
        /// Held in the order waveform, waveform_subset, index, length; the accessors and hotspots
        /// read fixed positions, so any reordering must be matched in both.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// ctor
        /// </summary>
        private WaveformArraySubset()
        {
            NodeTerminal input = new NodeTerminal(Direction.Input, SolvaNia.DoubleAnalogWaveform, "waveform");
            NodeTerminal output = new NodeTerminal(Direction.Output, SolvaNia.DoubleAnalogWaveform, "waveform_subset");
            NodeTerminal indexIn = new NodeTerminal(Direction.Input, SolvaNia.Int32, "index");
            NodeTerminal lengthIn = new NodeTerminal(Direction.Input, SolvaNia.Int32, "length");
            // The output sits second in the list, even though index and length are inputs that
            // follow it.
            _terminals = ReadOnlyList.Create(input, output, indexIn, lengthIn);
            SetIconViewGeometry();
        }

        /// <summary>
        /// Gets the Input terminal
        /// </summary>
        public NodeTerminal WaveformInTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the Output terminal
        /// </summary>
        public NodeTerminal WaveformOutTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the Index terminal
        /// </summary>
        public NodeTerminal IndexInTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <summary>
        /// Gets the Length terminal
        /// </summary>
        public NodeTerminal LengthTerminal
        {
            get
            {
                return _terminals[3];
            }
        }

        /// <summary>
        /// Gets the Parts of the element
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // Returns all four terminals, inputs and output alike, as the node's children.
                return _terminals;
            }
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
                // Root name given to the base class; unlike ElementName it carries no Waveform
                // prefix.
                return "ArraySubset";
            }
        }

        /// <summary>
        /// Create an element
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static WaveformArraySubset Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new WaveformArraySubset();
            ret.Initialize(elementCreateInfo);
            return ret;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint takes precedence over a bounds hint; with the icon template the
            // fixed geometry is restored, otherwise the list layout is built.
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
            // Sets a 40 by 40 box: the waveform input at (0, 5), the subset output on the right
            // edge at (40, 5), and the index and length inputs lower on the left edge at (0, 25)
            // and (0, 35).
            Bounds = new SMRect(Left, Top, 40f, 40f);
            Terminal[] array = _terminals.OfType<NodeTerminal>().ToArray<NodeTerminal>();
            array[0].Hotspot = new SMPoint(0f, 5f);
            array[1].Hotspot = new SMPoint(40f, 5f);
            array[2].Hotspot = new SMPoint(0f, 25f);
            array[3].Hotspot = new SMPoint(0f, 35f);
        }

        /// <summary>
        /// Builds Dfir node for waveform array subset.
        /// </summary>
        /// <param name="terminalInfo">Mapping from terminals to their terminal info</param>
        /// <param name="helper">Helper object for Dfir node builder</param>>
        /// <returns>Dfir node for the WFArraySubset primitive</returns>
        public override NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Produces the compiler-side node through WaveformArraySubsetNode.Create with a null
            // argument.
            return WaveformArraySubsetNode.Create(null);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Only the waveform input uses the shared resource; every other identifier, including
            // the output, is looked up under the WaveformArraySubset_ prefix, so index maps to
            // WaveformArraySubset_index.
            if (terminal.TerminalIdentifier == "waveform")
            {
                return ResourceBasedDocumentation.Retrieve(Host, this, "Waveform_waveform");
            }

            return ResourceBasedDocumentation.Retrieve(Host, this, "WaveformArraySubset_" + terminal.TerminalIdentifier);
        }
    }
}
