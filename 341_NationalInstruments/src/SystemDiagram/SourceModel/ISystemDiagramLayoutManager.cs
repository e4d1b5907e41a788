namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Manages the layout of system diagram content.
    /// </summary>
    public interface ISystemDiagramLayoutManager
    {
        /// <summary>
        /// Gets the root element.
        /// </summary>
        ISystemDiagramContent RootElement { get; }

        /// <summary>
        /// Called when the bounds have changed.
        /// </summary>
        void OnBoundsChanged();
    }
}
