/*
 * Builds a palette distribution member by copying its selected target file into the package
 * payload with the same routine used for support files. The copy runs synchronously, and an
 * already-completed task is returned.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.PackageBuilder
{
    public class PaletteDistributionMemberBuildStrategy : IDistributionMemberBuildStrategy
    {
        private readonly DistributionMemberDependencySource _member;

        public PaletteDistributionMemberBuildStrategy(DistributionMemberDependencySource member)
        {
            _member = member;
        }

        public Task BuildAsync(DistributionBuilder distributionBuilder)
        {
            SupportFileDistributionMemberBuildStrategy.CopyExternalFile(_member, distributionBuilder, _member.SelectedQualifiedTarget);
            return AsyncHelpers.CompletedTask;
        }
    }
}
