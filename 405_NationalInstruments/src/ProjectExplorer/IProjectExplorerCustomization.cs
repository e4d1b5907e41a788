namespace NationalInstruments.ProjectExplorer
{
    // Written new (declared in no part): what an application's feature set tells of its project explorer (329's
    // communications product implements it); no part of the tree asks it yet.

    /// <summary>The project explorer's settings that an application's feature set gives.</summary>
    public interface IProjectExplorerCustomization
    {
        /// <summary>Gets whether the project explorer's filter is offered for projects not saved yet.</summary>
        bool EnableFilterForUnsavedProjects { get; }
    }
}
