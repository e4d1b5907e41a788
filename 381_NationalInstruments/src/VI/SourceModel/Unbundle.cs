using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.Expression;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the GrowNode for Unbundle.
    /// </summary>
    public class Unbundle : VerticalGrowNode, IViewVerticalGrowNode
    {
        /// <summary>
        /// The input terminal is always at index 0. Element outputs follow from FixedTerminalCount
        /// onward, with one terminal per vertical chunk.
        /// </summary>
        private const string InputClusterTerminalIdentifier = "cluster";
        private const string ElementTerminalDescription = "element";

        /// <summary>
        /// The Symbol for the vertical chunk count property
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountProperty =
            ExposeStaticPropertyForLinkedContextPropagation<Unbundle>(
                "VerticalChunkCount",
                obj => obj.VerticalChunkCount,
                (obj, value) => obj.SetVerticalChunkCount((int)value, GrowNodeResizeDirection.ScaleFixedSizeChunks),
                PropertySerializers.IntegerSerializer);

        /// <summary>
        /// Initializes a new instance of the <see cref="Unbundle"/> class.
        /// </summary>
        public Unbundle()
        {
            // Initialize node terminals
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, InputClusterTerminalIdentifier, TerminalHotspots.Input1));

            // Initialize node size
            Width = 20;

            // The node starts with two element outputs. Its height is then recalculated from
            // NodeHeightForVerticalChunkCount so it matches the chunk count.
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.ScaleFixedSizeChunks);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Factory method that creates Unbundle instances.
        /// </summary>
        public static Unbundle Create(IElementCreateInfo elementCreateInfo)
        {
            Unbundle newUnbundle = new Unbundle();
            newUnbundle.Init(elementCreateInfo);
            return newUnbundle;
        }

        /// <summary>
        /// Gets the input cluster terminal.
        /// </summary>
        public Terminal GetInputClusterTerminal()
        {
            return Terminals.ElementAt(0);
        }

        /// <summary>
        /// Gets a terminal and throws an exception if the index is out of bounds.
        /// </summary>
        /// <param name="index">0-based index in the NodeTerminals.</param>
        public Terminal GetElementTerminal(int index)
        {
            // Valid indexes are 0 to VerticalChunkCount - 1. For example, with 3 chunks index 2
            // maps to terminal 1 + 2 = 3.
            Verifier.Verify(index, index >= 0 && index < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "index");
            return Terminals.ElementAt(FixedTerminalCount + index);
        }

        /// <summary>
        /// Gets the terminal name for a chunk index.
        /// </summary>
        public static string GetElementTerminalName(int chunk)
        {
            // The second argument is 0 because each chunk holds exactly one terminal.
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
        }

        /// <summary>
        /// Handles the visitor pattern for this element.
        /// </summary>
        /// <param name="visitor">An implementation of the <see cref="IElementVisitor"/> interface that provides handling specific to this element.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitUnbundle(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #region IViewVerticalGrowNode

        /// <inheritdoc/>
        public float TopMargin => 0;

        /// <inheritdoc/>
        public float BottomMargin => (Template == ViewElementTemplate.ListView) ? ListViewFooterHeight : 0;

        /// <inheritdoc/>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            return TerminalHeight;
        }

        /// <inheritdoc/>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // This assumes every chunk has the same height. For example, in the iconic template
            // chunk 2 starts at 0 + 2 * 10 = 20.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <inheritdoc/>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // For example, 2 chunks in the list view give 0 + 2 * 15 + ListViewFooterHeight.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        #endregion

        #region IViewElement

        /// <inheritdoc/>
        public float TerminalHeight => (Template == ViewElementTemplate.ListView) ? 15 : 10;

        /// <inheritdoc/>
        public float TerminalHotspotVerticalOffset => TerminalHotspots.SmallTerminalHotspotOffset;

        #endregion

        /// <inheritdoc/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            List<WireableTerminal> fixedTerminals = new List<WireableTerminal>();
            // Every chunk adds one output in the same zeroth right slot, so its position depends
            // only on the chunk offset.
            fixedTerminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, ElementTerminalDescription, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Thin, Width, ZeroeithRightTerminalHotspotOffset)));
            return fixedTerminals;
        }

        /// <inheritdoc/>
        public override int FixedTerminalCount => 1;

        /// <inheritdoc/>
        public override int MinimumVerticalChunkCount => 1;

        /// <inheritdoc/>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }
    }
}
