using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.DistributionBuild
{
    /// <summary>
    /// Aborts the build unless the member is a component whose active configuration is a source library, the only kind
    /// built into an add-on (the member is loaded for the check; a load failure is recorded as the member's error).
    /// Written in the newer build's step form from the older version's add-on (source distribution) and source library
    /// member strategies (259's SourceDistributionBuildStrategy, SourceLibraryDistributionMemberBuildStrategy).
    /// </summary>
    internal sealed class VerifyMemberCanBeBuiltIntoAddon : DistributionBuildStep
    {
        /// <summary>
        /// Creates the step.
        /// </summary>
        /// <param name="member">The component member.</param>
        public VerifyMemberCanBeBuiltIntoAddon(DistributionMemberDependencySource member)
            : base(DistributionBuildPhases.MemberBuild)
        {
            Verifier.VerifyArgumentIsNotNull(member, nameof(member));
            Member = member;
        }

        /// <summary>
        /// Gets the component member.
        /// </summary>
        public DistributionMemberDependencySource Member { get; }

        /// <inheritdoc />
        protected override async Task ExecuteCoreAsync(DistributionBuildState state)
        {
            Envoy componentEnvoy = Member.SelectedQualifiedTarget;
            var buildErrors = state.GetBuildErrorsProvider();
            bool isSourceLibrary;
            try
            {
                using (await componentEnvoy.LoadAsync())
                {
                    state.ThrowIfErrorsOrCanceled();
                    isSourceLibrary = componentEnvoy.GetActiveComponentConfiguration()?.ComponentSubtype is SourceLibraryComponentSubtype;
                }
            }
            catch (EnvoyLoadException e)
            {
                buildErrors.AddEnvoyLoadError(componentEnvoy, e);
                return;
            }

            if (!isSourceLibrary)
            {
                buildErrors.AddErrorAndAbortBuild(LocalizedStrings.DistributionDocument_SourceDistributionsCanOnlyContainSourceLibraries);
            }
        }
    }
}
