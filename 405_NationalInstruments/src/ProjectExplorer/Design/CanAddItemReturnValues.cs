namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// Written new: whether an item (a file or a folder) can be added under a project item, and why not (the project
    /// item view models' CanAddFileToParent; parts 259/390's component and namespace items refine the answer, part 238
    /// checks for success). The names are those the callers of both generations use.
    /// </summary>
    public enum CanAddItemReturnValues
    {
        /// <summary>The item can be added (as far as the general rules go; a parent's own rules may refine it).</summary>
        CanAdd = 0,

        /// <summary>The same answer under the name the adding callers read (part 238).</summary>
        Success = CanAdd,

        /// <summary>The same answer under the older name (the general rules pass; the parent's own rules then decide).</summary>
        Maybe = CanAdd,

        /// <summary>The item can't be added.</summary>
        No = 1,

        /// <summary>The item's name holds characters a name may not.</summary>
        IllegalCharacters,

        /// <summary>Items of the file's type can't be added there.</summary>
        IllegalFileType,

        /// <summary>The folder's name is not a valid namespace name.</summary>
        NamespaceInvalidName,

        /// <summary>The document can't be a member there.</summary>
        DocumentMemberNotAllowed,
    }
}
