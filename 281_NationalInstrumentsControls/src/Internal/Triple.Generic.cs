/*
 * An immutable struct of three values with value equality. Each item is compared with its type's
 * default equality comparer, and the three item hashes are combined into one hash code.
 */
#pragma warning disable 1591 // Missing XML comment

using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Internal
{
    internal struct Triple<T1, T2, T3> : IEquatable<Triple<T1, T2, T3>>
    {
        public Triple(T1 item1, T2 item2, T3 item3)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
        }

        public T1 Item1 { get; }

        public T2 Item2 { get; }

        public T3 Item3 { get; }

        public bool Equals(Triple<T1, T2, T3> other)
        {
            return EqualityComparer<T1>.Default.Equals(Item1, other.Item1) &&
                EqualityComparer<T2>.Default.Equals(Item2, other.Item2) &&
                EqualityComparer<T3>.Default.Equals(Item3, other.Item3);
        }

        public static bool operator ==(Triple<T1, T2, T3> left, Triple<T1, T2, T3> right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Triple<T1, T2, T3> left, Triple<T1, T2, T3> right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // Returns false for null and for objects of any other type.
            return obj is Triple<T1, T2, T3> && Equals((Triple<T1, T2, T3>)obj);
        }

        public override int GetHashCode()
        {
            var hashCode = Item1.SafeGetHashCode();
            // Because + binds tighter than ^, each step computes (h * 33) ^ next. Example: h = 1
            // and next = 2 give (32 + 1) ^ 2 = 35. Under default unchecked arithmetic, an overflow
            // wraps around.
            hashCode = (hashCode << 5) + hashCode ^ Item2.SafeGetHashCode();
            hashCode = (hashCode << 5) + hashCode ^ Item3.SafeGetHashCode();
            return hashCode;
        }
    }
}
