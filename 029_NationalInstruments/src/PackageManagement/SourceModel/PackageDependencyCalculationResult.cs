using NationalInstruments.Core;
using System.Collections.Generic;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Result of a <see cref="CalculatePackageDependencies"/> operation,
    /// containing a set of <see cref="Package"/>s and a collection of <see cref="PackageDependencyMessage"/>s produced by last operation.
    /// </summary>
    public sealed class PackageDependencyCalculationResult : ServiceAggregator
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PackageDependencyCalculationResult()
        {
            // Dependencies is a set, so adding the same package twice keeps one entry, as far as
            // Package equality allows.
            Dependencies = new HashSet<Package>();
            Messages = new List<PackageDependencyMessage>();
        }

        /// <summary>
        /// Detailed constructor.
        /// </summary>
        /// <param name="dependencies">A collection of <see cref="Package"/>s.</param>
        /// <param name="messages">A collection of <see cref="PackageDependencyMessage"/>s.</param>
        public PackageDependencyCalculationResult(IEnumerable<Package> dependencies, IEnumerable<PackageDependencyMessage> messages)
        {
            // Both collections are copied, so changes to this result never reach the caller's
            // sequences.
            Dependencies = new HashSet<Package>(dependencies);
            Messages = new List<PackageDependencyMessage>(messages);
        }

        /// <summary>
        /// A set of <see cref="Package"/>s.
        /// </summary>
        public ISet<Package> Dependencies { get; }

        /// <summary>
        /// A collection of <see cref="PackageDependencyMessage"/>s.
        /// </summary>
        public IList<PackageDependencyMessage> Messages { get; }

        /// <summary>
        /// Append the other result to this one.
        /// </summary>
        /// <param name="result"></param>
        public void Append(PackageDependencyCalculationResult result)
        {
            // Messages are appended in full, duplicates included, while dependencies are merged as
            // a set.
            Dependencies.AddRange(result.Dependencies);
            Messages.AddRange(result.Messages);
            // Services from the other result are copied as well, so data attached by transforms,
            // such as located source feeds, survives the merge.
            CopyServicesFrom(result);
        }
    }
}
