namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element's service that tells how its localizable content is keyed in the localized-strings dictionaries.
    /// </summary>
    public interface ILocalizableContentService
    {
        /// <summary>
        /// Gets the base of the dictionary keys of the element's localizable content.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The key base, or null when the element makes no keys of its own.</returns>
        string GetDictionaryKeyBaseName(Element element);
    }
}
