namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// A panel model that says whether a reference to it (a control reference on the diagram) may be made; a model
    /// without it may be referenced when its owner allows it (<see cref="IAllowDescendantsProvideVisualModelReference"/>).
    /// </summary>
    public interface IProvideVisualModelReference
    {
        /// <summary>
        /// Gets whether a reference to this model may be made.
        /// </summary>
        bool CanProvideVisualModelReference { get; }
    }
}
