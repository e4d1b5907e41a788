using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using System.Collections.Specialized;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.SystemModel.Envoys;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Defines a model-owned cache of content to system model path associations.
    /// </summary>
    /// <remarks>
    /// The cache is not a true reverse dictionary of content to path since it should be
    /// possible to register as many of each type of object as required in the cache.
    /// However within the cache itself <see cref="ISystemModelContent"/> and path serve
    /// as unique identifiers of each other.  As such each <see cref="ISystemModelContent"/>
    /// can only ever have one path value for a given <see cref="SystemModelContentPathCache"/>
    /// and each value is therefore mapped and indexed by a single content object.
    /// </remarks>
    internal sealed class SystemModelContentPathCache : Element, ISystemModelContentPathCache
    {
        private const string ElementName = "SystemModelContentPathCache";

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, SystemModelCoreNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// The name is reversed: the keys are paths and the values are content. This is the
        /// observable master map.
        /// </summary>
        internal IReadOnlyDictionary<string, ISystemModelContent> ContentToPathCache
        {
            get { return _contentToPathCache; }
        }

        /// <summary>
        /// Also reversed in name: a content-to-path index kept only by HandleCollectionChanged,
        /// never written directly.
        /// </summary>
        internal IReadOnlyDictionary<ISystemModelContent, string> PathToContentCache
        {
            get { return _pathToContentCache; }
        }

        #region Fields

        private readonly ObservableDictionary<string, ISystemModelContent> _contentToPathCache = new ObservableDictionary<string, ISystemModelContent>();
        private readonly Dictionary<ISystemModelContent, string> _pathToContentCache = new Dictionary<ISystemModelContent, string>();

        /// <summary>
        /// The setter ignores its value and the null serializer writes nothing, so the cache is
        /// never persisted and is rebuilt at run time.
        /// </summary>
        public static readonly PropertySymbol CachePropertySymbol = ExposeStaticProperty<SystemModelContentPathCache>(
            "Cache",
            obj => obj._contentToPathCache,
            (obj, value) => { },
            PropertySerializers.NullSerializer,
            null);
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemModelContentPathCache"/> class.
        /// </summary>
        public SystemModelContentPathCache()
        {
            // Every change to the path map, including transaction undo and redo, is mirrored into
            // the reverse index.
            _contentToPathCache.CollectionChanged += HandleCollectionChanged;
        }

        private void HandleCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removals are handled before additions, so a Replace drops the old content first and
            // the new one does not collide with it.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Reset:
                    _pathToContentCache.Clear();
                    break;
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    foreach (KeyValuePair<string, ISystemModelContent> kvp in e.OldItems.OfType<KeyValuePair<string, ISystemModelContent>>())
                    {
                        _pathToContentCache.Remove(kvp.Value);
                    }
                    break;
            }
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Replace:
                    foreach (KeyValuePair<string, ISystemModelContent> kvp in e.NewItems.OfType<KeyValuePair<string, ISystemModelContent>>())
                    {
                        // Dictionary.Add throws if the same content is already mapped under
                        // another path, which keeps each content to a single path.
                        _pathToContentCache.Add(kvp.Value, kvp.Key);
                    }
                    break;
            }
        }
        #endregion

        /// <summary>Creates a new SystemModelContentPathCache instance.</summary>
        /// <param name="elementCreateInfo">Information used to create elements.</param>
        /// <returns>Returns a new SystemModelContentPathCache element.</returns>
        [XmlParserFactoryMethod(ElementName, SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
        public static Element CreateSystemModelContentPathCache(IElementCreateInfo elementCreateInfo)
        {
            return new SystemModelContentPathCache();
        }

        public void UpdatePathCacheOnRootAdded(ISystemModelContent root)
        {
            var owningMapping = root.GetFirstAncestorOfType<Mapping>();

            // It's a requirement that any SystemModelContent that supports superimposition needs to reside under a Mapping
            CacheSystemModelPath(root, SystemModelSerializationUtilities.GetIdSegmentOfSystemModelContentPath(owningMapping));
        }

        /// <summary>
        /// Parser-only version: Updates path cache on root content added.
        /// </summary>
        public void UpdatePathCacheOnRootAdded(ISystemModelContent root, string parsedMappingIdSegment)
        {
            // It's a requirement that any SystemModelContent that supports superimposition needs to reside under a Mapping
            CacheSystemModelPath(root, parsedMappingIdSegment);
        }

        /// <param name="absoluteSystemModelContentPath">
        /// The absolute system model content path to find
        /// </param>
        /// <returns>
        /// Returns null if the <see cref="ISystemModelContent"/> cannot be found
        /// </returns>
        public ISystemModelContent FindContent(string absoluteSystemModelContentPath)
        {
            if (_contentToPathCache.TryGetValue(absoluteSystemModelContentPath, out ISystemModelContent content))
            {
                return content;
            }

            return null;
        }

        public bool TryFindContent(string absoluteSystemModelContentPath, out ISystemModelContent content)
        {
            return _contentToPathCache.TryGetValue(absoluteSystemModelContentPath, out content);
        }

        /// <summary>
        /// Attempts to get a path for the specified <paramref name="content" /> without attempting 
        /// to generate the path if it doesn't exist.
        /// </summary>
        /// <param name="content">Content for which to find the path.</param>
        /// <param name="path">When this method returns, the path of <paramref name="content" /> if found; 
        /// otherwise <c>null</c>.</param>
        /// <returns>
        ///   <c>true</c> if this instance contains the specified content; otherwise, <c>false</c>.
        /// </returns>
        public bool TryFindPath(ISystemModelContent content, out string path)
        {
            return _pathToContentCache.TryGetValue(content, out path);
        }

        /// <summary>
        /// Gets a literal path (value) from the cache using the specified <see cref="ISystemModelContent"/> 
        /// as the key but will generate and store one if not already available.
        /// </summary>
        /// <param name="content">The content for which to find the path.</param>
        /// <returns>The System Model path for the given content.</returns>
        public string GetSystemModelPath(ISystemModelContent content)
        {
            var contentImpl = (SystemModelContent)content;
            if (TryFindPath(contentImpl, out string path))
            {
                return path;
            }

            // The path is built even when it is not cached; with no transaction manager, or when
            // no new transaction may begin, the path is returned but not stored.
            path = SystemModelContentPath.ConstructSystemModelContentPath(content);

            ITransactionManager transactionManager = this.TransactionManager;
            if (transactionManager != null
                && transactionManager.ShouldBeginTransaction() == BeginTransactionState.CreateNew)
            {
                // The change is enlisted before the mutation so the transaction can undo the add.
                this.TransactionRecruiter.EnlistDictionaryItem<string, ISystemModelContent>(
                    this,
                    e => _contentToPathCache,
                    DictionaryChangeType.Add,
                    null,
                    contentImpl,
                    path,
                    FlagsObject<TransactionHints>.None);

                _contentToPathCache.Add(path, contentImpl);
            }

            return path;
        }

        private void CacheSystemModelPath(ISystemModelContent root, string owningMappingContentId)
        {
            // A null or empty mapping segment skips caching entirely, because content outside a
            // mapping gets no path.
            if (!string.IsNullOrEmpty(owningMappingContentId))
            {
                foreach (ISystemModelContent child in root.SelfAndDescendantContent)
                {
                    UpdateCacheOnContentAdded(child, owningMappingContentId);
                }
            }
        }

        /// <summary>
        /// Updates cache with specific content and owning Mapping.
        /// </summary>
        /// <param name="content">the content added.</param>
        /// <param name="owningMappingContentIdSegment">the owning mapping of the content (writing form: '{...}/').</param>
        public void UpdateCacheOnContentAdded(ISystemModelContent content, string owningMappingContentIdSegment)
        {
            Verifier.VerifyArgumentIsNotNull(content, "Content");

            // Generate content to path mapping
            string path = SystemModelContentPath.ConstructSystemModelContentPath(content, owningMappingContentIdSegment);

            this.TransactionRecruiter.EnlistDictionaryItem<string, ISystemModelContent>(
                this,
                e => _contentToPathCache,
                DictionaryChangeType.Add,
                null,
                (SystemModelContent)content,
                path,
                FlagsObject<TransactionHints>.None);

            // Adds content to path mapping and path to content mapping
            _contentToPathCache.Add(path, (SystemModelContent)content);
        }

        public void UpdatePathCacheOnRootContentRemoved(ISystemModelContent root)
        {
            foreach (var content in root.SelfAndDescendantContent.OfType<SystemModelContent>())
            {
                // Content that was never cached is skipped, so removing an uncached subtree does
                // nothing.
                if (TryFindPath(content, out string path))
                {
                    var content2 = content;
                    this.TransactionRecruiter.EnlistDictionaryItem<string, ISystemModelContent>(
                        this,
                        e => _contentToPathCache,
                        DictionaryChangeType.Remove,
                        content2,
                        null,
                        path,
                        FlagsObject<TransactionHints>.None);

                    _contentToPathCache.Remove(path);
                }
            }
        }

        public bool IsCached(ISystemModelContent content)
        {
            // Throws InvalidCastException if the content is not a SystemModelContent.
            return _pathToContentCache.TryGetValue((SystemModelContent)content, out string _);
        }
    }
}
