using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    /// <summary>
    /// Creates and caches taggers associated with <see cref="ICodeDocument"/>.
    /// </summary>
    /// <typeparam name="TTagger">The tagger to create.</typeparam>
    /// <typeparam name="TTag">The tag that is returned by <typeparamref name="TTagger"/>.</typeparam>
    internal abstract class DocumentTaggerProviderBase<TTagger, TTag>
        : ICodeDocumentTaggerProvider
        where TTagger : class, ITagger<TTag>
        where TTag : ITag
    {
        /// <summary>
        /// Creates the specific instance of the tagger that can then be cached
        /// </summary>
        /// <param name="document">The SyntaxEditor document</param>
        protected abstract TTagger CreateTagger(ICodeDocument document);

        /// <inheritdoc cref="ICodeDocumentTaggerProvider.GetTagger{TTag}"/>
        public ITagger<T> GetTagger<T>(ICodeDocument document) where T : ITag
        {
            // It is possible for the tag type passed to not be our tag type, return null if that is the case
            if (typeof(T) != typeof(TTag))
                return null;

            // Taggers are cached per document, keyed by the tagger type, so every request for the
            // same document gets one shared instance.
            TTagger tagger;
            if (document.Properties.TryGetValue(typeof(TTagger), out tagger))
                return tagger as ITagger<T>;

            tagger = CreateTagger(document);
            if (tagger == null)
                return null;

            // The cache entry is removed when the tagger closes, so a later request builds a fresh
            // tagger rather than returning a closed one.
            document.Properties[typeof(TTagger)] = tagger;
            tagger.Closed += (s, e) => document.Properties.Remove(typeof(TTagger));
            return tagger as ITagger<T>;
        }

        /// <summary>
        /// Gets the tag types that are provided by this tagger provider.
        /// </summary>
        public IEnumerable<Type> TagTypes
        {
            // A new array is returned on each call, so callers cannot change what the provider
            // reports.
            get { return new[] { typeof(TTag) }; }
        }
    }
}
