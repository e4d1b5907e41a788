using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new: the base of the VI model's grow nodes (Build Array, Concatenate Strings, Bundle, property nodes,
    // ...): a grow node whose terminals are fixed terminals followed by chunks stacked one under another, added and
    // removed through VerticalGrowNodeExtensions; the chunk count is a transacted property that each node exposes
    // (persisted) with its own initial count; by default a chunk is one terminal row and the node is as high as its
    // chunks and margins.
    public abstract class VerticalGrowNode : GrowNode, IViewVerticalGrowNode
    {
        private int _verticalChunkCount;

        /// <summary>
        /// Exposes a node type's chunk count as a persisted property; setting it (e.g. when a file is read) adds or
        /// removes chunks at the bottom.
        /// </summary>
        /// <typeparam name="T">The node type.</typeparam>
        /// <param name="initialChunkCount">The chunk count of a new node (the property's default).</param>
        /// <param name="minimum">The fewest chunks the property sets (351's format-into-string names only this one).</param>
        /// <returns>The property.</returns>
        public static PropertySymbol ExposeVerticalChunkCountProperty<T>(int initialChunkCount = 1, int minimum = 1)
            where T : Element, IVerticalGrowNode
        {
            return ExposeStaticProperty<T>(
                nameof(VerticalChunkCount),
                node => node.VerticalChunkCount,
                (node, value) => node.SetVerticalChunkCount(Math.Max(minimum, (int)value), GrowNodeResizeDirection.Bottom),
                PropertySerializers.IntegerSerializer,
                Math.Max(minimum, initialChunkCount));
        }

        /// <summary>
        /// Exposes a node type's chunk count as a persisted property that only records the count (the node's
        /// terminals are read on their own).
        /// </summary>
        /// <typeparam name="T">The node type.</typeparam>
        /// <param name="initialChunkCount">The chunk count of a new node (the property's default).</param>
        /// <returns>The property.</returns>
        public static PropertySymbol ExposeVerticalChunkCountWithoutCreatingTerminalsProperty<T>(int initialChunkCount)
            where T : Element, IVerticalGrowNode
        {
            return ExposeStaticProperty<T>(
                nameof(VerticalChunkCount),
                node => node.VerticalChunkCount,
                (node, value) => node.VerticalChunkCount = (int)value,
                PropertySerializers.IntegerSerializer,
                initialChunkCount);
        }

        /// <summary>Adds a chunk to a grow node (its terminals, new identifiers and rows for the chunks after it).</summary>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">Where the chunk goes.</param>
        /// <returns>Whether it was added.</returns>
        public static bool InsertVerticalChunk(IVerticalGrowNode node, int chunkIndex)
        {
            return VerticalGrowNodeExtensions.InsertChunk(node, chunkIndex);
        }

        /// <summary>Adds a chunk to a grow node of a type named by the caller (<see cref="InsertVerticalChunk(IVerticalGrowNode, int)"/>;
        /// 351's array poser names its own type).</summary>
        /// <typeparam name="T">The type of the grow node.</typeparam>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">Where the chunk goes.</param>
        /// <returns>Whether it was added.</returns>
        public static bool InsertVerticalChunk<T>(T node, int chunkIndex)
            where T : IVerticalGrowNode
        {
            return InsertVerticalChunk((IVerticalGrowNode)node, chunkIndex);
        }

        /// <summary>Removes a chunk that is not wired from a grow node of a type named by the caller
        /// (<see cref="DeleteVerticalChunk(IVerticalGrowNode, int)"/>).</summary>
        /// <typeparam name="T">The type of the grow node.</typeparam>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>Whether it was removed.</returns>
        public static bool DeleteVerticalChunk<T>(T node, int chunkIndex)
            where T : IVerticalGrowNode
        {
            return DeleteVerticalChunk((IVerticalGrowNode)node, chunkIndex);
        }

        /// <summary>Sets the node's height to the height of its chunks with its margins (<see cref="VerticalGrowNodeExtensions.RecalculateNodeHeight"/>;
        /// 351's grow nodes call it unqualified).</summary>
        public void RecalculateNodeHeight()
        {
            VerticalGrowNodeExtensions.RecalculateNodeHeight(this);
        }

        /// <summary>Removes a chunk that is not wired from a grow node.</summary>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>Whether it was removed.</returns>
        public static bool DeleteVerticalChunk(IVerticalGrowNode node, int chunkIndex)
        {
            return VerticalGrowNodeExtensions.DeleteChunk(node, chunkIndex);
        }

        /// <inheritdoc />
        public int VerticalChunkCount
        {
            get
            {
                return _verticalChunkCount;
            }

            set
            {
                if (_verticalChunkCount != value)
                {
                    var oldValue = _verticalChunkCount;
                    _verticalChunkCount = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VerticalChunkCount), oldValue, value, (v, _) => _verticalChunkCount = v);
                }
            }
        }

        /// <inheritdoc />
        public virtual int FixedTerminalCount => 0;

        /// <inheritdoc />
        public virtual int MinimumVerticalChunkCount => 1;

        /// <inheritdoc />
        public virtual bool UsesFixedSizeVerticalChunks => true;

        /// <summary>Gets whether dragging a terminal moves its whole chunk rather than the terminal alone.</summary>
        public virtual bool ReorderChunksOnly => false;

        /// <inheritdoc />
        public virtual float TopMargin => 0;

        /// <inheritdoc />
        public virtual float BottomMargin => 0;

        /// <inheritdoc />
        public virtual float TerminalHeight => Template == ViewElementTemplate.ListView ? 15 : 10;

        /// <inheritdoc />
        public virtual float TerminalHotspotVerticalOffset => TerminalHeight / 2;

        /// <inheritdoc />
        public abstract IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex);

        /// <inheritdoc />
        public virtual int GetNumberOfTerminalsInVerticalChunk(int chunkIndex) => 1;

        /// <inheritdoc />
        public virtual string GetTerminalIdentifierForVerticalChunk(Terminal terminal, int chunkIndex, int newTerminalIndex)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunkIndex, newTerminalIndex);
        }

        /// <inheritdoc />
        public virtual float GetVerticalChunkHeight(int chunkIndex) => GetNumberOfTerminalsInVerticalChunk(chunkIndex) * TerminalHeight;

        /// <inheritdoc />
        public virtual float OffsetForVerticalChunk(int chunkIndex)
        {
            float offset = TopMargin;
            for (int chunk = 0; chunk < chunkIndex; chunk++)
            {
                offset += GetVerticalChunkHeight(chunk);
            }
            return offset;
        }

        /// <inheritdoc />
        public virtual float NodeHeightForVerticalChunkCount(int chunkCount) => OffsetForVerticalChunk(chunkCount) + BottomMargin;

        /// <inheritdoc />
        public virtual int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            return Math.Min(Math.Max(desiredChunkCount, MinimumVerticalChunkCount), VerticalGrowNodeExtensions.MaximumVerticalChunkCount);
        }

        /// <inheritdoc />
        public bool InsertVerticalChunk(int chunkIndex) => InsertVerticalChunk(this, chunkIndex);

        /// <inheritdoc />
        public bool DeleteVerticalChunk(int chunkIndex) => DeleteVerticalChunk(this, chunkIndex);

        /// <summary>
        /// Called when terminals were moved among the node's terminals: the chunks from the first one touched on take
        /// the identifiers and rows of their new places.
        /// </summary>
        /// <param name="reorderedTerminals">The terminals moved.</param>
        /// <param name="movedToIndex">Where they went among the node's terminals.</param>
        public virtual void OnTerminalsReordered(IEnumerable<WireableTerminal> reorderedTerminals, int movedToIndex)
        {
            var terminals = this.GetGrowNodeTerminals();
            var indices = reorderedTerminals.Select(t => terminals.IndexOf(t)).Where(i => i >= 0).Concat(new[] { movedToIndex });
            int firstChunk = Math.Max(0, this.GetVerticalChunkIndexFromTerminalIndex(Math.Max(FixedTerminalCount, indices.Min())));
            VerticalGrowNodeExtensions.UpdateChunks(this, firstChunk);
        }
    }
}
