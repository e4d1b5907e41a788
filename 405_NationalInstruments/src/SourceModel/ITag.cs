namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A tag that parts of the program attach to a transaction, to carry their state through it.
    /// </summary>
    public interface ITag
    {
        /// <summary>Gets the name the tag is found by.</summary>
        string TagName { get; }

        /// <summary>Gets a value indicating whether the tag stays with the transaction on the undo and redo stacks.</summary>
        bool ParticipatesInUndoRedo { get; }
    }
}
