namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Turns a message's descriptor and attributes into the text shown to the user, from the string tables of the
    /// message's resource dictionary.
    /// </summary>
    public interface IMessageDescriptorTranslator
    {
        /// <summary>Gets the description of <paramref name="descriptor"/>.</summary>
        /// <param name="descriptor">The message's descriptor.</param>
        /// <returns>The text, or null when no table holds it.</returns>
        string TranslateError(MessageDescriptor descriptor);

        /// <summary>Gets the title shown for an attribute of a message.</summary>
        /// <param name="resourceDictionaryName">The message's resource dictionary.</param>
        /// <param name="untranslatedTitle">The attribute's title as the message carries it.</param>
        /// <returns>The text.</returns>
        string TranslateAttributeTitle(string resourceDictionaryName, string untranslatedTitle);

        /// <summary>Gets the text shown for an attribute's value.</summary>
        /// <param name="resourceDictionaryName">The message's resource dictionary.</param>
        /// <param name="untranslatedTitle">The attribute's title as the message carries it.</param>
        /// <param name="attributeValue">The value.</param>
        /// <returns>The text.</returns>
        string TranslateAttributeValue(string resourceDictionaryName, string untranslatedTitle, object attributeValue);
    }
}
