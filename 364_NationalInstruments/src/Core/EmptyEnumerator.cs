using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An enumerator over no items; one instance serves every caller.
    /// </summary>
    public sealed class EmptyEnumerator<T> : IEnumerator<T>
    {
        /// <summary>
        /// The shared instance.
        /// </summary>
        public static readonly EmptyEnumerator<T> Instance = new EmptyEnumerator<T>();

        private EmptyEnumerator()
        {
        }

        /// <inheritdoc/>
        public T Current => default(T);

        object IEnumerator.Current => Current;

        /// <inheritdoc/>
        public bool MoveNext()
        {
            return false;
        }

        /// <inheritdoc/>
        public void Reset()
        {
        }

        /// <inheritdoc/>
        public void Dispose()
        {
        }
    }
}
