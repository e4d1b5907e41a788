using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides a service for caching data and the associated cached item wrapper object.
    /// </summary>
    /// <remarks>
    /// This service is intended to work with NamedValueTraits containing objects of type CachedItemWrapper.
    /// </remarks>
    internal sealed class CachingServiceTrait : Trait
    {
        private static readonly TraitQueryOptions _serviceQuery = TraitQueryOptions.FindTrait<CachingServiceTrait>(TraitScope.BufferScope);

        private readonly TraitSet _sourceBufferTraits;
        private readonly object _hashCodeSource = new object();

        private const string LogCategory = "Data Caching";

        public CachingServiceTrait(TraitSet sourceBufferTraits)
            : base(TraitScope.BufferScope)
        {
            _sourceBufferTraits = sourceBufferTraits;
        }

        /// <summary>
        /// Adds or updates the given item to the cache associated with the given buffer's traits with the given name.
        /// </summary>
        /// <remarks>
        /// If this service is available, it will also be set in the target buffer's traits to assist with cache retrieval.
        /// </remarks>
        public static void Cache(IBuffer buffer, string name, object value)
        {
            var nameWithSize = GetNameWithSize(name, buffer);

            // Update or create the trait
            var cacheTrait = GetCacheTrait(buffer.Traits, nameWithSize);
            if (cacheTrait == null)
            {
                cacheTrait = new NamedValueTrait(nameWithSize, new CachedItemWrapper(value));
                buffer.Traits.Add(cacheTrait);
            }
            else
            {
                ((CachedItemWrapper)cacheTrait.Value).Item = value;
            }

            // Add a reference trait to the source buffer traits if this service is available
            CachingServiceTrait service;
            if (TryGetService(buffer.Traits, out service))
            {
                // The same trait instance is shared with the source traits, so a later update
                // through either buffer is seen by both.
                service._sourceBufferTraits.Add(cacheTrait);
            }
        }

        /// <summary>
        /// Retrieves the item with the given name from the cache associated with the given buffer.
        /// </summary>
        public static T Retrieve<T>(IBuffer buffer, string name)
        {
            var nameWithSize = GetNameWithSize(name, buffer);

            // Lookup local cache or check the source traits to see if the service has been published
            var cacheTrait = GetCacheTrait(buffer.Traits, nameWithSize);
            CachingServiceTrait service;
            if (cacheTrait == null && TryGetService(buffer.Traits, out service))
            {
                cacheTrait = GetCacheTrait(service._sourceBufferTraits, nameWithSize);
            }

            var cachedItem = cacheTrait?.Value as CachedItemWrapper;
            var exists = cachedItem != null && !cachedItem.IsDisposed;
            if (!exists && cachedItem != null)
            {
                Log.Warning(LogCategory, "Unable to retrieve cached data for active buffer: {0}", buffer);
            }

            return exists ? (T)cachedItem.Item : default(T);
        }

        /// <summary>
        /// Returns null for the service itself and for any cached-item trait, so a caller can drop
        /// them when copying traits. Every other trait is returned as is.
        /// </summary>
        public static Trait FilterCacheTraits(Trait trait)
        {
            if (trait is CachingServiceTrait)
            {
                return null;
            }

            var namedTrait = trait as NamedValueTrait;
            if (namedTrait?.Value is CachedItemWrapper)
            {
                return null;
            }

            return trait;
        }

        /// <summary>
        /// Uses reference equality, so two services are equal only when they are the same instance,
        /// which matches the per-instance hash code below.
        /// </summary>
        protected override bool LocalEquals(Trait other)
        {
            return this == other;
        }

        protected override int GetLocalHashCode()
        {
            return _hashCodeSource.GetHashCode();
        }

        protected override Trait SliceCore(TraitScope newScope, int offset)
        {
            // Cached items should not span multiple buffers since the buffer's size is reflected in the cache string.
            return null;
        }

        private static NamedValueTrait GetCacheTrait(TraitSet traits, string nameWithSize)
        {
            return NamedValueTrait.GetNamedTrait(traits, TraitScope.BufferScope, nameWithSize);
        }

        private static string GetNameWithSize(string name, IBuffer buffer)
        {
            return $"{buffer.Size}_{name}";
        }

        private static bool TryGetService(TraitSet traits, out CachingServiceTrait service)
        {
            // Only the first matching service is used.
            foreach (var trait in traits.GetTraits(_serviceQuery))
            {
                service = trait.AssertType<CachingServiceTrait>();
                return true;
            }

            service = null;
            return false;
        }

        private sealed class CachedItemWrapper : IIndicateDisposed
        {
            private object _item;

            public CachedItemWrapper(object item)
            {
                _item = item;
            }

            /// <summary>
            /// Setting Item after Dispose clears IsDisposed, so a disposed wrapper becomes usable
            /// again.
            /// </summary>
            public bool IsDisposed { get; private set; }

            public object Item
            {
                get
                {
                    GuardNotDisposed();
                    return _item;
                }
                set
                {
                    if (!ReferenceEquals(_item, value))
                    {
                        (_item as IDisposable)?.Dispose();
                    }

                    IsDisposed = false;
                    _item = value;
                }
            }

            public void Dispose()
            {
                IsDisposed = true;
                (_item as IDisposable)?.Dispose();
                _item = null;
            }

            public override string ToString()
            {
                var disposalText = IsDisposed ? "Disposed" : string.Empty;
                return $"{_item ?? disposalText}";
            }

            private void GuardNotDisposed()
            {
                this.GuardValue("this").NotDisposed();
            }
        }
    }
}
