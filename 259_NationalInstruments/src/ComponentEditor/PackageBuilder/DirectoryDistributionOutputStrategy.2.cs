/*
 * Builds a distribution by writing its contents straight into the definition's output directory.
 * ConstructOutputAsync hands that directory to the build strategy, then checks the builder for
 * errors or cancellation before returning the path. GetBasePayloadDirectory places each member's
 * payload under the same directory. OnVerifyBuildIsValid reports problems through the builder.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core.IO;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    /// <summary>
    /// Distribution strategy for output to a directory 
    /// </summary>
    public class DirectoryDistributionOutputStrategy : DistributionOutputStrategyBase
    {
        /// <inheritdoc />
        public async override Task<string> ConstructOutputAsync(DistributionDefinition distributionDefinition, IDistributionBuildStrategy distributionBuildStrategy, DistributionBuilder distributionBuilder)
        {
            // With a null or empty output directory, nothing is built and that value is returned
            // as is.
            if (!String.IsNullOrEmpty(distributionDefinition.OutputDirectory))
            {
                // Populate the OutputDirectory, this action should be performed last 
                await distributionBuildStrategy.BuildDistributionContentsAsync(distributionDefinition, distributionDefinition.OutputDirectory, distributionBuilder);

                // The check runs after the contents are written, so a failed or canceled build is
                // caught before the path is returned.
                distributionBuilder.ThrowIfErrorsOrCanceled();
            }

            return distributionDefinition.OutputDirectory;
        }

        /// <inheritdoc />
        public override string GetBasePayloadDirectory(DistributionBuilder distributionBuilder, IDistributionMemberContent distributionMember)
        {
            // The member's relative location is resolved against the definition's output
            // directory.
            return LongPath.Combine(distributionBuilder.DistributionDefinition.OutputDirectory, distributionMember.RelativeLocation);
        }

        /// <inheritdoc/>
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // The target directory must be empty before anything is written into it.
            PackageBuildHelpers.EnsureEmptyOutputDirectory(distributionBuilder, distributionDefinition.OutputDirectory);

            if (!distributionDefinition.Host.IsDistributionEarlyAccessActivated())
            {
                // A missing early-access activation is recorded on the builder as an error.
                distributionBuilder.AddError(Resources.LocalizedStrings.DistributionDocument_NoValidLicenseDistributionOutputType);
            }
        }
    }
}
