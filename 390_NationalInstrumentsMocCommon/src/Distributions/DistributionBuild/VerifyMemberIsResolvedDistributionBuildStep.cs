using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// A distribution build step which verifies that a specified member is able to be resolved. This build step
    /// will add a build error and fail the test if the member is not able to be resolved.
    /// </summary>
    internal class VerifyMemberIsResolvedDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Gets the <see cref="DistributionMemberDependencySource"/> for which to verify.
        /// </summary>
        public DistributionMemberDependencySource Member { get; }

        /// <summary>
        /// Gets a value indicating whether or not to add an error for not being able to resolve a <see cref="VelleviaDistributionTargetedOutputGroup"/>.
        /// </summary>
        public bool AddTargetedError { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VerifyMemberIsResolvedDistributionBuildStep"/> class.
        /// </summary>
        /// <param name="member">The <see cref="DistributionMemberDependencySource"/> to verify.</param>
        /// <param name="addTargetedError"><see cref="AddTargetedError"/> for more details.</param>
        public VerifyMemberIsResolvedDistributionBuildStep(
            DistributionMemberDependencySource member,
            bool addTargetedError)
            : base(DistributionBuildPhases.MemberCheck)
        {
            Verifier.VerifyArgumentIsNotNull(member, "member");

            Member = member;
            AddTargetedError = addTargetedError;
        }

        /// <inheritdoc />
        protected override Task ExecuteCoreAsync(DistributionBuildState state)
        {
            // An unselected target means the member could not be resolved at all.
            if (Member.SelectedQualifiedTarget == null)
            {
                state.GetBuildErrorsProvider().AddError(GetUnableToResolveErrorMessage());
            }
            else if (Member.Dependencies.First(Member).QualifiedTargets.Count() > 1)
            {
                state.GetBuildErrorsProvider().AddError(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        LocalizedStrings.DistributionDocument_ErrorResolvingExternalFile,
                        Member.Target.Last));
            }

            // Errors are only recorded here and the step itself never throws; failing the build is
            // left to whoever reads the error provider.
            return Task.CompletedTask;
        }

        private string GetUnableToResolveErrorMessage()
        {
            var memberName = Member.Target.Last;
            if (AddTargetedError)
            {
                // Assumes the target name is the second identifier of the member's qualified
                // target, so the target needs at least two identifiers.
                var targetName = Member.Target.Identifiers.ElementAt(1);
                return string.Format(
                    CultureInfo.CurrentCulture,
                    LocalizedStrings.DistributionDocument_UnableToResolveTargetedMember,
                    memberName,
                    targetName);
            }

            return string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.DistributionDocument_UnableToResolveMember,
                memberName);
        }
    }
}
