namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An element that refers to a control of the panel (a static control reference, an event attached to a control).
    /// </summary>
    public interface IVisualModelReference
    {
        /// <summary>
        /// Gets the control referred to.
        /// </summary>
        NationalInstruments.SourceModel.VisualModel SourceVisual { get; }

        /// <summary>
        /// Gets a value indicating whether the element is deleted with the control it refers to.
        /// </summary>
        bool ShouldDeleteWhenSourceVisualIsDeleted { get; }
    }
}
