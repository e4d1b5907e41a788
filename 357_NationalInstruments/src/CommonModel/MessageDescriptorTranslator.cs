using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CommonModel
{
    // Written new (no part exports IMessageDescriptorTranslator; 206's cache lists the shared export, which imports the
    // IStringResourceProvider exports by their "ResourceDictionary" name). The older LazyLoadedCompilerErrorTexts reads
    // the older IProvideCompilerErrorText exports, which the newer string tables don't export.

    /// <summary>
    /// Turns a message's descriptor and attributes into text from the string tables that the
    /// <see cref="IStringResourceProvider"/> exports hand over, found by the message's resource dictionary name.
    /// </summary>
    [Export(typeof(IMessageDescriptorTranslator))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class MessageDescriptorTranslator : IMessageDescriptorTranslator
    {
        [ImportMany]
        internal IEnumerable<Lazy<IStringResourceProvider, IProvideCompilerErrorTextMetadata>> Providers = Enumerable.Empty<Lazy<IStringResourceProvider, IProvideCompilerErrorTextMetadata>>();

        /// <inheritdoc />
        public string TranslateError(MessageDescriptor descriptor)
        {
            return string.IsNullOrEmpty(descriptor.MessageKey) ? null : GetProvider(descriptor.ResourceDictionaryName)?.Descriptions?.GetString(descriptor.MessageKey);
        }

        /// <inheritdoc />
        public string TranslateAttributeTitle(string resourceDictionaryName, string untranslatedTitle)
        {
            return string.IsNullOrEmpty(untranslatedTitle) ? null : GetProvider(resourceDictionaryName)?.AttributeTitles?.GetString(untranslatedTitle);
        }

        /// <inheritdoc />
        public string TranslateAttributeValue(string resourceDictionaryName, string untranslatedTitle, object attributeValue)
        {
            return GetProvider(resourceDictionaryName)?.AttributeValuesTranslator?.Invoke(untranslatedTitle, attributeValue);
        }

        private IStringResourceProvider GetProvider(string resourceDictionaryName)
        {
            return string.IsNullOrEmpty(resourceDictionaryName) ? null
                : Providers.FirstOrDefault(provider => string.Equals(provider.Metadata.ResourceDictionary, resourceDictionaryName, StringComparison.Ordinal))?.Value;
        }
    }
}
