using System;
using System.Globalization;
using System.Threading;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides a convenient helper for sharing a lockable data view through multiple RawDataStores.
    /// As long as the view is acquired for reading nobody can change the underlying data. This provides a convenient mechanism to
    /// provide a partial ILockableDataStore that will wrap only the read lock.
    /// </summary>
    /// <typeparam name="TData">The array type.</typeparam>
    public sealed class LockableDataStoreHelper<TData>
    {
        /// <summary>
        /// Holds one read-locked view shared by all references. The view is opened on the first
        /// reference and disposed when the last one is removed.
        /// </summary>
        private readonly IReadLockedDataViewProvider<IReadLockedDataView<TData>> _provider;
        private readonly uint _originalViewVersion;
        private IReadLockedDataView<TData> _view;
        private int _references;
        /// <summary>
        /// Counts per thread how many caching scopes are open; while one is active, AddReference
        /// and RemoveReference are skipped.
        /// </summary>
        private readonly ThreadLocal<int> _addingCacheReference = new ThreadLocal<int>();
        private readonly object _referenceLock = new object();

        /// <summary>
        /// Constructs a LockableDataStoreHelper over a provider to be used to lock a data store.
        /// </summary>
        /// <param name="provider">The provider used to lock a data store.</param>
        public LockableDataStoreHelper(IReadLockedDataViewProvider<IReadLockedDataView<TData>> provider)
        {
            _provider = provider;
            // The constructor keeps a permanent reference and records the view version, so later
            // lock attempts can detect that the data changed.
            _originalViewVersion = AddUnverifiedReadReference();
            CachedLifetimeProviderTrait = DescriptorUtility.CreateCachedLifetimeProviderTrait(BeginCaching);
        }

        /// <summary>
        /// Gets the trait for informing about the cached lifetime of the array.
        /// <see cref="DescriptorUtility.CreateCachedLifetimeProviderTrait(Func{IDisposable})" />
        /// </summary>
        public NamedValueTrait CachedLifetimeProviderTrait { get; }

        /// <summary>
        /// Gets the current array. 
        /// If there are no current references to this LockableDataStoreHelper the array is guaranteed to be null.
        /// </summary>
        public TData Value
        {
            get { return _view.Value; }
        }

        /// <summary>
        /// Invalidation notification. 
        /// This will be triggered if locking the raw data store finds that the data was updated after the lock was released.
        /// </summary>
        public event Action Invalidate;

        /// <summary>
        /// Increases the number of references to the reference counted shared data.
        /// This will lock the array for reading if it is not currently locked.
        /// </summary>
        public void AddReference()
        {
            if (!IsAddingCacheReference)
                AddVerifiedReadReference();
        }

        /// <summary>
        /// Decreases the number of references to the reference counted shared data.
        /// This will unlock the array for reading if it reaches zero.
        /// </summary>
        public void RemoveReference()
        {
            if (!IsAddingCacheReference)
                RemoveReadReference();
        }

        private bool IsAddingCacheReference
        {
            get { return _addingCacheReference.Value > 0; }
        }

        private void AddVerifiedReadReference()
        {
            // If the data was replaced since construction, the reference just taken is released,
            // subscribers are told, and the caller receives ObjectDisposedException.
            if (AddUnverifiedReadReference() != _originalViewVersion)
            {
                RemoveReadReference();
                Invalidate?.Invoke();
                throw new ObjectDisposedException(_originalViewVersion.ToString(CultureInfo.InvariantCulture));
            }
        }

        private uint AddUnverifiedReadReference()
        {
            lock (_referenceLock)
            {
                ++_references;
                // The view is created on demand for the first reference after all earlier ones
                // were released.
                if (_view == null)
                    _view = _provider.GetReadLockedDataView();
                return _view.Version;
            }
        }

        private void RemoveReadReference()
        {
            lock (_referenceLock)
            {
                --_references;
                if (_references == 0)
                {
                    _view.Dispose();
                    _view = null;
                }
            }
        }

        /// <summary>
        /// Opens a caching scope on the calling thread. Disposing the returned object closes it
        /// exactly once, even if Dispose is called again.
        /// </summary>
        private IDisposable BeginCaching()
        {
            _addingCacheReference.Value += 1;
            return new EndCaching(_addingCacheReference);
        }

        private sealed class EndCaching : IDisposable
        {
            private ThreadLocal<int> _addingCacheReference;

            public EndCaching(ThreadLocal<int> addingCacheReference)
            {
                _addingCacheReference = addingCacheReference;
            }

            public void Dispose()
            {
                if (_addingCacheReference != null)
                {
                    _addingCacheReference.Value -= 1;
                    _addingCacheReference = null;
                }
            }
        }
    }
}
