namespace NationalInstruments.Shell
{
    /// <summary>
    /// How an application renames items (written new: declared in no part; 246's product feature set implements it and
    /// offers it through its services).
    /// </summary>
    public interface IRenameSupport
    {
        /// <summary>Gets whether the user is asked to confirm a rename.</summary>
        bool PromptToConfirmRename { get; }
    }
}
