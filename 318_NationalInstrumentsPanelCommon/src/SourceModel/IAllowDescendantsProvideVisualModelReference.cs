namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// An owner of panel models that says whether references to the models it holds may be made; an owner without it
    /// allows them.
    /// </summary>
    public interface IAllowDescendantsProvideVisualModelReference
    {
        /// <summary>
        /// Gets whether references to the models this owner holds may be made.
        /// </summary>
        bool CanDescendantsProvideVisualModelReference { get; }
    }
}
