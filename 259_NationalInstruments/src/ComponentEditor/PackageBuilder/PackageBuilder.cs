using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Interface for IDistributionBuildStrategy.
    /// Implementations of this interface contain the logic for building components, packages, and feeds.
    /// </summary>
    public interface IDistributionBuildStrategy
    {
        /// <summary>
        /// Builds the distribution contents.
        /// </summary>
        /// <param name="distributionDefinition">The distribution definition to build.</param>
        /// <param name="outputDirectory">The output directory.</param>
        /// <param name="distributionBuilder">A <see cref="DistributionBuilder"/> object for doing the work.</param>
        /// <returns>A Task.</returns>
        Task BuildDistributionContentsAsync(DistributionDefinition distributionDefinition, string outputDirectory, DistributionBuilder distributionBuilder);

        /// <summary>
        /// Check to make sure that the cached information in the distribution definition is valid for the build to continue.
        /// </summary>
        /// <param name="distributionDefinition">The distribution definition.</param>
        /// <param name="distributionBuilder">A <see cref="DistributionBuilder"/> object for doing the work.</param>
        void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder);
    }

    /// <summary>
    /// Class that defines the content of a distribution member.
    /// Implementations of this interface determines the behavior of building (writing all the payload files to the ultimate location in a package and/or feed).
    /// </summary>
    public interface IDistributionMemberBuildStrategy
    {
        /// <summary>
        /// Builds this member to a stream.
        /// </summary>
        /// <param name="distributionBuilder">A <see cref="DistributionBuilder"/> object for doing the work.</param>
        /// <returns>A task.</returns>
        Task BuildAsync(DistributionBuilder distributionBuilder);
    }

    /// <summary>
    /// Interface for a distribution output strategy. Output strategies are used when constructing .nipkg and .feed files.
    /// </summary>
    public interface IDistributionOutputStrategy
    {
        /// <summary>
        /// Constructs all of the .nipkg and .feed files for a given distribution.
        /// </summary>
        /// <param name="distributionDefinition">The distribution definition.</param>
        /// <param name="distributionBuildStrategy">The post processing to complete after the output files have been created.</param>
        /// <param name="distributionBuilder">A <see cref="DistributionBuilder"/> object for doing the work.</param>
        /// <returns>The .nipkg filename.</returns>
        Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder);

        /// <summary>
        /// Given a distribution definition and a member, what is the base directory for the payload?
        /// For example if the distribution is for a VELLEVIA package and hte member is a document content it might be
        /// "@INSTRMDOC@/Distribution/feed_path". Only used by distribution strategies that don't need to
        /// normalize payloads.
        /// </summary>
        /// <param name="distributionBuilder">A <see cref="DistributionBuilder"/> object for doing the work.</param>
        /// <param name="distributionMember">The distribution member.</param>
        /// <returns>The base payload directory.</returns>
        string GetBasePayloadDirectory(DistributionBuilder distributionBuilder, IDistributionMemberContent distributionMember);

        /// <summary>
        /// Check to make sure that the cached information in the distribution definition is valid for the build to succeed.
        /// </summary>
        /// <param name="distributionDefinition">The distribution definition.</param>
        /// <param name="distributionBuilder">A <see cref="DistributionBuilder"/> object for doing the work.</param>
        void VerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder);
    }
}
