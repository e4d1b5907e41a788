using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.DistributionBuild
{
    /// <summary>
    /// Writes the user settings of each of a component member's nested envoy managers next to that envoy manager's copy in
    /// the payload (the copy keeps its place relative to the component's folder, e.g. "src\Sub" maps to "payload\Sub").
    /// Written in the newer build's step form from the older version's source library member strategy (259's
    /// SourceLibraryDistributionMemberBuildStrategy); it runs after the member's files are copied.
    /// </summary>
    internal sealed class GenerateComponentCachesDistributionBuildStep : DistributionBuildStep
    {
        /// <summary>
        /// Creates the step.
        /// </summary>
        /// <param name="member">The component member.</param>
        public GenerateComponentCachesDistributionBuildStep(DistributionMemberDependencySource member)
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
            ComponentDefinition componentDefinition = componentEnvoy.GetAssociatedComponentDefinition();
            if (componentDefinition == null)
            {
                state.GetBuildErrorsProvider().AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_ErrorLoadingEnvoy, componentEnvoy.Name.Last));
            }

            IStorageManager storageManager;
            string sourceFolderPath;
            string destinationFolderPath;
            using (componentDefinition.AcquireModelReadLock())
            {
                storageManager = Project.GetProject(componentDefinition).StorageManager;
                sourceFolderPath = storageManager.GetDirectory(componentDefinition.EnvoyManager.StoragePath);
                destinationFolderPath = storageManager.GetDirectory(GetComponentCopyPath(state, Member));
            }

            var envoyManagers = await EnvoyManagerExtensions.LoadNestedEnvoyManagersAsync(componentDefinition.EnvoyManager, new LoadNestedEnvoyManagersOptions());
            foreach (var nestedEnvoyManager in envoyManagers)
            {
                string destinationStoragePath = null;
                UserSettingsSerializer userSettingsSerializer;
                using (nestedEnvoyManager.AcquireModelReadLock())
                {
                    // Managers that are closing or not rooted have no settings to copy.
                    if (nestedEnvoyManager.IsClosing || !nestedEnvoyManager.Rooted)
                    {
                        continue;
                    }

                    string relativePath = storageManager.CreateRelativeStoragePath(nestedEnvoyManager.StoragePath, sourceFolderPath);
                    try
                    {
                        destinationStoragePath = storageManager.MakeFullStoragePath(relativePath, destinationFolderPath);
                    }
                    catch (ArgumentException) when (!string.IsNullOrEmpty(Member.RelativeLocation))
                    {
                        state.GetBuildErrorsProvider().AddErrorAndAbortBuild(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_InvalidRelativeLocation, Member.RelativeLocation));
                    }

                    userSettingsSerializer = nestedEnvoyManager.EnvoyManagerRootEnvoy.QueryService<UserSettingsSerializer>().First();
                }

                await userSettingsSerializer.CopyUserSettingsNextToEnvoyManagerAsync(destinationStoragePath);
            }
        }

        /// <summary>
        /// The component file's copy: its folder is copied under the member's name, so the name appears twice,
        /// e.g. "payload\Foo\Foo".
        /// </summary>
        internal static string GetComponentCopyPath(DistributionBuildState state, DistributionMemberDependencySource member)
        {
            Envoy componentEnvoy = member.SelectedQualifiedTarget;
            return LongPath.Combine(state.GetBasePayloadDirectory(member), componentEnvoy.Name.Last, componentEnvoy.Name.Last);
        }
    }
}
