/*
 * Models a node that splits one input stream of doubles into a variable number of output streams,
 * each with its own sample count input. Terminal 0 is the input stream, and each vertical chunk
 * then adds an output terminal followed by a sample count terminal. Per-stream token counts live
 * in a sparse dictionary that is saved as a semicolon-separated string and used both for building
 * the DFIR node and for rate queries. The input stream's rate is the sum of all the output
 * streams' counts. Layout members place the chunks below a top margin of one terminal height, plus
 * a header in list view, and add a footer at the bottom in list view only.
 */
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using NationalInstruments;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// A DistributeStream node's input signature.
    /// </summary>
    public class DistributeStream : VerticalGrowNode, IViewVerticalGrowNode, IDspNodeDfirGenerator, IMultipleRateNode, ITerminalContextMenuNode, IAdornerOptions
    {
        private const int MinimumChunkCount = 2;
        private const int DefaultSampleCount = 1;
        private const string ElementName = "DistributeStream";
        private const string InputStreamTerminalId = "input stream";
        private const string OutputStreamTerminalId = "output stream";
        private const string SampleCountTerminalId = "sample count";

        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeReadOnlyVariableNodeTerminalsProperty<DistributeStream>(
                PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <summary>
        /// Vertical chunk count property
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<DistributeStream>(MinimumChunkCount);
        /// <summary>
        /// Holds only counts that differ from StaticTokenCount.DefaultValue, keyed by stream index;
        /// a missing key means the default count.
        /// </summary>
        private readonly Dictionary<int, int> _configuredTokenCounts = new Dictionary<int, int>();

        private const string TokenCountsPropertyName = "TokenCounts";
        /// <summary>
        /// Token count symbol.
        /// </summary>
        public static readonly PropertySymbol TokenCountsPropertySymbol = ExposeStaticProperty<DistributeStream>(TokenCountsPropertyName,
            obj => obj.TokenCounts,
            (obj, value) => obj.TokenCounts = (string) value,
            PropertySerializers.StringSerializer,
            string.Empty);


        public DistributeStream()
        {
            // add the input terminal
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, InputStreamTerminalId, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0u)));

            // Setting the chunk count builds the first two output and sample count pairs after the
            // input stream terminal, so the input stream keeps terminal index 0, which the index
            // checks elsewhere rely on. The height is then computed for that chunk count.
            this.SetVerticalChunkCount(MinimumChunkCount, GrowNodeResizeDirection.AtBottom);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Factory method to create a DistributeStream instance during load.
        /// </summary>
        /// <param name="elementCreateInfo">Create information.</param>
        /// <returns>New instance of the DistributeStream.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static DistributeStream Create(IElementCreateInfo elementCreateInfo)
        {
            var inst = new DistributeStream();
            // Init runs after the constructor has built the default terminals.
            inst.Init(elementCreateInfo);
            return inst;
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);

        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {            
            // Only sample count inputs get a default of 1; the input stream and every output fall
            // back to the base default.
            if (terminal.Direction == Direction.Output || terminal.Index == 0)
            {
                return base.GetDefaultValueForTerminal(terminal);
            }

            return DefaultSampleCount;
        }

        /// <inheritdoc/>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Computed for every terminal but only used for outputs and sample counts; for
            // terminal 0 it is (0-1)/2, which truncates to 0.
            int streamIndex = StreamIndexFromTerminalIndex(terminal.Index);
            if (terminal.Direction == Direction.Output)
            {
                return new DspNodeDocumentation(LocalizedStrings.DistributeStream_output_stream_Name + streamIndex);
            }
            else
            {
                // Sample count terminals reuse the InterleaveStream label with the stream index
                // appended.
                return terminal.Index == 0 ?
                    new DspNodeDocumentation(LocalizedStrings.DistributeStream_input_stream_Name):
                    new DspNodeDocumentation(LocalizedStrings.InterleaveStream_sample_count_name + streamIndex);
            }
        }

        private static int StreamIndexFromTerminalIndex(int terminalIndex)
        {
            // Each chunk contributes two terminals after the single fixed one, so terminal indices
            // 1 and 2 map to stream 0, and indices 3 and 4 give (3-1)/2 = 1 and (4-1)/2 = 1, that
            // is stream 1.
            return (terminalIndex - 1) / 2;
        }

        /// <summary>
        /// Serialized form of the token counts, one entry per chunk separated by ';'. With three
        /// chunks and only stream 1 set to 4, the getter yields "d;4;d", where d is
        /// StaticTokenCount.DefaultValue.
        /// </summary>
        private string TokenCounts
        {
            get
            {
                var stringBuilder = new StringBuilder();
                for (var index = 0; index < VerticalChunkCount; index++)
                {
                    if (index != 0)
                    {
                        stringBuilder.Append(";");
                    }
                    if (_configuredTokenCounts.ContainsKey(index))
                    {
                        stringBuilder.Append(_configuredTokenCounts[index].ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        stringBuilder.Append(StaticTokenCount.DefaultValue);
                    }
                }

                return stringBuilder.ToString();
            }
            set
            {
                var index = 0;
                // Entries are matched to streams by position, and only indices present in the
                // string are touched. A value equal to the default removes any stored entry, so
                // the dictionary stays sparse.
                foreach (var tokenCount in value.Split(';').Select(int.Parse).ToList())
                {
                    if (tokenCount != StaticTokenCount.DefaultValue)
                    {
                        _configuredTokenCounts[index] = tokenCount;
                    }
                    else if (_configuredTokenCounts.ContainsKey(index))
                    {
                        _configuredTokenCounts.Remove(index);
                    }
                    index++;
                }
            }
        }

        /// <inheritdoc />
        public override int FixedTerminalCount => 1;
        /// <inheritdoc />
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex) => 2;

        /// <inheritdoc />
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Returned in output, sample count order; StreamIndexFromTerminalIndex and the
            // (index-1)/2 arithmetic depend on this order.
            var outputTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, OutputStreamTerminalId, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0u));
            var sampleCountTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, SampleCountTerminalId, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0u));

            return new List<WireableTerminal> { outputTerminal, sampleCountTerminal };
        }

        /// <inheritdoc/>
        public override int MinimumVerticalChunkCount => MinimumChunkCount;

        /// <inheritdoc/>
        public float TopMargin => Template == ViewElementTemplate.Classic ? TerminalHeight : ListViewHeaderHeight + TerminalHeight;

        /// <inheritdoc/>
        public float BottomMargin => Template == ViewElementTemplate.Classic ? 0 : ListViewFooterHeight;

        /// <inheritdoc/>
        public float GetVerticalChunkHeight(int chunkIndex) => TerminalHeight;
        /// <inheritdoc/>
        public float OffsetForVerticalChunk(int chunkIndex) => TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        /// <inheritdoc/>
        public float NodeHeightForVerticalChunkCount(int chunkCount) => TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + BottomMargin;

        /// <inheritdoc/>
        public float TerminalHeight => Template == ViewElementTemplate.Classic ? TerminalHotspots.SmallTerminalSize : TerminalHotspots.LargeTerminalSize;

        /// <inheritdoc />
        public float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            if (terminal.Direction == Direction.Input)
            {
                // Compared by reference with the first input terminal, so every input other than
                // the input stream gets the sample count help suffix.
                return terminal != InputTerminals.ElementAt(0) ? ".samplecount" : ".inputstream";
            }
            return ".outputstream";
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal) =>
            SpecificKind + TerminalHelpIdentifier(terminal);

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change resizes the node and moves the input stream hotspot. List view
            // places it below the header height. The node height is then taken from the
            // distributed terminal arrangement.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Classic)
                {
                    Width = SharedConstants.NodeWidthNormal;
                    InputTerminals.First().Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0u);
                }
                else // ListView view
                {
                    Width = SharedConstants.ExpandedListViewNodeWidth;
                    InputTerminals.First().Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0u);
                }

                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Distributed);
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // One DFIR stream per vertical chunk. Each stream receives its configured count, not
            // the effective value that EffectiveTokenCountForStream derives.
            var dfirNode = DistributeStreamNode.Create(owningDiagram, (uint)VerticalChunkCount);

            for (var index = 0; index < VerticalChunkCount; index++)
            {
                dfirNode.SetStreamCount((uint)index, ConfiguredTokenCountForStream(index));
            }

            dfirNode.InitializeActorAttributes(this);
            return dfirNode;
        }

        private uint SumOutputTokenCounts()
        {
            uint tokenCountSum = 0;
            // ForEach supplies each output's position as the stream index. With effective counts 2
            // and 3, the input stream's count is 5.
            OutputTerminals.ForEach((terminal, streamIndex) => tokenCountSum += EffectiveTokenCountForStream(streamIndex));
            return tokenCountSum;
        }

        private uint EffectiveTokenCountForStream(int streamIndex)
        {
            var configuredTokenCount = ConfiguredTokenCountForStream(streamIndex);
            // The stream's sample count terminal sits at input position streamIndex + 1, because
            // input 0 is the input stream. The configured count is passed to ParameterPort along
            // with that terminal.
            return ParameterPort.GetUpstreamParameterDisplayValue(InputTerminals.ElementAt(streamIndex + 1) as NodeTerminal, configuredTokenCount);
        }

        private uint ConfiguredTokenCountForStream(int streamIndex)
        {
            if (!_configuredTokenCounts.ContainsKey(streamIndex))
            {
                return StaticTokenCount.DefaultValue;
            }
            // Stored as int by the TokenCounts setter and cast to uint here.
            return (uint)_configuredTokenCounts[streamIndex];
        }

        /// <inheritdoc />
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            if (nodeTerminal.Direction == Direction.Input)
            {
                // The input stream consumes the sum of all output streams' counts; sample count
                // inputs report the default count.
                return nodeTerminal.Index == 0 ? SumOutputTokenCounts() : StaticTokenCount.DefaultValue;
            }

            // An output's rate is the effective count of the stream its terminal index maps to.
            return EffectiveTokenCountForStream(StreamIndexFromTerminalIndex(nodeTerminal.Index));
        }

        /// <inheritdoc />
        public IEnumerable<ICommandEx> EnumerateTerminalContextMenuCommands(Terminal terminal)
        {
            return Enumerable.Empty<ICommandEx>();
        }

        /// <inheritdoc />
        public bool IsParameterTerminal(NodeTerminal terminal)
        {
            // Every input except the input stream is a parameter terminal.
            return terminal.Direction == Direction.Input && terminal != InputTerminals.ElementAt(0);
        }
    }
}
