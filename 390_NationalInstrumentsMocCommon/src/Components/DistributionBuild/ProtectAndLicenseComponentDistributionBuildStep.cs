using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.DistributionBuild
{
    /// <summary>
    /// Licenses and/or protects every member source file of the copy of a licensed component, or of one set to be
    /// protected when built (each member, nested envoy managers' members included, is saved and made read-only again);
    /// any other component's copy is made writable. Written in the newer build's step form from the older version's
    /// source library member strategy (259's SourceLibraryDistributionMemberBuildStrategy).
    /// </summary>
    internal sealed class ProtectAndLicenseComponentDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Creates the step.
        /// </summary>
        /// <param name="member">The component member.</param>
        public ProtectAndLicenseComponentDistributionBuildStep(DistributionMemberDependencySource member)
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
            string componentCopyPath = GenerateComponentCachesDistributionBuildStep.GetComponentCopyPath(state, Member);
            ComponentDefinition componentDefinition = Member.SelectedQualifiedTarget.GetAssociatedComponentDefinition();
            if (componentDefinition == null || !(componentDefinition.IsComponentLicensed() || componentDefinition.ProtectWhenBuilt))
            {
                state.GetFileIOService().SetFileReadOnly(componentCopyPath, false);
                return;
            }

            var buildErrors = state.GetBuildErrorsProvider();
            Envoy componentEnvoy = await state.GetScriptingTargetProvider().AddToScriptingTargetAsync(componentCopyPath, (BindingKeyword)ComponentDefinition.ModelDefinitionTypeKeyword);
            try
            {
                using (await componentEnvoy.LoadAsync())
                {
                    var componentCopy = componentEnvoy.GetAssociatedComponentDefinition();
                    if (componentCopy == null)
                    {
                        buildErrors.AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, componentEnvoy.Name.Last));
                    }

                    state.GetFileIOService().SetFileReadOnly(componentCopyPath, false);
                    state.ThrowIfErrorsOrCanceled();

                    var envoys = new List<Envoy>();
                    await GetAllComponentMemberSourceFilesRecursivelyAsync(componentEnvoy.GetReferencedEnvoyManager(), envoys, state);
                    // Each member records its own load errors, so one bad member does not stop the others.
                    await Task.WhenAll(envoys.Select(envoy => LicenseAndProtectMemberAsync(state, envoy, componentCopy)).ToList());
                }
            }
            catch (EnvoyLoadException e)
            {
                buildErrors.AddEnvoyLoadError(componentEnvoy, e);
            }
            finally
            {
                componentEnvoy.RemoveFromProject();
            }
        }

        private static async Task LicenseAndProtectMemberAsync(DistributionBuildState state, Envoy envoy, ComponentDefinition componentDefinition)
        {
            try
            {
                using (var lockedSourceFile = await envoy.LoadAsync())
                {
                    state.GetFileIOService().SetFileReadOnly(envoy.GetFilePath(), false);
                    if (componentDefinition.IsComponentLicensed())
                    {
                        componentDefinition.LicenseSourceFile(lockedSourceFile);
                    }

                    if (componentDefinition.ProtectWhenBuilt)
                    {
                        componentDefinition.ProtectSourceFile(lockedSourceFile);
                    }

                    await envoy.SaveAsync();
                    state.GetFileIOService().SetFileReadOnly(envoy.GetFilePath(), true);
                }
            }
            catch (EnvoyLoadException e)
            {
                state.GetBuildErrorsProvider().AddEnvoyLoadError(envoy, e);
            }
        }

        /// <summary>
        /// Adds each source file reference, breadth first, before the members of the envoy manager it refers to.
        /// </summary>
        private static async Task GetAllComponentMemberSourceFilesRecursivelyAsync(EnvoyManager envoyManager, List<Envoy> envoys, DistributionBuildState state)
        {
            foreach (var envoy in envoyManager.GetDescendantsBreadthFirst(null).OfType<Envoy>().Where(e => e.IsSourceFileReference()).ToList())
            {
                envoys.Add(envoy);
                if (envoy.ReferencesEnvoyManager())
                {
                    try
                    {
                        using (await envoy.LoadAsync())
                        {
                            await GetAllComponentMemberSourceFilesRecursivelyAsync(envoy.GetReferencedEnvoyManager(), envoys, state);
                        }
                    }
                    catch (EnvoyLoadException e)
                    {
                        state.GetBuildErrorsProvider().AddEnvoyLoadError(envoy, e);
                    }
                }
            }
        }
    }
}
