using System;
using System.Collections.Immutable;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides static methods for operating on <see cref="ImmutableArray{T}"/> in a thread-safe way.
    /// </summary>
    public static class ImmutableArrayInterlocked
    {
        /// <summary>
        /// Atomically updates the value of the <see cref="ImmutableArray{T}"/> reference using
        /// the specified transformation function. Returns true if the value has been updated, or
        /// false if is unchanged.
        /// </summary>
        /// <remarks>
        /// The update and compare operations are all run atomically through iteration.
        /// <para/>
        /// The cost of a retry is proportional to the cost of the transformation function.
        /// In case of contentions the transformation could be executed multiple times for the same
        /// <paramref name="array"/> reference.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// Throws if <paramref name="transformer"/> is null.
        /// </exception>
        public static bool Update<T, TArgument>(
            ref ImmutableArray<T> array,
            Func<ImmutableArray<T>, TArgument, ImmutableArray<T>> transformer,
            TArgument transformerArgument)
        {
            Verifier.VerifyArgumentIsNotNull(transformer, nameof(transformer));
            bool isValueReplaced;

            // A compare-exchange that swaps the value with itself works as an atomic read of the
            // current struct value.
            ImmutableArray<T> comparison = ImmutableInterlocked.InterlockedCompareExchange(ref array, array, array);

            do
            {
                ImmutableArray<T> newValue = transformer(comparison, transformerArgument);
                // If the transformer returns an equal array, the method reports "no change" and
                // never writes. For example, Remove of a value that is not present leaves the
                // array as it was.
                if (comparison == newValue)
                {
                    return false;
                }

                // The new value is written only if the field still holds the snapshot it was
                // computed from. If another thread got there first, the loop retries using the
                // value that thread wrote.
                ImmutableArray<T> oldValue = ImmutableInterlocked.InterlockedCompareExchange(ref array, newValue, comparison);

                isValueReplaced = (comparison == oldValue);
                comparison = oldValue;
            }
            while (!isValueReplaced);

            return true;
        }

        /// <summary>
        /// Atomically updates the value of the <see cref="ImmutableArray{T}"/> reference using
        /// the specified transformation function. Returns true if the value has been updated, or
        /// false if is unchanged.
        /// </summary>
        /// <remarks>
        /// The update and compare operations are all run atomically through iteration.
        /// <para/>
        /// The cost of a retry is proportional to the cost of the transformation function.
        /// In case of contentions the transformation could be executed multiple times for the same
        /// <paramref name="array"/> reference.
        /// </remarks>
        /// <exception cref="ArgumentNullException">
        /// Throws if <paramref name="transformer"/> is null.
        /// </exception>
        public static bool Update<T>(ref ImmutableArray<T> array, Func<ImmutableArray<T>, ImmutableArray<T>> transformer)
        {
            // The user transformer is passed as the argument to a cached wrapper delegate. This
            // reuses the two-argument loop without allocating a closure on each call.
            var update = Transformers<T>.UpdateWithoutArgument;
            return Update(ref array, update, transformer);
        }

        /// <summary>
        /// Atomically updates the value of the given <see cref="ImmutableArray{T}"/> by adding
        /// the specified value.
        /// </summary>
        /// <remarks>
        /// The update and compare operations are all run atomically through iteration.
        /// </remarks>
        public static void Add<T>(ref ImmutableArray<T> array, T value)
        {
            Update(ref array, Transformers<T>.Add, value);
        }

        /// <summary>
        /// Atomically updates the value of the given <see cref="ImmutableArray{T}"/> by removing
        /// the specified value.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Performs the equivalent of <see cref="ImmutableArray{T}.Remove"/> through interlocking logic.<para/>
        /// The update and compare operations are all run atomically through iteration.
        /// </para>
        /// </remarks>
        public static bool Remove<T>(ref ImmutableArray<T> array, T value)
        {
            return Update(ref array, Transformers<T>.Remove, value);
        }

        /// <summary>
        /// The delegates are created once per T and then reused on every call.
        /// </summary>
        private sealed class Transformers<T>
        {
            public static Func<ImmutableArray<T>, T, ImmutableArray<T>> Add { get; }
                = (array, value) => array.Add(value);

            public static Func<ImmutableArray<T>, T, ImmutableArray<T>> Remove { get; }
                = (array, value) => array.Remove(value);

            public static Func<ImmutableArray<T>,
                Func<ImmutableArray<T>, ImmutableArray<T>>, ImmutableArray<T>> UpdateWithoutArgument { get; }
                    = (array, update) => update(array);
        }
    }
}
