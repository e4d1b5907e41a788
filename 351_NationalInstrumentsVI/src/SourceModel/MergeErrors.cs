/*
 * Models a primitive that takes a growable list of error inputs and produces one error output. The
 * output terminal is added first and is the single fixed terminal. Each vertical chunk holds
 * exactly one "error in" input, so the input count equals the chunk count. Chunk offsets and the
 * total node height come from the template-dependent margins and terminal height, so icon and list
 * views size differently. A feature toggle controls whether the node can shrink to one input, and
 * it also controls the default icon width.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Primitive element to merge errors.
    /// </summary>
    public sealed class MergeErrors : VerticalGrowNode, IViewVerticalGrowNode
    {

        private const string ElementName = "MergeErrors";
        /// <summary>
        /// Every input uses this one identifier, so inputs are told apart only by position. It also
        /// forms the input part of the documentation key.
        /// </summary>
        private const string ErrorInTerminalBaseIdentifier = "error in";
        private const string ErrorOutTerminalIdentifier = "error out";

        /// <summary>
        /// Gets the XML element name for this element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Does the following:
        /// 1. Creates a SourceModel for the MergeErrors primitive.
        /// 2. Initializes the MergeErrors primitive as a <see cref="VerticalGrowNode" />.
        /// </summary>
        /// <param name="elementCreateInfo">Persistence object to initialize from.</param>
        /// <returns>
        /// New MergeErrors.
        /// </returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static MergeErrors Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new MergeErrors();
            node.Initialize(elementCreateInfo);
            return node;
        }

        private MergeErrors()
        {
            // Bounds must be set first because the output hotspot below is computed from Width.
            SetDefaultWidthAndHeight();

            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.Error, ErrorOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Full, Width)));
            // Creates two chunks by default.
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.ShrinkFromBottom);
            // The height is recomputed once the chunks exist; with two chunks the node has one
            // output and two inputs.
            this.RecalculateNodeHeight();

        }

        #region Helpers

        /// <summary>
        /// The output is added before any chunk, so it is always first; FixedTerminalCount of 1
        /// matches this.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return NodeTerminals.First(); }
        }

        public IEnumerable<NodeTerminal> ErrorInTerminals
        { 
            // Skipping the first entry leaves only the chunk inputs, in chunk order.
            get { return NodeTerminals.Skip(1); }
        }

        public NodeTerminal FirstErrorInTerminal
        {
            get { return NodeTerminals.ElementAt(1); }
        }

        public int NumberOfInputs
        {
            // Counts every terminal except the output: two chunks give three terminals and a
            // result of 2.
            get { return Terminals.Count() - 1; }
        }
        #endregion

        #region IViewElement Members

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // All inputs share one documentation key, built as the resource base name, an
            // underscore, then "error in". The output uses "error out" instead.
            string keyStart = ResourceBasedDocumentation.GetResourceBaseName(this) + "_";
            // The resource names are different for the input for historical reasons.
            if (terminal.Direction == Direction.Input)
            {
                keyStart += ErrorInTerminalBaseIdentifier;
            }
            else
            {
                keyStart += ErrorOutTerminalIdentifier;
            }

            return ResourceBasedDocumentation.RetrieveForTerminal(Host, this, keyStart);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Every non-input terminal maps to the output suffix, and all inputs share one suffix
            // whatever their chunk.
            if (terminal.Direction != Direction.Input)
            {
                return ".error out";
            }
            else
            {
                return ".error in";
            }
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                // The icon branch restores the toggle-dependent default size before placing the
                // output hotspot, because the hotspot depends on Width.
                if (Template == ViewElementTemplate.Icon)
                {
                    SetDefaultWidthAndHeight();
                    Terminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Full, Width);
                }
                else
                {
                    // List view uses a fixed width of 150 and places the output hotspot on the
                    // header line.
                    Width = 150;
                    NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                }

                // This runs for both templates after the width and output hotspot are set.
                // BottomMargin is 0 in icon view, so only list view adds the footer height.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Even) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor visitable = visitor as IVirtualInstrumentVisitor;
            if (visitable != null)
            {
                visitable.VisitMergeErrors(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region IListViewElement Members

        /// <inheritdoc />
        public override float TopMargin
        {
            get
            {
                // Only list view reserves header space above the chunks; icon view starts them at
                // the top edge.
                if (Template == ViewElementTemplate.ListView)
                {
                    return ListViewHeaderHeight;
                }

                return 0;
            }
        }

        /// <inheritdoc />
        public override float BottomMargin
        {
            get
            {
                if (Template == ViewElementTemplate.ListView)
                {
                    return ListViewFooterHeight;
                }

                return 0;
            }
        }

        #endregion IListViewElement Members

        #region IVerticalGrowNode Members

        // <inheritdoc/>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            // Every chunk has the same height, whatever chunkIndex is passed.
            return TerminalHeight;
        }

        // <inheritdoc/>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunk n starts n fixed chunk heights below the top margin. For example, with a chunk
            // height of 10 in icon view, chunk 2 starts at 20.
            return TopMargin + (chunkIndex * VerticalGrowNodeExtensions.GetFixedSizeVerticalChunkHeight(this));
        }

        // <inheritdoc/>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // For example, in icon view with no margins and a chunk height of 10, three chunks
            // give a height of 30.
            return TopMargin + (chunkCount * VerticalGrowNodeExtensions.GetFixedSizeVerticalChunkHeight(this)) + BottomMargin;
        }

        public override float TerminalHeight
        {
            // List view rows are 15 tall and icon rows are 10, which changes both chunk offsets
            // and the node height.
            get { return Template == ViewElementTemplate.ListView ? 15 : 10; }
        }

        public override float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.SmallTerminalHotspotOffset;
            }
        }
        #endregion IVerticalGrowNode Members

        #region IVerticalChunkNode Members

        // <inheritdoc/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            
            // Each new chunk gets one error input with the shared identifier and a hotspot 5 down
            // its left edge. This matches GetNumberOfTerminalsInVerticalChunk returning 1.
            return new List<WireableTerminal>() { new NodeTerminal(Direction.Input, SolvaNia.Error, ErrorInTerminalBaseIdentifier, new SMPoint(0, 5)) };

        }

        #endregion IVerticalChunkNode Members

        #region IHasMorePlacesNode Members

        // <inheritdoc/>
        public override int FixedTerminalCount
        {
            // Only the output is fixed; every other terminal belongs to a chunk.
            get { return 1; }
        }

        #endregion IHasMorePlacesNode Members

        #region IVerticalGrowNode Members

        /// <inheritdoc />
        public override int MinimumVerticalChunkCount
        {
            // With the toggle on, the node can shrink to a single input; otherwise at least two
            // inputs remain.
            get { return NationalInstruments.Restricted.FeatureToggles.VIFeatureToggles.IsVerticalGrowNodeCollapsibleToSingleInputEnabled ? 1 : 2; }
        }

        #endregion

        #region IVerticalChunkNode Members

        // <inheritdoc/>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }

        #endregion IVerticalChunkNode Members

        private void SetDefaultWidthAndHeight()
        {
            // With the toggle on, the icon is 40 wide instead of 30; the height stays 30 either
            // way.
            if (NationalInstruments.Restricted.FeatureToggles.VIFeatureToggles.IsVerticalGrowNodeCollapsibleToSingleInputEnabled)
            {
                Bounds = new SMRect(Left, Top, 40, 30);
            }
            else
            {
                Bounds = new SMRect(Left, Top, 30, 30);
            }
        }

        /// <summary>
        /// Singleton object used to determine the PropertySymbol representing the vertical chunk count of this MergeErrors primitive.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<MergeErrors>(2);

        /// <summary>
        /// Singleton object used to determine the PropertySymbol representing the terminals exposed by MergeErrors.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<MergeErrors>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

    }
}
