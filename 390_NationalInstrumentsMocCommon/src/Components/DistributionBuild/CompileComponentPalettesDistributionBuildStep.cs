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
    /// Takes the palette definitions out of the copy of a component member in the payload: loads the copy in the build's
    /// scripting target, removes each palette file from it and deletes the file, then saves the copy read-only. A component
    /// without palettes is left as it is. Written in the newer build's step form from the older version's source library
    /// member strategy (259's SourceLibraryDistributionMemberBuildStrategy), where this ran before protection so that the
    /// palettes are neither protected nor shipped as source.
    /// </summary>
    internal sealed class CompileComponentPalettesDistributionBuildStep : DistributionBuildStep
    {
        private static readonly BindingKeyword PaletteDefinitionType = (BindingKeyword)"NationalInstruments.SourceModel.PaletteDefinition";

        /// <summary>
        /// Creates the step.
        /// </summary>
        /// <param name="member">The component member.</param>
        public CompileComponentPalettesDistributionBuildStep(DistributionMemberDependencySource member)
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
            ComponentDefinition componentDefinition = Member.SelectedQualifiedTarget.GetAssociatedComponentDefinition();
            if (componentDefinition == null || !HasPalettes(componentDefinition))
            {
                return;
            }

            string componentCopyPath = GenerateComponentCachesDistributionBuildStep.GetComponentCopyPath(state, Member);
            var buildErrors = state.GetBuildErrorsProvider();
            var fileIO = state.GetFileIOService();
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

                    fileIO.SetFileReadOnly(componentCopyPath, false);
                    state.ThrowIfErrorsOrCanceled();

                    foreach (Envoy paletteEnvoy in componentCopy.GetDescendantSourceFileEnvoys().Where(e => e.ModelDefinitionType == PaletteDefinitionType).ToList())
                    {
                        using (await paletteEnvoy.LoadAsync())
                        {
                            string palettePath = paletteEnvoy.GetFilePath();
                            // Removed from the component before its file goes, so the saved copy no longer names it.
                            paletteEnvoy.RemoveFromProject();
                            if (!fileIO.SetFileReadOnly(palettePath, false))
                            {
                                throw new DistributionBuildAbortedDueToErrorException();
                            }

                            await fileIO.DeleteFileAsync(palettePath, state.GetCancellationToken());
                        }
                    }

                    await componentEnvoy.SaveAsync();
                }

                fileIO.SetFileReadOnly(componentCopyPath, true);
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

        private static bool HasPalettes(ComponentDefinition componentDefinition)
        {
            using (var lockingManager = new SourceModelHierarchyLockingManager())
            {
                return componentDefinition.GetDescendantSourceFileEnvoys(lockingManager).Any(e => e.ModelDefinitionType == PaletteDefinitionType);
            }
        }
    }
}
