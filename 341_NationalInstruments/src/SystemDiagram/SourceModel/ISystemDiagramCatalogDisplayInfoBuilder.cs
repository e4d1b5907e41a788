namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Creates a palette from catalog items.
    /// </summary>
    [System.Obsolete("2016-08-04: This interface is obsolete. Use DisplayInfoExport<T> instead.")]
    public interface ISystemDiagramCatalogDisplayInfoBuilder
    {
        /// <summary>
        /// Adds catalog items and categories to an <see cref="ISystemDiagramCatalogDisplayInfoBuilderHelper" />.
        /// </summary>
        void Build(ISystemDiagramCatalogDisplayInfoBuilderHelper helper);
    }
}
