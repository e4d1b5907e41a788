using System;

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
    }
}
