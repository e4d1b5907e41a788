using System;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Various extension methods for sequences.
    /// </summary>
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// Determines if the two sequences are considered equal given the comparer for the items
        /// in the sequences.
        /// If a custom comparer is not needed, use the other overloaded method.
        /// </summary>
        /// <typeparam name="T">The type of items in the sequences.</typeparam>
        /// <param name="sequence">The sequence.</param>
        /// <param name="otherSequence">The other sequence to compare to.</param>
        /// <param name="itemComparer">The comparer to use for each item in the sequences.</param>
        /// <returns>Returns true if the items are all equal given the provided comparer and false if not.</returns>
        internal static bool EnumerableEqual<T>(this IEnumerable<T> sequence, IEnumerable<T> otherSequence, IEqualityComparer<T> itemComparer)
        {
            // Equality is delegated to the sequence comparer so that the same item rules apply
            // whether two sequences are compared directly or used as keys.
            var comparer = new EnumerableEqualityComparer<T>(itemComparer);
            return comparer.Equals(sequence, otherSequence);
        }

        /// <summary>
        /// Determines if the two sequences are considered equal given the comparer for the items
        /// in the sequences.
        /// </summary>
        /// <typeparam name="T">The type of items in the sequences.</typeparam>
        /// <param name="sequence">The sequence.</param>
        /// <param name="otherSequence">The other sequence to compare to.</param>
        /// <returns>Returns true if the items are all equal given the items implement IEquatable for this to be called correctly down the
        /// stack and is false if not.</returns>
        internal static bool EnumerableEqual<T>(this IEnumerable<T> sequence, IEnumerable<T> otherSequence)
        {
            // Without an item comparer, items are compared by their default equality, so items
            // that do not override Equals are compared by reference.
            var comparer = new EnumerableEqualityComparer<T>();
            return comparer.Equals(sequence, otherSequence);
        }

        /// <summary>
        /// Gets the sequence hash code given the comparer for the items in the sequence.
        /// </summary>
        /// <typeparam name="T">The type of items in the sequence.</typeparam>
        /// <param name="sequence">The sequence to get the hashcode for.</param>
        /// <param name="itemComparer">The comparer to use for each item in the sequence.</param>
        /// <returns>Returns the sequence hash code.</returns>
        internal static int GetEnumerableHashCode<T>(this IEnumerable<T> sequence, IEqualityComparer<T> itemComparer)
        {
            // Use the same item comparer here as for equality, or equal sequences may produce
            // different hash codes.
            var comparer = new EnumerableEqualityComparer<T>(itemComparer);
            return comparer.GetHashCode(sequence);
        }
        
        /// <summary>
        /// Gets the sequence hash code.
        /// </summary>
        /// <typeparam name="T">The type of items in the sequence.</typeparam>
        /// <param name="sequence">The sequence to get the hashcode for.</param>
        /// <returns>Returns the sequence hash code.</returns>
        internal static int GetEnumerableHashCode<T>(this IEnumerable<T> sequence)
        {
            var comparer = new EnumerableEqualityComparer<T>();
            return comparer.GetHashCode(sequence);
        }

        /// <summary>
        /// Determines if the two sequences are considered equal given the custom comparer for the items.
        /// </summary>
        /// <param name="sequenceX">The sequence.</param>
        /// <param name="sequenceY">The other sequence to compare to.</param>
        /// <param name="itemEqualityComparer">The comparer to use for each item in the sequences.</param>
        /// <returns>Returns true if the items are all equal given the provided comparer and false if not.</returns>
        internal static bool SequenceEqual(this IEnumerable sequenceX, IEnumerable sequenceY,
            IEqualityComparer<object> itemEqualityComparer)
        {
            // Covers both sequences being the same instance and both being null, before either is
            // enumerated.
            if (sequenceX == sequenceY)
            {
                return true;
            }
            // Exactly one side is null here, and a null sequence never equals a non-null one, even
            // an empty one.
            if ((sequenceX == null) || (sequenceY == null))
            {
                return false;
            }
            // Go through the sequences item by item
            var xEnumerator = sequenceX.GetEnumerator();
            var yEnumerator = sequenceY.GetEnumerator();
            // Both enumerators advance in lockstep, so each item is compared only with the item at
            // the same position; order matters.
            var XMove = xEnumerator.MoveNext();
            var YMove = yEnumerator.MoveNext();
            while (XMove && YMove)
            {
                // The first mismatch ends the walk, so items after it are never enumerated.
                if (!itemEqualityComparer.Equals(xEnumerator.Current, yEnumerator.Current))
                {
                    return false;
                }
                // Both sides must advance every time, even when one is about to run out, so a
                // length difference shows up as unequal flags.
                XMove = xEnumerator.MoveNext();
                YMove = yEnumerator.MoveNext();
            }
            // XMove and YMove should be false still (amount of items in each sequence is the same and we got to the end of both beside each other)
            return XMove == YMove;
        }
        
        /// <summary>
        /// Gets the sequence hash code.
        /// </summary>
        /// <param name="sequence">The sequence to get the hashcode for.</param>
        /// <param name="itemEqualityComparer">The comparer to use for each item in the sequence.</param>
        /// <returns>Returns the sequence hash code.</returns>
        internal static int GetSequenceHashCode(this IEnumerable sequence, IEqualityComparer<object> itemEqualityComparer)
        {
            if (sequence == null)
            {
                // A null sequence takes the default hash code for null, which keeps null distinct
                // from an empty sequence.
                return EqualityComparer<IEnumerable>.Default.GetHashCode(sequence);
            }

            // An empty sequence returns this seed unchanged, so every empty sequence hashes alike.
            var hashCode = -2043608133;
            foreach (var item in sequence)
            {
                // Essentially produce some hash code out of the hash code of some potential object in the sequence.
                hashCode = (hashCode * -1521134295) + itemEqualityComparer.GetHashCode(item);
            }
            return hashCode;
        }
    }
}
