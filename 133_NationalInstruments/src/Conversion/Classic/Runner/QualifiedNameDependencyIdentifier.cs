using System;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// This class represents a dependency that is identified as a <see cref="QualifiedName"/>
    /// </summary>
    public class QualifiedNameDependencyIdentifier : DependencyIdentifier
    {
        /// <summary>
        /// Gets the <see cref="QualifiedName"/>
        /// </summary>
        public QualifiedName DependencyName { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dependencyName">Initial <see cref="QualifiedName"/></param>
        public QualifiedNameDependencyIdentifier(QualifiedName dependencyName)
        {
            DependencyName = dependencyName;
        }

        /// <see cref="object.Equals(object)"/>
        public override bool Equals(object obj)
        {
            var otherIdentifier = obj as QualifiedNameDependencyIdentifier;
            // Equality depends only on the qualified name; a subclass instance with the same name
            // also compares equal.
            return otherIdentifier != null && otherIdentifier.DependencyName.Equals(DependencyName);
        }

        /// <see cref="object.GetHashCode"/>
        public override int GetHashCode()
        {
            return DependencyName.GetHashCode();
        }

        /// <summary>
        /// Equality Operator
        /// </summary>
        /// <param name="left">LHS of relational operation</param>
        /// <param name="right">RHS of relational operation</param>
        /// <returns>True if both sides are equal.</returns>
        public static bool operator ==(QualifiedNameDependencyIdentifier left, QualifiedNameDependencyIdentifier right)
        {
            // Null-safe: two nulls are equal, and a null compared with a non-null value is not.
            return left?.Equals(right) ?? ReferenceEquals(null, right);
        }

        /// <summary>
        /// Inequality Operator
        /// </summary>
        /// <param name="left">LHS of relational operation</param>
        /// <param name="right">RHS of relational operation</param>
        /// <returns>True if both sides are not equal.</returns>
        public static bool operator !=(QualifiedNameDependencyIdentifier left, QualifiedNameDependencyIdentifier right)
        {
            return !(left == right);
        }
    }
}
