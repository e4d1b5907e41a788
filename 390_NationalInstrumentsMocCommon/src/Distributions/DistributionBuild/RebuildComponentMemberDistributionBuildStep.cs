using System;
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.DistributionBuild
{
    /// <summary>
    /// Builds the component of a rebuilt member (an application) and copies its build output into the member's place in
    /// the distribution's payload. Written new in the newer build's step form, from the older version's buildable
    /// component member strategy (259's BuildableComponentDistributionMemberBuildStrategy): a member whose component
    /// has build or compile errors is not copied, and its errors are reported as the build's.
    /// </summary>
    internal sealed class RebuildComponentMemberDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Creates the step.
        /// </summary>
        /// <param name="member">The member whose component is rebuilt.</param>
        public RebuildComponentMemberDistributionBuildStep(DistributionMemberDependencySource member)
            : base(DistributionBuildPhases.MemberBuild)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            Member = member;
        }

        /// <summary>
        /// Gets the member whose component is rebuilt.
        /// </summary>
        public DistributionMemberDependencySource Member { get; }

        /// <inheritdoc />
        protected override async Task ExecuteCoreAsync(DistributionBuildState state)
        {
            Envoy componentEnvoy = Member.SelectedQualifiedTarget;
            await ComponentBuilds.BuildComponentAsync(componentEnvoy, state.GetCancellationToken(), state.GetProgressToken());
            state.ThrowIfCanceled();

            if (ComponentBuilds.ComponentHasBuildOrCompileErrors(componentEnvoy, out var errors))
            {
                var buildErrors = state.GetBuildErrorsProvider();
                buildErrors.AddError(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorBuildingMember, componentEnvoy.Name.Last));
                foreach (var error in errors)
                {
                    string text = (error.Message as NationalInstruments.SourceModel.Message)?.FormattedText ?? error.Message?.ToString();
                    buildErrors.AddError($"{componentEnvoy.Name.Last}: {text}");
                }
                return;
            }

            string buildOutputDirectory = componentEnvoy.GetActiveComponentConfiguration().GetOutputDirectory();
            state.GetFileIOService().CopyDirectoryRecursively(buildOutputDirectory, state.GetBasePayloadDirectory(Member), Member.RelativeLocation);
        }
    }
}
