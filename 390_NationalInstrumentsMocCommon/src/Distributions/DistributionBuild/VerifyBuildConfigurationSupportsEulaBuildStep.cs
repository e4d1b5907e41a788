using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Verifies the build configuration supports EULA files. This build step will add a build error and fail the build if it does not.
    /// </summary>
    internal class VerifyBuildConfigurationSupportsEulaBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Gets the <see cref="DistributionMemberDependencySource"/> for which to verify.
        /// </summary>
        public DistributionMemberDependencySource Member { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VerifyBuildConfigurationSupportsEulaBuildStep"/> class.
        /// </summary>
        /// <param name="member">The <see cref="DistributionMemberDependencySource"/> to verify.</param>
        public VerifyBuildConfigurationSupportsEulaBuildStep(DistributionMemberDependencySource member)
            : base(DistributionBuildPhases.MemberCheck)
        {
            Verifier.VerifyArgumentIsNotNull(member, "member");

            Member = member;
        }

        /// <inheritdoc />
        protected override Task ExecuteCoreAsync(DistributionBuildState state)
        {
            // Only the presence of the service matters. Without it, this build configuration
            // cannot carry license files and an error names the member.
            if (state.QueryService<EulaPathListService>().FirstOrDefault() == null)
            {
                state.GetBuildErrorsProvider().AddError(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.DistributionDocument_OutputTypeDoesNotSupportEula,
                        Member.Target.Last));
            }

            // Completes synchronously, since the check does no I/O.
            return AsyncHelpers.CompletedTask;
        }
    }
}
