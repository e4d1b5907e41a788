using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Translates compiler error messages and self-documenting attributes using the exported error text providers.
    /// </summary>
    public interface IProvideErrorTextSingleton
    {
        /// <summary>
        /// Translates compiler error messages.
        /// </summary>
        /// <param name="descriptor">The message descriptor indicating how to retrieve the message.</param>
        string TranslateError(MessageDescriptor descriptor);

        /// <summary>
        /// Method for translating a localized attribute.
        /// Currently, this function is only called in the FunctionNames section,
        /// but this can be expanded to cover other sections in the future.
        /// </summary>
        /// <param name="resourceDictionaryName">Name of the ResourceManager that contains the translation.</param>
        /// <param name="untranslatedTitle">The title of the untranslated attribute missing its error message.</param>
        string TranslateAttributeTitle(string resourceDictionaryName, string untranslatedTitle);

        /// <summary>
        /// Method for translating a localized attribute value.
        /// Currently, this function is only called in the FunctionNames section,
        /// but this can be expanded to cover other sections in the future.
        /// </summary>
        /// <param name="resourceDictionaryName">Name of the ResourceManager that contains the translation.</param>
        /// <param name="untranslatedTitle">The title of the attribute.</param>
        /// <param name="attributeValue">The value of the attribute, which is untranslated.</param>
        string TranslateAttributeValue(string resourceDictionaryName, string untranslatedTitle, object attributeValue);

        /// <summary>
        /// Keyed by provider metadata; accessing a value creates the provider through the
        /// container.
        /// </summary>
        IReadOnlyDictionary<IProvideCompilerErrorTextMetadata, Lazy<IProvideCompilerErrorText>> ErrorProviders { get; }
    }
}
