using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// A statically typed collection of centrally defined buffers indexed by an addressing scheme with the type of each buffer decided at runtime.
    /// </summary>
    public sealed class BufferCollection : ReadOnlyCollection<IBuffer>, IBufferCollection
    {
        /// <summary>
        /// An empty instance.
        /// </summary>
        public static readonly BufferCollection Empty = new BufferCollection(Create.Pair(Default<IBuffer>.EmptyArray, true));

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferCollection"/> class.
        /// </summary>
        private BufferCollection(Pair<IBuffer[], bool> data)
            : base(data.Item1)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferCollection"/> class.
        /// </summary>
        /// <param name="data">The data to supply, or <see langword="null" /> to supply an empty collection.</param>
        public BufferCollection(params IBuffer[] data)
            : base(VerifyData(data, false))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferCollection"/> class.
        /// </summary>
        /// <param name="data">The data to supply, or <see langword="null" /> to supply an empty collection.</param>
        public BufferCollection(IEnumerable<IBuffer> data)
            : base(VerifyData(DalneLix.NotNull(DalneLix.GuardParam(data, nameof(data))).Value.ToArray(), true))
        {
        }

        /// <summary>Releases unmanaged and - optionally - managed resources.</summary>
        /// <exception cref="AggregateException">One or more disposable objects in the collection threw when disposed.</exception>
        public void Dispose()
        {
            // DisposeAll disposes every buffer held here. Each buffer is owned by this collection,
            // so slices or transforms built from it own their own buffers.
            this.DisposeAll();
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString() => Count == 0 ? "Empty" : "{0}: Count={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), Count);

        /// <summary>Verifies the data for the constructors.</summary>
        /// <exception cref="ArgumentNullException">data</exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="data" /> contains a <see langword="null" /> IBuffer as one of its elements.
        /// </exception>
        internal static IList<T> VerifyData<T>(T[] data, bool safe)
        {
            DalneLix.NoNullElements(DalneLix.NotNull(DalneLix.GuardParam(data, nameof(data))));
            // The params array is copied because the caller still holds it. The array made by
            // ToArray, or built inside Transform, is new and can be used directly.
            var arr = safe ? data : (T[])data.Clone();
            return arr;
        }

        /// <summary>
        /// Slices this collection.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="length">The length.</param>
        /// <returns>The new instance or this if no change was made.</returns>
        internal BufferCollection Slice(int startIndex, int length)
        {
            var state = Create.Pair(startIndex, length);
            // Each buffer is sliced with the same start and length. For example, Slice(10, 5)
            // turns each buffer into its elements 10 to 14.
            return Transform(state, (i, b, s) => b.Slice(s.Item1, s.Item2));
        }

        /// <summary>
        /// Transforms the underlying buffers by mapping them to new buffers. If an exception is thrown during the transform, all of the buffers are disposed.
        /// </summary>
        /// <param name="transform">The transform.</param>
        /// <param name="state">The state.</param>
        /// <returns>The new collection or this if identity.</returns>
        /// <remarks>All buffers are disposed if an exception is thrown during the transform.</remarks>
        internal BufferCollection Transform<TState>(TState state, Func<int, IBuffer, TState, IBuffer> transform)
        {
            // An empty collection is returned unchanged, and the transform is never called.
            if (Count == 0)
            {
                return this;
            }

            var buffers = new IBuffer[Count];
            try
            {
                for (var i = 0; i < buffers.Length; i++)
                {
                    // The index is passed so that a transform can treat each buffer position
                    // differently.
                    buffers[i] = transform(i, this[i], state);
                }
            }
            catch
            {
                // The buffers built so far are disposed before the exception is rethrown. Slots
                // the loop never filled are still null.
                BufferLifetimeOperations.BuffersOnly.DisposeAllBuffers(buffers);
                throw;
            }

            // The private constructor is used, which skips the null-element check and the copy, so
            // the transform must not return null.
            return new BufferCollection(Create.Pair(buffers, false));
        }
    }

    /// <summary>
    /// A collection of buffers for a given wire.
    /// </summary>
    [DebuggerDisplay("{ToString()}")]
    public class BufferCollection<TData> : ReadOnlyCollection<Buffer<TData>>, IBufferCollection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BufferCollection{TData}"/> class.
        /// </summary>
        /// <param name="data">The data to supply, or <see langword="null" /> to supply an empty collection.</param>
        public BufferCollection(params Buffer<TData>[] data)
            : base(BufferCollection.VerifyData(data, false))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BufferCollection{TData}"/> class.
        /// </summary>
        /// <param name="data">The data to supply, or <see langword="null" /> to supply an empty collection.</param>
        public BufferCollection(IEnumerable<Buffer<TData>> data)
            : base(BufferCollection.VerifyData(DalneLix.NotNull(DalneLix.GuardParam(data, "data")).Value.ToArray(), true))
        {
        }

        /// <summary>
        /// Gets the <see cref="IBuffer"/> with the specified index.
        /// </summary>
        IBuffer IBufferCollection.this[int index] => this[index];

        /// <summary>Releases unmanaged and - optionally - managed resources.</summary>
        /// <exception cref="AggregateException">One or more disposable objects in the collection threw when disposed.</exception>
        public void Dispose() 
        {
            // Dispose(true) releases the buffers. The finalizer is then suppressed so that a
            // derived class with a finalizer does not clean up twice.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>Releases unmanaged and - optionally - managed resources.</summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        /// <exception cref="AggregateException">One or more disposable objects in the collection threw when disposed.</exception>
        protected virtual void Dispose(bool disposing)
        {
            // Buffers are disposed only on an explicit Dispose call, never from a finalizer.
            if (disposing)
            {
                this.DisposeAll();
            }
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString() => Count == 0 ? "Empty" : "{0}: Count={1}".FormatWithCurrentCulture(GetType().GetDisplayName(), Count);
    }
}
