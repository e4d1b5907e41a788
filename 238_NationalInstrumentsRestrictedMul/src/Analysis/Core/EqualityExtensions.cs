/*
 * Null-aware content equality for lists, arrays, jagged arrays and dictionaries. Each overload
 * settles nulls first, then identity, then size, and only then compares elements or values, with
 * the default comparer when none is given. The jagged form reuses the flat array comparison by
 * passing an ArrayEqualityComparer, so inner arrays are compared by content.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    /// <summary>
    /// A bunch of basic equal check routines with correct behavior
    /// for null values.
    /// </summary>
    public static class EqualityExtensions
    {
        public static bool Equals1<T>(this IList<T> lhs, IList<T> rhs, IEqualityComparer<T> elementEquality)
        {
            // Two nulls are equal; a null and a non-null are not.
            if (lhs == null)
            {
                return rhs == null;
            }
            else if (rhs == null)
            {
                // lhs is non-null here, so this returns false.
                return lhs == null;
            }

            // The same instance needs no element scan.
            if (object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // A size mismatch fails early and keeps the indexed loop below in range for both
            // lists.
            if (lhs.Count != rhs.Count)
            {
                return false;
            }

            for (int i = 0; i < lhs.Count; ++i)
            {
                // Comparison is by position, so order matters: [1,2] and [2,1] differ.
                if (!elementEquality.Equals(lhs[i], rhs[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool Equals1<T>(this IList<T> lhs, IList<T> rhs)
        {
            // Uses the type's default comparer, so overridden Equals on T applies.
            return Equals1<T>(lhs, rhs, EqualityComparer<T>.Default);
        }

        public static bool Equals1<T>(this T[] lhs, T[] rhs, IEqualityComparer<T> elementEquality)
        {
            if (lhs == null)
            {
                return rhs == null;
            }
            else if (rhs == null)
            {
                return lhs == null;
            }

            if (object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if (lhs.Length != rhs.Length)
            {
                return false;
            }

            for (int i = 0; i < lhs.Length; ++i)
            {
                if (!elementEquality.Equals(lhs[i], rhs[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool Equals1<T>(this T[] lhs, T[] rhs)
        {
            return Equals1(lhs, rhs, EqualityComparer<T>.Default);
        }

        public static bool Equals2<T>(this T[][] lhs, T[][] rhs)
        {
            return Equals2(lhs, rhs, EqualityComparer<T>.Default);
        }

        public static bool Equals2<T>(this T[][] lhs, T[][] rhs, IEqualityComparer<T> elementEquality)
        {
            // The outer arrays are compared with a comparer that checks each inner array by
            // content, so {{1},{2}} equals another {{1},{2}} even when the inner arrays are
            // separate instances.
            return Equals1(lhs, rhs, new ArrayEqualityComparer<T>(elementEquality));
        }

        public static bool Equals1<TKey, TValue>(this IDictionary<TKey, TValue> lhs, IDictionary<TKey, TValue> rhs)
        {
            return Equals1(lhs, rhs, EqualityComparer<TValue>.Default);
        }

        /// <summary>
        /// Keys are matched with each dictionary's own key lookup; only values use valueEquality.
        /// </summary>
        public static bool Equals1<TKey, TValue>(this IDictionary<TKey, TValue> lhs, IDictionary<TKey, TValue> rhs, IEqualityComparer<TValue> valueEquality)
        {
            if (lhs == null)
            {
                return rhs == null;
            }
            else if (rhs == null)
            {
                return lhs == null;
            }

            if (object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if (lhs.Count != rhs.Count)
            {
                return false;
            }

            // Equal counts, plus every lhs key found in rhs, means the key sets are the same; e.g.
            // {a:1} and {b:1} fail on the missing key.
            foreach (TKey key in lhs.Keys)
            {
                if (!rhs.ContainsKey(key))
                {
                    return false;
                }
                else if (!valueEquality.Equals(lhs[key], rhs[key]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
