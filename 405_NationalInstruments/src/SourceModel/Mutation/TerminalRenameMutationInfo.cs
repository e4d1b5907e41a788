namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// A terminal identifier that a mutation renames.
    /// </summary>
    public sealed class TerminalRenameMutationInfo
    {
        /// <summary>
        /// Creates the rename.
        /// </summary>
        /// <param name="oldTerminalIdentifier">The identifier in older files.</param>
        /// <param name="newTerminalIdentifier">The identifier it becomes.</param>
        public TerminalRenameMutationInfo(string oldTerminalIdentifier, string newTerminalIdentifier)
        {
            OldTerminalIdentifier = oldTerminalIdentifier;
            NewTerminalIdentifier = newTerminalIdentifier;
        }

        /// <summary>Gets the identifier in older files.</summary>
        public string OldTerminalIdentifier { get; }

        /// <summary>Gets the identifier it becomes.</summary>
        public string NewTerminalIdentifier { get; }
    }
}
