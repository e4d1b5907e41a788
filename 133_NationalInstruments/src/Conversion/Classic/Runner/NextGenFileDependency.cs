using System;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.VI.TerminalReordering;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.FileTypes.Common;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Describes a dependency on a file in a next-generation package.
    /// </summary>
    /// <remarks>
    /// To conform to the dependency system we implement <see cref="Equals(object)"/> and <see cref="GetHashCode()"/>
    /// to ensure the values in the object are hashed and compared properly.
    /// </remarks>
    public class NextGenFileDependency : FileDependency
    {
        /// <summary>
        /// Gets the path to this file in the next-generation package ecosystem.
        /// </summary>
        /// <remarks>
        /// In cases where this could be ambiguous (making searching difficult) we can leverage
        /// <see cref="NextGenFileDependencyExtensions.HasNextGenPackagePath"/> to aid in lookups.
        /// </remarks>
        public string NextGenPackagePath { get; }

        /// <summary>
        /// Gets the qualified name for this next generation file.
        /// </summary>
        public QualifiedName NextGenQualifiedName { get; }

        /// <summary>
        /// Creates a dependency for a type in a next-generation package.
        /// </summary>
        /// <param name="packagePath">The path used to reference a file in a next-generation package.</param>
        /// <param name="dependencyName">The qualified file name used to reference a file in a next-generation package.</param>
        public NextGenFileDependency(string packagePath, QualifiedName dependencyName)
        {
            NextGenPackagePath = packagePath;
            NextGenQualifiedName = dependencyName;
        }

        /// <summary>
        /// Gets a value indicating whether this file dependency matches an object.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns><c>true</c> iff this file dependency represents the same file as <paramref name="obj"/>.</returns>
        public override bool Equals(object? obj)
        {
            var nextGenFileDependency = obj as NextGenFileDependency;
            if (nextGenFileDependency != null)
            {
                // Two dependencies are equal only when both the qualified names and the package
                // paths match, and two null paths count as a match.
                return NextGenQualifiedName.Equals(nextGenFileDependency.NextGenQualifiedName) &&
                       ((NextGenPackagePath == null && nextGenFileDependency.NextGenPackagePath == null) ||
                        (NextGenPackagePath != null && NextGenPackagePath.Equals(nextGenFileDependency.NextGenPackagePath)));
            }
            return false;
        }

        /// <summary>
        /// Gets a hash for the object.
        /// </summary>
        /// <returns>The hash.</returns>
        public override int GetHashCode()
        {
            // A null path hashes as 0, which matches Equals treating two null paths as equal; the
            // XOR keeps equal objects hashing alike.
            return (NextGenPackagePath != null ? NextGenPackagePath.GetHashCode() : 0) ^ NextGenQualifiedName.GetHashCode();
        }

        /// <summary>
        /// Precomputes a <see cref="NextGenFileDependency"/> for a target and producing file.
        /// </summary>
        /// <param name="host">The host environment.</param>
        /// <param name="target">The current target.</param>
        /// <param name="classicFile">The file for which border configuration results exist.</param>
        /// <returns>The new precomputed file dependency.</returns>
        /// <remarks>
        /// This class doesn't require any precomputation, so the dependency itself is returned.
        /// </remarks>
        public NextGenFileDependency ComputeNextGenFileDependency(ICompositionHost host, ReorderingFileTarget target, ClassicFile classicFile)
        {
            // The instance is returned unchanged and the parameters are not used.
            return this;
        }
    }
}
