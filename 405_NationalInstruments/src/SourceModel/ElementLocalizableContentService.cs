using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The localizable content service of an element type, whose dictionary key base a function of the element gives.
    /// </summary>
    public class ElementLocalizableContentService : ILocalizableContentService
    {
        private readonly Func<Element, string> _getDictionaryKeyBaseName;

        /// <summary>
        /// Creates the service.
        /// </summary>
        /// <param name="getDictionaryKeyBaseName">Gives an element's dictionary key base (null: no keys of its own).</param>
        public ElementLocalizableContentService(Func<Element, string> getDictionaryKeyBaseName)
        {
            _getDictionaryKeyBaseName = getDictionaryKeyBaseName;
        }

        /// <inheritdoc />
        public string GetDictionaryKeyBaseName(Element element)
        {
            return _getDictionaryKeyBaseName(element);
        }

        /// <inheritdoc />
        /// <remarks>The culture's folder beside the file holds it, named after the file (where 364's
        /// GetLocalizedStringsDictionaryFromCultureFolder loads it from).</remarks>
        public string MakeLocalizedStringsDictionaryPath(Envoys.Envoy envoy, CultureInfo culture)
        {
            var filePath = Envoys.EnvoyExtensions.GetFilePath(envoy);
            return string.IsNullOrEmpty(filePath)
                ? null
                : Path.Combine(Path.GetDirectoryName(filePath), culture.Name, Path.GetFileName(filePath) + LocalizedStringsDictionary.FileExtension);
        }

        /// <inheritdoc />
        public IEnumerable<PropertySymbol> GetLocalizablePropertySymbols(Element element, Type ownerType, bool includeUnsetProperties)
        {
            var type = ownerType ?? element.GetType();
            var symbols = element.GetAllProperties().Select(property => property.Key);
            if (includeUnsetProperties)
            {
                symbols = symbols.Concat(element.GetDefinedSymbolsForType(type));
            }
            return symbols.Distinct().Where(symbol => symbol.GetMetadata(type).Localizable).ToList();
        }
    }
}
