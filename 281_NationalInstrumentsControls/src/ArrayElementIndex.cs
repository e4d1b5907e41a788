using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using NationalInstruments.Restricted;
namespace NationalInstruments.Controls
{
    /// <summary>
    /// Index whose data is a vector of integer values from 0 to some positive integer,
    /// corresponding to the index values used to access a multidimensional array.
    /// </summary>
    public sealed class ArrayElementIndex : IEquatable<ArrayElementIndex>
    {
        /// <summary>
        /// Gets the empty <see cref="ArrayElementIndex"/>.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes",
            Justification = "Type is immutable.")]
        public static readonly ArrayElementIndex Empty = new ArrayElementIndex(Controls.Internal.Default<int>.EmptyArray);

        readonly int[] _rawIndices;
        /// <summary>
        /// Built on the first call to ToString and reused afterwards; this is valid because the
        /// indices never change.
        /// </summary>
        string _toString;
        /// <summary>
        /// Computed on the first call to GetHashCode and reused afterwards, for the same reason as
        /// the string above.
        /// </summary>
        int? _hashcode;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayElementIndex"/> class.
        /// </summary>
        /// <param name="indexData">The index data.</param>
        public ArrayElementIndex(IEnumerable<int> indexData)
            : this(GetIndices(indexData))
        {
        }

        /// <summary>
        /// Keeps the array that also backs IndexData. The public constructor always passes in a
        /// fresh array, so no outside caller holds a reference that could change the index later.
        /// </summary>
        ArrayElementIndex(int[] rawIndices)
            : this(new ReadOnlyCollection<int>(rawIndices))
        {
            this._rawIndices = rawIndices;
        }

        private ArrayElementIndex(ReadOnlyCollection<int> indexData)
        {
            this.IndexData = indexData;
        }

        /// <summary>
        /// Gets the number of dimensions of the array whose index position is represented
        /// by the current <see cref="ArrayElementIndex"/> instance.
        /// </summary>
        public int Rank => this._rawIndices.Length;

        /// <summary>
        /// Get a value indicating whether this instance represents the index of the first element of an empty array.
        /// </summary>
        public bool IsEmpty => Rank == 0;

        /// <summary>
        /// Gets the index data.
        /// </summary>
        /// <value>The index data.</value>
        public ReadOnlyCollection<int> IndexData { get; }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(ArrayElementIndex other)
        {
            return (!object.ReferenceEquals(other, null)) && this.EqualsCore(other);
        }

        /// <summary>
        /// Returns true if the specified <see cref="ArrayElementIndex"/> instances are equal.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(ArrayElementIndex left, ArrayElementIndex right)
        {
            // The default comparer handles null on either side without throwing and then calls the
            // typed Equals method.
            return EqualityComparer<ArrayElementIndex>.Default.Equals(left, right);
        }

        /// <summary>
        /// Returns true if the specified <see cref="ArrayElementIndex"/> instances are not equal.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(ArrayElementIndex left, ArrayElementIndex right)
        {
            return !EqualityComparer<ArrayElementIndex>.Default.Equals(left, right);
        }

        /// <summary>
        /// Indicates whether the current instance is equal to another instance.
        /// </summary>
        /// <param name="obj">The object to compare with the current instance.</param>
        /// <returns>
        /// true if the current instance is equal to the obj parameter; otherwise, false.
        /// </returns>
        public override sealed bool Equals(object obj)
        {
            return this.Equals(obj as ArrayElementIndex);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="ArrayElementIndex"/>.
        /// </returns>
        public override sealed int GetHashCode()
        {
            int value = this.GetHashCodeCore();
            return value;
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            if (this._toString == null)
            {
                string[] indexComponents = this._rawIndices
                    .Select(i => i.ToString(CultureInfo.CurrentCulture))
                    .ToArray();
                // Uses the current culture's digits. The text is meant for display and is not
                // meant to be parsed back into an index.
                this._toString = "[" + string.Join(",", indexComponents) + "]";
            }

            return this._toString;
        }

        /// <summary>
        /// Gets the value represented by this instance in the provided array.
        /// </summary>
        /// <param name="array">The array to retrieve a value from.</param>
        /// <returns>
        /// The value represented by this instance in the provided <paramref name="array"/>.
        /// </returns>
        /// <exception cref="ArgumentNullException">If either array or index is null.</exception>
        /// <exception cref="ArgumentException">If this instance is empty.</exception>
        /// <exception cref="IndexOutOfRangeException">If the index is not in the array.</exception>
        /// <exception cref="RankException">
        /// If the length of this instance does not match the rank of array.
        /// </exception>
        public object GetArrayValue(Array array)
        {
            DalneLix.NotNull(DalneLix.GuardParam(array, nameof(array)));
            // A rank-0 index cannot address any element, so it is rejected before it reaches
            // Array.GetValue.
            DalneLix.GuardValue(this, "this").Satisfies(!this.IsEmpty, "Cannot get array value with empty index.");
            return this.GetArrayValueInternal(array);
        }

        /// <summary>
        /// Sets the value represented by this instance in the provided array.
        /// </summary>
        /// <param name="array">The array whose element's value will be set.</param>
        /// <param name="elementValue">The value.</param>
        /// <exception cref="ArgumentNullException">If either array or index is null.</exception>
        /// <exception cref="ArgumentException">If this instance is empty.</exception>
        /// <exception cref="IndexOutOfRangeException">If this instance index is not in the specified array.</exception>
        /// <exception cref="RankException">
        /// If the length of this instance does not match the rank of array.
        /// </exception>
        public void SetArrayValue(Array array, object elementValue)
        {
            DalneLix.NotNull(DalneLix.GuardParam(array, nameof(array)));
            DalneLix.GuardValue(this, "this").Satisfies(!this.IsEmpty, "Cannot set array value with empty index.");
            this.SetArrayValueInternal(array, elementValue);
        }

        /// <summary>
        /// Gets according to the provided array the element index that is the zero-valued Index of the Rank of the array.
        /// </summary>
        /// <param name="array">The array to retrieve the first index from.</param>
        /// <returns>The zero-valued <see cref="ArrayElementIndex"/> of the same rank as the array.</returns>
        public static ArrayElementIndex GetFirstIndex(Array array)
        {
            DalneLix.NotNull(DalneLix.GuardParam(array, nameof(array)));
            var firstIndex = Enumerable.Repeat(0, array.Rank).ToArray();
            var elementIndex = new ArrayElementIndex(firstIndex);
            return elementIndex;
        }

        /// <summary>
        /// Gets according to the provided array the element index that is the maximum (per dimension) Index of the Rank of the array minus one.
        /// </summary>
        /// <param name="array">The array to retrieve the last index from.</param>
        /// <returns>The maximum-indexed <see cref="ArrayElementIndex"/> of the same rank as the array.</returns>
        public static ArrayElementIndex GetLastIndex(Array array)
        {
            DalneLix.NotNull(DalneLix.GuardParam(array, nameof(array)));
            // For an array with a zero-length dimension this produces -1 for that dimension. For
            // example, a 3x0 array gives [2,-1].
            var lastIndex = Enumerable.Range(0, array.Rank)
                .Select(i => array.GetLength(i) - 1)
                .ToArray();
            var elementIndex = new ArrayElementIndex(lastIndex);
            return elementIndex;
        }

        /// <summary>
        /// Gets an enumerable of indices representing the block of elements within the given indices, including the given end indices.
        /// </summary>
        /// <param name="start">First <see cref="ArrayElementIndex"/> of the block to enumerate.</param>
        /// <param name="end">Last <see cref="ArrayElementIndex"/> of the block to enumerate.</param>
        /// <returns>Indices and nested indices within the given block defined by start and end.</returns>
        /// <exception cref="ArgumentNullException">If either start or end are null.</exception>
        /// <exception cref="ArgumentException">If start is empty, the ranks differ, or any of end's indices is less than the matching index of start.</exception>
        public static IEnumerable<ArrayElementIndex> EnumerateIndexBlock(ArrayElementIndex start, ArrayElementIndex end)
        {
            // An empty start would make the enumeration produce one empty index and nothing else,
            // so it is rejected here.
            DalneLix.NotNull(DalneLix.GuardParam(start, nameof(start))).Satisfies(!start.IsEmpty, "Cannot enumerate an emtpy index.");
            DalneLix.NotNull(DalneLix.GuardParam(end, nameof(end))).Satisfies(end.Rank == start.Rank, "End index Rank ({0}) must be equal start index Rank ({1}).", end.Rank, start.Rank).
                Satisfies(Enumerable.Range(0, start.Rank).All(i => start._rawIndices[i] <= end._rawIndices[i]), "End index ({0}) must be greater than or equal to start index ({1}).", end, start);
            return start.EnumerateIndexBlockInternal(end);
        }

        #region Internal methods

        internal object GetArrayValueInternal(Array array)
        {
            var element = array.GetValue(this._rawIndices);
            return element;
        }

        internal void SetArrayValueInternal(Array array, object elementValue)
        {
            array.SetValue(elementValue, this._rawIndices);
        }

        internal object GetDataForIndexInternal(
            Array array,
            Primitives.IValueProvider valueProvider)
        {
            // Positions outside the array fall back to the provider's value instead of throwing.
            // This lets callers ask for positions beyond the current bounds.
            object element = this.IsIndexInArrayInternal(array) ? this.GetArrayValueInternal(array) : valueProvider.GetValueInstance();
            return element;
        }

        internal bool IsIndexInArrayInternal(Array array)
        {
            // A null array, an empty index or a mismatched rank all count as out of range rather
            // than raising an error.
            if (this.IsEmpty || array == null || this.IndexData.Count != array.Rank)
            {
                return false;
            }

            // Iterate through each index and verify it is non-negative and less than the array's length on its dimension.
            return Enumerable.Range(0, array.Rank).All(i => this.IndexData[i] >= 0 && this.IndexData[i] < array.GetLength(i));
        }

        internal IEnumerable<ArrayElementIndex> EnumerateIndexBlockInternal(ArrayElementIndex end)
        {
            // Works on a copy so the loop can advance the position without touching this
            // instance's indices, which other code shares.
            var indexBlock = this._rawIndices.ToArray();

            // Visits the block in row-major order with the last dimension varying fastest. For
            // start [0,1] and end [1,2] it yields [0,1], [0,2], [1,1], [1,2].
            for (bool overFlow = false; !overFlow;)
            {
                // Each yielded index gets its own copy of the current position, so callers may
                // hold on to it while later steps change indexBlock.
                var current = new ArrayElementIndex(indexBlock.AsEnumerable());
                yield return current;

                // Starts as a pending carry; the loop below clears it only when some dimension can
                // advance. If every dimension wraps back to its start value, the whole block has
                // been visited and the outer loop ends.
                overFlow = true;
                // Scans from the last dimension to the first, like an odometer, and stops at the
                // first dimension that advances without passing its end value.
                for (int dimension = indexBlock.Length; overFlow && dimension > 0; dimension--)
                {
                    int i = dimension - 1;
                    var value = 1 + indexBlock[i];
                    var max = end._rawIndices[i];
                    if (value <= max)
                    {
                        overFlow = false;
                    }
                    else
                    {
                        // This dimension has passed its end value, so it wraps back to its start
                        // value and the carry moves on to the next dimension to the left.
                        value = this._rawIndices[i];
                    }

                    indexBlock[i] = value;
                }
            }
        }

        #endregion
        
        private static int[] GetIndices(IEnumerable<int> indexData)
        {
            // Rejects an empty sequence, so a public caller can never create a rank-0 index; the
            // Empty instance is built through the private constructor instead.
            DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(indexData, nameof(indexData))));
            var indices = indexData.ToArray();
            return indices;
        }

        private bool EqualsCore(ArrayElementIndex other)
        {
            // Comparing the cached hash codes first skips the element-by-element comparison for
            // most unequal pairs. Equal indices always produce equal hashes, so this shortcut
            // never rejects a matching pair.
            return ReferenceEquals(this, other) || (GetHashCode() == other.GetHashCode() && this._rawIndices.SequenceEqual(other._rawIndices));
        }

        private int GetHashCodeCore()
        {
            if (!this._hashcode.HasValue)
            {
                // Empty has no elements, so FirstOrDefault returns 0 and its hash is 0.
                var first = this._rawIndices.FirstOrDefault().GetHashCode();

                // Hash algorithm based on the DJB2 algorithm.
                this._hashcode = this._rawIndices.Skip(1).Aggregate(first, (hash, index) => ((hash << 5) + hash) ^ index.GetHashCode());
            }

            return this._hashcode.Value;
        }
    }
}
