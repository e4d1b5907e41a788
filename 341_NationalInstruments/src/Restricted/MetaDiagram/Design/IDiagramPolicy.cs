namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    /// <summary>
    /// Policy describing the features a diagram supports.
    /// </summary>
    internal interface IDiagramPolicy
    {
        /// <summary>
        /// Gets a value indicating whether this instance Supports the graphical background grid.
        /// </summary>
        bool ShowGraphicalBackground { get; }

        /// <summary>
        /// Gets a value indicating whether this instance supports wire editing.
        /// </summary>
        bool SupportsWireEditing { get; }

        /// <summary>
        /// Gets a value indicating whether this instance supports decorations.
        /// </summary>
        bool SupportsDecorations { get; }
    }
}
