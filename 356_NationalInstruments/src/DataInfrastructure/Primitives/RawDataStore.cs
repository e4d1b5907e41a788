using System;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// The abstract base class for all data stores.
    /// </summary>
    /// <remarks>
    /// This type is used primarily for invalidation tracking of volatile buffers. Data stores invalidate
    /// whenever their underlying data store has been modified. Data stores that are based on other data stores,
    /// such as sliced data stores, will forward <see cref="Invalidate"/> calls whenever the source data store is invalidated.
    /// </remarks>
    public abstract partial class RawDataStore : IServiceProvider
    {
        /// <summary>
        /// Gets the type of the data that is stored in this data store.
        /// </summary>
        public abstract Type DataType { get; }

        /// <summary>
        /// Number of elements the store holds; indexing is zero-based, so valid indices run from 0
        /// to Size - 1.
        /// </summary>
        public abstract int Size { get; }
        internal abstract bool GetIsVolatile();

        /// <summary>
        /// Modification counter, bumped once per invalidation. Holders capture it and compare later
        /// to detect that the store changed under them.
        /// </summary>
        private int _verifier;

        /// <summary>
        /// Gets or sets a value indicating whether joined data stores preserve access to their underlying array.
        /// </summary>
        public static bool AllowJoinedDataStoresArrayIndexer { get; set; }

        /// <summary>
        /// Gets a value indicating whether this data store can be written to without
        /// first requesting new write permissions.
        /// </summary>
        public virtual bool IsWritable => false;

        private bool IsVolatile => GetIsVolatile();

        /// <summary>
        /// Gets a string that provides debug information about the buffer.
        /// </summary>
        /// <value>
        /// A string providing an ordered list that shows the chain of locked data stores
        /// that begins with this data store and ends with the base data store.
        /// </value>
        /// <remarks>
        /// This information is designed to assist with debugging issues involving ownership and memory
        /// management by showing the current state of all related locked objects.
        /// </remarks>
        public virtual string DebugInfo => null;

        /// <summary>
        /// A compare-exchange of 0 with 0 never changes the field but gives an atomic, fenced read
        /// of the counter from any thread.
        /// </summary>
        public int GetVerifier()
        {
            return Interlocked.CompareExchange(ref _verifier, 0, 0);
        }

        /// <summary>
        /// Swaps the caller's reference for a disposed placeholder whose message reports disposal;
        /// the passed-in store loses one reference.
        /// </summary>
        public static void Dispose<TData>(ref RawDataStore<TData> dataStore, int expectedVerifier)
        {
            Verify<TData>(ref dataStore, "The buffer has been disposed.", expectedVerifier);
        }

        /// <summary>
        /// Returns true when the counter still matches. Otherwise the reference is replaced by a
        /// disposed placeholder reporting a modification, so later reads through it fail rather
        /// than return stale data.
        /// </summary>
        public static bool Verify<TData>(ref RawDataStore<TData> dataStore, int expectedVerifier)
        {
            return dataStore.GetVerifier() == expectedVerifier
                   || Verify<TData>(ref dataStore, "The data store was modified.", expectedVerifier);
        }

        /// <summary>
        /// Marks the current data store as modified. This is usually done by a volatile data store.
        /// </summary>
        protected void Invalidate()
        {
            // The counter is bumped before listeners are told, so a parent reacting to the
            // notification already sees the new verifier value.
            Interlocked.Increment(ref _verifier);

            OnBufferChanged(default(InvalidatedArgs));
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        public sealed override bool Equals(object obj)
        {
            // Identity equality: two stores holding the same values are still different stores,
            // which keeps them usable as distinct keys in the weak parent lists.
            return ReferenceEquals(this, obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current object.
        /// </returns>
        public sealed override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Gracefully requests a service of a certain type if it is supported.
        /// </summary>
        /// <param name="serviceType">The type of service to request. </param>
        /// <returns>
        /// An object implementing the service if it is supported; otherwise, a null reference is returned.
        /// </returns>
        public virtual object GetService(Type serviceType)
        {
            return null;
        }

        public override string ToString()
        {
            return "{0}: Size={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), this.Size);
        }

        /// <summary>
        /// Weak references to stores that depend on this one. The collection is immutable and
        /// replaced whole through atomic updates, so readers can enumerate a snapshot without
        /// locking.
        /// </summary>
        private ParentCollection _parents = ParentCollection.Empty;

        /// <summary>
        /// Registers this store as a parent of each volatile dependency; null and non-volatile
        /// entries are skipped, and a null sequence registers nothing.
        /// </summary>
        internal RawDataStore(IEnumerable<RawDataStore> dependencies)
        {
            if (dependencies != null)
            {
                foreach (var dependency in dependencies)
                {
                    DeclareDependency(dependency);
                }
            }
        }

        /// <summary>
        /// Counts only parents still alive; collected weak references are skipped by the
        /// enumerator.
        /// </summary>
        internal int GetInvalidationListenerCount()
        {
            int listenerCount = 0;

            foreach (var parent in _parents)
            {
                listenerCount++;
            }

            return listenerCount;
        }

        [Conditional("DEBUG")]
        internal void AddDebugOwner(bool isWritable)
        {
        }

        [Conditional("DEBUG")]
        internal void ChangingOwner(bool isWritable)
        {
        }

        [Conditional("DEBUG")]
        internal void DebugReadOnly()
        {
        }

        [Conditional("DEBUG")]
        internal void DebugWritable()
        {
        }

        /// <summary>
        /// Drops one reference from the old store, then stamps the replacement with the caller's
        /// expected verifier so the caller's stored value keeps matching the new store.
        /// </summary>
        internal static void Exchange<TData>(ref RawDataStore<TData> dataStore, RawDataStore<TData> newDataStore, int expectedVerifier)
        {
            dataStore.RemoveReference();

            newDataStore._verifier = expectedVerifier;

            dataStore = newDataStore;
        }

        /// <summary>
        /// Always returns false so that Verify can chain it with || and report the mismatch while
        /// still swapping in the placeholder.
        /// </summary>
        private static bool Verify<T>(ref RawDataStore<T> dataStore, string message, int expectedVerifier)
        {
            var tempData = new DisposedRawDataStore<T>(typeof(Buffer<T>).GetDisplayName(), message);
            Exchange(ref dataStore, tempData, expectedVerifier);

            return false;
        }

        private void OnBufferChanged(InvalidatedArgs eventArgs)
        {
            // Takes one snapshot; a concurrent Add replaces the field but does not affect this
            // pass.
            var currentParents = Interlocked.CompareExchange(ref _parents, null, null);
            var invalidCount = 0;

            foreach (var parent in currentParents)
            {
                // Counts only living parents. If some weak references have died, the live count is
                // lower than Count and the collection is compacted below.
                invalidCount++;
                // Invalidates the parent, which recursively notifies its own parents, so a change
                // propagates up the whole dependency chain.
                parent.OnChildChanged(this, eventArgs);
            }

            if (invalidCount != currentParents.Count)
            {
                // Compaction goes through the atomic update helper; TryClean returning null
                // appears to signal that this attempt yields no replacement collection.
                CommonExtensions.AtomicUpdate<ParentCollection, int>(ref _parents, invalidCount, ParentCollection.TryClean);
            }
        }

        private void DeclareDependency(RawDataStore dependency)
        {
            if (dependency == null)
            {
                return;
            }

            // Only volatile stores can ever invalidate, so a non-volatile dependency never needs
            // to notify anything.
            if (!dependency.IsVolatile)
            {
                return;
            }

            // The registration goes on the dependency's list, not this store's: the child holds
            // weak references to its parents.
            CommonExtensions.AtomicUpdate<ParentCollection, RawDataStore>(ref dependency._parents, this, ParentCollection.Add);
        }

        private void OnChildChanged(RawDataStore eventSender, InvalidatedArgs eventArgs)
        {
            Invalidate();
        }

        /// <summary>
        /// Manages a collection of parent data store weak references.
        /// </summary>
        private sealed class ParentCollection
        {
            /// <summary>
            /// Shared empty instance with a null array; the enumerator never touches the array
            /// while Count is 0.
            /// </summary>
            public static readonly ParentCollection Empty = new ParentCollection(null, 0);

            private readonly WeakReference[] _parentStores;
            public readonly int Count;

            private ParentCollection(WeakReference[] parentStores, int count)
            {
                _parentStores = parentStores;
                Count = count;
            }

            public static ParentCollection Add(ParentCollection parents, RawDataStore parent)
            {
                if (parents.Count > 0)
                {
                    // A repeated registration by the most recent parent returns null, leaving the
                    // collection unchanged.
                    if (parents._parentStores[0].Target == parent)
                    {
                        return null;
                    }
                }

                // The new parent goes first, followed by the surviving old entries. Dead
                // references and earlier copies of the same parent are dropped, so newCount can be
                // smaller than the array length.
                var parentStores = new WeakReference[1 + parents.Count];

                parentStores[0] = new WeakReference(parent);
                var newCount = 1;

                for (int parentIndex = 0; parentIndex < parents.Count; parentIndex++)
                {
                    var parentReference = parents._parentStores[parentIndex];

                    if (parentReference.IsAlive && parentReference.Target != parent)
                    {
                        parentStores[newCount] = parentReference;
                        newCount++;
                    }
                }

                return new ParentCollection(parentStores, newCount);
            }

            public static ParentCollection TryClean(ParentCollection parents, int living)
            {
                // No living parents means the shared empty instance replaces the list entirely.
                if (living == 0)
                {
                    return Empty;
                }

                var newParents = new List<WeakReference>(living);

                foreach (var parent in parents._parentStores)
                {
                    newParents.Add(parent);
                }

                // The copy holds every slot, dead ones included, so this check fails whenever any
                // entry has been collected, and null is returned.
                if (newParents.Count != living)
                {
                    return null;
                }

                return new ParentCollection(newParents.ToArray(), living);
            }

            public Enumerator GetEnumerator()
            {
                return new Enumerator(_parentStores, Count);
            }

            public struct Enumerator : IEnumerator<RawDataStore>
            {
                private WeakReference[] _array;
                private int _count;
                private int _index;

                internal Enumerator(WeakReference[] array, int count) : this()
                {
                    _array = array;
                    _count = count;

                    Reset();
                }

                public RawDataStore Current { get; private set; }

                object System.Collections.IEnumerator.Current => Current;

                public void Reset()
                {
                    _index = -1;
                    Current = null;
                }

                public void Dispose()
                {
                    Reset();

                    _count = 0;
                    _array = null;
                }

                public bool MoveNext()
                {
                    RawDataStore parent = null;

                    // Skips collected weak references; Current is null and MoveNext returns false
                    // once every slot has been checked.
                    while (_index + 1 < _count)
                    {
                        var weakReference = _array[++_index];

                        // Target is read once into a strong local so the parent cannot be
                        // collected between the null check and use.
                        parent = (RawDataStore)weakReference.Target;

                        if (parent != null)
                        {
                            break;
                        }
                    }

                    Current = parent;

                    return parent != null;
                }
            }
        }
    }

    /// <summary>
    /// The abstract base class for all typed data stores.
    /// </summary>
    /// <typeparam name="TData">
    /// The type of the data that is stored in this data store.
    /// </typeparam>
    /// <remarks>
    /// This is the primary type for storing typed data in a data infrastructure buffer.
    /// This type does not assume a particular ownership model, nor does it dictate a specific storage mechanism
    /// for the data. It does, however, provide indexing capabilities at a minimum, with additional methods
    /// for accessing and copying larger portions of data in an efficient manner. All indexing access must depend
    /// upon zero-based indexing.
    /// </remarks>
    public abstract class RawDataStore<TData> : RawDataStore
    {
        /// <summary>
        /// Gets or sets the value at a particular index within the data store.
        /// </summary>
        /// <param name="index">
        /// The index at which to access or modify the current data store value.
        /// </param>
        /// <value>
        /// The value at the particular index.
        /// </value>
        public abstract TData this[int index] { get; set; }

        /// <summary>
        /// The pool this store came from; Transform uses it for results only when it is an
        /// AllocatingBufferPool.
        /// </summary>
        public abstract BufferPool BufferPool { get; }

        /// <summary>
        /// When implemented in a derived class, adds an additional reference to this
        /// data store, resulting in the need for an additional call to <see cref="RawDataStore{TData}.RemoveReference"/>
        /// before freeing the resources for this data store.
        /// </summary>
        public abstract void AddReference();
        /// <summary>
        /// Produces an independent store holding the same values.
        /// </summary>
        public abstract RawDataStore<TData> Copy();

        /// <summary>
        /// Balances AddReference; each AddReference, including the one made by a full-range Slice,
        /// needs a matching call.
        /// </summary>
        public abstract void RemoveReference();


        /// <summary>
        /// Initializes a new instance of the <see cref="RawDataStore{TData}"/> abstract base class
        /// that depends on no other data stores.
        /// </summary>
        protected RawDataStore() : base(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RawDataStore{TData}"/> abstract base class
        /// with a set of data store dependencies that are to be related to this data store, requiring that
        /// such parent stores invalidate as soon as the current data store is invalidated.
        /// </summary>
        /// <param name="dependencies">
        /// A set of <see cref="RawDataStore"/> objects, only the volatile ones are used, that
        /// this data store depends on and that will directly invalidate this store when invalidated.
        /// </param>
        /// <remarks>
        /// Only dependencies that are volatile (<see cref="RawDataStore.Invalidate"/> is callable) will
        /// be used by the constructor. This constructor cannot determine whether a derived data store can be
        /// constructed, so it is the responsibility of the derived data store implementation to only
        /// allow volatile data store dependencies to be passed into this constructor.
        /// </remarks>
        protected RawDataStore(params RawDataStore[] dependencies)
            : base(dependencies)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RawDataStore{TData}"/> abstract base class
        /// with a set of data store dependencies that are to be related to this data store, requiring that
        /// such parent stores invalidate as soon as the current data store is invalidated.
        /// </summary>
        /// <param name="dependencies">
        /// A set of <see cref="RawDataStore"/> objects, only the volatile ones are used, that
        /// this data store depends on and that will directly invalidate this store when invalidated.
        /// </param>
        /// <remarks>
        /// Only dependencies that are volatile (<see cref="RawDataStore.Invalidate"/> is callable) will
        /// be used by the constructor. This constructor cannot determine whether a derived data store can be
        /// constructed, so it is the responsibility of the derived data store implementation to only
        /// allow volatile data store dependencies to be passed into this constructor.
        /// </remarks>
        protected RawDataStore(IEnumerable<RawDataStore> dependencies)
            : base(dependencies)
        {
        }

        /// <summary>
        /// Sealed so the reported type always matches the generic argument.
        /// </summary>
        public sealed override Type DataType => typeof(TData);

        /// <summary>
        /// Gets a value indicating whether this data store can be invalidated and whether it can declare
        /// dependencies on other data stores that are volatile.
        /// </summary>
        /// <remarks>
        /// Volatile data stores can invalidate themselves if the data or some portion of the data that
        /// they store has changed, and it can invalidate parent stores that depend on itself.
        /// </remarks>
        public virtual bool IsVolatile => true;

        internal override bool GetIsVolatile()
        {
            return IsVolatile;
        }

        /// <summary>
        /// Swaps in the placeholder on a mismatch before the read, so the indexer then runs on the
        /// placeholder instead of on modified data.
        /// </summary>
        public static TData VerifiedRead(ref RawDataStore<TData> dataStore, int index, int expectedVerifier)
        {
            if (dataStore.GetVerifier() != expectedVerifier)
            {
                Verify(ref dataStore, expectedVerifier);
            }

            return dataStore[index];
        }

        /// <summary>
        /// Reports that a read of the data store will be performed soon, permitting
        /// the data store to prefetch its data for more efficient future access.
        /// </summary>
        /// <remarks>
        /// This method is but one example of a type of method that is designed to provide "hints" for
        /// more performant indexing operations by preserving some stable state from previous
        /// indexing operations. Specifically, a locked data store performs some heavy operations that
        /// are optimized for getting the "bulk" of the data as quickly as possible. Future indexing operations
        /// that are only slightly shifted are expected to be computed faster than other arbitrary, disjoint requests.
        /// </remarks>
        public virtual void Touch()
        {
        }

        /// <summary>
        /// Copies a range from this data store to an array.
        /// </summary>
        /// <param name="sourceIndex">
        /// The index to start copying from within this data store.
        /// </param>
        /// <param name="array">
        /// The destination array of the copied data.
        /// </param>
        /// <param name="destinationIndex">
        /// The index at which to start copying to the destination array.
        /// </param>
        /// <param name="length">
        /// The number of items to copy from the data store to the array, starting at each particular start index.
        /// </param>
        /// <remarks>
        /// This method simply forwards the call to CopyTo(RawDataStore&lt;TData&gt;, ...).
        /// </remarks>
        public virtual void CopyTo(int sourceIndex, TData[] array, int destinationIndex, int length)
        {
            // Wraps the caller's array as a store so the store-to-store copy and its derived
            // overrides handle arrays too.
            var destination = new ArrayDataStore<TData>(DalneLix.AssertType<ArrayBufferPool>(BufferPool.Default), array);
            CopyTo(sourceIndex, destination, destinationIndex, length);
        }

        /// <summary>
        /// Copies a range from this data store to another data store.
        /// </summary>
        /// <param name="sourceIndex">
        /// The index to start copying from within this data store.
        /// </param>
        /// <param name="destination">
        /// The destination store of the copied data.
        /// </param>
        /// <param name="destinationIndex">
        /// The index at which to start copying to the destination data store.
        /// </param>
        /// <param name="length">
        /// The number of items to copy from the data store to the other data store, starting at each particular start index.
        /// </param>
        /// <remarks>
        /// <para>
        /// Unlike copy operations on <see cref="Buffer{TData}"/>,
        /// this method does not enforce read/write restrictions since neither the source nor
        /// destination data store is described by <see cref="Buffer{TData}"/>.
        /// </para>
        /// <para>
        /// The default implementation of this method is to simply copy values one by one from this data store
        /// to the destination data store. It is potentially significantly faster to copy large amounts of data
        /// using collection-specific code, which will avoid additional validation and other per-item overhead that would
        /// occur when using the default implementation.
        /// </para>
        /// </remarks>
        public virtual void CopyTo(int sourceIndex, RawDataStore<TData> destination, int destinationIndex, int length)
        {
            // No bounds checks of its own; out-of-range indices fail in the indexers on either
            // side.
            for (int index = 0; index < length; index++)
            {
                destination[destinationIndex + index] = this[sourceIndex + index];
            }
        }

        /// <summary>
        /// Returns the first index of a particular item within this collection.
        /// </summary>
        /// <param name="item">The item to find.</param>
        /// <returns>The index of the element, or <c>-1</c> if the item was not found within the collection.</returns>
        /// <remarks>
        /// The default implementation performs a naive linear search against the data store using <see cref="EqualityComparer{T}.Default"/>.
        /// Overriding this method can allow for faster lookups of data when specific search criteria are available.
        /// </remarks>
        public virtual int IndexOf(TData item)
        {
            var comparer = EqualityComparer<TData>.Default;

            var count = Size;
            var result = -1;
            // Stops at the first match, so with duplicates the lowest index wins; an empty store
            // returns -1.
            for (int index = 0; result < 0 && index < count; index++)
            {
                var match = this[index];
                if (comparer.Equals(item, match))
                {
                    result = index;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates an indexer-accessible data store that represents a range of data within this data store.
        /// </summary>
        /// <param name="startIndex">
        /// The index within this data store at which to start.
        /// </param>
        /// <param name="length">
        /// The total number of elements to include in the sliced data store.
        /// </param>
        /// <returns>
        /// An indexer-accessible data store of size <paramref name="length"/>, where the [0] index of the returned
        /// object corresponds to the [<paramref name="startIndex"/>] index within this data store.
        /// </returns>
        /// <remarks>
        /// Slice operations are a core primitive for all data infrastructure classes, allowing relationships
        /// to be maintained between data stores in a very efficiently manner, usually without any data
        /// copying.
        ///
        /// <para>
        /// For volatile data stores, the default slice implementation depends on this data store,
        /// and maintains a reference to this data store for the lifetime of its own life.
        /// </para>
        ///
        /// <para>
        /// This method simply forwards the call to <see cref="RawDataStore{TData}.SliceCore"/>.
        /// </para>
        /// </remarks>
        public RawDataStore<TData> Slice(int startIndex, int length)
        {
            var dataSize = Size;

            RawDataStore<TData> result;

            // A full-range slice returns this same store with one more reference, so the caller
            // must call RemoveReference as for any other slice.
            if (startIndex == 0 && length == dataSize)
            {
                AddReference();
                result = this;
            }
            else
            {
                // Checked only when not full range: slicing an empty store with (0, 0) takes the
                // first branch and never reaches this index check.
                startIndex.GuardParam("startIndex").IndexInRange(dataSize);

                if (length == 0)
                {
                    // A zero-length slice shares the single empty instance instead of creating a
                    // dependent store.
                    result = EmptyDataStore<TData>.Instance;
                }
                else
                {
                    // Rejects negative lengths and ranges running past the end, e.g. start 8 with
                    // length 5 when Size is 10.
                    length.GuardParam("length")
                        .IsInRange(length > 0 && startIndex + length <= dataSize,
                                   "Slice range must fall within the size of the buffer.");
                    result = SliceCore(startIndex, length);
                }
            }

            return result;
        }

        /// <summary>
        /// When overriden in a derived class, allows an indexer-accessible data store that represents a range of data
        /// within this data store to be created.
        /// </summary>
        /// <param name="startIndex">The index within this data store at which to start.</param>
        /// <param name="length">The total number of elements to include in the sliced data store.</param>
        /// <returns>
        /// An indexer-accessible data store of size <paramref name="length"/>, where the [0] index of the returned
        /// object corresponds to the [<paramref name="startIndex"/>] index within this data store.
        /// </returns>
        /// <remarks>
        /// The default implementation creates a <see cref="SlicedDataStore{TData}"/> object that references this data
        /// store for the entire life of the sliced store, invalidating the sliced store when this store invalidates.
        /// </remarks>
        protected virtual RawDataStore<TData> SliceCore(int startIndex, int length)
        {
            return new SlicedDataStore<TData>(this, startIndex, length);
        }

        /// <summary>
        /// This default joins only with null or empty stores, returning this store; any non-empty
        /// store yields null.
        /// </summary>
        public virtual RawDataStore<TData> TryJoin(RawDataStore<TData> other)
        {
            // Only allow other empty buffers to be joined.
            return other != null && other.Size != 0 ? null : this;
        }

        public virtual RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
        {
            var size = Size;
            // Falls back to the default pool when this store's pool cannot allocate new stores.
            var bufferPool = (BufferPool as AllocatingBufferPool) ?? BufferPool.Default;
            var result = bufferPool.GetRawDataStore<TResult>(size);

            for (var sample = 0; sample < size; ++sample)
            {
                result[sample] = transformer(this[sample]);
            }

            return result;
        }

        public virtual RawDataStore<TResult> Transform<TResult>(Func<TData, int, TResult> transformer)
        {
            var size = Size;
            var bufferPool = (BufferPool as AllocatingBufferPool) ?? BufferPool.Default;
            var result = bufferPool.GetRawDataStore<TResult>(size);

            for (var sample = 0; sample < size; ++sample)
            {
                result[sample] = transformer(this[sample], sample);
            }

            return result;
        }

        public virtual RawDataStore<TResult> TryTransform<TResult>(TryTransform<TData, TResult> transformer, TResult fallbackResult, IList<int> invalidSamples)
        {
            var size = Size;
            var bufferPool = (BufferPool as AllocatingBufferPool) ?? BufferPool.Default;
            var result = bufferPool.GetRawDataStore<TResult>(size);
            int invalidSampleIndex = -1;
            // invalidSamples is expected in ascending order; the cursor walks it alongside the
            // samples, and -1 marks that no listed index remains.
            int invalidSample = invalidSamples.GetNextIndexValue(ref invalidSampleIndex, -1);

            TResult transformResult;
            for (var sample = 0; sample < size; ++sample)
            {
                // Indices already listed are not passed to the transformer and get the fallback.
                if (sample != invalidSample && transformer(this[sample], out transformResult))
                {
                    result[sample] = transformResult;
                }
                else
                {
                    result[sample] = fallbackResult;

                    if (sample != invalidSample)
                    {
                        // Newly failed samples are inserted at the cursor so the list stays
                        // sorted; the next lookup advances past the inserted entry.
                        invalidSamples.Insert(invalidSampleIndex, sample);
                    }

                    invalidSample = invalidSamples.GetNextIndexValue(ref invalidSampleIndex, -1);
                }
            }

            return result;
        }

        /// <summary>
        /// Writes results back through the indexer and returns this same store; a volatile store
        /// will see its own writes.
        /// </summary>
        public virtual RawDataStore<TData> TryTransformInPlace(Func<TData, TData> transformer)
        {
            var size = Size;

            for (var sample = 0; sample < size; ++sample)
            {
                this[sample] = transformer(this[sample]);
            }

            return this;
        }

        public virtual RawDataStore<TData> TryTransformInPlace(Func<TData, int, TData> transformer)
        {
            var size = Size;

            for (var sample = 0; sample < size; ++sample)
            {
                this[sample] = transformer(this[sample], sample);
            }

            return this;
        }

        protected virtual TData[] GetUnderlyingArrayForIndexer()
        {
            return null;
        }

        protected virtual TData[] GetUnderlyingArrayForIndexer(out int offset)
        {
            offset = 0;
            return GetUnderlyingArrayForIndexer();
        }

        /// <summary>
        /// Volatile and empty stores never expose an array, since a direct array view could not
        /// follow invalidation. Offset -1 marks that no array is returned.
        /// </summary>
        internal TData[] TryGetUnderlyingArrayForIndexer(out int offset)
        {
            if (IsVolatile || Size == 0)
            {
                offset = -1;
                return null;
            }

            var array = GetUnderlyingArrayForIndexer(out offset);

            if (array != null)
            {
                // The offset must address an element inside the array, e.g. 0 through 9 for a
                // 10-element array.
                if (offset < 0 || offset >= array.Length)
                {
                    throw ExceptionBuilderBase.InvalidOperation($"Array indexer offset returned by {nameof(GetUnderlyingArrayForIndexer)} must be non-negative and less than the size of the array.");
                }
            }

            return array;
        }
    }
}
