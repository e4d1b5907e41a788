using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Distribution output group binding based on a string that matches two exports of the same distribution type.
    /// </summary>
    public interface IDistributionMemberItemGroupBinding
    {
        /// <summary>
        /// Gets the identifier of the member content type that the group holds.
        /// </summary>
        string MemberContentTypeId { get; }

        /// <summary>
        /// Group name binding meta-data - used to bind a member item as a child of another member item
        /// </summary>
        string GroupId { get; }
    }

    /// <summary>
    /// Metadata interface for distribution output type providers
    /// </summary>
    public interface IDistributionOutputTypeContentProviderInfo
    {
        /// <summary>
        /// Meta-data from <see cref="IDistributionOutputTypeProvider.DistributionOutputTypeInfo"/> that specifies which
        /// distribution output type to add content to.
        /// </summary>
        string DistributionOutputTypeIdentifier { get; }

        /// <summary>
        /// Meta-data from <see cref="IDistributionOutputTypeProvider.DistributionOutputTypeInfo"/> used to associate an output to a build target when running builds.
        /// This must map to one <see cref="IJobFactoryMetadata.JobTypeIdentifier"/>. This is translated to an actual QualifiedName by <see cref="IDistributionOutputTypeInfo.CommandLineBuilderName"/>
        /// </summary>
        string BuildQueueJobIdentifier { get; }

        /// <summary>
        /// Meta-data from <see cref="IDistributionOutputTypeProvider.DistributionOutputTypeInfo"/> that provides the name to display in the specification editor.
        /// </summary>
        string BuildQueueJobDisplayName { get; }
    }
}
