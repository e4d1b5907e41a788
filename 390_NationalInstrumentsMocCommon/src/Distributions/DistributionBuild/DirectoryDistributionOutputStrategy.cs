/*
 * Output strategy that places each member's payload under the build output directory. Before a
 * build, it requires that directory to be newly created or empty.
 */
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// A <see cref="IDistributionOutputStrategy"/> implementation that only creates an output directory.
    /// </summary>
    internal class DirectoryDistributionOutputStrategy : DistributionOutputStrategy
    {
        /// <inheritdoc />
        public override string GetBasePayloadDirectory(DistributionBuildState state, IDistributionMemberContent distributionMember)
        {
            // The member's relative location is joined to the output directory; for example,
            // output C:\out with relative location bin gives C:\out\bin.
            return LongPath.Combine(state.GetOutputDirectory(), distributionMember.RelativeLocation);
        }

        /// <inheritdoc />
        protected override void OnVerifyBuildIsValid(DistributionDefinition distributionDefinition, DistributionBuilder distributionBuilder)
        {
            // Creates the directory if it is missing, and aborts the build with an error if it
            // already contains any file or folder.
            distributionBuilder.EnsureEmptyOutputDirectory(distributionDefinition.OutputDirectory);
        }
    }
}
