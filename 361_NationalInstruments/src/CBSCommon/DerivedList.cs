using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// A derived list wrapper around a list that lazily casts the underlying objects.
    /// </summary>
    /// <typeparam name="TSource">The type of the wrapped list.</typeparam>
    /// <typeparam name="TResult">The type of the items in the DerivedList.</typeparam>
    public sealed class DerivedList<TSource, TResult> : IReadOnlyList<TResult> where TResult : TSource
    {
        private readonly IList<TSource> _source;

        /// <summary>
        /// Initializes a new instance of the instance if the <see cref="DerivedList{TSource,TResult}"/>> class.
        /// </summary>
        /// <param name="source">The source wrapped list.</param>
        public DerivedList(IList<TSource> source)
        {
            _source = source;
        }

        /// <inheritdoc />
        public IEnumerator<TResult> GetEnumerator()
        {
            // Items are cast on each enumeration rather than copied, so source changes show
            // through and an element not of TResult throws InvalidCastException when reached.
            return _source.Cast<TResult>().GetEnumerator();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "match GetEnumerator exactly.")]
        //Disabling this message since this interface member shouldn't be accessed directly
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Forwards to the generic enumerator so both paths cast identically.
            return GetEnumerator();
        }

        /// <inheritdoc />
        public int Count => _source.Count;

        /// <inheritdoc />
        public TResult this[int index] => (TResult)_source[index];
    }
}
