/*
 * Wraps a Comparison delegate as an IComparer, so APIs that take comparers can use it; Compare
 * passes each pair to the stored delegate.
 */
using System.Collections.Generic;

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Adapts a System.Comparison to work with IComparer
    /// </summary>
    public class IComparerAroundComparison<T> : IComparer<T>
    {
        private readonly System.Comparison<T> _comparison;

        public IComparerAroundComparison(System.Comparison<T> comparison)
        {
            _comparison = comparison;
        }

        public int Compare(T x, T y)
        {
            // The delegate's sign decides the order; a null delegate throws NullReferenceException
            // here.
            return _comparison(x, y);
        }
    }
}
