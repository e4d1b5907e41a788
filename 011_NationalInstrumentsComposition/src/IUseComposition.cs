namespace NationalInstruments.Composition
{
    /// <summary>
    /// IUseComposition defines an interface for specifying that a class uses composition for imports
    /// </summary>
    public interface IUseComposition
    {
        /// <summary>
        /// Gets or Sets the ICompositionHost for this IUseComposition.
        /// </summary>
        ICompositionHost Host { get; set; }
    }
}
