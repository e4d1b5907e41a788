/*
 * Equality by object identity alone, ignoring any overridden Equals or GetHashCode on T; the
 * private constructor leaves Instance as the only way to get one.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public class ReferenceEqualityComparer<T> : EqualityComparer<T>
    {
        public static ReferenceEqualityComparer<T> Instance
        {
            get
            {
                return _referenceEqualityComparerInstance;
            }
        }

        public override bool Equals(T x, T y)
        {
            return object.ReferenceEquals(x, y);
        }

        public override int GetHashCode(T obj)
        {
            // Gives the runtime identity hash whatever T overrides, so it agrees with
            // ReferenceEquals.
            return RuntimeHelpers.GetHashCode(obj);
        }

        private ReferenceEqualityComparer()
        {
        }

        private static readonly ReferenceEqualityComparer<T> _referenceEqualityComparerInstance = new ReferenceEqualityComparer<T>();
    }
}
