using System.Threading.Tasks;

using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Pre-build step that tries to resolve a member that has no selected target yet. Load failures
    /// are left for the later build to report.
    /// </summary>
    internal class ResolveMemberDistributionBuildStep : DistributionBuildStep
    {
        public DistributionMemberDependencySource Member { get; }

        public ResolveMemberDistributionBuildStep(DistributionMemberDependencySource member)
            : base(DistributionBuildPhases.PreMemberBuild)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            Member = member;
        }

        protected override async Task ExecuteCoreAsync(DistributionBuildState state)
        {
            if (Member.SelectedQualifiedTarget == null)
            {
                try
                // explicitly load the member's envoy, because if the selected member envoy fails to load, DistributionMemberDependencySource.LoadLinkedEnvoysAsync would throw and return null
                // during build, DistributionMemberDependencySource.LoadLinkedEnvoysAsync calls this explicit load after the load returns null, and logs the second error to the user
                {
                    await QualifiedSourceExtensions.ResolveAndInitializeDependenciesAsync(Member);
                }
                catch (EnvoyLoadException) { } // any error would be caught later. Now just trying to resolve
            }
        }
    }
}
