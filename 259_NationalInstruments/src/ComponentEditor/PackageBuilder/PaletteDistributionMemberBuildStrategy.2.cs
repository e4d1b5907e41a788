/*
 * Builds a palette member of a distribution by reusing the support-file copy routine, which copies
 * the member's selected target file into the payload directory. No asynchronous work happens, so
 * BuildAsync returns a completed task.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    public class PaletteDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
    {
        private readonly NationalInstruments.ComponentEditor.SourceModel.DistributionMemberDependencySource _member;

        public PaletteDistributionMemberBuildStrategy(NationalInstruments.ComponentEditor.SourceModel.DistributionMemberDependencySource member)
        {
            _member = member;
        }

        /// <summary>
        /// This uses SelectedQualifiedTarget directly instead of requiring exactly one qualified
        /// target, so no resolution error is added here.
        /// </summary>
        public Task BuildAsync(DistributionBuilder distributionBuilder)
        {
            // Currently pallete will be copied exactly the same way as any other support file.
            SupportFileDistributionMemberBuildStrategy.CopyExternalFile(_member, distributionBuilder, _member.SelectedQualifiedTarget);
            return Task.CompletedTask;
        }
    }

}
