#region Using Directives

using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion Using Directives

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Distribution output strategy that builds a distribution directory.
    /// </summary>
    public class DirectoryDistributionOutputStrategy : DistributionOutputStrategyBase
    {
        /// <summary>
        /// Constructs output for a distribution using the given strategies and builder.
        /// </summary>
        /// <param name="distributionDefinition">The distribution document.</param>
        /// <param name="distributionBuildStrategy">The strategy used to build the distribution.</param>
        /// <param name="distributionBuilder">The builder used during build safety to queue up file writes, check for permissions, etc.</param>
        /// <returns>The output of building the distribution.</returns>
        public override async Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder)
        {
            // A null or empty output directory skips the build entirely, and that empty value is
            // still returned as the output.
            if (!string.IsNullOrEmpty(distributionDefinition.OutputDirectory))
            {
                await distributionBuildStrategy.BuildDistributionContentsAsync(distributionDefinition, distributionDefinition.OutputDirectory, distributionBuilder);
                // Any error or cancellation recorded while the contents were built surfaces here
                // as an exception, so the directory is returned only for a clean build.
                distributionBuilder.ThrowIfErrorsOrCanceled();
            }

            return distributionDefinition.OutputDirectory;
        }

        /// <summary>
        /// Gets the directory on disk where the specified distribution member content is intended to be saved, relative to the
        /// output directory, not including any implicit directories created due to the member being a component.
        /// </summary>
        /// <param name="distributionBuilder">DistributionBuilder being used to build the distribution.</param>
        /// <param name="distributionMember">The distribution member whose directory is to be returned.</param>
        /// <returns>Destination directory to which to save the distribution member.</returns>
        public override string GetBasePayloadDirectory(DistributionBuilder distributionBuilder, IDistributionMemberContent distributionMember)
        {
            // For a component member the result is the directory above the component's own folder.
            // The implicit folder named after the component is added elsewhere.
            return LongPath.Combine(distributionBuilder.DistributionDefinition.OutputDirectory, distributionMember.RelativeLocation);
        }

        /// <summary>
        /// Verifies the build is valid.
        /// </summary>
        /// <param name="distributionDefinition">The definition being built.</param>
        /// <param name="distributionBuilder">The builder used to output the log, etc.</param>
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // The output directory must be empty before a build starts. The license check follows,
            // so one verification can report both problems.
            PackageBuildHelpers.EnsureEmptyOutputDirectory(distributionBuilder, distributionDefinition.OutputDirectory);

            if (!distributionDefinition.Host.IsDistributionEarlyAccessActivated())
            {
                // This adds an error rather than calling AddErrorAndAbortBuild, so the
                // verification still completes.
                distributionBuilder.AddError(Resources.LocalizedStrings.DistributionDocument_NoValidLicenseDistributionOutputType);
            }
        }
    }
}
