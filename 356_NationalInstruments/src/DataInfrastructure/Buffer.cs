using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents a read-only collection of data elements with a unit and a set of traits.
    /// </summary>
    /// <typeparam name="TData">The type of the data values in the <see cref="Buffer{TData}"/>.</typeparam>
    [DebuggerTypeProxy(typeof(BufferDebugView))]
    [SuppressMessage(FxCopRules.TypesShouldBeSealed, FxCopRules.SuppressTypesShouldBeSealed,
        Justification = SuppressReason.SealedDataType)]
    public sealed partial class Buffer<TData> : IBuffer, IServiceProvider, IList<TData>
    {
        /// <summary>
        /// Captured once at construction; every later verified read, exchange, dispose and disposal
        /// check is compared against this value, so it must never be refreshed from a replacement
        /// store.
        /// </summary>
        private readonly int _originalVerifier;
        private readonly Unit _unit;
        private readonly int _size;
        private readonly TraitSet _traits;

        /// <summary>
        /// The only mutable state besides the indexer cache; it is also the lock object, so
        /// swapping it changes which object later callers lock on.
        /// </summary>
        private RawDataStore<TData> _dataStore;
        private int _offset;
        /// <summary>
        /// Cached backing array for ArrayDataStoreIndexer; null means fast indexing is unavailable,
        /// and it is cleared whenever the store is disposed or replaced.
        /// </summary>
        private TData[]? _arrayForIndexer;

        /// <summary>
        /// Gets the type of data values in the <see cref="Buffer{TData}"/>.
        /// </summary>
        /// <value>
        /// The <see cref="Type"/>.
        /// </value>
        public Type DataType => typeof(TData);

        /// <summary>
        /// Gets a value indicating whether this <see cref="Buffer{TData}"/> is memory volatile,
        /// i.e. whether it takes up scarce system resources.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this buffer is memory volatile; otherwise, <see langword="false"/>.
        /// </value>
        public bool IsVolatile
        {
            [AccessibleAfterDispose]
            get => _dataStore.IsVolatile;
        }

        /// <summary>
        /// Gets the size (number of elements) of this buffer.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public int Size => _size;

        /// <summary>
        /// Gets the <see cref="Unit"/> that applies to data in this buffer.
        /// </summary>
        /// <value>
        /// The <see cref="Unit"/>.
        /// </value>
        public Unit Unit => _unit;

        /// <summary>
        /// Gets the set of traits applicable to this buffer.
        /// </summary>
        /// <value>
        /// A <see cref="TraitSet"/> object.
        /// </value>
        public TraitSet Traits => _traits;

        /// <summary>
        /// Gets the value of the element located at the specified index.
        /// </summary>
        /// <param name="index">The index of the element to retrieve.</param>
        /// <returns>The data value at the specified index.</returns>
        public TData this[int index]
        {
            [SuppressMessage(FxCopRules.ValidateArgumentsOfPublicMethods, FxCopRules.ValidateArgumentsAndCheckThreadAffinity,
                Justification = SuppressReason.ValidationViaConditionalAttribute)]
            get
            {
                // Non-volatile stores are read directly without verification; only volatile stores
                // pay for a verified read that can detect a swapped or reclaimed store.
                if (!_dataStore.IsVolatile)
                {
                    return _dataStore[index];
                }
                else
                {
                    // Passed by ref so the verified read can observe or replace the current store
                    // and compare it with the verifier captured at construction.
                    return RawDataStore<TData>.VerifiedRead(ref _dataStore, index, _originalVerifier);
                }
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// Returns a <see cref="String"/> that represents this instance.
        /// </returns>
        [SuppressMessage(FxCopRules.UsePropertiesWhereAppropriate, FxCopRules.UseMethodsWhereAppropriate,
            Justification = SuppressReason.AccessibleAfterDisposed)]
        [AccessibleAfterDispose]
        public override string ToString()
        {
            string format;
            // Read without taking the lock, so the string reflects whatever store is current at
            // that moment, including a disposed one.
            string? extraDebugInfo = _dataStore.DebugInfo;
            bool hasExtraDebugInfo = !string.IsNullOrEmpty(extraDebugInfo);
            // The format chosen below always has four slots; unused arguments are simply ignored,
            // e.g. a buffer of 10 samples with no unit and no debug info prints "Buffer: Size=10".
            bool hasUnit = _unit != DataInfrastructure.Unit.None;
            if (hasUnit && hasExtraDebugInfo)
            {
                format = "{0}: Size={1}, Unit={2}, {3}";
            }
            else if (hasUnit)
            {
                format = "{0}: Size={1}, Unit={2}";
            }
            else if (hasExtraDebugInfo)
            {
                format = "{0}: Size={1}, {3}";
            }
            else
            {
                format = "{0}: Size={1}";
            }

            // The unit and debug info are always passed even when the chosen format omits them, so
            // all four templates share one argument list.
            return format.FormatWithCurrentCulture(GetType().GetDisplayName(), _size, _unit, extraDebugInfo);
        }

        /// <summary>
        /// Gets an object of the specified <paramref name="serviceType"/> that provides custom support to this
        /// buffer.
        /// </summary>
        /// <param name="serviceType">The type of the service to return.</param>
        /// <returns>The service object of the specified type.</returns>
        [SuppressMessage(FxCopRules.UsePropertiesWhereAppropriate, FxCopRules.UseMethodsWhereAppropriate,
            Justification = SuppressReason.AccessibleAfterDisposed)]
        [AccessibleAfterDispose]
        object? IServiceProvider.GetService(Type serviceType)
        {
            // A null service type returns null rather than throwing, because this member stays
            // usable after disposal.
            if (serviceType is null)
            {
                return null;
            }
            else if (serviceType == typeof(ArrayDataStoreIndexer) || serviceType == typeof(ArrayDataStoreIndexer?))
            {
                // Both the struct type and its nullable form are accepted so callers asking for
                // either get the indexer, or null when the store has no single array.
                return TryGetArrayIndexer();
            }
            else
            {
                // Other service requests are answered first by the store, then by the type's own
                // provider, under the lock so the store cannot be swapped mid-query.
                lock (_dataStore)
                {
                    return _dataStore.GetService(serviceType)
                        ?? serviceType.TryProvideService(this);
                }
            }
        }

        #region Buffer<TData> subsets.

        /// <summary>
        /// Gets a read-only <see cref="Buffer{TData}"/> that provides read access (including slicing) of the elements
        /// in this buffer but doesn't allow write access.
        /// </summary>
        /// <returns>
        /// A <see cref="Buffer{TData}"/> that provides read access (including slicing) of the elements
        /// in this buffer but doesn't allow write access.
        /// </returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public Buffer<TData> GetReadable() => GetReadable(null);

        /// <summary>
        /// Gets a read-only <see cref="Buffer{TData}"/> that provides read access (including slicing) of the elements
        /// in this buffer but doesn't allow write access. A <paramref name="traitFilter"/>
        /// can optionally specify how to transform the traits of this buffer into the returned buffer.
        /// </summary>
        /// <param name="traitFilter">
        /// An optional <see cref="Func{T1, TResult}"/> that defines how to transform <see cref="Traits"/>
        /// of this buffer into the returned buffer.
        /// </param>
        /// <returns>A <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public Buffer<TData> GetReadable(Func<Trait, Trait?>? traitFilter)
        {
            // The lock keeps the store from being disposed or exchanged between the disposal check
            // and adding the reference.
            lock (_dataStore)
            {
                TouchIfDisposed();

                IEnumerable<Trait> traits = FilterTraits(traitFilter);
                // The new buffer shares this store, so the reference count is raised before
                // construction; the store then outlives this buffer until both are disposed.
                _dataStore.AddReference();
                var buffer = new Buffer<TData>(_dataStore, _unit, traits);
                return buffer;
            }
        }

        /// <summary>
        /// Gets a read-writable <see cref="WritableBuffer{TData}"/> copy that provides read access (including slicing)
        /// of the elements in this buffer and also allows write access.
        /// </summary>
        /// <returns>
        /// A <see cref="WritableBuffer{TData}"/> copy that provides read access (including slicing)
        /// of the elements in this buffer and also allows write access.
        /// </returns>
        /// <remarks>
        /// This operation effectively creates a copy of this buffer, which may be expensive for large buffers.
        /// <para/>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public WritableBuffer<TData> GetWritable()
        {
            lock (_dataStore)
            {
                TouchIfDisposed();

                // Only stream- and buffer-scoped traits carry over to the writable copy; traits
                // scoped to index ranges are dropped.
                IEnumerable<Trait> traits = _traits.GetTraits<Trait>().Where(
                    delegate(Trait t)
                    {
                        return t.Scope.IsStreamScope || t.Scope.IsBufferScope;
                    }
                );

                TraitSetBuilder traitsView = new TraitSetBuilder(traits);
                // A full copy is made, so the writable buffer never shares storage with this one.
                RawDataStore<TData> dataStore = _dataStore.Copy();

                // Checked again after the copy in case the store was invalidated while copying, so
                // a copy of reclaimed data is never returned.
                TouchIfDisposed();

                return new WritableBuffer<TData>(dataStore, _unit, traitsView);
            }
        }

        /// <summary>
        /// Retrieves a read-write copy of this buffer and destroys the old one.
        /// </summary>
        /// <returns>
        /// A <see cref="WritableBuffer{TData}"/> copy that provides read access (including slicing)
        /// of the elements in this buffer and also allows write access.
        /// The original buffer gets disposed.
        /// </returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public WritableBuffer<TData> MakeWritable()
        {
            // The lock is taken on the current store before the using block disposes this buffer,
            // so disposal happens while still holding that lock.
            lock (_dataStore)
            {
                TouchIfDisposed();

                // Disposing this buffer on exit, even on failure, is what makes the operation a
                // move rather than a copy.
                using (this)
                {
                    IEnumerable<Trait> traits = _traits.GetTraits<Trait>().Where(
                        delegate(Trait t)
                        {
                            return t.Scope.IsStreamScope || t.Scope.IsBufferScope;
                        }
                    );

                    TraitSetBuilder traitsView = new TraitSetBuilder(traits);
                    RawDataStore<TData> dataStore = _dataStore.Copy();

                    // Re-checked after copying so a store invalidated during the copy raises
                    // instead of producing a writable buffer of stale data.
                    TouchIfDisposed();

                    return new WritableBuffer<TData>(dataStore, _unit, traitsView);
                }
            }
        }

        /// <summary>
        /// Removes the volatility of this buffer.
        /// </summary>
        [AccessibleAfterDispose]
        public void MakeNonvolatile()
        {
            lock (_dataStore)
            {
                // Nothing to do for a store that is already non-volatile; this also makes repeated
                // calls cheap.
                if (!IsVolatile)
                {
                    return;
                }

                int length = Size;

                RawDataStore<TData> newDataStore =
                    BufferPool.Default.GetRawDataStore<TData>(length);

                // Copying happens before the exchange so the new pooled store is fully populated
                // before any reader can see it.
                _dataStore.CopyTo(0, newDataStore, 0, length);
                // The cache is cleared first because it points into the old store; it is restored
                // only when the exchange succeeds.
                _arrayForIndexer = null;

                // A disposed buffer keeps its disposed store; the copied store is then not
                // installed and the cache stays null.
                if (!IsDisposedCore())
                {
                    // Exchange is checked against the original verifier so a store replaced or
                    // reclaimed in the meantime is not overwritten.
                    RawDataStore.Exchange(ref _dataStore, newDataStore, _originalVerifier);
                    // The offset is refreshed together with the array, because the indexer
                    // combines both.
                    _arrayForIndexer = newDataStore.TryGetUnderlyingArrayForIndexer(out _offset);
                }
            }
        }

        /// <summary>
        /// Retrieves a new <see cref="Buffer{TData}"/> that starts at the specified offset from the beginning of
        /// this buffer with the specified <paramref name="length"/>.
        /// </summary>
        /// <param name="startIndex">The starting index of the new buffer within this buffer.</param>
        /// <param name="length">The required length of the new buffer.</param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentOutOfRangeException"/></term>
        /// <description>
        /// The <paramref name="startIndex"/> is negative or greater than the <see cref="Size"/> of this buffer, or
        /// <paramref name="length"/> is negative or greater than the <see cref="Size"/> of this buffer minus
        /// <paramref name="startIndex"/>.
        /// </description>
        /// </item>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public Buffer<TData> Slice(int startIndex, int length) => Slice(startIndex, length, null);

        /// <summary>
        /// Retrieves a new <see cref="Buffer{TData}"/> that starts at the specified offset from the beginning of
        /// this buffer with the specified <paramref name="length"/>.
        /// A <paramref name="traitFilter"/> can optionally specify how to transform the traits of this buffer into
        /// the returned buffer.
        /// </summary>
        /// <param name="startIndex">The starting index of the new buffer within this buffer.</param>
        /// <param name="length">The required length of the new buffer.</param>
        /// <param name="traitFilter">
        /// An optional <see cref="Func{T1, TResult}"/> that defines how to transform <see cref="Traits"/>
        /// of this buffer into the returned buffer.
        /// </param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentOutOfRangeException"/></term>
        /// <description>
        /// The <paramref name="startIndex"/> is negative or greater than the <see cref="Size"/> of this buffer, or
        /// <paramref name="length"/> is negative or greater than the <see cref="Size"/> of this buffer minus
        /// <paramref name="startIndex"/>.
        /// </description>
        /// </item>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public Buffer<TData> Slice(int startIndex, int length, Func<Trait, Trait?>? traitFilter)
        {
            lock (_dataStore)
            {
                TouchIfDisposed();

                // The view scope covers the requested range in this buffer's coordinates.
                TraitScope viewScope = new TraitScope(startIndex, length);
                // Traits are shifted by -startIndex so a trait at index 5 in a slice starting at 3
                // lands at index 2 in the new buffer.
                IEnumerable<Trait> traits = Traits.Slice(viewScope, -startIndex, true, traitFilter);
                // The slice shares this store rather than copying it, so it sees the same
                // underlying samples.
                var dataStore = _dataStore.Slice(startIndex, length);

                // Re-checked after slicing so a store disposed concurrently is reported instead of
                // returning a view over it.
                TouchIfDisposed();

                return new Buffer<TData>(dataStore, this.Unit, traits);
            }
        }

        /// <summary>
        /// Concatenates the sample data of this <see cref="Buffer{TData}"/> with another buffer.
        /// </summary>
        /// <param name="other">The buffer to concatenate to this one.</param>
        /// <param name="unit">The unit to apply to the joined data.</param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// The <see cref="Traits"/> of the returned buffer may contain a <see cref="NamedIndicesTrait"/> of the
        /// join locations in addition to traits of both concatenated data stores.
        /// <para/>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> or the other one is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public Buffer<TData> Join(Buffer<TData> other, Unit unit) => Join(other, unit, null);

        /// <summary>
        /// Concatenates the sample data of this <see cref="Buffer{TData}"/> with another buffer.
        /// </summary>
        /// <param name="other">The buffer to concatenate to this one.</param>
        /// <param name="unit">The unit to apply to the joined data.</param>
        /// <param name="traitFilter">
        /// An optional <see cref="Func{T1, TResult}"/> that defines how to transform <see cref="Traits"/>
        /// of both buffer to be joined into the returned buffer.
        /// </param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// The <see cref="Traits"/> of the returned buffer may contain a <see cref="NamedIndicesTrait"/> of the
        /// join locations in addition to traits of both concatenated data stores.
        /// <para/>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> or the other one is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public Buffer<TData> Join(Buffer<TData> other, Unit unit, Func<Trait, Trait?>? traitFilter)
        {
            lock (_dataStore)
            {
                // Disposal is checked before the argument guards, so a disposed buffer raises
                // ObjectDisposedException even for null arguments.
                TouchIfDisposed();

                other.GuardParam(nameof(other)).NotNull();
                unit.GuardParam(nameof(unit)).NotNull();

                // This buffer's lock is still held while the static join takes each buffer's own
                // lock in turn.
                return Join(new[] { this, other }, unit, traitFilter);
            }
        }

        /// <summary>
        /// Copies data from this buffer into another as a projection over each element.
        /// </summary>
        /// <typeparam name="TResult">The type of the transformed data.</typeparam>
        /// <param name="transformer">A transform function to apply to each element.</param>
        /// <param name="unit">The unit of the transformed buffer.</param>
        /// <param name="traits">
        /// A sequence of traits of the transformed buffer.
        /// </param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentNullException"/></term>
        /// <description>The <paramref name="transformer"/> is <see langword="null"/>.</description>
        /// </item>
        /// <item>
        /// <term>ObjectDisposedException</term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        [SuppressMessage(FxCopRules.PerformanceAvoidUncalledPrivateCode, FxCopRules.SuppressPerformanceAvoidUncalledPrivateCode,
            Justification = SuppressReason.RuntimeCodeGenerationFalsePositive)]
        public Buffer<TResult> Transform<TResult>(Func<TData, TResult> transformer, Unit unit,
            IEnumerable<Trait>? traits)
        {
            lock (_dataStore)
            {
                // As elsewhere, the disposal check precedes argument validation.
                TouchIfDisposed();

                transformer.GuardParam(nameof(transformer)).NotNull();
                unit.GuardParam(nameof(unit)).NotNull();
                traits.GuardParam(nameof(traits)).NotNull();

                // Transform produces a new store, so the result does not share storage with this
                // buffer.
                RawDataStore<TResult> dataStore = _dataStore.Transform(transformer);

                // Re-checked after the transform so a store disposed during the pass is not
                // silently turned into a result.
                TouchIfDisposed();

                return new Buffer<TResult>(dataStore, unit, traits);
            }
        }

        /// <summary>
        /// Copies data from this buffer into another as a projection over each element.
        /// </summary>
        /// <typeparam name="TResult">The type of the transformed data.</typeparam>
        /// <param name="transformer">A transform function to apply to each element.</param>
        /// <param name="unit">The unit of the transformed buffer.</param>
        /// <param name="traitFilter">
        /// A trait filter that transforms traits of this buffer to traits of the returned buffer.
        /// </param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentNullException"/></term>
        /// <description>The <paramref name="transformer"/> is <see langword="null"/>.</description>
        /// </item>
        /// <item>
        /// <term>ObjectDisposedException</term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        [SuppressMessage(FxCopRules.PerformanceAvoidUncalledPrivateCode, FxCopRules.SuppressPerformanceAvoidUncalledPrivateCode,
            Justification = SuppressReason.RuntimeCodeGenerationFalsePositive)]
        public Buffer<TResult> Transform<TResult>(Func<TData, TResult> transformer, Unit unit,
            Func<Trait, Trait?>? traitFilter)
        {
            // Traits are filtered outside the lock; the overload called next takes the lock
            // itself.
            IEnumerable<Trait> traits = FilterTraits(traitFilter);
            return Transform(transformer, unit, traits);
        }

        /// <summary>
        /// Copies data from this buffer into another as a projection over each element.
        /// </summary>
        /// <typeparam name="TResult">The type of the transformed data.</typeparam>
        /// <param name="transformer">A transform function to apply to each element.</param>
        /// <param name="unit">The unit of the transformed buffer.</param>
        /// <param name="traits">
        /// A sequence of traits of the transformed buffer.
        /// </param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentNullException"/></term>
        /// <description>The <paramref name="transformer"/> is <see langword="null"/>.</description>
        /// </item>
        /// <item>
        /// <term>ObjectDisposedException</term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        [SuppressMessage(FxCopRules.PerformanceAvoidUncalledPrivateCode, FxCopRules.SuppressPerformanceAvoidUncalledPrivateCode,
            Justification = SuppressReason.RuntimeCodeGenerationFalsePositive)]
        public Buffer<TResult> Transform<TResult>(Func<TData, int, TResult> transformer, Unit unit,
            IEnumerable<Trait> traits)
        {
            lock (_dataStore)
            {
                TouchIfDisposed();

                transformer.GuardParam(nameof(transformer)).NotNull();
                unit.GuardParam(nameof(unit)).NotNull();
                traits.GuardParam(nameof(traits)).NotNull();

                // The transformer also receives the element index, e.g. for index-dependent
                // scaling.
                RawDataStore<TResult> dataStore = _dataStore.Transform(transformer);

                // Re-checked after the transform so a store invalidated during the pass raises
                // instead of returning data.
                TouchIfDisposed();

                return new Buffer<TResult>(dataStore, unit, traits);
            }
        }

        /// <summary>
        /// Copies data from this buffer into another as a projection over each element.
        /// </summary>
        /// <typeparam name="TResult">The type of the transformed data.</typeparam>
        /// <param name="transformer">A transform function to apply to each element.</param>
        /// <param name="unit">The unit of the transformed buffer.</param>
        /// <param name="traitFilter">
        /// A trait filter that transforms traits of this buffer to traits of the returned buffer.
        /// </param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentNullException"/></term>
        /// <description>The <paramref name="transformer"/> is <see langword="null"/>.</description>
        /// </item>
        /// <item>
        /// <term>ObjectDisposedException</term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        [SuppressMessage(FxCopRules.PerformanceAvoidUncalledPrivateCode, FxCopRules.SuppressPerformanceAvoidUncalledPrivateCode,
            Justification = SuppressReason.RuntimeCodeGenerationFalsePositive)]
        public Buffer<TResult> Transform<TResult>(Func<TData, int, TResult> transformer, Unit unit,
            Func<Trait, Trait?>? traitFilter)
        {
            // Filtering happens before the lock; the index-aware overload handles locking and
            // validation.
            IEnumerable<Trait> traits = FilterTraits(traitFilter);
            return Transform(transformer, unit, traits);
        }

        /// <summary>
        /// Copies data from this buffer into another as a projection over each element. Different to
        /// basic transformation method, this one enables a safeguard to discard unexpected exceptions happened
        /// when performing the transformation. If an exception occurs during the conversion on a sample,
        /// the returned buffer will have the <paramref name="fallbackResult"/> at the corresponding index.
        /// </summary>
        /// <typeparam name="TResult">The type of the transformed data.</typeparam>
        /// <param name="transformer">A transform function to apply to each element.</param>
        /// <param name="fallbackResult">The value to be placed in the returned buffer at indices the
        /// transformation throws an exception for.</param>
        /// <param name="unit">The unit of the transformed buffer.</param>
        /// <param name="traits">
        /// A sequence of traits of the transformed buffer.
        /// </param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentNullException"/></term>
        /// <description>The <paramref name="transformer"/> is <see langword="null"/>.</description>
        /// </item>
        /// <item>
        /// <term>ObjectDisposedException</term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        [SuppressMessage(FxCopRules.PerformanceAvoidUncalledPrivateCode, FxCopRules.SuppressPerformanceAvoidUncalledPrivateCode,
            Justification = SuppressReason.RuntimeCodeGenerationFalsePositive)]
        public Buffer<TResult> Transform<TResult>(TryTransform<TData, TResult> transformer, TResult
            fallbackResult, Unit unit, IEnumerable<Trait>? traits)
        {
            lock (_dataStore)
            {
                TouchIfDisposed();

                transformer.GuardParam(nameof(transformer)).NotNull();
                unit.GuardParam(nameof(unit)).NotNull();
                traits.GuardParam(nameof(traits)).NotNull();

                // Starts from the indices this buffer already marks invalid; TryTransform then
                // uses this list for the samples it replaces with the fallback.
                IList<int> invalidSampleLocations = NamedIndicesTrait.GetAllIndices(_traits, "Invalid Samples");
                RawDataStore<TResult> dataStore = _dataStore.TryTransform(transformer, fallbackResult,
                    invalidSampleLocations);

                TouchIfDisposed();

                // With no invalid samples the caller's traits are used unchanged.
                if (invalidSampleLocations.Count == 0)
                {
                    return new Buffer<TResult>(dataStore, unit, traits);
                }
                else
                {
                    Buffer<TResult> transformedBuffer;
                    // Any incoming "Invalid Samples" trait is removed so the result holds exactly
                    // one, built from the merged list.
                    transformedBuffer = new Buffer<TResult>(dataStore,
                        unit,
                        traits.Where(FilterInvalidSamples));
                    // The new trait covers the whole buffer, scope 0 to _size.
                    transformedBuffer.Traits.Add(
                        new NamedIndicesTrait(new TraitScope(0, _size),
                            "Invalid Samples",
                            invalidSampleLocations));
                    return transformedBuffer;
                }
            }
        }

        /// <summary>
        /// Copies data from this buffer into another as a projection over each element. Different to
        /// basic transformation method, this one enables a safeguard to discard unexpected exceptions happened
        /// when performing the transformation. If an exception occurs during the conversion on a sample,
        /// the returned buffer will have the <paramref name="fallbackResult"/> at the corresponding index.
        /// </summary>
        /// <typeparam name="TResult">The type of the transformed data.</typeparam>
        /// <param name="transformer">A transform function to apply to each element.</param>
        /// <param name="fallbackResult">The value to be placed in the returned buffer at indices the
        /// transformation throws an exception for.</param>
        /// <param name="unit">The unit of the transformed buffer.</param>
        /// <param name="traitFilter">
        /// A trait filter that transforms traits of this buffer to traits of the returned buffer.
        /// </param>
        /// <returns>A new <see cref="Buffer{TData}"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentNullException"/></term>
        /// <description>The <paramref name="transformer"/> is <see langword="null"/>.</description>
        /// </item>
        /// <item>
        /// <term>ObjectDisposedException</term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        [SuppressMessage(FxCopRules.PerformanceAvoidUncalledPrivateCode, FxCopRules.SuppressPerformanceAvoidUncalledPrivateCode,
            Justification = SuppressReason.RuntimeCodeGenerationFalsePositive)]
        public Buffer<TResult> Transform<TResult>(TryTransform<TData, TResult> transformer, TResult
            fallbackResult, Unit unit, Func<Trait, Trait?>? traitFilter)
        {
            // Filtering happens before the lock; the overload called next locks and validates.
            IEnumerable<Trait> traits = FilterTraits(traitFilter);
            return Transform(transformer, fallbackResult, unit, traits);
        }

        #endregion

        #region Indexing, copying

        /// <summary>
        /// Returns an enumerator that iterates through the elements of this buffer.
        /// </summary>
        /// <returns>
        /// IEnumerator that can be used to iterate through the elements of this buffer.
        /// </returns>
        [SuppressMessage(FxCopRules.ImplementIDisposableCorrectly, FxCopRules.SuppressImplementIDisposableCorrectly,
           Justification = SuppressReason.ThrowsTouchInDisposalStatus)]
        public IEnumerator<TData> GetEnumerator()
        {
            // Only the disposal check is locked; enumeration itself reads through the indexer
            // without holding the lock.
            lock (_dataStore)
            {
                TouchIfDisposed();
            }

            // The iterator is created after the check so disposal raises immediately rather than
            // on the first MoveNext.
            return GetEnumeratorCore();
        }

        /// <summary>
        /// Determines whether the specified <paramref name="item"/> is equal to any element in this buffer.
        /// </summary>
        /// <param name="item">The object to locate in this buffer.</param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="item"/> is equal to any element in this buffer; otherwise, <see langword="false" />.
        /// </returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public bool Contains(TData item)
        {
            lock (_dataStore)
            {
                TouchIfDisposed();

                // Contains and IndexOf share the store's search; a negative index means not found.
                return _dataStore.IndexOf(item) >= 0;
            }
        }

        /// <summary>
        /// Determines the index of the first element in this <see cref="Buffer{TData}"/> that equals the
        /// specified <paramref name="item"/>, or -1 if no such element is found.
        /// </summary>
        /// <param name="item">The object to locate in this buffer.</param>
        /// <returns>
        /// The index of the first element in this <see cref="Buffer{TData}"/> that equals the
        /// specified <paramref name="item"/>, or -1 if no such element is found.
        /// </returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/>  is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public int IndexOf(TData item)
        {
            lock (_dataStore)
            {
                TouchIfDisposed();

                return _dataStore.IndexOf(item);
            }
        }

        /// <summary>
        /// Copies the data in this buffer to a new array.
        /// </summary>
        /// <returns>
        /// A copy of the data in this buffer.
        /// </returns>
        public TData[] ToArray()
        {
            // A zero-size buffer yields an empty array.
            TData[] array = new TData[_size];
            this.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// Copies the elements of this <see cref="Buffer{TData}"/> into an array,
        /// starting at the specified index of the target array.
        /// </summary>
        /// <param name="destination">The one-dimensional array in which to copy this buffer's data.</param>
        /// <param name="destinationIndex">The index of the array at which to begin the copy.</param>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentNullException"/></term>
        /// <description>The <paramref name="destination"/> is <see langword="null"/>.</description>
        /// </item>
        /// <item>
        /// <term><see cref="ArgumentOutOfRangeException"/></term>
        /// <description>
        /// The <paramref name="destinationIndex"/> is negative or greater than the length of the
        /// <paramref name="destination"/>.
        /// </description>
        /// </item>
        /// <item>
        /// <term><see cref="ArgumentException"/></term>
        /// <description>
        /// The number of elements from <paramref name="destinationIndex"/> to the end of the <paramref
        /// name="destination"/> is less than the <see cref="Size"/> than this buffer.
        /// </description>
        /// </item>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public void CopyTo(TData[] destination, int destinationIndex)
        {
            this.CopyTo(0, destination, destinationIndex, _size);
        }

        /// <summary>
        /// Copies a range of data from this buffer into an array.
        /// </summary>
        /// <param name="sourceIndex">The offset at which to start copying.</param>
        /// <param name="destination">The destination array.</param>
        /// <param name="destinationIndex">The destination index.</param>
        /// <param name="length">The count.</param>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentNullException"/></term>
        /// <description>The <paramref name="destination"/> is <see langword="null"/>.</description>
        /// </item>
        /// <item>
        /// <term><see cref="ArgumentOutOfRangeException"/></term>
        /// <description>
        /// The <paramref name="destinationIndex"/> is negative, or the <paramref name="length"/> is
        /// greater than the length of this Buffer minus <paramref name="destinationIndex"/> , or
        /// <paramref name="sourceIndex"/> are negative or that
        /// <paramref name="length"/> is greater than the length of the <paramref name="destination"/>.
        /// </description>
        /// </item>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/>  is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        [SuppressMessage(FxCopRules.AvoidExcessiveParameters, FxCopRules.SuppressAvoidExcessiveParameters,
            Justification = SuppressReason.ParametersMakeSense)]
        public void CopyTo(int sourceIndex, TData[] destination, int destinationIndex, int length)
        {
            // The lock spans validation and copy so the store cannot be swapped or disposed
            // partway through.
            lock (_dataStore)
            {
                TouchIfDisposed();

                destination.GuardParam(nameof(destination)).NotNull();

                // Validates both ranges together, e.g. source 10, sourceIndex 8, length 3 fails
                // because 8 + 3 exceeds 10.
                sourceIndex.CopyToValid(_size, destinationIndex, destination.Length, length);
                _dataStore.CopyTo(sourceIndex, destination, destinationIndex, length);

                // Re-checked after copying because a store invalidated mid-copy may have written
                // stale data.
                TouchIfDisposed();
            }
        }

        /// <summary>
        /// Copies a range of data from this buffer into another.
        /// </summary>
        /// <param name="sourceIndex">The offset at which to start copying.</param>
        /// <param name="destination">The destination buffer.</param>
        /// <param name="destinationIndex">The destination index.</param>
        /// <param name="length">The count.</param>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ArgumentNullException"/></term>
        /// <description>The <paramref name="destination"/> is <see langword="null"/>.</description>
        /// </item>
        /// <item>
        /// <term><see cref="ArgumentOutOfRangeException"/></term>
        /// <description>
        /// The <paramref name="destinationIndex"/> is negative, or the <paramref name="length"/> is
        /// greater than the length of this Buffer minus <paramref name="destinationIndex"/> , or
        /// <paramref name="sourceIndex"/> are negative or that
        /// <paramref name="length"/> is greater than the length of the <paramref name="destination"/>.
        /// </description>
        /// </item>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> or the <paramref name="destination"/> is
        /// unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        [SuppressMessage(FxCopRules.AvoidExcessiveParameters, FxCopRules.SuppressAvoidExcessiveParameters,
            Justification = SuppressReason.ParametersMakeSense)]
        public void CopyTo(int sourceIndex, WritableBuffer<TData> destination, int destinationIndex, int length)
        {
            // Only this buffer's store is locked; the destination's store is not.
            lock (_dataStore)
            {
                this.TouchIfDisposed();

                destination.GuardParam(nameof(destination)).NotNull();

                sourceIndex.CopyToValid(this.Size, destinationIndex, destination.Size, length);
                // Writes straight into the destination's store, bypassing its verification.
                this._dataStore.CopyTo(sourceIndex, destination.GetDataStore(), destinationIndex, length);

                // Re-checked after copying so a store invalidated mid-copy raises instead of
                // passing silently.
                this.TouchIfDisposed();
            }
        }

        /// <summary>
        /// Retrieves a <see cref="ArrayDataStoreIndexer"/> object that provides fast element indexing
        /// if the underlying data store is backed by a single block of memory.
        /// </summary>
        /// <returns>A  <see cref="ArrayDataStoreIndexer"/> or <see langword="null"/>.</returns>
        /// <remarks>
        /// <b>Exceptions</b>
        /// <list type="table">
        /// <listheader>
        /// <term>Exception</term>
        /// <description>Condition</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="ObjectDisposedException"/></term>
        /// <description>This <see cref="Buffer{TData}"/> is unusable (disposed).</description>
        /// </item>
        /// </list>
        /// </remarks>
        public ArrayDataStoreIndexer? TryGetArrayIndexer()
        {
            lock (_dataStore)
            {
                TouchIfDisposed();

                // The indexer captures this buffer, not the array, so it sees later changes to the
                // cache and offset.
                return _arrayForIndexer != null ? new ArrayDataStoreIndexer(this) : (ArrayDataStoreIndexer?)null;
            }
        }

        #endregion

        #region Ensure this buffer is pointing to a Disposed data store.

        /// <summary>
        /// Gets a value indicating whether this <see cref="Buffer{TData}"/> is disposed, i.e. no longer usable.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this buffer is disposed; otherwise, <see langword="false"/>.
        /// </value>
        [SuppressMessage(FxCopRules.UsePropertiesWhereAppropriate, FxCopRules.UseMethodsWhereAppropriate,
            Justification = SuppressReason.LockForConsistency)]
        public bool IsDisposed
        {
            get
            {
                lock (_dataStore)
                {
                    return IsDisposedCore();
                }
            }
        }

        /// <summary>
        /// Disposes this <see cref="Buffer{TData}"/>.
        /// </summary>
        [SuppressMessage(FxCopRules.ImplementIDisposableCorrectly, FxCopRules.SuppressImplementIDisposableCorrectly,
            Justification = SuppressReason.RefcountDisposalPattern)]
        public void Dispose()
        {
            lock (_dataStore)
            {
                // Repeated Dispose calls return early without effect.
                if (IsDisposedCore())
                {
                    return;
                }

                // The cache is cleared before releasing the store so fast indexing cannot reach
                // released memory.
                _arrayForIndexer = null;
                // Passed by ref so the field is replaced, typically by a disposed placeholder,
                // which IsDisposedCore then recognises.
                RawDataStore.Dispose(ref _dataStore, _originalVerifier);
            }
        }

        /// <summary>
        /// Disposed means either the placeholder store or a store whose verifier no longer matches
        /// the original.
        /// </summary>
        private bool IsDisposedCore()
        {
            // Must be called with the lock held on _dataStore so the field and verifier are read
            // consistently.
            return _dataStore is DisposedRawDataStore<TData>
                || !RawDataStore.Verify(ref _dataStore, _originalVerifier);
        }

        private void TouchIfDisposed()
        {
            // Touching a disposed or stale store is what raises ObjectDisposedException; the cache
            // is dropped first.
            if (IsDisposedCore())
            {
                _arrayForIndexer = null;
                _dataStore.Touch();
            }
        }

        #endregion

        #region AbstractBuffer interface impl

        IBuffer IBuffer.GetReadable()
        {
            return this.GetReadable(null);
        }

        IBuffer IBuffer.GetReadable(Func<Trait, Trait?>? traitFilter)
        {
            return this.GetReadable(traitFilter);
        }

        IBuffer IBuffer.Slice(int startIndex, int length)
        {
            return this.Slice(startIndex, length);
        }

        IBuffer IBuffer.Slice(int startIndex, int length, Func<Trait, Trait?>? traitFilter)
        {
            return this.Slice(startIndex, length, traitFilter);
        }

        #region Interface IEnumerable<TData>

        int ICollection<TData>.Count => _size;

        #endregion

        #region Interface IList<TData>

        /// <summary>
        /// A buffer is never mutable through the collection interfaces; every mutating member
        /// throws NotSupported.
        /// </summary>
        bool ICollection<TData>.IsReadOnly => true;   // By design.

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        TData IList<TData>.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                throw ExceptionBuilderBase.NotSupported();
            }
        }

        void ICollection<TData>.Add(TData item)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        void ICollection<TData>.Clear()
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        bool ICollection<TData>.Remove(TData item)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        void IList<TData>.Insert(int index, TData item)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        void IList<TData>.RemoveAt(int index)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        #endregion

        #endregion

        internal Buffer(RawDataStore<TData> dataStore, Unit unit)
            : this(dataStore, unit, Enumerable.Empty<Trait>())
        {
        }

        internal Buffer(RawDataStore<TData> dataStore, Unit unit, IEnumerable<Trait> traits)
        {
            dataStore.GuardParam(nameof(dataStore)).NotNull();
            unit.GuardParam(nameof(unit)).NotNull();
            traits.GuardParam(nameof(traits)).NotNull();

            _dataStore = dataStore;
            // The verifier is captured from the given store before anything else can replace it.
            _originalVerifier = dataStore.GetVerifier();
            _size = dataStore.Size;
            _unit = unit;
            // Traits are bound to this buffer, so they must be created after size and store are
            // set.
            _traits = TraitSet.Create(this, traits);
            // Null when the store has no single backing array; _offset is set in the same call.
            _arrayForIndexer = dataStore.TryGetUnderlyingArrayForIndexer(out _offset);
        }

        /// <summary>
        /// Provides direct un-verified read access to the underlying buffer. This method is only
        /// intended for calls in carefully contained environments.
        /// </summary>
        internal RawDataStore<TData> GetDataStore() => _dataStore;

        private IEnumerator<TData> GetEnumeratorCore()
        {
            // The size is fixed at construction, so later disposal surfaces through the indexer
            // rather than shortening the loop.
            int limit = _size;
            for (int i = 0; i < limit; i++)
            {
                yield return this[i];
            }
        }

        private IEnumerable<Trait> FilterTraits(Func<Trait, Trait?>? traitFilter)
        {
            // Without a filter the trait set is returned as is; with one, traits mapped to null
            // are dropped.
            return traitFilter != null
                ? _traits.Select(traitFilter).WhereNotNull()
                : _traits;
        }

        private static bool FilterInvalidSamples(Trait trait)
        {
            // Keeps every trait except a NamedIndicesTrait named "Invalid Samples", compared
            // ordinally and case-sensitively.
            return !(trait is NamedIndicesTrait namedIndicesTrait)
                || !namedIndicesTrait.Name.OrdinalEqual("Invalid Samples");
        }

        #region Join

        /// <summary>
        /// Concatenates sample data of multiple buffers into a new one.
        /// </summary>
        /// <param name="buffers">A list of buffers whose data to join.</param>
        /// <param name="unit">An unit descriptor to set on the new buffer.</param>
        /// <param name="traitFilter">A function to filter all or some of the traits of the unjoined buffers.</param>
        /// <returns>A new buffer data value containing joined data from multiple buffers.</returns>
        [SuppressMessage(FxCopRules.ValidateArgumentsOfPublicMethods, FxCopRules.ValidateArgumentsAndCheckThreadAffinity,
            Justification = SuppressReason.ValidationViaConditionalAttribute)]
        internal static Buffer<TData> Join(IList<Buffer<TData>> buffers, Unit unit, Func<Trait, Trait?>? traitFilter)
        {
            // Existing join-location traits are always removed first, and the caller's filter sees
            // only the survivors, so old join points do not reappear.
            Func<Trait, Trait?> filter = traitFilter == null
                ? JoinDataStore.FilterJoinLocationsTrait
                : (trait) => JoinDataStore.FilterJoinLocationsTrait(trait) is Trait ?
                        traitFilter.Invoke(trait) : null;

            // joinIndex is the running start of each buffer in the joined result, e.g. sizes 4 and
            // 6 give offsets 0 and 4.
            int joinIndex = 0;
            List<Trait> traits = new List<Trait>();
            RawDataStore<TData>[] dataStores = new RawDataStore<TData>[buffers.Count];

            for (int i = 0; i < dataStores.Length; i++)
            {
                Buffer<TData> buffer = buffers[i];

                TraitScope bufferRangeScope = new TraitScope(0, buffer.Size);
                // Each buffer's traits are shifted by its start offset in the join.
                var filteredBufferTraits = buffer.Traits.Slice(bufferRangeScope, joinIndex, false, filter);
                traits.AddRange(filteredBufferTraits);

                RawDataStore<TData> dataStore = buffer._dataStore;
                // Each buffer is checked under its own store's lock just before its store is
                // captured.
                lock (dataStore)
                {
                    buffer.TouchIfDisposed();
                    dataStores[i] = dataStore;
                }

                joinIndex += buffer.Size;
            }

            // The join also yields a trait marking the boundaries, or null when none is produced.
            var joinedDataStore = JoinDataStore.Join<TData>(dataStores, out var joinLocationsTrait);
            joinLocationsTrait.IfNotNull(new Action<NamedIndicesTrait>(traits.Add));
            return new Buffer<TData>(joinedDataStore, unit, traits);
        }

        #endregion
    }
}
