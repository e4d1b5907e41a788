namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Implement this interface on a CreateSourceView or Document to expose the active palette
    /// </summary>
    public interface IPaletteService
    {
        /// <summary>
        /// The identifier of the paletteService.
        /// </summary>
        string PaletteIdentifier { get; }
    }
}
