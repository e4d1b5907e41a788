/*
 * Takes the place of a raw data store that has been disposed. Members that reach data, size, the
 * buffer pool, references, copies, slices or transforms throw an ObjectDisposedException built
 * from the name and message given to the constructor. IsWritable, IsVolatile and DebugInfo return
 * fixed values instead, so reading them does not throw.
 */
using System;
using NationalInstruments.DataInfrastructure.Primitives;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal sealed class DisposedRawDataStore<TData> : RawDataStore<TData>
    {
        /// <summary>
        /// Passed as the ObjectDisposedException object name.
        /// </summary>
        private readonly string m_objectName;
        private readonly string m_message;

        /// <summary>
        /// Constructs this instance.
        /// </summary>
        /// <param name="objectName">The object name.</param>
        /// <param name="message">The message.</param>
        public DisposedRawDataStore(
            string objectName,
            string message)
        {
            m_objectName = objectName;
            m_message = message;
        }

        /// <inheritdoc/>
        public override int Size
        {
            // Even the size throws, so a caller cannot size a copy or loop over a disposed store.
            get { throw GetException(); }
        }

        /// <inheritdoc/>
        public override bool IsWritable
        {
            // These flags return constants rather than throwing, so they can be read after
            // disposal.
            get { return true; }
        }

        /// <inheritdoc/>
        public override bool IsVolatile
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override string DebugInfo
        {
            // Returns a fixed label instead of throwing, so code that reads debug info keeps
            // working.
            get { return "Disposed"; }
        }

        public override BufferPool BufferPool
        {
            get { throw GetException(); }
        }

        /// <inheritdoc/>
        public override TData this[int index]
        {
            get { throw GetException(); }
            set { throw GetException(); }
        }

        /// <summary>
        /// Adds a reference to the underlying data store.
        /// </summary>
        public override void AddReference()
        {
            // Reference counting throws as well, so adding a reference to a disposed store fails
            // loudly.
            throw GetException();
        }

        /// <summary>
        /// Removes a reference to the underlying data store.
        /// </summary>
        public override void RemoveReference()
        {
            throw GetException();
        }

        /// <inheritdoc/>
        public override void Touch()
        {
            throw GetException();
        }

        /// <inheritdoc/>
        public override int IndexOf(TData item)
        {
            throw GetException();
        }

        /// <inheritdoc/>
        public override RawDataStore<TData> Copy()
        {
            throw GetException();
        }

        /// <inheritdoc/>
        public override void CopyTo(int sourceIndex, RawDataStore<TData> destination, int destinationIndex, int length)
        {
            throw GetException();
        }

        protected override RawDataStore<TData> SliceCore(int startIndex, int length)
        {
            throw GetException();
        }

        public override RawDataStore<TResult> Transform<TResult>(Func<TData, TResult> transformer)
        {
            throw GetException();
        }

        /// <summary>
        /// Creates a new exception on each call. The throwing members raise it themselves with
        /// throw GetException().
        /// </summary>
        public Exception GetException()
        {
            return new ObjectDisposedException(m_objectName, m_message);
        }
    }
}
