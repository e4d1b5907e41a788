/*
 * Compares arrays by content, element by element, with a supplied element comparer, so arrays can
 * act as set or dictionary keys; Equals defers to the Equals1 array extension.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    public class ArrayEqualityComparer<T> : IEqualityComparer<T[]>
    {
        public IEqualityComparer<T> ElementEqualityComparer { get; private set; }

        public ArrayEqualityComparer(IEqualityComparer<T> elementEqualityComparer)
        {
            this.ElementEqualityComparer = elementEqualityComparer;
        }

        public bool Equals(T[] x, T[] y)
        {
            return x.Equals1(y, ElementEqualityComparer);
        }

        public int GetHashCode(T[] obj)
        {
            int hashCode = 0;
            foreach (var x in obj)
            {
                // XOR makes the hash independent of element order, so equal arrays always hash
                // alike; element hashes 3 and 5 give 6 in either order.
                hashCode ^= ElementEqualityComparer.GetHashCode(x);
            }

            return hashCode;
        }
    }
}
