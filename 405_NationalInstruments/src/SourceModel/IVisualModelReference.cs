namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element that refers to a control of the panel (a static control reference, an event attached to a control). It
    /// registers itself with the control it refers to (<see cref="VisualModel.AddAssociatedElement"/>), so that a control that
    /// is replaced hands it to its replacement and a control that is deleted deletes it (where it asks so).
    /// </summary>
    public interface IVisualModelReference
    {
        /// <summary>
        /// Gets or sets the control referred to.
        /// </summary>
        VisualModel SourceVisual { get; set; }

        /// <summary>
        /// Gets a value indicating whether the element is deleted with the control it refers to.
        /// </summary>
        bool ShouldDeleteWhenSourceVisualIsDeleted { get; }
    }
}
