namespace NationalInstruments.SourceModel
{
    // Written new: a node whose terminals come as fixed terminals followed by repeated groups (chunks), as the VI
    // model's grow nodes declare it.
    public interface IGrowNode
    {
        /// <summary>Gets the number of terminals before the first chunk.</summary>
        int FixedTerminalCount { get; }

        /// <summary>Gets the identifier a terminal of a chunk takes at its place in the chunk.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="chunkIndex">The chunk it is in.</param>
        /// <param name="newTerminalIndex">Its index in the chunk.</param>
        /// <returns>The identifier.</returns>
        string GetTerminalIdentifierForVerticalChunk(Terminal terminal, int chunkIndex, int newTerminalIndex);
    }
}
