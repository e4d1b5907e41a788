using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A distribution member content type allows the distribution builder to determine the content to add,
    /// and add the content to the distribution.  The member content type is host to different methods 
    /// of making the add package builder commands to produce the differing content types desired.
    /// </summary>
    public abstract class DistributionMemberContentType
    {
        /// <summary>
        /// Creates the local build strategy that will generate the package builder commands to add the content.
        /// </summary>
        public abstract IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(
            DistributionBuilder distributionBuilder, IDistributionMemberContent member);

        /// <summary>
        /// Whether the content in this member has an installable location. (Such as the license, it would not).
        /// </summary>
        public virtual bool HasInstallableLocation => true;

        /// <summary>
        /// Whether this type of distribution member content needs to be included as an external file dependency 
        /// of the addon.
        /// </summary>
        public virtual bool ShouldIncludeAsExternalFileInAddon => false;
    }
}
