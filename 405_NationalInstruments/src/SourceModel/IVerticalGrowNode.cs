using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new: a grow node whose chunks stand one under another (the members the VI model's grow nodes and
    // posers implement); VerticalGrowNodeExtensions adds, removes and lays out its chunks.
    public interface IVerticalGrowNode : IGrowNode
    {
        /// <summary>Gets or sets the number of chunks (the terminals are not changed: see SetVerticalChunkCount).</summary>
        int VerticalChunkCount { get; set; }

        /// <summary>Gets the fewest chunks the node keeps.</summary>
        int MinimumVerticalChunkCount { get; }

        /// <summary>Gets the number of terminals of a chunk.</summary>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>The number of its terminals.</returns>
        int GetNumberOfTerminalsInVerticalChunk(int chunkIndex);

        /// <summary>Creates the terminals of a new chunk (not yet added to the node).</summary>
        /// <param name="chunkIndex">Where the chunk goes.</param>
        /// <returns>The terminals.</returns>
        IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex);

        /// <summary>Adds a chunk.</summary>
        /// <param name="chunkIndex">Where the chunk goes.</param>
        /// <returns>Whether it was added.</returns>
        bool InsertVerticalChunk(int chunkIndex);

        /// <summary>Removes a chunk.</summary>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>Whether it was removed.</returns>
        bool DeleteVerticalChunk(int chunkIndex);

        /// <summary>Called when terminals were moved to another place among the terminals.</summary>
        /// <param name="reorderedTerminals">The terminals moved.</param>
        /// <param name="movedToIndex">Where they went.</param>
        void OnTerminalsReordered(IEnumerable<WireableTerminal> reorderedTerminals, int movedToIndex);

        /// <summary>Gets whether every chunk has as many terminals (and the same height) as the first.</summary>
        bool UsesFixedSizeVerticalChunks { get; }

        /// <summary>Gets the chunk count the node takes when asked for a count.</summary>
        /// <param name="desiredChunkCount">The count asked for.</param>
        /// <param name="direction">The side the chunks go or come from.</param>
        /// <returns>The count it takes.</returns>
        int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction);
    }
}
