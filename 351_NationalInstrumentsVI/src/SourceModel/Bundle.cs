using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Bundle primitive.
    /// </summary>
    public class Bundle : VerticalGrowNode, IViewVerticalGrowNode, IViewElement, IVerticalGrowNode, IGrowNode
    {
        /// <summary>
        /// Create a new Bundle instance.
        /// </summary>
        public Bundle()
        {
            // Set before the terminals are built because the output hotspot is placed from Width;
            // changing Width later leaves that hotspot where it was.
            this.Width = 30;

            // The input cluster must be added first and the output cluster second: the getters
            // read them back at indices 0 and 1, and FixedTerminalCount counts these two.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, InputClusterTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Compact)));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, OutputClusterTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Compact, Width)));

            // Ensure that we have one vertical chunk.
            this.SetVerticalChunkCount(1);
            // Height follows the chunk count, so it has to be recalculated after the count is set.
            // With one chunk and the default template it is 10 + 1 * chunk height + 0.
            this.RecalculateNodeHeight();
        }

        #region Static Factory

        /// <summary>
        /// Creates a new <see cref="Node"/> of the specified type.
        /// </summary>
        /// <param name="elementCreateInfo">Information such as its <see cref="Element.Name"/> which allows the <see cref="Node.Symbol"/> and/or text to be customized.</param>
        /// <returns>The new <see cref="Node"/>.</returns>
        public new static Bundle Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after construction so that the create info can customize a node that
            // already has its terminals and chunk.
            var element = new Bundle();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion

        #region DPL properties

        /// <summary>
        /// Gets the input cluster <see cref="Terminal" /> on LHS.
        /// </summary>
        public Terminal GetInputClusterTerminal()
        {
            // Depends on the input cluster being the first terminal added.
            return Terminals.ElementAt(0);
        }

        /// <summary>
        /// Gets the output cluster <see cref="Terminal" /> on RHS.
        /// </summary>
        public Terminal GetOutputClusterTerminal()
        {
            // Depends on the output cluster being the second terminal added.
            return Terminals.ElementAt(1);
        }

        /// <summary>
        /// Gets the element terminal at a specified vertical offset.
        /// </summary>
        /// <param name="chunkNumber">The number of the chunk for the element terminal.</param>
        /// <returns>The element <see cref="Terminal"/>.</returns>
        /// <remarks>There is only one terminal per vertical chunk.</remarks>
        public Terminal GetElementTerminal(int chunkNumber)
        {
            // Rejects negative indexes and indexes at or past VerticalChunkCount before any
            // terminal is read.
            Verifier.Verify(chunkNumber, chunkNumber >= 0 && chunkNumber < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunkNumber");
            // Element terminals follow the two fixed ones, so chunk 0 maps to terminal 2 and chunk
            // 3 maps to terminal 5.
            return Terminals.ElementAt(FixedTerminalCount + chunkNumber);
        }

        /// <summary>
        /// Gets the element terminal name for the given chunk.
        /// </summary>
        /// <param name="chunk">The chunk number.</param>
        /// <returns>The name of the element terminal.</returns>
        public static string GetElementTerminalName(int chunk)
        {
            // The second argument is 0 because each chunk has only one terminal, so its slot is
            // always the first.
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
        }
        #endregion

        /// <summary>
        /// Accepts a visitor and calls the correct 
        /// visit method based on the type of the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <remarks>
        /// Implementing classes need to implement this as a calling method 
        /// that calls the proper visit depending on the type of visitor.
        /// Ex. return visitor.Visit(this);
        /// </remarks>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Other visitor types get only the base behaviour. For this visitor, BaseCalling
            // decides whether the base visit runs before VisitBundle, after it, or not at all.
            if (visitor is IVirtualInstrumentVisitor rcxVisitor)
            {
                if (rcxVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                rcxVisitor.VisitBundle(this);

                if (rcxVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #region VerticalGrowNode

        /// <summary>
        /// The number of fixed terminals: input cluster, output cluster.
        /// </summary>
        public override int FixedTerminalCount => 2;

        /// <summary>
        /// Minimum number of chunks.
        /// </summary>
        public override int MinimumVerticalChunkCount => 1;

        /// <summary>
        /// Creates the terminals for the given vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">Index of the chunk.</param>
        /// <returns>The single element terminal.</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
           // Each chunk adds one input element terminal, which matches
           // GetNumberOfTerminalsInVerticalChunk returning 1.
           return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input, PFTypes.Int32, ElementTerminalDescription, TerminalHotspots.Input1)
            };

        }

        #endregion

        #region IViewVerticalGrowNode

        /// <summary>
        /// Top margin height.
        /// </summary>
        public float TopMargin => 10;

        /// <summary>
        /// Bottom margin height.
        /// </summary>
        public float BottomMargin => Template == ViewElementTemplate.ListView ?
            ListViewFooterHeight : 0;

        /// <summary>
        /// Gets the vertical chunk height.
        /// </summary>
        /// <param name="chunkIndex"></param>
        /// <returns>Returns the height of the chunks at the given position.</returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            return TerminalHeight;
        }

        /// <summary>
        /// Gets the vertical offset of the chunk at the given chunk position.
        /// </summary>
        /// <param name="chunkIndex"></param>
        /// <returns>The offset from the top of the node to the top of the chunk in question.</returns>
        public float OffsetForVerticalChunk(int chunkIndex = 0)
        {
            // For example, chunk 2 with a chunk height of 10 sits at 10 + 2 * 10 = 30 from the
            // top.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <summary>
        /// Calculates the height of the node given the number of chunks desired.
        /// </summary>
        /// <param name="chunkCount"></param>
        /// <returns>The height of the node.</returns>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // For example, 3 chunks in the shorthand template give 10 + 3 * 15 +
            // ListViewFooterHeight.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <summary>
        /// Height for each vertical chunk.
        /// </summary>
        public float TerminalHeight => Template == ViewElementTemplate.ListView ? 15 : 10;

        /// <summary>
        /// Hotspot vertical offset.
        /// </summary>
        public float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Compact);

        #endregion

        #region IVerticalGrowNode

        /// <summary>
        /// Gets the number of terminals in the given vertical chunk.
        /// </summary>
        /// <param name="chunkIndex"></param>
        /// <returns>The number of terminals in the given vertical chunk.</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // This has to stay in step with CreateTerminalsForVerticalChunk, which builds exactly
            // one terminal.
            return 1;
        }

        #endregion

        #region Declarative Dynamic Properties

        /// <summary>
        /// A property to expose the Node's <see cref="VerticalGrowNode.VerticalChunkCount"/> property for linked context propagation.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountProperty =
            ExposeStaticPropertyForLinkedContextPropagation<Bundle>(
                nameof(VerticalChunkCount),
                (obj) => obj.VerticalChunkCount,
                (obj, value) => obj.SetVerticalChunkCount((int)value),
                PropertySerializers.IntegerSerializer,
                null);
        #endregion

        /// <summary>
        /// The cluster identifiers name the two fixed terminals, and the element description labels
        /// every chunk terminal.
        /// </summary>
        private const string InputClusterTerminalIdentifier = "inCluster";
        private const string OutputClusterTerminalIdentifier = "outCluster";
        private const string InputClusterTerminalDesc = "cluster";
        private const string OutputClusterTerminalDesc = "output cluster";
        private const string ElementTerminalDescription = "element";
    }
}
