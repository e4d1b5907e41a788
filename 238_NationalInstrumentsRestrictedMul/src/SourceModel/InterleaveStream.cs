using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Dfir = NationalInstruments.Dfir;
using DocumentModel = NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using SourceModel = NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// This node interleaves a number of stream values, in chunks of a defined number of samples. 
    /// This node is the exact inverse of tne de-interleave, so these two nodes can be used to
    /// construct simple inverse transforms. Unlike the De-interleave node, the interleave node
    /// has a variable number of chunks.  This allows the node to interleave streams that have
    /// differing number of samples in each chunks.
    /// </summary>
    public class InterleaveStream :
        VerticalGrowNode,
        IViewVerticalGrowNode,
        IDspNodeDfirGenerator,
        IMultipleRateNode,
        ITerminalContextMenuNode,
        IAdornerOptions
    {
        /// <summary>
        /// Default for every sample count input; GetDefaultValueForTerminal returns it for any
        /// input that is not a stream.
        /// </summary>
        private const int DefaultSampleCount = 1;
        /// <summary>
        /// An interleave needs at least two inputs. The constructor starts at this count and
        /// MinimumVerticalChunkCount reports it as the floor.
        /// </summary>
        private const int MinimumChunkCount = 2;

        /// <summary>
        /// ElementName and XmlNamespace feed both the Create parser attribute and XmlElementName,
        /// so changing either stops saved diagrams from being read back through Create.
        /// </summary>
        private const string ElementName = "InterleaveStream";
        private const string OutputStreamTerminalId = "output stream";
        private const string XmlNamespace = "http://www.vendor.example/LabVIEW.DspDiagram";

        /// <summary>
        /// Dictionary used to store configured token counts (configured using
        /// the block diagram ui or through a parameter)
        /// </summary>
        private readonly Dictionary<int, int> _configuredTokenCounts = new Dictionary<int, int>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public InterleaveStream()
        {
            // The output is added before any chunk exists, so it is the single fixed terminal
            // ahead of all chunk terminals. The odd/even index tests below depend on it coming
            // first.
            AddComponent(new NodeTerminal(
                Direction.Output,
                PFTypes.Double,
                OutputStreamTerminalId,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, 0)));

            // Chunk terminals must exist before the height is recalculated, because the height is
            // derived from the chunk count.
            this.SetVerticalChunkCount(MinimumChunkCount, GrowNodeResizeDirection.None);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// This method allows us to instantiate a specific element given
        /// creation information such as an Xml element and its parents.
        /// It is and error to call this method twice.
        /// </summary>
        /// <param name="elementCreateInfo">Construction information.</param>
        /// <returns>The newly constructed and initialized element.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespace)]
        public static InterleaveStream Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new InterleaveStream();
            element.Init(elementCreateInfo);
            return element;
        }

        #region Overrides of Element

        /// <summary>
        /// Build an Xml element for this node.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespace); }
        }

        /// <summary>
        /// Ensures that the sample count terminals have a default value of one sample
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The direction test must come first. IsStreamTerminal throws for output terminals,
            // and && keeps it from being reached.
            if (terminal.Direction != Direction.Output &&
                !IsStreamTerminal(terminal))
            {
                return DefaultSampleCount;
            }

            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// No context menu commands are provided for the terminals of this node.
        /// </summary>
        public IEnumerable<ICommandEx> EnumerateTerminalContextMenuCommands(Terminal terminal)
        {
            return Enumerable.Empty<ICommandEx>();
        }

        #endregion

        #region IViewDocumented Members

        /// <summary>
        /// Creates control documentation for the passed terminal.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override NationalInstruments.SourceModel.IDocumentation CreateDocumentationForTerminal(
            NationalInstruments.SourceModel.Terminal terminal)
        {
            // Checked before StreamIndexFromTerminal, which throws for output terminals.
            if (terminal.Direction == Direction.Output)
                return new DspNodeDocumentation(LocalizedStrings.InterleaveStream_output_stream_Name);
            // The stream and sample count terminals of one chunk share this index, so both labels
            // end in the same number.
            int index = StreamIndexFromTerminal(terminal);
            return new DspNodeDocumentation(string.Concat(
                IsStreamTerminal(terminal) ?
                    LocalizedStrings.InterleaveStream_input_stream_Name :
                    LocalizedStrings.InterleaveStream_sample_count_name,
                index));
        }
        #endregion

        /// <summary>
        /// Identifies if a terminal is an input stream terminal
        /// </summary>
        /// <returns>
        /// true if the terminal is an input stream terminal, false otherwise
        /// </returns>
        private static bool IsStreamTerminal(Terminal inputTerminal)
        {
            if (inputTerminal.Direction == Direction.Output)
                throw new InvalidOperationException(
                    "Output terminal is never a stream terminal");

            // With the output first and each chunk adding its stream and then its sample count,
            // streams fall on odd indices. Example: output 0, stream 1, count 2, stream 3, count
            // 4.
            return inputTerminal.Index % 2 == 1;
        }

        /// <summary>
        /// Gets the stream index from the terminal
        /// </summary>
        /// <returns>The stream index for the terminal</returns>
        private static int StreamIndexFromTerminal(Terminal inputTerminal)
        {
            if (inputTerminal.Direction == Direction.Output)
                throw new InvalidOperationException(
                    "Output terminal does not have a stream index");

            // Integer division maps both terminals of a chunk to one stream index. Indices 1 and 2
            // give 0; 3 and 4 give 1.
            return (inputTerminal.Index - 1) / 2;
        }

        /// <summary>
        /// Semicolon-separated sample counts, one per chunk in chunk order. This is the saved form
        /// of _configuredTokenCounts.
        /// </summary>
        private string TokenCounts
        {
            get
            {
                StringBuilder bldr = new StringBuilder();

                // Writes an entry for every chunk, including unconfigured ones. Example: three
                // chunks with only chunk 1 set to 4 give "d;4;d", where d is
                // StaticTokenCount.DefaultValue.
                for (int i = 0; i < VerticalChunkCount; i++)
                {
                    if (i != 0) bldr.Append(";");

                    if (_configuredTokenCounts.ContainsKey(i))
                    {
                        bldr.Append(_configuredTokenCounts[i].ToString(
                            CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        bldr.Append(StaticTokenCount.DefaultValue);
                    }
                }

                return bldr.ToString();
            }

            set
            {
                int index = 0;

                // ToList parses every entry before any is stored. A malformed entry therefore
                // throws FormatException and leaves the dictionary unchanged. Keys beyond the last
                // entry in value keep their old counts.
                foreach (int count in value.Split(';').Select(int.Parse).ToList())
                {
                    // Only non-default counts are kept, so the dictionary stays sparse and a
                    // missing key always means the default.
                    if (count != StaticTokenCount.DefaultValue)
                    {
                        _configuredTokenCounts[index] = count;
                    }
                    else
                    {
                        // if it's the default value, we need to get rid of what's
                        // in the embedded store
                        if (_configuredTokenCounts.ContainsKey(index))
                        {
                            _configuredTokenCounts.Remove(index);
                        }
                    }

                    index++;
                }
            }
        }

        #region VerticalGrowNodeOverrides

        /// <summary>
        /// There is one fixed terminals also, the output terminal.
        /// </summary>
        public override int FixedTerminalCount
        {
            // Only the output. This must match the single terminal added in the constructor.
            get { return 1; }
        }

        /// <summary>
        /// Each chunk has two terminals, one stream and one sample count
        /// </summary>
        /// <returns>2</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // A stream and its sample count. The *2 offsets in the terminal lookups and the
            // odd/even index test depend on this being 2.
            return 2;
        }

        /// <summary>
        /// Creates the terminals for the nth vertical chunk: the input stream
        /// terminal followed by its sample count terminal.
        /// </summary>
        /// <param name="chunkIndex">The index of the chunk that is defining the terminals</param>
        /// <returns>A sequence of the terminals that exist on this chunk</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // The stream terminal must come before its sample count terminal, as IsStreamTerminal
            // and the index lookups assume.
            return new List<WireableTerminal>
                {
                    new NodeTerminal(Direction.Input,
                                     PFTypes.Double,
                                     "input stream",
                                     TerminalHotspots.CreateInputTerminalHotspot(
                                        TerminalSize.Large,
                                        0)),

                    new NodeTerminal(Direction.Input,
                                     PFTypes.Int32,
                                     "sample count",
                                     TerminalHotspots.CreateInputTerminalHotspot(
                                        TerminalSize.Large,
                                        0))
                };
        }

        /// <summary>
        /// Minimum chunk count.
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            get { return MinimumChunkCount; }
        }

        /// <summary>
        /// Top margin of the terminal area.  This is non-classic list view specific
        /// length of the top of the node to the top of the first terminal.
        /// </summary>
        public float TopMargin
        {
            get
            {
                // In list view the first terminal sits below the header plus one terminal row.
                if (Template == ViewElementTemplate.ListView)
                    return ListViewHeaderHeight + TerminalHeight;
                return TerminalHeight;
            }
        }

        /// <summary>
        /// Bottom margin of the terminal area.  This is non-classic list view specific
        /// length of the bottom of the node to the bottom of the first terminal.
        /// </summary>
        public float BottomMargin
        {
            get
            {
                if (Template == ViewElementTemplate.ListView)
                    return ListViewFooterHeight;
                return 0;
            }
        }

        /// <summary>
        /// Get the height of the chunk at the specified index
        /// </summary>
        /// <param name="chunkIndex"></param>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Two terminal rows per chunk: 20 in classic view, 30 in list view.
            return TerminalHeight * 2;
        }

        /// <summary>
        /// Determines the offset of the start of the vertical chunk and all terminals therein in pixels from the top left of the Node.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        /// <returns>The offset in pixels from the top of the node.</returns>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunk 0 starts at TopMargin (10 in classic view), and each following chunk adds one
            // fixed chunk height.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Same layout as OffsetForVerticalChunk, plus the bottom margin, which is 0 outside
            // list view.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }
        #endregion

        /// <summary>
        /// All vertical chunks terminals are of the same height.
        /// </summary>
        public float TerminalHeight
        {
            get
            {
                return Template == ViewElementTemplate.ListView ? 15 : 10;
            }
        }

        /// <summary>
        /// Gets the offset between the y-coordinate of the upper bounding box of the parent element and the
        /// upper y-coordinate of the hotspot.  For more information about hotspots see
        /// <see cref="NationalInstruments.SourceModel.TerminalHotspots">the TerminalHotspots class</see>.
        /// </summary>
        /// <returns>The hotspot vertical offset.</returns>
        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Large); }
        }

        private static string TerminalHelpIdentifier(Terminal terminal)
        {
            // Direction is tested first because IsStreamTerminal throws for output terminals.
            if (terminal.Direction == Direction.Input)
            {
                return !IsStreamTerminal(terminal) ? ".samplecount" : ".inputstream";
            }
            return ".outputstream";
        }

        /// <summary>
        /// Gets the string representation of the element kind that is specific for the given <paramref name="terminal"/> of this element.
        /// This returns a more specific help topic identifier for this element and terminal.
        /// </summary>
        public override String TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        #region Overrides of VerticalGrowNode

        /// <summary>
        /// Ensures that this element implements at least the provided view template.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // Width is set before the output hotspot is rebuilt, because the hotspot is
                // created from Width. The hotspot must be in place before ArrangeTerminals
                // computes Height.
                if (Template == ViewElementTemplate.Classic)
                {
                    Width = 30f;
                    OutputTerminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, 0);
                }
                else
                {
                    Width = 150f;
                    OutputTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                }
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Centered);
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change keeps the width and output hotspot and only rearranges list
                // view outputs.
                ArrangeListViewOutputs();
            }
        }
        #endregion

        #region IDfirNodeGenerator Members

        /// <summary>
        /// Instantiates a DFIR 'InterleaveStream' node that is structurally identical to the
        /// element tree that owns this node.
        /// </summary>
        /// <param name="owningDiagram">The DFIR diagram that will contain the DFIR node generate here.</param>
        /// <returns> A DFIR Node whose Type is <see cref="NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.InterleaveStreamNode">
        /// NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.InterleaveStreamNode</see>.</returns>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // Chunk and stream counts come only from the configured values. Values reaching the
            // sample count terminals are not applied here.
            InterleaveStreamNode dfir = InterleaveStreamNode.Create(owningDiagram, (uint)VerticalChunkCount);

            for (int i = 0; i < VerticalChunkCount; i++)
            {
                // Streams that were never configured get StaticTokenCount.DefaultValue.
                dfir.SetStreamCount((uint)i, ConfiguredTokenCountForStream(i));
            }

            dfir.InitializeActorAttributes(this);
            return dfir;
        }

        /// <summary>
        /// Gets the token count for a stream index
        /// </summary>
        /// <param name="streamIndex"></param>
        /// <returns></returns>
        private uint EffectiveTokenCountForStream(int streamIndex)
        {
            uint configuredTokenCount = 
                ConfiguredTokenCountForStream(streamIndex);

            // Unlike CreateDfir, this passes the stream's sample count terminal to ParameterPort
            // along with the configured count.
            return ParameterPort.GetUpstreamParameterDisplayValue(
                ParameterTerminalForStreamIndex(streamIndex),
                configuredTokenCount);
        }

        /// <summary>
        /// Returns the configured token count for the given input stream index
        /// </summary>
        /// <param name="streamIndex">The stream index</param>
        /// <returns>The configured stream, or the default if none has been configured</returns>
        private uint ConfiguredTokenCountForStream(int streamIndex)
        {
            // A missing key means the stream was never set, or was set back to the default.
            if (!_configuredTokenCounts.ContainsKey(streamIndex))
                return StaticTokenCount.DefaultValue;

            return (uint)_configuredTokenCounts[streamIndex];
        }

        /// <summary>
        /// Returns the interleaved input parameter terminal for a given index
        /// </summary>
        /// <param name="streamIndex">The index of the of the parameter to return</param>
        /// <returns>The node terminal of the input</returns>
        public NodeTerminal ParameterTerminalForStreamIndex(int streamIndex)
        {
            // InputTerminals excludes the output, so stream i sits at 2i and its sample count at
            // 2i+1. Example: stream 2 has its count at position 5.
            return InputTerminals.ElementAt((streamIndex * 2) + 1) as NodeTerminal;
        }

        /// <summary>
        /// Returns the interleaved input stream terminal for a given index
        /// </summary>
        /// <param name="streamIndex">The index of the input stream to return</param>
        /// <returns>The node terminal of the input</returns>
        public NodeTerminal InputStreamTerminalForStreamIndex(int streamIndex)
        {
            // Stream 2 is at position 4; its sample count follows at 5.
            return InputTerminals.ElementAt((streamIndex * 2)) as NodeTerminal;
        }

        /// <summary>
        /// Sums all input stream token counts
        /// </summary>
        /// <returns></returns>
        private uint SumInputTokenCounts()
        {
            uint tokenCount = 0;

            for (int i = 0; i < VerticalChunkCount; i++)
            {
                // The output carries every input's tokens per firing. Example: effective counts 1,
                // 4 and 2 give 7.
                tokenCount += EffectiveTokenCountForStream(i);
            }

            return tokenCount;
        }

        /// <summary>
        /// The token count for a given terminal
        /// </summary>
        public uint TokenCountForTerminal(NationalInstruments.SourceModel.NodeTerminal nodeTerminal)
        {
            if (nodeTerminal.Direction == Direction.Output)
            {
                return SumInputTokenCounts();
            }

            if (IsStreamTerminal(nodeTerminal))
            {
                return EffectiveTokenCountForStream(StreamIndexFromTerminal(nodeTerminal));
            }

            // static default for the sample count inputs
            return StaticTokenCount.DefaultValue;
        }

        public bool IsParameterTerminal(NationalInstruments.SourceModel.NodeTerminal terminal)
        {
            // Every non-stream input is a sample count, and these are the parameter terminals.
            return terminal.Direction == Direction.Input && !IsStreamTerminal(terminal);
        }

        #endregion

        /// <summary>
        /// NodeTerminals <see cref="NationalInstruments.DynamicProperties.PropertySymbol"/>.
        /// The terminals are read-only through this property; they are always serialized in xml.
        /// </summary>
        public new static readonly PropertySymbol NodeTerminalsPropertySymbol =
            NationalInstruments.SourceModel.Node.ExposeReadOnlyVariableNodeTerminalsProperty<InterleaveStream>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <summary>
        /// Vertical Chunk Count <see cref="NationalInstruments.DynamicProperties.PropertySymbol"/>.
        /// Use <see cref="VerticalGrowNodeExtensions.SetVerticalChunkCount" /> to set the chunk count to the desired value.
        /// </summary>
        public new static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            VerticalGrowNode.ExposeVerticalChunkCountProperty<InterleaveStream>(2);

        /// <summary>
        /// TokenCounts <see cref="PropertySymbol"/>
        /// </summary>
        public static readonly PropertySymbol TokenCountsPropertySymbol =
            Element.ExposeStaticProperty<InterleaveStream>(
                TokenCountsPropertyName,
                obj => obj.TokenCounts,
                (obj, value) => { obj.TokenCounts = (string)value; },
                PropertySerializers.StringSerializer,
                string.Empty);

        /// <summary>
        /// TokenCounts is saved under this name; renaming it leaves counts in existing files
        /// unread.
        /// </summary>
        private const string TokenCountsPropertyName = "TokenCounts";

    }
}
