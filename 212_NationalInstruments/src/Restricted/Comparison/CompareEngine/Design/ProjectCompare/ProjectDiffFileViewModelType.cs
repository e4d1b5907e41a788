namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    /// <summary>
    /// Written new (the enum stood only in ProjectCompareEnvoyViewModels.cs, the older version of the file view model,
    /// with File and Folder): what a row of the project files tree shows, with the members the built
    /// <see cref="ProjectDiffFileViewModel"/> and its edit control view model name. An empty block sorts by the type
    /// of the item on the other side, so a file there (<see cref="File"/>) is an envoy row.
    /// </summary>
    public enum ProjectDiffFileViewModelType
    {
        /// <summary>The project's root row.</summary>
        Project,

        /// <summary>A folder.</summary>
        Folder,

        /// <summary>A project item (a file).</summary>
        Envoy,

        /// <summary>A placeholder for an item that only the other side holds.</summary>
        Empty,

        /// <summary>A file: the name the edit control view model gives a project item.</summary>
        File = Envoy,
    }
}
