using NationalInstruments.Controls.Data;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Defines a set of operations for acquiring readable buffers and releasing them.
    /// </summary>
    internal class BufferLifetimeOperations
    {
        /// <summary>
        /// The name of the named value trait that provides a cached lifetime notifier.
        /// </summary>
        public static readonly string CachedLifetimeProvider
            = LocalizationHelpers.NotLocalized("Cached Lifetime Provider");

        /// <summary>
        ///   The instance of buffer-only operations.
        /// </summary>
        public static BufferLifetimeOperations BuffersOnly { get; } = new BufferLifetimeOperations();

        /// <summary>
        ///   The instance of buffer and trait buffer operations.
        /// </summary>
        public static BufferLifetimeOperations BuffersAndTraits { get; } = new BuffersAndTraitsImpl();

        /// <summary>
        ///   The instance of cached buffer operations, inheriting the behaviors of <see cref="BuffersAndTraits" />.
        /// </summary>
        /// <remarks>  This operation makes the assumption that no duplicates
        /// (using <see cref="Object.ReferenceEquals" />) occur within a single <see cref="BufferCollection">buffer collection</see>
        /// when making <see cref="GetReadableBuffers" /> calls to acquire readable buffers,
        /// or when making <em>corresponding</em> <see cref="DisposeAllBuffers{B}" /> calls to release.
        /// </remarks>
        public static BufferLifetimeOperations CachedBuffersAndTraits { get; } = new CacheImpl();

        private static readonly string LogCategory = LocalizationHelpers.NotLocalized("Buffer Operations");

        /// <summary>
        /// A trait filter used for creating intermediate results.
        /// Note: This is declared here to indicate that this functionality is only used for debugging.
        /// </summary>
        private static readonly Func<Trait, Trait> DebugNoBufferValueTraits = null;

        protected BufferLifetimeOperations()
        { }

        /// <summary>
        /// Combines two trait filters, applying the second filter to the result of the first.
        /// </summary>
        public static Func<Trait, Trait> CombineTraitFilters(
                                              Func<Trait, Trait> firstFilter,
                                              Func<Trait, Trait> secondFilter)
        {
            // A null filter means no filtering, so the other filter is returned unchanged.
            if (firstFilter == null) return secondFilter;
            if (secondFilter == null) return firstFilter;
            // If the first filter returns null, the result stays null and the second filter is not
            // applied.
            return trait => firstFilter(trait).GetValueOrDefault(secondFilter);
        }

        /// <summary>
        /// Get the <see cref="Lifetime"/> as a string.
        /// </summary>
        protected virtual string Lifetime
        {
            get { return "Use"; }
        }

        /// <summary>
        /// Get the collection of readable buffers.
        /// </summary>
        public BufferCollection GetReadableBuffers(
            IEnumerable<IBuffer> buffers,
            Func<Trait, Trait> traitFilter = null)
        {
            return GetReadableBuffers(new List<IBuffer>(buffers), traitFilter);
        }

        /// <summary>
        /// Get the collection of readable buffers.
        /// </summary>
        public BufferCollection GetReadableBuffers<TBuffer>(
            IList<TBuffer> buffers,
            Func<Trait, Trait> traitFilter = null)
            where TBuffer : IBuffer
        {
            // Null or empty input returns the shared empty collection with nothing acquired.
            if (buffers == null || buffers.Count == 0) return BufferCollection.Empty;
            
            var readableBuffers = new IBuffer[buffers.Count];
            try
            {
                for (int i = 0; i < readableBuffers.Length; i++)
                {
                    var buffer = buffers[i];
                    readableBuffers[i] = GetReadableBuffer(buffer, traitFilter);
                }
            }
            catch
            {
                // Buffers acquired before the failure are released; slots not yet reached are null
                // and are skipped by DisposeAllBuffers.
                DisposeAllBuffers(readableBuffers);
                // Rethrowing keeps the original exception and stack.
                throw;
            }

            return new BufferCollection(readableBuffers);
        }

        /// <summary>
        /// Gets a readable buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        /// <returns>
        /// A readable buffer.
        /// </returns>
        public TBuffer GetReadableBuffer<TBuffer>(TBuffer buffer)
            where TBuffer : IBuffer
        {
            return GetReadableBuffer(buffer, null);
        }

        /// <summary>
        /// If performed on behalf of data provided to an algorithm processing
        /// action (where traits - including buffers - are provided by a data
        /// binding system), trait filter specification allows for automatic
        /// trait access to be generated.  This specification will not be
        /// applied when provided to a buffer accesses the buffer objects.
        /// </summary>
        public virtual TBuffer GetReadableBuffer<TBuffer>(TBuffer buffer, Func<Trait, Trait> traitFilter)
        where TBuffer : IBuffer
        {
            return buffer.GetReadable(traitFilter).AssertType<TBuffer>();
        }

        /// <summary>
        /// Disposes the buffer.
        /// </summary>
        /// <param name="buffer">The buffer to dispose.</param>
        public virtual void DisposeBuffer(IBuffer buffer)
        {
            buffer.SafeDispose();
        }

        /// <summary>
        /// Disposes all the buffers.
        /// </summary>
        /// <param name="buffers">The collection of buffers to dispose.</param>
        public void DisposeAllBuffers<TBuffer>(IEnumerable<TBuffer> buffers)
            where TBuffer : class, IBuffer
        {
            if (buffers == null) return;
            foreach (var buffer in buffers)
            {
                if (buffer != null)
                {
                    DisposeBuffer(buffer);
                }
            }
        }

        /// <summary>
        /// Internal use: Strictly for access of trait buffers
        /// for reading only.
        /// </summary>
        private class BuffersAndTraitsImpl : BufferLifetimeOperations
        {
            /// <inheritdoc/>
            public override TBuffer GetReadableBuffer<TBuffer>(TBuffer buffer, Func<Trait, Trait> traitFilter)
            {
                // The caller's filter runs first, then buffers held in named traits are also
                // acquired as readable copies.
                var copyFilter = CombineTraitFilters(traitFilter, CopyTraitDataFilter);
                return base.GetReadableBuffer(buffer, copyFilter);
            }

            /// <inheritdoc/>
            public override void DisposeBuffer(IBuffer buffer)
            {
                // The outer buffer is disposed after its trait buffers, because the trait values
                // are read from it before disposal.
                using (buffer)
                {
                    foreach (var namedTrait in buffer.Traits.GetTraits<NamedValueTrait>())
                    {
                        var traitValueBuffer = namedTrait.Value as IBuffer;
                        if (traitValueBuffer != null)
                        {
                            // Recurses through this override so buffers nested within trait
                            // buffers are released as well.
                            DisposeBuffer(traitValueBuffer);
                        }
                        else
                        {
                            (namedTrait.Value as IDisposable).SafeDispose();
                        }
                    }
                }
            }

            /// <summary>  An implementation of <see cref="Trait"/>-array filter
            /// that aids in accessing buffers for the sole purpose of reading in a block or
            /// series of disparate trait accesses.
            /// </summary>
            /// <param name="trait">The trait.</param>
            /// <returns>A possibly new <see cref="Trait"/>; if the buffer in the
            /// trait is disposed, a warning shall be produced and the trait shall
            /// be excluded from buffer access.</returns>
            private Trait CopyTraitDataFilter(Trait trait)
            {
                var namedValueTrait = trait as NamedValueTrait;
                var traitBuffer = namedValueTrait?.Value as IBuffer;
                if (traitBuffer == null)
                {
                    return trait;
                }

                // Returning null drops the trait from the readable copy instead of reading a
                // disposed buffer.
                if (traitBuffer.IsDisposed)
                {
                    Log.Warning(LogCategory,
                        "Ignoring attempt to copy trait '{0}' that has a disposed buffer: {1}",
                        namedValueTrait.Name, namedValueTrait.Value);
                    return null;
                }

                // The nested buffer is acquired through this instance, so its own trait buffers
                // are copied too.
                var readableBuffer = GetReadableBuffer(traitBuffer, DebugNoBufferValueTraits);
                return new NamedValueTrait(namedValueTrait.Name, readableBuffer);
            }
        }

        /// <summary>
        /// Internal use: Strictly for access/release of trait buffers
        /// returned to an algorithm processing action request for
        /// possible use in later actions.
        /// </summary>
        private sealed class CacheImpl : BuffersAndTraitsImpl
        {
            /// <inheritdoc/>
            protected override string Lifetime
            {
                get { return "Cache"; }
            }

            /// <inheritdoc/>
            public override TBuffer GetReadableBuffer<TBuffer>(TBuffer buffer, Func<Trait, Trait> traitFilter)
            {
                // The notifier's scope wraps the acquire so the provider can observe the cached
                // lifetime for its duration; with no provider the using receives null and does
                // nothing.
                using (TryNotifyCachedLifetimeProvider(buffer))
                {
                    return base.GetReadableBuffer(buffer, traitFilter);
                }
            }

            /// <inheritdoc/>
            public override void DisposeBuffer(IBuffer buffer)
            {
                // Release is wrapped the same way, so each cached acquire pairs with a notified
                // release.
                using (TryNotifyCachedLifetimeProvider(buffer))
                {
                    base.DisposeBuffer(buffer);
                }
            }

            private static IDisposable TryNotifyCachedLifetimeProvider(IBuffer buffer)
            {
                // The provider is a Func returning IDisposable stored as a named value on the
                // buffer's traits.
                var notifier = NamedValueTrait.GetNamedValue(buffer.Traits, TraitScope.BufferScope, CachedLifetimeProvider)
                                .AssertTypeOrNull<Func<IDisposable>>();
                return notifier?.Invoke();
            }
        }
    }
}
