using System.Diagnostics.CodeAnalysis;
using NationalInstruments.RepositoryService.WebApi.Repository.Messages;

namespace NationalInstruments.RepositoryService.WebApi.Repository
{
    /// <summary>
    /// This class is the JSON serializeable model for the <see cref="UpdateDescriptor"/>
    /// </summary>
    /// <remarks>
    /// WARNING: UpdateDescriptorModel shouldn't be used for anything else. Defining it as
    /// a generic type means you can't define new members.
    /// </remarks>
    public class UpdateDescriptorModel
    {
        /// <summary>
        /// The name of the package to update.
        /// </summary>
        /// <value>Current value.</value>
        public string? PackageName { get; set; }

        /// <summary>
        /// Type of package update operation.
        /// </summary>
        /// <value>Current value.</value>
        public PackageUpdateType Operation { get; set; }

        /// <summary>
        /// The name of the previously installed package.
        /// <para> NOTE: This field is only meaningful when the Type is MajorUpgrade.</para>
        /// </summary>
        /// <value>Current value.</value>
        public string? PackageToReplace { get; set; }

        /// <summary>
        /// Gets or sets the unique Feed id the packages must move to.
        /// NOTE: This field is only meaningful when the Type is MajorUpgrade and IsLocal is set to false.
        /// </summary>
        /// <value>Current value.</value>
        public string? DestinationFeedId { get; set; }

        /// <summary>
        /// The upper-bound version to update to.
        /// </summary>
        /// <value>Current value.</value>
        public string? FromVersion { get; set; }

        /// <summary>
        /// The lower-bound version to update to.
        /// </summary>
        /// <value>Current value.</value>
        public string? ToVersion { get; set; }

        /// <summary>
        /// Package File Uri of the updated package.
        /// </summary>
        /// <value>Current value.</value>
        public string? PackageUri { get; set; }

        /// <summary>
        /// Indicates whether the package is stored in the local feed.
        /// </summary>
        /// <value>Current value.</value>
        public bool IsLocal { get; set; }

        /// <summary>
        /// Gets or sets the PackageId of the package being updated.
        /// </summary>
        /// <value>Current value.</value>
        public string? PackageId { get; set; }

        /// <summary>
        /// Build the corresponding <see cref="UpdateDescriptor"/>
        /// </summary>
        /// <returns>Returns the updated descriptor.</returns>
        public UpdateDescriptor ToUpdateDescriptor()
        {
            // Copies every field one to one, so a field added to either type must also be added
            // here and in the constructor, or it is silently dropped on conversion.
            return new UpdateDescriptor
            {
                PackageName = PackageName,
                Operation = Operation,
                FromVersion = FromVersion,
                ToVersion = ToVersion,
                PackageUri = PackageUri,
                PackageId = PackageId,
                PackageToReplace = PackageToReplace,
                DestinationFeedId = DestinationFeedId,
                IsLocal = IsLocal,
            };
        }

        /// <summary>
        /// Initializes an instance of <see cref="UpdateDescriptorModel "/>
        /// </summary>
        /// <param name="descriptor">The <see cref="UpdateDescriptor"/> to serialize.</param>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "This class won't be inherited")]
        public UpdateDescriptorModel(UpdateDescriptor descriptor)
        {
            // Mirrors ToUpdateDescriptor field for field; the descriptor is read only, so a null
            // descriptor throws on the first access.
            PackageName = descriptor.PackageName;
            Operation = descriptor.Operation;
            FromVersion = descriptor.FromVersion;
            ToVersion = descriptor.ToVersion;
            PackageUri = descriptor.PackageUri;
            PackageId = descriptor.PackageId;
            PackageToReplace = descriptor.PackageToReplace;
            DestinationFeedId = descriptor.DestinationFeedId;
            IsLocal = descriptor.IsLocal;
        }

        /// <summary>
        /// JSON Default constructor.
        /// </summary>
        public UpdateDescriptorModel()
        {
        }

        /// <summary>
        /// Validate the update descriptor.
        /// </summary>
        /// <param name="destinationFeedId">
        /// Destination Feed Id. If this is not empty, the update destination feed id HAS to match
        /// </param>
        /// <returns>Whether the descriptor is valid.</returns>
        public bool Validate(string? destinationFeedId)
        {
            // A null or empty filter skips the feed check entirely, so any DestinationFeedId,
            // including none, passes this step.
            if (!string.IsNullOrEmpty(destinationFeedId))
            {
                // Case is ignored, so "FeedA" and "feeda" match; a descriptor with no
                // DestinationFeedId fails whenever a filter is given.
                if (!string.Equals(destinationFeedId, DestinationFeedId, System.StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }

            // If the packages are in the local feed, a PackageId is mandatory to
            // identify where the specified installed package is located on disk.
            if ((IsLocal) && string.IsNullOrEmpty(PackageId))
            {
                // A local descriptor without a PackageId is rejected here before PackageUri is
                // looked at.
                return false;
            }
            else if (!IsLocal && string.IsNullOrEmpty(PackageUri))
            {
                // Only a remote descriptor needs a PackageUri; a local one is found by its
                // PackageId alone.
                return false;
            }

            // Operation, PackageName and the version bounds are not checked here, so a descriptor
            // can pass with them unset.
            return true;
        }
    }
}
