using System;
using System.Collections.Generic;

namespace NationalInstruments
{
    /// <summary>
    /// Caches the value computed for each key, so that each key is computed once.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the computed values.</typeparam>
    public abstract class Memo<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _values = new Dictionary<TKey, TValue>();

        /// <summary>
        /// Gets the value for <paramref name="key"/>, computing and caching it on first use.
        /// </summary>
        /// <param name="key">The key.</param>
        public TValue this[TKey key]
        {
            get
            {
                lock (_values)
                {
                    TValue value;
                    if (!_values.TryGetValue(key, out value))
                    {
                        value = Compute(key);
                        _values[key] = value;
                    }

                    return value;
                }
            }
        }

        /// <summary>
        /// Computes the value for a key that is not cached yet.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The value for the key.</returns>
        protected abstract TValue Compute(TKey key);
    }

    /// <summary>
    /// A <see cref="Memo{TKey, TValue}"/> whose values come from a function.
    /// </summary>
    /// <typeparam name="TKey">The type of the keys.</typeparam>
    /// <typeparam name="TValue">The type of the computed values.</typeparam>
    public class FuncMemo<TKey, TValue> : Memo<TKey, TValue>
    {
        private readonly Func<TKey, TValue> _compute;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="compute">The function computing the value for a key.</param>
        public FuncMemo(Func<TKey, TValue> compute)
        {
            _compute = compute;
        }

        /// <inheritdoc/>
        protected override TValue Compute(TKey key)
        {
            return _compute(key);
        }
    }
}
