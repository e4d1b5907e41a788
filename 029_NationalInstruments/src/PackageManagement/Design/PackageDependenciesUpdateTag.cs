using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.PackageManagement.Resources;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PackageManagement.Design
{
    /// <summary>
    /// Written new: the tag of a transaction that updated the package dependencies of a distribution from a dependency
    /// calculation (part 390's distribution view model adds it); the distribution editor reads it when the transaction
    /// closes, is undone or redone, and shows what changed in an alert on the document.
    /// </summary>
    public sealed class PackageDependenciesUpdateTag : ITag
    {
        /// <summary>
        /// Creates the tag.
        /// </summary>
        /// <param name="addedPackages">The packages the distribution now depends on that it didn't before.</param>
        /// <param name="updatedPackages">The packages whose dependency was changed (another version).</param>
        /// <param name="messages">The messages of the calculation.</param>
        public PackageDependenciesUpdateTag(IEnumerable<Package> addedPackages, IEnumerable<Package> updatedPackages, IEnumerable<PackageDependencyMessage> messages)
        {
            AddedPackages = (addedPackages ?? Enumerable.Empty<Package>()).ToList();
            UpdatedPackages = (updatedPackages ?? Enumerable.Empty<Package>()).ToList();
            Messages = (messages ?? Enumerable.Empty<PackageDependencyMessage>()).ToList();
        }

        /// <summary>Gets the packages the distribution now depends on that it didn't before.</summary>
        public IReadOnlyList<Package> AddedPackages { get; }

        /// <summary>Gets the packages whose dependency was changed.</summary>
        public IReadOnlyList<Package> UpdatedPackages { get; }

        /// <summary>Gets the messages of the calculation.</summary>
        public IReadOnlyList<PackageDependencyMessage> Messages { get; }

        /// <inheritdoc />
        public string TagName => nameof(PackageDependenciesUpdateTag);

        /// <summary>Gets true: the tag stays with the transaction, so undo and redo show the same alert.</summary>
        public bool ParticipatesInUndoRedo => true;

        /// <summary>
        /// Gets whether the update changed the distribution's dependencies.
        /// </summary>
        /// <returns>True when a dependency was added or changed.</returns>
        public bool HasChanges() => AddedPackages.Count > 0 || UpdatedPackages.Count > 0;

        /// <summary>
        /// Gets the text of the alert that tells what the update did.
        /// </summary>
        /// <returns>The summary.</returns>
        public string ConstructUpdateSummaryMessage()
        {
            return HasChanges()
                ? string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageDependenciesUpdate_SummaryFormat, AddedPackages.Count, UpdatedPackages.Count)
                : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageDependenciesUpdate_NoChangesFormat, Messages.Count);
        }
    }
}
