using System;
using System.Globalization;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// A zero-based index within a collection of signals.
    /// </summary>
    [DebuggerDisplay("Index = {_indexValue}")]
    public struct SignalIndex : IEquatable<SignalIndex>
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SignalIndex"/>.
        /// </summary>
        /// <param name="indexValue">The raw value of the index.</param>
        public SignalIndex(int indexValue)
        {
            // Negative values throw ArgumentOutOfRangeException, so a constructed index is never
            // below zero. default(SignalIndex) skips this check and holds 0.
            Verifier.Verify(indexValue, indexValue >= 0, p => throw new ArgumentOutOfRangeException(p), nameof(indexValue));
            
            _indexValue = indexValue;
        }
        private readonly int _indexValue;

        /// <summary>
        /// Gets the raw value of the index.
        /// </summary>
        public int Value => _indexValue;

        /// <inheritdoc/>
        public bool Equals(SignalIndex other)
        {
            return _indexValue == other._indexValue;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj is SignalIndex index)
            {
                return Equals(index);
            }
            else
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public static bool operator ==(SignalIndex left, SignalIndex right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc/>
        public static bool operator !=(SignalIndex left, SignalIndex right)
        {
            return !left.Equals(right);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The raw value serves as the hash. It agrees with Equals because equal indices always
            // have equal values.
            return _indexValue;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return _indexValue.ToString(CultureInfo.InvariantCulture);
        }
    }
}
