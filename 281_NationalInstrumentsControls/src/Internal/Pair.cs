using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Internal
{
    internal static class Pair
    {
        /// <summary>
        /// Exchanges the two variables in place through their references.
        /// </summary>
        public static void Swap<T>(ref T first, ref T second)
        {
            T temp = first;
            first = second;
            second = temp;
        }
    }
    /// <summary>
    /// Combination of two values.
    /// </summary>
    internal struct Pair<T1, T2> : IEquatable<Pair<T1, T2>>
    {
        /// <summary>
        /// Readonly fields make the pair immutable once constructed, which keeps its hash code
        /// stable while it serves as a dictionary key.
        /// </summary>
        private readonly T1 _privateBackingFieldForProperty_Item1;
        private readonly T2 _privateBackingFieldForProperty_Item2;

        /// <summary>
        /// Initializes a new instance of the <see cref="Pair"/> struct
        /// </summary>
        /// <param name="item1">The first value of the pair</param>
        /// <param name="item2">The second value of the pair</param>
        public Pair(T1 item1, T2 item2)
        {
            _privateBackingFieldForProperty_Item1 = item1;
            _privateBackingFieldForProperty_Item2 = item2;
        }

        /// <summary>
        /// Gets the first value of the pair
        /// </summary>
        public T1 Item1 { get { return _privateBackingFieldForProperty_Item1; } }

        /// <summary>
        /// Gets the second value of the pair
        /// </summary>
        public T2 Item2 { get { return _privateBackingFieldForProperty_Item2; } }

        /// <summary>
        /// Determines whether two Pair instances are equal.
        /// </summary>
        /// <param name="other">The Pair to compare with the current Pair</param>
        public bool Equals(Pair<T1, T2> other)
        {
            // The default equality comparers handle null reference values and use IEquatable on
            // value types, so a null item equals only another null item.
            return EqualityComparer<T1>.Default.Equals(Item1, other.Item1) && EqualityComparer<T2>.Default.Equals(Item2, other.Item2);
        }

        /// <summary>
        /// Determines whether two Pairs are equal
        /// </summary>
        /// <param name="left">The first item to compare</param>
        /// <param name="right">The second item to compare</param>
        /// <returns>True, if left and right are equal</returns>
        public static bool operator ==(Pair<T1, T2> left, Pair<T1, T2> right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Determines whether two Pairs are not equal
        /// </summary>
        /// <param name="left">The first item to compare</param>
        /// <param name="right">The second item to compare</param>
        /// <returns>True, if left and right are not equal</returns>
        public static bool operator !=(Pair<T1, T2> left, Pair<T1, T2> right)
        {
            // Defined through == so both operators always agree with Equals.
            return !(left == right);
        }

        /// <summary>
        /// Determines whether the specified <paramref name="obj"/>  is equal to this instance
        /// </summary>
        /// <param name="obj">The object to compare with the current instance</param>
        public override bool Equals(object obj)
        {
            // Any object that is not a boxed pair of the same type arguments, including null,
            // compares unequal.
            return obj is Pair<T1, T2> && Equals((Pair<T1, T2>)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance
        /// </summary>
        public override int GetHashCode()
        {
            // SafeGetHashCode is used because an item may be null.
            int hashCode = Item1.SafeGetHashCode();
            // Computes hash * 33 XOR the second hash, so the order matters: for first hash 2 and
            // second hash 1 the result is 66 ^ 1 = 67, while the swapped pair gives 33 ^ 2 = 35.
            hashCode = ((hashCode << 5) + hashCode) ^ Item2.SafeGetHashCode();
            return hashCode;
        }
    }
}
