/*
 * Models a node with four fixed inputs (format string, input string, initial scan location, error
 * in) and three fixed outputs (remaining string, offset past scan, error out), followed by a
 * growable list of paired double default-value inputs and double outputs. The constructor adds the
 * seven fixed terminals in a set order, and every terminal accessor and the documentation index
 * math depend on that order. The vertical-grow overrides size each added chunk and compute node
 * height from the current template. EnsureView repositions the fixed terminal hotspots when the
 * template switches between free and list view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a ScanFromString Node.
    /// </summary>
    public class ScanFromString: VerticalGrowNode, IViewVerticalGrowNode
    {
        /// <summary>
        /// Count of fixed inputs that come first in NodeTerminals; DefaultValueTerminals skips this
        /// many inputs, and TopMargin reserves this many terminal rows above the growable chunks.
        /// </summary>
        private const int FixedInputTerminalCount = 4;
        /// <summary>
        /// Count of fixed outputs; ValueOutTerminals skips this many outputs, and together with the
        /// input count it gives FixedTerminalCount of 7.
        /// </summary>
        private const int FixedOutputTerminalCount = 3;
        private const string ElementName = "ScanFromString";

        /// <summary>
        /// Identifiers passed to the fixed NodeTerminal constructors; each terminal keeps its
        /// identifier even when its hotspot moves.
        /// </summary>
        private static readonly string _stringInTerminalIdentifier = "inputString";
        private static readonly string _formatStringTerminalIdentifier = "formatString";
        private static readonly string _initialScanLocationTerminalIdentifier = "startLoc";
        private static readonly string _errorInTerminalIdentifier = "errIn";

        private static readonly string _remainingStringTerminalIdentifier = "outString";
        private static readonly string _offsetPastScanTerminalIdentifier = "offsetPastScan";
        private static readonly string _errorOutTerminalIdentifier = "errOut";

        /// <summary>
        /// Passed in the identifier position for every growable input, so all default-value inputs
        /// share this one string.
        /// </summary>
        private static readonly string _defaultTerminalDescription = "default (0 dbl)";
        private static readonly string _outputTerminalDescription = "output";

        /// <summary>
        /// Gets the vertical chunk count property symbol.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<ScanFromString>(1);

        /// <summary>
        /// Gets the node terminals property symbol.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<ScanFromString>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Registers this method as the factory the XML parser calls for elements with this name in
        /// the parsable VI namespace.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ScanFromString Create(IElementCreateInfo elementCreateInfo)
        {
            // The protected constructor builds the fixed terminals and the first chunk before
            // Initialize applies the create info.
            var element = new ScanFromString();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// The AddComponent order sets the NodeTerminals positions 0 to 6 that the accessor
        /// properties and EnsureView read by index, so reordering these calls changes which
        /// terminal each accessor returns.
        /// </summary>
        protected ScanFromString()
        {
            // Width is set first because the output hotspots below are placed at the right edge
            // using Width.
            Width = 40;
            // Format string sits on the top edge, and the other inputs sit on the left at rows 0,
            // 2 and 3.
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.String, _formatStringTerminalIdentifier, TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 2)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.String, _stringInTerminalIdentifier,   TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.UInt32, _initialScanLocationTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2)));
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.Error, _errorInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.String, _remainingStringTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.UInt32, _offsetPastScanTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Error, _errorOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3)));

            // The string input is marked read-only, and the other three fixed inputs use normal
            // usage.
            StringInTerminal.Usage = TerminalUsage.ReadOnly;
            FormatStringTerminal.Usage = TerminalUsage.Normal;
            OffsetInTerminal.Usage = TerminalUsage.Normal;
            ErrorInTerminal.Usage = TerminalUsage.Normal;
            // Starts the node with one growable chunk, which is the minimum, and then sizes the
            // node height to match.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Shrink);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Gets the string to scan from terminal.
        /// </summary>
        public NodeTerminal StringInTerminal => NodeTerminals.ElementAt(1);

        /// <summary>
        /// Gets the remaining string terminal.
        /// </summary>
        public NodeTerminal RemainingStringTerminal => NodeTerminals.ElementAt(FixedInputTerminalCount);

        /// <summary>
        /// Gets the initial scan location terminal.
        /// </summary>
        public NodeTerminal OffsetInTerminal => NodeTerminals.ElementAt(2);

        /// <summary>
        /// Gets the offset for scanning past terminal.
        /// </summary>
        public NodeTerminal OffsetOutTerminal => NodeTerminals.ElementAt(5);

        /// <summary>
        /// Gets the format setting terminal.
        /// </summary>
        public NodeTerminal FormatStringTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => NodeTerminals.ElementAt(FixedInputTerminalCount - 1);

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => NodeTerminals.ElementAt(FixedOutputTerminalCount + FixedInputTerminalCount - 1);

        /// <summary>
        /// Gets the default value terminals.
        /// </summary>
        public IEnumerable<NodeTerminal> DefaultValueTerminals => InputTerminals.Skip(FixedInputTerminalCount).Cast<NodeTerminal>();

        /// <summary>
        /// Gets the value out terminals.
        /// </summary>
        public IEnumerable<NodeTerminal> ValueOutTerminals => OutputTerminals.Skip(FixedOutputTerminalCount).Cast<NodeTerminal>();

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Only terminals owned by this node can be documented; any other terminal throws.
            var terminalOwner = terminal.Owner;
            if (terminalOwner != this)
            {
                throw new InvalidOperationException();
            }

            string resourceIdentifier;
            // Stays -1 for fixed terminals; only growable terminals get a one-based number for the
            // formatted resource name.
            var index = -1;

            if (terminal == StringInTerminal)
            {
                resourceIdentifier = "input string";
            }
            else if (terminal == FormatStringTerminal)
            {
                resourceIdentifier = "format string";
            }
            else if (terminal == OffsetInTerminal)
            {
                resourceIdentifier = "initial scan location";
            }
            else if (terminal == ErrorInTerminal)
            {
                resourceIdentifier = "error in";
            }
            else if (terminal == RemainingStringTerminal)
            {
                resourceIdentifier = "remaining string";
            }
            else if (terminal == OffsetOutTerminal)
            {
                resourceIdentifier = "offset past scan";
            }
            else if (terminal == ErrorOutTerminal)
            {
                resourceIdentifier = "error out";
            }
            else
            {
                // The input and output terminals alternate back and forth
                var terminalIndex = Components.IndexOf(terminal) - FixedTerminalCount;
                index = 1 + (terminalIndex / 2);

                if (terminal.Direction == Direction.Input)
                {
                    resourceIdentifier = "default value {0}";
                }
                else
                {
                    resourceIdentifier = "output {0}";
                }
            }

            // The resource name and index go to a shared lookup; the "{0}" placeholder in the
            // growable names is presumably filled from the index.
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceIdentifier, index);
        }

        /// <summary>
        /// Maps a terminal to a dot-prefixed suffix. Unlike CreateDocumentationForTerminal, it
        /// gives every growable input the same "default value" suffix and every growable output the
        /// same "output" suffix, without numbering them.
        /// </summary>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string resourceIdentifier;

            if (terminal == StringInTerminal)
            {
                resourceIdentifier = "input string";
            }
            else if (terminal == FormatStringTerminal)
            {
                resourceIdentifier = "format string";
            }
            else if (terminal == OffsetInTerminal)
            {
                resourceIdentifier = "initial scan location";
            }
            else if (terminal == ErrorInTerminal)
            {
                resourceIdentifier = "error in";
            }
            else if (terminal == RemainingStringTerminal)
            {
                resourceIdentifier = "remaining string";
            }
            else if (terminal == OffsetOutTerminal)
            {
                resourceIdentifier = "offset past scan";
            }
            else if (terminal == ErrorOutTerminal)
            {
                resourceIdentifier = "error out";
            }
            else
            {
                // The input and output terminals alternate back and forth
                if (terminal.Direction == Direction.Input)
                {
                    resourceIdentifier = "default value";
                }
                else
                {
                    resourceIdentifier = "output";
                }
            }

            return "." + resourceIdentifier;
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Gives a per-terminal kind such as SpecificKind followed by ".error in".
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint rebuilds the fixed hotspots for the new template and recomputes
            // Height. A bounds hint only rearranges the list view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Free)
                {
                    // For free nodes, grow vertically on the right side
                    Width = 40;
                    // Restores the same layout the constructor builds: format string on top, the
                    // other inputs on the left, and outputs on the right edge.
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 2);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3);
                    // These output hotspots use the Width just set, so the width assignment must
                    // come first.
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2);
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3);
                }
                else
                {
                    // For list view nodes, grow horizontally
                    Width = 150;
                    // In list view the input rows are ordered format string (0), initial scan
                    // location (1), error in (2), input string (3), which differs from the
                    // terminal order.
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 3);
                    NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 2);
                    NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                    NodeTerminals.ElementAt(5).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 1);
                    NodeTerminals.ElementAt(6).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 2);
                }

                // Height is whatever the terminal arrangement returns, plus the list view footer
                // when one applies.
                Height = TerminalHotspots.ArrangeTerminals(this) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Dispatches to the ScanFromString-specific visit when the visitor supports it;
            // otherwise the base visit handles the node.
            if (visitor is IVirtualInstrumentVisitor ivisitor)
            {
                ivisitor.VisitScanFromString(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override float TopMargin
        {
            get
            {
                // Reserves one terminal row per fixed input above the first chunk. In free view
                // that is 4 × 10 = 40; in list view the header height is added to 4 × 15 = 60.
                if (Template != ViewElementTemplate.List)
                {
                    return FixedInputTerminalCount * TerminalHeight;
                }

                return ListViewHeaderHeight + (FixedInputTerminalCount * TerminalHeight);
            }
        }

        /// <inheritdoc />
        public override float BottomMargin
        {
            get
            {
                // Only list view has a footer; free nodes end right after the last chunk.
                if (Template != ViewElementTemplate.List)
                {
                    return 0;
                }

                return ListViewFooterHeight;
            }
        }

        /// <inheritdoc />
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            // Every chunk is one terminal row high, whatever its index.
            return TerminalHeight;
        }

        /// <inheritdoc />
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunks stack below the fixed rows, each offset by a fixed chunk height from the
            // previous one.
            return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <inheritdoc />
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Total height is the top margin, plus the chunks, plus the bottom margin. In free
            // view with two chunks that is 40 + 2 × chunk height + 0.
            return TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + BottomMargin;
        }

        /// <inheritdoc />
        public override float TerminalHeight => Template == ViewElementTemplate.List ? 15 : 10;

        /// <inheritdoc />
        public override float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);

        /// <inheritdoc />
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each chunk adds a double input followed by a double output. The count of two must
            // match GetNumberOfTerminalsInVerticalChunk, and the input-then-output order is what
            // the pair math in CreateDocumentationForTerminal expects.
            return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input, SolvaNia.Double, _defaultTerminalDescription, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0)),
                new NodeTerminal(Direction.Output, SolvaNia.Double, _outputTerminalDescription, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0))
            };
        }

        /// <inheritdoc />
        public override int FixedTerminalCount => FixedInputTerminalCount + FixedOutputTerminalCount;

        /// <inheritdoc />
        public override int MinimumVerticalChunkCount => 1;

        /// <inheritdoc />
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Always one input and one output per chunk, matching CreateTerminalsForVerticalChunk.
            return 2;
        }
    }
}
