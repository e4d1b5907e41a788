namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.Memory
{
    /// <summary>
    /// The execution order mode for a Memory Node
    /// </summary>
    public enum ExecutionOrder
    {
        /// <summary>
        /// Writes occur prior to reads
        /// </summary>
        WriteBeforeRead,

        /// <summary>
        /// Reads and Writes occur simultaneously
        /// </summary>
        Simultaneous,

        /// <summary>
        /// Reads occur prior to writes
        /// </summary>
        ReadBeforeWrite,

        /// <summary>
        /// The read operation goes first (named by the DFIR's simulation transform with the read-first orders; next free value,
        /// number not in the tree)
        /// </summary>
        ReadOperationFirst
    }
}
