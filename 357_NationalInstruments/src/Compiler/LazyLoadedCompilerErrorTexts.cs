using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Resources;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Shared creation gives one instance per container, so the caches and the lock below are
    /// common to all callers.
    /// </summary>
    [Export(typeof(IProvideErrorTextSingleton))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class LazyLoadedCompilerErrorTexts : IProvideErrorTextSingleton
    {
        [ImportMany]
        internal IEnumerable<Lazy<IProvideCompilerErrorText, IProvideCompilerErrorTextMetadata>> ManagerSuppliers;

        /// <summary>
        /// A null value for a dictionary name records that a provider was found but had no usable
        /// resource manager.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, string>> _descriptions = new Dictionary<string, Dictionary<string, string>>();
        private readonly Dictionary<string, Dictionary<string, string>> _attributeTitles = new Dictionary<string, Dictionary<string, string>>();
        private readonly Dictionary<string, Func<string, object, string>> _attributeValues = new Dictionary<string, Func<string, object, string>>();

        private bool _alreadyAbsorbedEnumerable; //This is true once we have absorbed every value into _managerSuppliers (so we no longer need the mefEnumerable)
        private List<Lazy<IProvideCompilerErrorText, IProvideCompilerErrorTextMetadata>> _managerSuppliers;

        /// <summary>
        /// Built anew from the imported providers on every get. It throws if two providers declare
        /// the same resource dictionary.
        /// </summary>
        public IReadOnlyDictionary<IProvideCompilerErrorTextMetadata, Lazy<IProvideCompilerErrorText>> ErrorProviders
        {
            get
            {
                return ManagerSuppliers.ToDictionary(x => x.Metadata, routeThroughContainer => new Lazy<IProvideCompilerErrorText>(() => routeThroughContainer.Value));
            }
        }

        /// <summary>
        /// Translates compiler error messages.
        /// </summary>
        /// <param name="descriptor">The message descriptor indicating how to retrieve the message.</param>
        public string TranslateError(MessageDescriptor descriptor)
        {
            string resourceDictionaryName = descriptor.ResourceDictionaryName;
            string messageKey = descriptor.MessageKey;

            if (string.IsNullOrEmpty(resourceDictionaryName) || string.IsNullOrEmpty(messageKey))
            {
                return null;
            }

            Dictionary<string, string> unpackedReplacements;
            // A missing key means the dictionary has not been loaded yet. A present null value
            // means it was looked up before with no usable data.
            if (TryGetLocked(_descriptions, resourceDictionaryName, out unpackedReplacements)) //returns null if resource dictionary doesn't exist, because essentially the dll doesn't implement this translator
            {
                if (unpackedReplacements == null) //indicates that we have tried to load this dictionary previously and failed, so we don't want to repeatedly try to load it again
                {
                    return null;
                }

                //At this point we know that unpackedReplacements is not null, and we can retrieve a translation
                string translatedError;
                if (unpackedReplacements.TryGetValue(messageKey, out translatedError))
                {
                    return translatedError;
                }

                //Handles Localized Compiler message translation where resources are indexed by number instead of by message key
                int intKey;
                // Numeric keys index entries sorted by key with the default string ordering, not
                // numeric ordering. For example, keys "1", "10", "2" give index 1 the value of
                // "10".
                if (int.TryParse(messageKey, out intKey) && intKey < unpackedReplacements.Count)
                {
                    return unpackedReplacements.OrderBy(t => t.Key).ElementAt(intKey).Value;
                }
            }
            //If we get here, it means that resourceDictionaryName isn't in our list of resource manager dictionaries, so we need to try to read it in
            else if (LazyLoadResourceDictionary(resourceDictionaryName))
            {
                return TranslateError(descriptor); //call again now that we've read the resource dictionary in
            }
            return null;
        }

        /// <summary>
        /// Method for translating a localized attribute.
        /// Currently, this function is only called in the FunctionNames section,
        /// but this can be expanded to cover other sections in the future.
        /// </summary>
        /// <param name="resourceDictionaryName">Name of the ResourceManager that contains the translation.</param>
        /// <param name="untranslatedTitle">The untranslated family name being requested.</param>
        public string TranslateAttributeTitle(string resourceDictionaryName, string untranslatedTitle)
        {
            if (string.IsNullOrEmpty(untranslatedTitle))
            {
                return null;
            }
            Dictionary<string, string> unpackedTitles;
            // A null name makes TryGetValue throw; only a null or empty title is guarded.
            if (TryGetLocked(_attributeTitles, resourceDictionaryName, out unpackedTitles)) //returns null if resource dictionary doesn't exist, because essentially the dll doesn't implement this translator
            {
                if (unpackedTitles == null) //indicates that we have tried to load this dictionary previously and failed, so we don't want to repeatedly try to load it again
                {
                    return null;
                }

                //At this point we know that unpackedTitles is not null, and we can retrieve a translation
                string translatedTitle;
                if (unpackedTitles.TryGetValue(untranslatedTitle, out translatedTitle))
                {
                    return translatedTitle;
                }
            }
            //If we get here, it means that resourceDictionaryName isn't in our list of resource manager dictionaries, so we need to try to read it in
            else if (LazyLoadResourceDictionary(resourceDictionaryName))
            {
                return TranslateAttributeTitle(resourceDictionaryName, untranslatedTitle); //call again now that we've read the resource dictionary in
            }
            return null;
        }

        /// <summary>
        /// Method for translating a localized attribute value.
        /// Currently, this function is only called in the FunctionNames section,
        /// but this can be expanded to cover other sections in the future.
        /// </summary>
        /// <param name="resourceDictionaryName">Name of the ResourceManager that contains the translation.</param>
        /// <param name="untranslatedTitle">The title of the attribute.</param>
        /// <param name="attributeValue">The value of the attribute, which is untranslated.</param>
        public string TranslateAttributeValue(string resourceDictionaryName, string untranslatedTitle, object attributeValue)
        {
            Func<string, object, string> valueTranslator;
            if (TryGetLocked(_attributeValues, resourceDictionaryName, out valueTranslator))
            {
                return valueTranslator != null ? valueTranslator(untranslatedTitle, attributeValue) : null;
            }
            //If we get here, it means that resourceDictionaryName isn't in our list of resource manager dictionaries, so we need to try to read it in
            else if (LazyLoadResourceDictionary(resourceDictionaryName))
            {
                return TranslateAttributeValue(resourceDictionaryName, untranslatedTitle, attributeValue); //call again now that we've read the resource dictionary in
            }
            return null;
        }

        private bool TryGetLocked<T>(Dictionary<string, T> cache, string key, out T value)
        {
            lock (_descriptions)
            {
                return cache.TryGetValue(key, out value);
            }
        }

        private bool LazyLoadResourceDictionary(string resourceDictionaryName)
        {
            // Loading is serialized on the descriptions dictionary. Reads from the three caches
            // elsewhere take the same lock.
            lock (_descriptions)
            {
                if (!_alreadyAbsorbedEnumerable) //If this is the first time, we haven't already absorbed the enumerable.  Do so, since we need to search over it
                {
                    // The MEF import is copied into a list once so that matched providers can be
                    // removed from it.
                    _managerSuppliers = ManagerSuppliers.ToList();
                    _alreadyAbsorbedEnumerable = true;
                }

                for (int i = 0; i < _managerSuppliers.Count; i++)
                {
                    var mefContainer = _managerSuppliers[i];
                    if (mefContainer.Metadata.ResourceDictionary.Equals(resourceDictionaryName, StringComparison.Ordinal))
                    {
                        try
                        {
                            ResourceManager descriptionManager = mefContainer.Value.Descriptions, attributeTitleManager = mefContainer.Value.AttributeTitles;
                            Func<string, object, string> valueTranslationFunction = mefContainer.Value.AttributeValuesTranslator;

                            // The three Adds are not atomic. If an Add throws partway after the
                            // descriptions entry, the remaining caches get null entries, and the
                            // provider is still removed.
                            _descriptions.Add(resourceDictionaryName, descriptionManager != null ? descriptionManager.ToDictionary() : null);
                            _attributeTitles.Add(resourceDictionaryName, attributeTitleManager != null ? attributeTitleManager.ToDictionary() : null);
                            _attributeValues.Add(resourceDictionaryName, valueTranslationFunction);
                        }
                        catch (Exception e) when(CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(e))
                        {
                            // Don't crash the IDE if we can't load a resource dictionary
                            if (_descriptions.ContainsKey(resourceDictionaryName))
                            {
                                if (!_attributeTitles.ContainsKey(resourceDictionaryName))
                                {
                                    _attributeTitles.Add(resourceDictionaryName, null);
                                }

                                if (!_attributeValues.ContainsKey(resourceDictionaryName))
                                {
                                    _attributeValues.Add(resourceDictionaryName, null);
                                }
                            }
                        }

                        // A matched provider is removed even when loading it failed, so a failing
                        // dictionary is tried only once. Later calls then return false.
                        _managerSuppliers.RemoveAt(i);
                        break;
                    }
                }

                // True only when the descriptions cache holds the name, including as a null entry.
                return _descriptions.ContainsKey(resourceDictionaryName);
            }
        }
    }
}
