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

        /// <summary>
        /// Gets the path of the localized-strings dictionary of an envoy's file for a culture (322's localization menu).
        /// </summary>
        /// <param name="envoy">The envoy of the file.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The path, or null when the envoy has no file.</returns>
        string MakeLocalizedStringsDictionaryPath(Envoys.Envoy envoy, System.Globalization.CultureInfo culture);

        /// <summary>
        /// Gets the properties of an element whose values are localized (322's localization menu applies a dictionary to them).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="ownerType">The type whose property metadata is read; null for the element's own type.</param>
        /// <param name="includeUnsetProperties">Whether the localizable properties the element holds no value of are given too.</param>
        /// <returns>The properties.</returns>
        System.Collections.Generic.IEnumerable<NationalInstruments.DynamicProperties.PropertySymbol> GetLocalizablePropertySymbols(Element element, System.Type ownerType, bool includeUnsetProperties);
    }
}
