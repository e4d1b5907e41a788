using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.BuildQueue.View;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

using LocalizedStrings = NationalInstruments.ComponentEditor.Resources.LocalizedStrings;
using PlatformCore = NationalInstruments.Core;
using PlatformLocalizedStrings = NationalInstruments.PlatformFramework.Resources.LocalizedStrings;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Command for building component
    /// </summary>
    public class BuildComponentCommand : ShellRelayCommand
    {
        /// <summary>
        /// Build command for toolbar button
        /// </summary>
        public static readonly BuildComponentCommand ForToolBarButton = new BuildComponentCommand(BuildComponentCommandUsage.ToolBarButton);

        /// <summary>
        /// Build command for toolbar drop down first child
        /// </summary>
        public static readonly BuildComponentCommand ForToolBarDropDownChoice = new BuildComponentCommand(BuildComponentCommandUsage.ToolBarDropDownChoice);

        /// <summary>
        /// Build command for right-rail
        /// </summary>
        public static readonly BuildComponentCommand ForRightRailBuildGroup = new BuildComponentCommand(BuildComponentCommandUsage.RightRailBuildGroup);

        /// <summary>
        /// Build group for modern design right-rail
        /// </summary>
        public static readonly BuildComponentCommand ForRightRailDefaultGroup = new BuildComponentCommand(BuildComponentCommandUsage.RightRailDefaultGroup);

        /// <summary>
        /// This enum differentiate the usages of building command- toolbar button or drop down list's first item
        /// </summary>
        private enum BuildComponentCommandUsage
        {
            /// <summary>
            /// A main toolbar button
            /// </summary>
            ToolBarButton,

            /// <summary>
            /// Button is the first child of toolbar drop down
            /// </summary>
            ToolBarDropDownChoice,

            /// <summary>
            /// Building command for right-rail build group
            /// </summary>
            RightRailBuildGroup,

            /// <summary>
            /// Building command for right-rail default group
            /// </summary>
            RightRailDefaultGroup
        }

        /// <summary>
        /// Selects whether the icon is shown; the toolbar button and right-rail build group show
        /// it, the other two usages do not.
        /// </summary>
        private readonly BuildComponentCommandUsage _usage;

        private BuildComponentCommand(BuildComponentCommandUsage usage)
            : base(StartBuild, CanBuild)
        {
            // The usage name makes the id distinct per instance, e.g.
            // "NI.AppBuilder:ToolBarButtonBuildCommand", so the four static commands never share
            // an id.
            UniqueId = string.Format("NI.AppBuilder:{0}BuildCommand", usage.ToString());
            LabelTitle = LocalizedStrings.Commands_Build;
            _usage = usage;
        }

        private bool ShouldShowIcon
        {
            // Read through the command instance attached to a visual, because ApplyIcon is static
            // and has no other way to reach the usage.
            get { return _usage == BuildComponentCommandUsage.ToolBarButton || _usage == BuildComponentCommandUsage.RightRailBuildGroup; }
        }

        /// <summary>
        /// Determines if the specified <see cref="Envoy"/> refers to a component that builds with the current build target
        /// </summary>
        /// <param name="componentEnvoy">component to build</param>
        public static bool CanBuild(Envoy componentEnvoy)
        {
            return IsBuildableOnCurrentTarget(componentEnvoy);
        }

        /// <summary>
        /// Builds the component
        /// </summary>
        /// <param name="componentEnvoy">component to build</param>
        /// <param name="host">Composition host, containing MEF exports</param>
        /// <param name="site">Ambient site used as a source for services</param>
        public static void BuildComponent(Envoy componentEnvoy, ICompositionHost host, DocumentEditSite site)
        {
            // Intentionally ignoring awaiting the build to avoid interfering with UI snappiness. This could result in unexpected behavior if the build
            // takes a long time and the user attempts to close the project.
            BuildComponentAsync(componentEnvoy, host, site).IgnoreAwait();
        }

        /// <summary>
        /// Builds the component
        /// </summary>
        /// <param name="configReference">component configuration reference to build</param>
        /// <param name="host">Composition host, containing MEF exports</param>
        /// <param name="site">Ambient site used as a source for services</param>
        public static void BuildComponent(ComponentConfigurationReference configReference, ICompositionHost host, DocumentEditSite site)
        {
            // Intentionally ignoring awaiting the build to avoid interfering with UI snappiness. This could result in unexpected behavior if the build
            // takes a long time and the user attempts to close the project.
            BuildComponentAsync(configReference, new ProgressToken(), host, site).IgnoreAwait();
        }

        /// <summary>
        /// Builds the component async
        /// </summary>
        /// <returns>Whether the component successfully built.</returns>
        public static Task<bool> BuildComponentAsync(Envoy componentEnvoy, ICompositionHost host, DocumentEditSite site)
        {
            // Every envoy-based build gets a fresh progress token, so a caller of this overload
            // cannot observe cancellation before the job starts.
            ComponentConfigurationReference configReference = ComponentExtensions.GetOwningComponentConfigurationReference(componentEnvoy);
            ProgressToken progressToken = new ProgressToken();
            return BuildComponentAsync(configReference, progressToken, host, site);
        }

        /// <summary>
        /// Builds the component async
        /// </summary>
        /// <returns>Whether the component successfully built.</returns>
        public static async Task<bool> BuildComponentAsync(ComponentConfigurationReference configReference, ProgressToken progressToken, ICompositionHost host, DocumentEditSite site)
        {
            // handle possibility that Main and primary target not yet resolved
            if (configReference is IQualifiedSource depender)
            {
                // The dependency is found under the model read lock, but awaiting its resolution
                // happens outside the lock so the lock is not held across an await.
                IQualifiedDependency qualifiedDependency;
                using (configReference.AcquireModelReadLock())
                {
                    // Only the first primary-target assignment dependency is resolved; the
                    // Configuration and subtype read below depend on that target being known.
                    qualifiedDependency = depender.Dependencies.FirstOrDefault(d => (d.DependencyType & DependencyCollectionExtensions.AnyPrimaryTargetAssignmentDependencyType) != 0);
                }

                if (qualifiedDependency != null)
                {
                    await qualifiedDependency.ResolveAndInitializeAsync();
                }
            }

            // A hard cast: a subtype that is not buildable throws InvalidCastException here rather
            // than reaching the null check.
            var buildableComponentSubtype = (IBuildableComponentSubtype)configReference.Configuration.ComponentSubtype;
            Verifier.VerifyValueIsNotNull(buildableComponentSubtype, nameof(buildableComponentSubtype));

            // Checking, saving and path validation happen before any job is created, so a refused
            // save or bad path leaves nothing in the build queue.
            bool isBuildable = await IsComponentBuildable(configReference);
            if (!isBuildable)
            {
                // Marking the token canceled on every early return lets anyone awaiting its
                // completion finish instead of waiting forever.
                progressToken.MarkCanceled();
                return false;
            }

            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource = CompileCancellationToken.CreateNewSource();
            if (!CreateNewBuildJobAndShowInQueue(configReference, site, cancellationTokenSource, progressToken))
            {
                progressToken.MarkCanceled();
                return false;
            }

            // The version is bumped only once a job is queued, so a rejected or duplicate build
            // request does not consume a version number.
            NationalInstruments.MocCommon.Components.SourceModel.BuildSpecificationExtensions.GetComponentDefinition(configReference).AutoIncrementBuildVersion();
            await buildableComponentSubtype.BuildAsync(configReference, cancellationTokenSource.Token, progressToken);
            // A completed token is not enough; the envoy is also checked for build or compile
            // errors before success is reported.
            bool wasSuccessful = await progressToken.CompletionTask;
            return wasSuccessful && !ComponentBuilds.ComponentHasBuildOrCompileErrors(configReference.ComponentEnvoy, out _);
        }

        private static bool CanBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Returning false before the cast also skips updating the icon and tooltip for this
            // query.
            if (site == null || parameter == null || parameter.Parameter == null)
            {
                return false;
            }

            // A hard cast; a non-null parameter of another type throws here, so the
            // null-conditional on the next lines only guards the later members.
            var componentEditorViewModel = (ComponentEditorViewModel)parameter.Parameter;
            bool canBuild = CanBuild(componentEditorViewModel);
            ApplyIcon(parameter, canBuild);
            ApplyToolTip(parameter, componentEditorViewModel?.ComponentDefinition, canBuild);
            return canBuild;
        }

        private static bool CanBuild(ComponentEditorViewModel editorViewModel)
        {
            var componentEnvoy = editorViewModel?.ActiveComponentConfigurationReference?.ComponentEnvoy;
            return componentEnvoy != null && CanBuild(componentEnvoy);
        }

        private static void StartBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Verifier.VerifyArgumentIsNotNull(parameter, nameof(parameter));
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            Verifier.VerifyArgumentIsNotNull(site, nameof(site));

            Verifier.VerifyValueIsOfType<ComponentEditorViewModel>(parameter.Parameter, nameof(parameter.Parameter));
            // Fire-and-forget: the result of the build is not observed by the command.
            BuildComponent(((ComponentEditorViewModel)parameter.Parameter).ActiveComponentConfigurationReference, host, site);
        }

        private static bool CreateNewBuildJobAndShowInQueue(ComponentConfigurationReference configReference, DocumentEditSite site, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            var project = configReference.ComponentEnvoy.Project;
            var jobCollection = configReference.Host.GetSharedExportedValue<IJobCollection>();
            // A read-only compile file makes the build stop with an error prompt before any job is
            // created.
            if (!jobCollection.IsCompileFileAccessible(project))
            {
                ComponentCommandUtilities.PromptReadOnlyError(jobCollection.GetCompileFilePath(project));
                return false;
            }

            try
            {
                var subtype = (IBuildableComponentSubtype)configReference.Configuration.ComponentSubtype;

                // file paths of configureReference is same as original from SourceModel, while file pathes of componentDefinition are different ones.
                string outputTopLevelFilePath = subtype.GetOutputTopLevelFilePath(configReference.Configuration);

                // The job id is derived from the subtype's build id for this configuration; the job
                // collection keys running jobs by their output file, so a second request for the same
                // output is refused while the first runs.
                var buildQueueJobId = subtype.CreateBuildId(configReference.Configuration).CreateBuildQueueJobId();
                if (jobCollection.JobInProgress(outputTopLevelFilePath))
                {
                    ComponentCommandUtilities.PromptCompileInProgress(LongPath.GetFileName(outputTopLevelFilePath));
                    return false;
                }

                var jobCollectionSource = configReference.ComponentEnvoy;
                var displayType = subtype.XmlName;
                var job = jobCollection.CreateNewJob(buildQueueJobId, jobCollectionSource, displayType, outputTopLevelFilePath, cancellationTokenSource, progressToken);
                // A null job means nothing was queued; false lets the caller cancel the token.
                if (job == null)
                {
                    return false;
                }

                BuildQueueType.ShowInQueue(job.BuildQueueJobId, configReference.Host, site);

                // This handler remains attached to progressToken for the remainder of this build.
                AddProgressedHandler(progressToken, jobCollection, job);
            }
            catch (NotImplementedException)
            {
                // The subtype has not implemented build, that is fine
            }

            // Also reached when the subtype throws NotImplementedException, so the build still
            // proceeds without a queued job or progress handler.
            return true;
        }

        /// <summary>
        /// The handler captures the job and collection, which stay reachable as long as the token
        /// does.
        /// </summary>
        private static void AddProgressedHandler(ProgressToken progressToken, IJobCollection jobCollection, IBuildQueueJob job)
        {
            progressToken.Progressed += (sender, eventArgs) =>
            {
                if (!(eventArgs is ProgressTokenEventArgs progressTokenEventArgs))
                {
                    return;
                }

                // Only a Skipped progress cancels the queued job; other progress types are
                // ignored.
                if (progressTokenEventArgs.ProgressType == ProgressType.Skipped)
                {
                    jobCollection.CancelJob(job);
                }
            };
        }

        private static async Task<bool> IsComponentBuildable(ComponentConfigurationReference configReference)
        {
            // A null reference is tolerated here, yet later steps dereference ComponentEnvoy
            // without a check.
            ComponentDefinition componentDefinition = configReference?.GetComponentDefinition();
            if (componentDefinition == null)
            {
                //Should not occur from right-rail
                return false;
            }

            // An unsaved project is refused outright, while an unsaved component is offered a save
            // prompt below.
            if (configReference.ComponentEnvoy.Project.IsNewAndUnsaved)
            {
                NIMessageBox.Show(LocalizedStrings.ComponentBuild_ProjectMustBeSaved);
                return false;
            }

            bool wasSavedSuccessfully = await EnsureComponentSavedAsync(componentDefinition);
            if (!wasSavedSuccessfully)
            {
                return false;
            }

            // The same output path later shown in the queue is validated before a job is created.
            string filePath = ((IBuildableComponentSubtype)configReference.Configuration.ComponentSubtype).GetOutputTopLevelFilePath(configReference.Configuration);
            IStorageManager storageManager = configReference.ComponentEnvoy.Project.StorageManager;
            if (!IsFilePathValid(filePath, storageManager))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Determines whether the given component envoy can be built on the current target
        /// </summary>
        /// <param name="componentEnvoy">Envoy representing a ComponentDefinition</param>
        /// <returns>True if the component can be built on this target</returns>
        public static bool IsBuildableOnCurrentTarget(Envoy componentEnvoy)
        {
            // Null envoy or no active configuration means not buildable, so command UI can query
            // this freely.
            var activeConfiguration = componentEnvoy?.GetActiveComponentConfiguration();
            if (activeConfiguration == null)
            {
                return false;
            }

            ITargetScopeService target = componentEnvoy.TargetEnvoy?.Target;
            IComponentSubtype currentSubtype = activeConfiguration.ComponentSubtype;

            bool isBuildableModel = currentSubtype is IBuildableComponentSubtype;
            // A component without a resolved target is never buildable, even when its subtype
            // implements building.
            bool canBuildOnTarget = target != null && target.SupportsComponentSubtype(currentSubtype);

            return isBuildableModel && canBuildOnTarget;
        }

        /// <summary>
        /// If the component is new, prompts to save it.
        /// </summary>
        /// <param name="componentDefinition">ComponentDefinition to check</param>
        /// <returns>true if the component is successfully saved, otherwise false</returns>
        private static async Task<bool> EnsureComponentSavedAsync(ComponentDefinition componentDefinition)
        {
            Envoy componentEnvoy = componentDefinition.ReferencingEnvoy;
            var documentManagerService = componentEnvoy.Host.GetSharedExportedValue<IDocumentManager>();

            if (!componentEnvoy.IsNewAndUnsaved)
            {
                return true;
            }

            // Cancel or closing the dialog leaves the component unsaved and aborts the build.
            bool saveDocument = NIMessageBox.Show(null, LocalizedStrings.ComponentCompile_PromptForceSave, PlatformLocalizedStrings.SaveDialog_Save, NIMessageBoxButton.OKCancel, cancelButtonText: PlatformLocalizedStrings.Cancel, okButtonText: PlatformLocalizedStrings.SaveDialog_Save) == MessageBoxResult.OK;
            if (saveDocument)
            {
                Document document = documentManagerService.GetAlreadyBoundDocument(componentEnvoy);
                // An empty target name is passed to the save call.
                var targetName = string.Empty;
                try
                {
                    // The build continues only when the save itself reports success.
                    return await documentManagerService.SaveDocumentAsync(document, targetName);
                }
                catch (InvalidOperationException)
                {
                    // this is possible when trying to overwrite files outside source control
                    return false;
                }
            }

            return false;
        }

        private static bool IsFilePathValid(string filePath, IStorageManager storageManager)
        {
            // Show an appropriate error message if the path is not valid.
            switch (storageManager.ValidateStoragePath(filePath))
            {
                // Any result not listed here, including ones added later, returns false with no
                // message.
                case StoragePathValidationResult.FullSuccess:
                    return true;
                case StoragePathValidationResult.PathTooLong:
                    PromptPathTooLongError(filePath);
                    break;
                // Drive and root-name errors share the invalid-character message.
                case StoragePathValidationResult.InvalidDrive:
                case StoragePathValidationResult.InvalidCharacters:
                case StoragePathValidationResult.RootNameTooLong:
                    PromptInvalidCharacterError(filePath);
                    break;
            }

            return false;
        }

        private static void PromptPathTooLongError(string filePath)
        {
            NIMessageBox.Show(
                string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentCompileFile_PathNameTooLong, filePath),
                PlatformLocalizedStrings.MultipleSaveAsDialog_Error_InvalidLocation);
        }

        private static void PromptInvalidCharacterError(string filePath)
        {
            // Control characters below 0x20 are filtered out so only printable invalid characters
            // are listed in the message.
            NIMessageBox.Show(
                string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ComponentCompileFile_InvalidPathName, new string(LongPath.GetInvalidFileNameChars().Where(c => c >= 0x20).ToArray()), filePath),
                PlatformLocalizedStrings.MultipleSaveAsDialog_Error_InvalidLocation);
        }

        private static void ApplyIcon(ICommandParameter parameter, bool canBuild)
        {
            // Only visuals bound to a shell command instance carry the usage needed to decide
            // whether to show the icon.
            if (parameter.AssociatedVisual?.Command is ShellCommandInstance)
            {
                var shellCommandInstance = (ShellCommandInstance)parameter.AssociatedVisual?.Command;
                var buildComponentCommand = shellCommandInstance?.Command as BuildComponentCommand;
                if (buildComponentCommand?.ShouldShowIcon == true)
                {
                    parameter.SmallImageSource = GetImageSourceForCommand(canBuild);
                }
            }
        }

        private static void ApplyToolTip(ICommandParameter parameter, ComponentDefinition definition, bool canBuild)
        {
            FrameworkElement visualElement = PlatformCore.PlatformVisual.CastToVisual(parameter.AssociatedVisual).AsFrameworkElement;
            if (visualElement != null && definition != null)
            {
                var displayName = ComponentExtensions.GetComponentDisplayName(definition.ComponentType);
                ((PlatformCore.PlatformVisual)visualElement).RemoveInfoTip();
                visualElement.ToolTip = string.Format(CultureInfo.CurrentCulture, canBuild ? LocalizedStrings.Tooltip_BuildComponent : LocalizedStrings.Tooltip_CannotBuildComponent, displayName);
            }
        }

        private static ImageSource GetImageSourceForCommand(bool canBuild)
        {
            // The icon reflects buildability, switching to the not-buildable image when CanBuild
            // is false.
            string imagePath = canBuild ? "Resources/Build_16x16.png" : "Resources/NotBuildable_16x16.png";
            return ResourceHelpers.LoadBitmapImage(typeof(ComponentCommands), imagePath);
        }
    }
}
