/*
 * Equality comparer that compares by identity, since == on a type constrained only to class
 * compares references; hashing still uses the object's own GetHashCode.
 */
using System.Collections.Generic;

namespace NationalInstruments.LabVIEW.ExecutionFramework
{
    public class ReferenceEqualityComparer<T> : IEqualityComparer<T> where T : class
    {
        #region IEqualityComparer<T> Members

        public bool Equals(T x, T y)
        {
            return x == y;
        }

        public int GetHashCode(T obj)
        {
            return obj.GetHashCode();
        }

        #endregion
    }
}
