/*
 * Equality comparer that treats two references as equal when CompareTo returns zero; two nulls are
 * equal, and a single null is not.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class ComparableClassEqualityComparer<T> : IEqualityComparer<T> where T : class, IComparable<T>
    {
        public bool Equals(T x, T y)
        {
            if (x == null || y == null)
            {
                return x == null && y == null;
            }
            return x.CompareTo(y) == 0;
        }

        public int GetHashCode(T obj)
        {
            return obj.GetHashCode();
        }
    }
}
