namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Identifies the group a selection context dialog belongs to.
    /// </summary>
    public enum SelectionContextDialogGroupIdentifier
    {
        /// <summary>
        /// The first group.
        /// </summary>
        First = 0,
        /// <summary>
        /// The second group.
        /// </summary>
        Second = 1,
        /// <summary>
        /// The third group.
        /// </summary>
        Third = 2,
        /// <summary>
        /// The wide group.
        /// </summary>
        Wide = 3,
        /// <summary>
        /// The graph group.
        /// </summary>
        Graph = 4,
    }
}
