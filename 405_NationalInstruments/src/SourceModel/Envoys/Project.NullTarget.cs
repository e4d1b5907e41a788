using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>The project's null target and file types, as the component editor (259, 390) reads them.</summary>
    public partial class Project
    {
        /// <summary>
        /// Gets the project's null target (the target of the items that belong to no real target), or null if it has none.
        /// </summary>
        public ITargetScopeService NullTarget => GetNullTarget();

        /// <summary>
        /// Gets the file type manager of the project's host.
        /// </summary>
        public IFileTypeManager FileTypeManager => _host?.GetSharedExportedValue<IFileTypeManager>();
    }
}
