/*
 * Keeps a two-way lookup between absolute system model paths and system model content. An
 * observable dictionary keyed by path is the primary store, and its change notifications keep a
 * second dictionary keyed by content in step. Entries are added when a root is added, walking the
 * root and all its descendants, or lazily by GetSystemModelPath, and removed when a root's content
 * is removed. Each direct change is first enlisted with TransactionRecruiter so it takes part in
 * the current transaction, and the path-keyed dictionary is exposed as the Cache property with an
 * ignoring setter and a null serializer.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    internal class SystemModelContentPathCache : Element, ISystemModelContentPathCache
    {
        public static readonly PropertySymbol CachePropertySymbol = ExposeStaticProperty<SystemModelContentPathCache>(
            "Cache",
            obj => obj._contentToPathCache,
            (obj, value) => { },
            PropertySerializers.NullSerializer,
            null);

        public override XName XmlElementName => XName.Get(ElementName, SystemModelCoreNamespace);

        internal IReadOnlyDictionary<string, ISystemModelContent> ContentToPathCache => _contentToPathCache;
        internal IReadOnlyDictionary<ISystemModelContent, string> PathToContentCache => _pathToContentCache;

        private const string ElementName = "SystemModelContentPathCache";
        private const string SystemModelCoreNamespace = "http://www.ni.com/SystemDesigner/SystemModelCore";

        private readonly ObservableDictionary<string, ISystemModelContent> _contentToPathCache = new ObservableDictionary<string, ISystemModelContent>();
        /// <summary>
        /// Filled only by HandleCollectionChanged; nothing writes to it directly.
        /// </summary>
        private readonly Dictionary<ISystemModelContent, string> _pathToContentCache = new Dictionary<ISystemModelContent, string>();

        public SystemModelContentPathCache()
        {
            _contentToPathCache.CollectionChanged += HandleCollectionChanged;
        }

        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // A Reset gives no old items, so the content-keyed dictionary is emptied wholesale.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                _pathToContentCache.Clear();
            }

            // For Replace, removal runs before adding, so replacing path p's content X with Y
            // leaves Y mapped to p and X unmapped.
            if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (var oldItem in e.OldItems.OfType<KeyValuePair<string, ISystemModelContent>>())
                {
                    _pathToContentCache.Remove(oldItem.Value);
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Add || e.Action == NotifyCollectionChangedAction.Replace)
            {
                foreach (var newItem in e.NewItems.OfType<KeyValuePair<string, ISystemModelContent>>())
                {
                    // Add throws if the same content is already mapped, so one content object
                    // cannot be cached under two paths.
                    _pathToContentCache.Add(newItem.Value, newItem.Key);
                }
            }
        }

        /// <summary>
        /// Factory method to create a new instance of <see cref="SystemModelContentPathCache"/>, used when it is
        /// deserialized from XML.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// Information about the <see cref="SystemModelContentPathCache"/> that is being deserialized. Expected
        /// to contain the newly instantiated <see cref="SystemModelContentPathCache"/>.
        /// </param>
        /// <returns>
        /// The newly deserialized <see cref="SystemModelContentPathCache"/>.
        /// </returns>
        [XmlParserFactoryMethod(ElementName, SystemModelCoreNamespace)]
        public static Element CreateSystemModelContentPathCache(IElementCreateInfo elementCreateInfo)
        {
            return new SystemModelContentPathCache();
        }

        public void UpdatePathCacheOnRootAdded(ISystemModelContent root)
        {
            // The root is cast to Element, which throws for other implementations; the id segment
            // comes from its nearest Mapping ancestor.
            var mapping = ((Element) root).GetFirstAncestorOfType<Mapping>();
            CacheSystemModelPath(root, SystemModelSerializationUtilities.GetIdSegmentOfSystemModelContentPath(mapping));
        }

        public void UpdatePathCacheOnRootAdded(ISystemModelContent root, string parsedMappingIdSegment)
        {
            CacheSystemModelPath(root, parsedMappingIdSegment);
        }

        /// <summary>
        /// Returns null when the path is not cached.
        /// </summary>
        public ISystemModelContent FindContent(string absoluteSystemModelContentPath)
        {
            return _contentToPathCache.TryGetValue(absoluteSystemModelContentPath, out var content) ? content : null;
        }

        public bool TryFindContent(string absoluteSystemModelContentPath, out ISystemModelContent content)
        {
            return _contentToPathCache.TryGetValue(absoluteSystemModelContentPath, out content);
        }

        public bool TryFindPath(ISystemModelContent content, out string path)
        {
            return _pathToContentCache.TryGetValue(content, out path);
        }

        public string GetSystemModelPath(ISystemModelContent content)
        {
            var newContent = (SystemModelContent)content;
            string absolutePath;
            // A cached path wins; otherwise the path is computed from the content alone, without a
            // mapping segment.
            if (TryFindPath(newContent, out absolutePath))
            {
                return absolutePath;
            }

            absolutePath = SystemModelContentPath.ConstructSystemModelContentPath(content);
            var transactionManager = TransactionManager;
            // The computed path is cached only when a transaction manager exists and reports that
            // a transaction can begin; otherwise it is returned uncached and recomputed on the
            // next call.
            if (transactionManager?.ShouldBeginTransaction() == BeginTransactionState.CanBegin)
            {
                // The change is enlisted before the dictionary is changed, recording an item added
                // with no old value.
                TransactionRecruiter.EnlistDictionaryItem(this, e => _contentToPathCache, DictionaryChangeType.ItemAdded, null, newContent, absolutePath);
                _contentToPathCache.Add(absolutePath, newContent);
            }

            return absolutePath;
        }

        private void CacheSystemModelPath(ISystemModelContent root, string owningMappingContentId)
        {
            // A null or empty mapping segment caches nothing, not even the root itself.
            if (!string.IsNullOrEmpty(owningMappingContentId))
            {
                foreach (var rootDescendantSelfContent in root.SelfAndDescendantContent)
                {
                    UpdateCacheOnContentAdded(rootDescendantSelfContent, owningMappingContentId);
                }
            }
        }

        public void UpdateCacheOnContentAdded(ISystemModelContent content, string owningMappingContentIdSegment)
        {
            Verifier.VerifyArgumentIsNotNull(content, "Content");
            // Unlike GetSystemModelPath, this adds with no transaction-state check, and a path
            // already present makes Add throw.
            var absolutePath = SystemModelContentPath.ConstructSystemModelContentPath(content, owningMappingContentIdSegment);
            TransactionRecruiter.EnlistDictionaryItem(this, e => _contentToPathCache, DictionaryChangeType.ItemAdded, null, (SystemModelContent)content, absolutePath);
            _contentToPathCache.Add(absolutePath, (SystemModelContent)content);
        }

        public void UpdatePathCacheOnRootContentRemoved(ISystemModelContent root)
        {
            // Only SystemModelContent instances that have a cached path are removed, and the
            // reverse entry is dropped by the change handler rather than here.
            foreach (var rootDescendantSelfContent in root.SelfAndDescendantContent.OfType<SystemModelContent>())
            {
                string path;
                if (TryFindPath(rootDescendantSelfContent, out path))
                {
                    TransactionRecruiter.EnlistDictionaryItem(this, e => _contentToPathCache, DictionaryChangeType.ItemRemoved, rootDescendantSelfContent, null, path);
                    _contentToPathCache.Remove(path);
                }
            }
        }

        public bool IsCached(ISystemModelContent content)
        {
            // Checks the content-keyed dictionary; the cast throws for contents that are not
            // SystemModelContent.
            return _pathToContentCache.TryGetValue((SystemModelContent)content, out _);
        }
    }
}
