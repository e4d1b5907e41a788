/*
 * Equality comparer for value types that treats two values as equal when CompareTo returns zero,
 * and leaves hashing to the type.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class ComparableValueEqualityComparer<T> : IEqualityComparer<T> where T : struct, IComparable<T>
    {
        public bool Equals(T x, T y)
        {
            return x.CompareTo(y) == 0;
        }

        public int GetHashCode(T obj)
        {
            return obj.GetHashCode();
        }
    }
}
