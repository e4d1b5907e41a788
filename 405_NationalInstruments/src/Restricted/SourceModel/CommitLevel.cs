namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Whether a commit completes a transaction or an intermediate (nested) step of it.
    /// </summary>
    public enum CommitLevel
    {
        /// <summary>The commit completes the transaction.</summary>
        Complete,

        /// <summary>The commit completes a nested step; the outer transaction stays open.</summary>
        Intermediate,

        /// <summary>Whatever the level: a change taken as soon as it is seen (267's text-code node asks for its resizes so;
        /// no transaction manager reports it as its own level).</summary>
        Immediate
    }
}
