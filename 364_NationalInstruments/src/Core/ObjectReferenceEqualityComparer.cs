using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides an equatibility comparer that uses the objects reference to determine equality.
    /// </summary>
    /// <typeparam name="T">The type of object being compared.</typeparam>
    public class ObjectReferenceEqualityComparer<T> : EqualityComparer<T>
        where T : class
    {
        #region Static Fields

        /// <summary>
        /// Created lazily without locking, so two threads may each build an instance. That does no
        /// harm because every instance compares the same way.
        /// </summary>
        private static IEqualityComparer<T> _defaultComparer;
        #endregion Static Fields

        #region Static Properties

        /// <summary>
        /// Gets the default comparer for this type.
        /// </summary>
        /// <value>The default <see cref="EqualityComparer{T}"/>.</value>
        public static new IEqualityComparer<T> Default =>
            _defaultComparer ?? (_defaultComparer = new ObjectReferenceEqualityComparer<T>());

        #endregion Static Properties

        #region Public Methods

        /// <summary>
        /// Determines if the references are equal.
        /// </summary>
        /// <param name="x">The 1st object.</param>
        /// <param name="y">The 2nd object.</param>
        /// <returns>True if the references are equal; otherwise false.</returns>
        public override bool Equals(T x, T y)
        {
            // Two nulls are equal; null and any object are not. Overridden Equals on T is
            // deliberately bypassed.
            return ReferenceEquals(x, y);
        }

        /// <summary>
        /// Gets the hash code for the reference.
        /// </summary>
        /// <param name="obj">The object to get the hash code for.</param>
        /// <returns>The hash code provided for the type.</returns>
        public override int GetHashCode(T obj)
        {
            // Uses the identity hash even when T overrides GetHashCode, keeping hashing consistent
            // with ReferenceEquals.
            return RuntimeHelpers.GetHashCode(obj);
        }

        #endregion
    }
}
