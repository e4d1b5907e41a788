namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// A panel's service giving the generator of the identifiers its running controls have (the HTML generation
    /// and the runtime identifiers of its controls read it).
    /// </summary>
    public interface IPanelIdGeneratorProvider
    {
        /// <summary>Gets the panel's identifier generator.</summary>
        PanelIdGeneratorForRuntime PanelIdGenerator { get; }
    }
}
