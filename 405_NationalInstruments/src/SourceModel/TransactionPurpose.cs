namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The purpose of a transaction, which decides whether it is undoable and whether it dirties its file.
    /// </summary>
    public enum TransactionPurpose
    {
        /// <summary>A user's edit: undoable, and it dirties the file.</summary>
        User,

        /// <summary>A user's edit that does not dirty the file (selection, view state).</summary>
        UserNonDirtying,

        /// <summary>A change that is not the user's: not on the undo stack.</summary>
        NonUser,

        /// <summary>A refactoring of the files of a project (their names and places), not of their contents.</summary>
        RefactorFileSystem
    }
}
