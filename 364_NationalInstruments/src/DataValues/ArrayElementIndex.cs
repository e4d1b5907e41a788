using Collections = System.Collections;
using Generic = System.Collections.Generic;
using Globalization = System.Globalization;
using Objects = System.Collections.ObjectModel;
using System.Linq;
using System;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Represents an immutable multi-axis index for arrays.
    /// </summary>
    [CLSCompliant(true)]
    [TypeConverter(typeof(ArrayElementIndexConverter))]
    public sealed class ArrayElementIndex : IEquatable<ArrayElementIndex>
    {
        /// <summary>
        /// Gets an <see cref="ArrayElementIndex"/> with an empty index for an array with zero rank.
        /// </summary>
        /// <value>An <see cref="ArrayElementIndex"/> with an empty index for an array with zero rank.</value>
        public static readonly ArrayElementIndex Empty = new ArrayElementIndex(new int[0]);

        /// <summary>
        /// IndexData wraps the same array as _rawIndices, so the two always hold the same values;
        /// the array is never handed out, which keeps the index immutable.
        /// </summary>
        private readonly Objects::ReadOnlyCollection<int> _privateBackingFieldForProperty_IndexData;
        private readonly int[] _rawIndices;
        /// <summary>
        /// Cached on first call to ToString; safe to cache only because the indices never change.
        /// </summary>
        private String _toString;
        /// <summary>
        /// Cached on first call to GetHashCode; null means not yet computed.
        /// </summary>
        private int? _hashcode;

        /// <summary>
        /// Every public path reaches this through the int[] constructor, which also sets
        /// _rawIndices; calling it alone would leave Rank and equality without data.
        /// </summary>
        private ArrayElementIndex(Objects::ReadOnlyCollection<int> indexData)
        {
            _privateBackingFieldForProperty_IndexData = indexData;
        }

        /// <summary>
        /// Gets an array of indices corresponding to each dimension.
        /// </summary>
        /// <value>A <see cref="Objects::ReadOnlyCollection&lt;int&gt;" /> of indices corresponding to each dimension.</value>
        public Objects::ReadOnlyCollection<int> IndexData => _privateBackingFieldForProperty_IndexData;

        /// <summary> 
        /// Determines whether this index is equal to another.
        /// </summary>
        /// <param name="other">The other index to compare for equality.</param>
        /// <returns><c>true</c> if indices are equal; otherwise, <c>false</c>.</returns>
        public bool Equals(ArrayElementIndex other)
        {
            // A null argument is never equal, even to the Empty index.
            return !ReferenceEquals(other, null) && EqualsCore(other);
        }

        /// <summary>
        /// Returns a value indicating whether two specified instances of <see cref="ArrayElementIndex"/> are equal.
        /// </summary>
        /// <param name="left">The first <see cref="ArrayElementIndex"/> to compare.</param>
        /// <param name="right">The second <see cref="ArrayElementIndex"/> to compare.</param>
        /// <returns><c>true</c> if <paramref name="left"/> and <paramref name="right"/> are equal; otherwise, <c>false</c>.</returns>
        public static bool operator ==(ArrayElementIndex left, ArrayElementIndex right)
        {
            // EqualityComparer handles null on either side before calling Equals, so two nulls
            // compare equal and one null compares unequal, with no NullReferenceException.
            return Generic::EqualityComparer<ArrayElementIndex>.Default.Equals(left, right);
        }

        /// <summary>
        /// Returns a value indicating whether two specified instances of <see cref="ArrayElementIndex"/> are not equal.
        /// </summary>
        /// <param name="left">The first <see cref="ArrayElementIndex"/> to compare.</param>
        /// <param name="right">The second <see cref="ArrayElementIndex"/> to compare.</param>
        /// <returns><c>true</c> if <paramref name="left"/> and <paramref name="right"/> are not equal; otherwise, <c>false</c>.</returns>
        public static bool operator !=(ArrayElementIndex left, ArrayElementIndex right)
        {
            return !Generic::EqualityComparer<ArrayElementIndex>.Default.Equals(left, right);
        }

        /// <summary>
        /// Returns whether or not this instance is equal to another object.
        /// </summary>
        /// <param name="obj">An object to test for equality.</param>
        /// <returns><c>true</c> if the objects are equal; otherwise, <c>false</c>.</returns>
        public sealed override bool Equals(Object obj)
        {
            // A non-ArrayElementIndex object becomes null here and so compares unequal.
            return Equals(obj as ArrayElementIndex);
        }

        /// <summary>
        /// Gets the hash code of this object.
        /// </summary>
        /// <returns>The hash code.</returns>
        public sealed override int GetHashCode()
        {
            return GetHashCodeCore();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayElementIndex"/> class.
        /// </summary>
        /// <param name="indexData">An <see cref="System.Collections.Generic.IEnumerable&lt;int&gt;" /> of indices corresponding to each dimension.</param>
        /// <exception cref="ArgumentNullException"><paramref name="indexData"/> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="indexData"/> is empty.</exception>
        public ArrayElementIndex(Generic::IEnumerable<int> indexData)
            : this(GetIndices(indexData))
        {
        }

        /// <summary>
        /// The array is kept, not copied, so callers must pass an array nobody else writes to;
        /// GetIndices and the parser always pass a fresh one.
        /// </summary>
        private ArrayElementIndex(int[] rawIndices)
            : this(Array.AsReadOnly(rawIndices))
        {
            _rawIndices = rawIndices;
        }

        /// <summary>
        /// Gets the rank of this index.
        /// </summary>
        /// <value>The rank of this index.</value>
        public int Rank
        {
            get
            {
                return _rawIndices.Length;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ArrayElementIndex"/> represents is the empty index.
        /// </summary>
        /// <value><c>true</c> if this <see cref="ArrayElementIndex"/> represents an empty index; otherwise, <c>false</c>.</value>
        public bool IsEmpty
        {
            get
            {
                return Rank == 0;
            }
        }

        /// <summary>
        /// Returns a string that represents the index.
        /// </summary>
        /// <returns>A string that represents the index.</returns>
        public override String ToString()
        {
            // The string uses the invariant list separator, which is the same one AttemptParse
            // splits on, so ToString and TryParse round-trip.
            if (_toString == null)
            {
                var culture = Globalization::CultureInfo.InvariantCulture;
                var separator = culture.TextInfo.ListSeparator;
                var indicesAsStrings = _rawIndices.Select(i => (i.ToString(culture)));
                _toString = String.Join(separator, indicesAsStrings);
            }
            return _toString;
        }

        /// <summary>
        /// Attemps to parse the given string as an <see cref="ArrayElementIndex"/>,
        /// returning whether the attempt succeeded.
        /// </summary>
        /// <param name="value">The string to parse.</param>
        /// <param name="arrayElementIndex">The resulting array element index.</param>
        /// <returns><c>true</c> if the string could be parsed as an <see cref="ArrayElementIndex"/>; otherwise, <c>false</c>.</returns>
        public static bool TryParse(String value, out ArrayElementIndex arrayElementIndex)
        {
            // Returns false only when some part is not an integer; a null string throws from the
            // guard instead of returning false.
            arrayElementIndex = AttemptParse(value);
            return arrayElementIndex != null;
        }

        private static ArrayElementIndex AttemptParse(String value)
        {
            DalneLix.GuardParam(value, "value").NotNull();
            // The empty string parses to Empty (rank zero), which matches the ToString output of
            // Empty.
            if (value.IsEmpty())
            {
                return Empty;
            }
            var culture = Globalization::CultureInfo.InvariantCulture;
            var separator = culture.TextInfo.ListSeparator;
            // StringSplitOptions.None keeps empty parts, so a doubled or trailing separator gives
            // an empty part, which fails Int32.TryParse and rejects the whole string.
            var indexStrings = value.Split(new String[] { separator }, StringSplitOptions.None);
            var rawIndexValues = new int[indexStrings.Length];
            for (int i = 0; i < rawIndexValues.Length; ++i)
            {
                if (!Int32.TryParse(indexStrings[i], Globalization::NumberStyles.Integer, culture, out rawIndexValues[i]))
                {
                    return null;
                }
            }
            // Goes through the int[] constructor, which skips the NotEmpty guard; that guard
            // cannot fail here because the empty string has already returned.
            return new ArrayElementIndex(rawIndexValues);
        }

        /// <summary>
        /// Returns whether this <see cref="ArrayElementIndex"/> is valid for the specified array.
        /// </summary>
        /// <param name="array">The provided array.</param>
        /// <returns><c>true</c> if this <see cref="ArrayElementIndex"/> is valid for the specified array; otherwise, <c>false</c>.</returns>
        public bool IsIndexInArray(Collections::IList array)
        {
            // Rank must match exactly; a shorter or longer index is rejected before any bounds are
            // read.
            if (IsEmpty || array == null || IndexData.Count != ListHelper.GetRank(array))
            {
                return false;
            }
            return IsIndexInArray(_rawIndices, array);
        }

        /// <summary>
        /// Returns whether the specified index is valid for the specified array.
        /// </summary>
        /// <param name="index">The provided index.</param>
        /// <param name="array">The provided array.</param>
        /// <returns><c>true</c> if the specified index is valid for the specified array; otherwise, <c>false</c>.</returns>
        public static bool IsIndexInArray(int[] index, Collections::IList array)
        {
            // The index length is not checked here, so when index has fewer entries than the
            // array's rank, index[i] throws instead of returning false.
            for (int i = 0; i < ListHelper.GetRank(array); ++i)
            {
                // Check array bounds these are *raw* values from caller, never trust them.
                if (index[i] < 0 || index[i] >= ListHelper.GetLength(array, i))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Gets an array value.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns>The value at this element's index for the specified array.</returns>
        /// <exception cref="ArgumentNullException" ><paramref name="array" />  is <c>null</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="array"/> has a rank that exceeds the index rank.</exception>
        /// <exception cref="InvalidOperationException">The index is empty.</exception>
        public Object GetArrayValue(Collections::IList array)
        {
            DalneLix.GuardParam(array, "array").NotNull();
            // The empty index has no element to address, so this throws rather than passing a
            // zero-length index to ListHelper.
            DalneLix.GuardValue(this, "this").Satisfies(!IsEmpty, "Cannot get array value with empty index.");

            return ListHelper.GetValue(array, _rawIndices);
        }

        /// <summary>
        /// Sets an array value.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="elementValue">The new element value.</param>
        /// <exception cref="ArgumentNullException" ><paramref name="array" />  is <c>null</c>.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="array"/> has a rank that exceeds the index rank.</exception>
        /// <exception cref="InvalidOperationException">The index is empty.</exception>
        public void SetArrayValue(Collections::IList array, Object elementValue)
        {
            DalneLix.GuardParam(array, "array").NotNull();
            // Same rule as GetArrayValue: the empty index cannot set an element.
            DalneLix.GuardValue(this, "this").Satisfies(!IsEmpty, "Cannot set array value with empty index.");

            ListHelper.SetValue(array, elementValue, _rawIndices);
        }

        /// <summary>
        /// Creates an <see cref="ArrayElementIndex"/> to the first element of the specified array.
        /// </summary>
        /// <param name="array">The array whose first index to get.</param>
        /// <returns>An <see cref="ArrayElementIndex"/> index to the first element of the specified array.</returns>
        /// <exception cref="ArgumentNullException" ><paramref name="array" />  is <c>null</c>.</exception>
        public static ArrayElementIndex GetFirstIndex(Collections::IList array)
        {
            DalneLix.GuardParam(array, "array").NotNull();
            // For a rank-2 array the result is (0, 0). A zero-rank array gives an empty sequence,
            // which the public constructor rejects.
            return new ArrayElementIndex(Enumerable.Repeat(0, ListHelper.GetRank(array)));
        }

        /// <summary>
        /// Creates an index to the last element of the specified array.
        /// </summary>
        /// <param name="array">The array whose last index to get.</param>
        /// <returns>An <see cref="ArrayElementIndex"/> index to the last element of the specified array.</returns>
        /// <exception cref="ArgumentNullException" ><paramref name="array" />  is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><paramref name="array" /> is zero-dimensional</exception>
        public static ArrayElementIndex GetLastIndex(Collections::IList array)
        {
            DalneLix.GuardParam(array, "array").NotNull();
            // Each entry is that dimension's length minus 1, e.g. a 3 by 4 array gives (2, 3). A
            // dimension of length 0 gives -1.
            return new ArrayElementIndex(Enumerable.Range(0, ListHelper.GetRank(array)).Select(i => ListHelper.GetLength(array, i) - 1));
        }

        /// <summary>
        /// Enumerates array indices starting from this index to an ending index.
        /// </summary>
        /// <param name="start">The index from which to start enumerating.</param>
        /// <param name="end">The end index for enumerating.</param>
        /// <returns>An <see cref="System.Collections.Generic.IEnumerable&lt;ArrayElementIndex&gt;" /> of array indices.  The order
        /// of indices in the enumeration is per row-major with the first dimension being the major index.</returns>
        /// <exception cref="ArgumentNullException" ><paramref name="start" /> or <paramref name="end" /> is <c>null</c>.</exception>
        /// <exception cref="InvalidOperationException"><paramref name="start" /> is the empy index.</exception>
        /// <exception cref="ArgumentException"><paramref name="end" /> index rank is not equal to the start index rank.</exception>
        /// <exception cref="ArgumentException"><paramref name="end" /> index is less than <paramref name="start" />.</exception>
        public static Generic::IEnumerable<ArrayElementIndex> EnumerateIndexBlock(ArrayElementIndex start, ArrayElementIndex end)
        {
            // The guards run eagerly here, not inside the iterator, so bad arguments throw at the
            // call and not on first enumeration.
            DalneLix.GuardParam(start, "start").NotNull().Satisfies(!start.IsEmpty, "Cannot enumerate an empty index.");
            // The check is per dimension, not lexical: start (0, 5) with end (1, 2) is rejected
            // because 5 > 2.
            DalneLix.GuardParam(end, "end").NotNull().Satisfies(end.Rank == start.Rank, "End index Rank ({0}) must be equal start index Rank ({1}).", end.Rank, start.Rank)
                .Satisfies(Enumerable.Range(0, start.Rank).All(i => start._rawIndices[i] <= end._rawIndices[i]), "End index ({0}) must be greater than or equal to start index ({1}).", end, start);

            return start.EnumerateIndexBlockCore(end);
        }

        private Generic::IEnumerable<ArrayElementIndex> EnumerateIndexBlockCore(ArrayElementIndex end)
        {
            // Repeats the public check so the iterator yields nothing if it is ever reached with
            // an end below start.
            if (!Enumerable.Range(0, Rank).All(i => _rawIndices[i] <= end._rawIndices[i]))
            {
                yield break;
            }

            // A working copy; the walk must never write to this instance's own array.
            int[] indices = _rawIndices.ToArray();
            bool isFinished = false;
            while (!isFinished)
            {
                // Each yielded index gets its own copy, because the int[] constructor keeps the
                // array it is given and indices keeps changing.
                var index = new ArrayElementIndex(indices.ToArray());
                yield return index;

                // Increment the indices in a basic book keeping way. We start with the minor dimension and then increment
                // whenever we get overflow in the minor dimensions. Once we get to the major dimension we check explictly
                // for overflow of the last index. Otherwise we would wrap the indices around even if we reached the desired
                // end index.
                isFinished = true;
                // Walks from the last (fastest) dimension toward the first. For start (0, 0) and
                // end (1, 2) the order is (0,0), (0,1), (0,2), (1,0), (1,1), (1,2).
                for (int i = indices.Length; isFinished && i > 0; --i)
                {
                    int j = i - 1;
                    int currentIndex = indices[j] + 1;
                    int lastIndex = end._rawIndices[j];
                    if (currentIndex <= lastIndex)
                    {
                        isFinished = false;
                    }
                    else
                    {
                        // On overflow the dimension resets to the start value, not to 0, so only
                        // the block is walked. If the first dimension also overflows, isFinished
                        // stays true and the walk ends.
                        currentIndex = _rawIndices[j];
                    }
                    indices[j] = currentIndex;
                }
            }
        }

        private static int[] GetIndices(Generic::IEnumerable<int> indexData)
        {
            // An empty sequence is rejected here; the rank-zero index exists only as Empty or from
            // parsing "".
            DalneLix.GuardParam(indexData, "indexData").NotNull().NotEmpty();
            return indexData.ToArray();
        }

        private bool EqualsCore(ArrayElementIndex other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Comparing the cached hashes first rejects most unequal pairs without walking both
            // arrays.
            return GetHashCode() == other.GetHashCode() && _rawIndices.SequenceEqual(other._rawIndices);
        }

        private int GetHashCodeCore()
        {
            if (_hashcode == null)
            {
                // FirstOrDefault gives 0 for the empty index, so Empty hashes to the hash of 0.
                var initial = _rawIndices.FirstOrDefault().GetHashCode();
                // Equal sequences always produce equal hashes, which keeps the hash consistent
                // with SequenceEqual in EqualsCore.
                _hashcode = _rawIndices.Skip(1).Aggregate(initial, (hash, index) => HashCodeHelper.CombineHashCodes(hash, index.GetHashCode()));
            }

            return _hashcode.Value;
        }
    }
}
