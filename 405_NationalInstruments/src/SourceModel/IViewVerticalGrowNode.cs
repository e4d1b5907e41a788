namespace NationalInstruments.SourceModel
{
    // Written new: the geometry of a vertical grow node's chunks (the members the VI model's grow nodes and posers
    // implement): margins above and below the chunks, each chunk's height and offset, the node's height for a count.
    public interface IViewVerticalGrowNode : IVerticalGrowNode
    {
        /// <summary>Gets the space above the first chunk.</summary>
        float TopMargin { get; }

        /// <summary>Gets the space below the last chunk.</summary>
        float BottomMargin { get; }

        /// <summary>Gets the height of one terminal row.</summary>
        float TerminalHeight { get; }

        /// <summary>Gets the distance from the top of a terminal row to its hotspot.</summary>
        float TerminalHotspotVerticalOffset { get; }

        /// <summary>Gets the height of a chunk.</summary>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>Its height.</returns>
        float GetVerticalChunkHeight(int chunkIndex);

        /// <summary>Gets the distance from the node's top to a chunk's top.</summary>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>The distance.</returns>
        float OffsetForVerticalChunk(int chunkIndex);

        /// <summary>Gets the node's height with a number of chunks.</summary>
        /// <param name="chunkCount">The number of chunks.</param>
        /// <returns>The height.</returns>
        float NodeHeightForVerticalChunkCount(int chunkCount);
    }
}
