using System;
using System.Globalization;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Class representing a result of searching for target that implements the poly VI depedency
    /// </summary>
    internal class PolyVIDependencyIdentifier : DependencyIdentifier
    {
        /// <summary>
        /// Dependency name
        /// </summary>
        public QualifiedName DependencyName { get; }

        /// <summary>
        /// Constructs DependencyIdentifier based on the name of the dependency implementor
        /// </summary>
        public PolyVIDependencyIdentifier(QualifiedName dependencyName)
        {
            // An empty name would make all such identifiers compare equal, so it is rejected at
            // construction.
            if (dependencyName == QualifiedName.Empty)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The dependencyName on poly VI should not be empty."));
            }

            DependencyName = dependencyName;
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            var other = obj as PolyVIDependencyIdentifier;
            // Equality and hashing use only the name, so two identifiers for the same implementor
            // act as one key.
            return (other != null) && other.DependencyName.Equals(DependencyName);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return DependencyName.GetHashCode();
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="left">Left hand side</param>
        /// <param name="right">Right hand side</param>
        /// <returns>True if the two are equal; False otherwise.</returns>
        public static bool operator ==(PolyVIDependencyIdentifier left, PolyVIDependencyIdentifier right)
        {
            // The object casts avoid calling this operator again; two nulls are equal, a single
            // null is not.
            return ((object)left != null) ? left.Equals(right) : (object)right == null;
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="left">Left hand side</param>
        /// <param name="right">Right hand side</param>
        /// <returns>True if the two are not equal; False otherwise.</returns>
        public static bool operator !=(PolyVIDependencyIdentifier left, PolyVIDependencyIdentifier right)
        {
            return !(left == right);
        }
    }
}
