using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components.Execution;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.MocCommon.Components.BuildQueue.View;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using System.Globalization;
using NationalInstruments.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using System;
using ResourceStrings = NationalInstruments.ComponentEditor.Resources.LocalizedStrings;
using ComponentsResourceStrings = NationalInstruments.MocCommon.Components.Resources.LocalizedStrings;
using System.Windows.Shell;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.Controls;

namespace NationalInstruments.ComponentEditor.Design
{
   /// <summary>
   /// Defines the base class for a service on a component that is responsible for performing commands related to
   /// building, running, and debugging the associated component.
   /// </summary>
   /// <remarks>
   /// The Compile and Build services need to be a single service because the CompilerManager must be initialized by
   /// the Compilable envoy for the builds to work.
   /// The Run & Debug services need to be a single service because the Debug targets are not properly linked on nested
   /// envoys at the time the Run services are initialized.
   /// </remarks>
   public class ComponentOperationCommandService : NationalInstruments.SourceModel.Envoys.EnvoyService
   {
      /// <summary>
      /// Returns the ComponentOperationCommandService for the given component envoy.
      /// </summary>
      /// <param name="componentEnvoy"> The component. </param>
      /// <returns> The ComponentOperationCommandService if found else null. </returns>
      public static ComponentOperationCommandService GetService(Envoy componentEnvoy)
      {
         // The envoy must be non-null and a component definition envoy. The result is null when no
         // such service is attached.
         Verifier.VerifyArgumentIsNotNull(componentEnvoy, "componentEnvoy");

         Verifier.Verify(componentEnvoy, ComponentExtensions.IsComponentDefinitionEnvoy(componentEnvoy), ExceptionGenerator.Argument,
            "componentEnvoy");


         return componentEnvoy.QueryService<ComponentOperationCommandService>().FirstOrDefault();
      }


      #region Build command

      /// <summary>
      /// A default implementation of the GetBuildCommand method that checks if the component subtype of the
      /// associated component is buildable on current operating system else hide build.
      /// </summary>
      /// <param name="site">The DocumentEditSite the build operation will be executed in.</param>
      /// <returns>
      /// True if build should be hidden for this particular component, false otherwise.
      /// </returns>
      public virtual bool ShouldHideBuild(DocumentEditSite site)
      {
         return !CanBuild(site);
      }

      /// <summary>
      /// A default implementation of the CanBuild method that checks if this component is buildable on current
      /// operating system.
      /// </summary>
      /// <param name="site">The DocumentEditSite the build operation will be executed in.</param>
      /// <returns>
      /// True if the build command menu item should be enabled, false otherwise.
      /// </returns>
      public virtual bool CanBuild(DocumentEditSite site)
      {
         return AssociatedEnvoy.IsBuildableOnCurrentTarget();
      }

      /// <summary>
      /// Builds the component and returns true if successful, false otherwise.
      /// </summary>
      /// <param name="progressToken">The object that progress will be reported to.</param>
      /// <param name="site">The edit site for the document.</param>
      /// <returns>
      /// Returns true if the build was successful, false otherwise.
      /// </returns>
      public async Task<bool> BuildComponentAsync(ProgressToken progressToken, DocumentEditSite site)
      {
         var configReference = ComponentExtensions.GetOwningComponentConfigurationReference(AssociatedEnvoy);

         // if this configuration reference is qualified, might be a potential sub vi thats not yet initialized.
         // also the build needs to happen after LabVIEW is fully initialized.
         if (configReference is IQualifiedSource qs)
         {
            IQualifiedDependency operandDependency;
            using (configReference.AcquireModelReadLock())
            {
               operandDependency = qs.Dependencies.FirstOrDefault(d => d.IsRequiredForDependencyType(
                  QualifiedDependencyTypes.Operand));
            }
            if (operandDependency != null)
            { 
               // The read lock covers only the dependency lookup. The await runs after the lock is
               // released, and it must finish before ComponentSubtype is read below.
               await operandDependency.ResolveAndInitializeAsync();
            }
         }
         // The cast throws if the subtype does not implement IBuildableComponentSubtype; the
         // verify handles a null subtype.
         var buildableComponentSubtype = (IBuildableComponentSubtype)configReference.Configuration.ComponentSubtype;
         Verifier.VerifyValueIsNotNull(buildableComponentSubtype, "buildableComponentSubtype");

         // Save and path checks run before any job is created. A refusal marks the token canceled
         // rather than returning a plain failure.
         if (!await IsComponentBuildableAsync(configReference))
         {
            progressToken.MarkCanceled();
            return false;
         }

         // Each build gets a new source. The queued job holds it, so cancelling the job reaches
         // the token passed to BuildAsync.
         var cancellationTokenSource = CompileCancellationToken.CreateNewSource();
         if (!CreateNewBuildJobAndShowInQueue(configReference, site, cancellationTokenSource, progressToken))
         {
            progressToken.MarkCanceled();
            return false;
         }

         var buildStatus = await buildableComponentSubtype.BuildAsync(configReference, cancellationTokenSource.Token,
            progressToken);

         // Success needs both a true build status and no build or compile errors recorded on the
         // component. For example, BuildAsync returning true with one compile error left on the
         // envoy gives false and flashes the queue window.
         var errorOccurred = ComponentBuilds.ComponentHasBuildOrCompileErrors(configReference.ComponentEnvoy, out _);
         if (errorOccurred)
         {
            FlashBuildQueueWindow(site);
         }

         return buildStatus && !errorOccurred;
      }

      /// <summary>
      /// Flashes the build queue window as error pane cannot be shown when it is floating and not visible.
      /// </summary>
      /// <param name="site">The DocumentEditSite the build operation will be executed in.</param>
      private void FlashBuildQueueWindow(DocumentEditSite site)
      {
         // The build queue window is shown and flashed because the error pane may be floating and
         // hidden.
         var placedElement = site.ShowToolWindow(BuildQueueType.Guid, true);
         placedElement.FlashPlacedFrameworkElement();
      }

      /// <summary>
      /// Registers a new build job
      /// </summary>
      /// <param name="configReference">The configuration of the component the build job will be associated with</param>
      /// <param name="site">The edit site the job is being run in</param>
      /// <param name="cancellationTokenSource">The cancellation token to associate the job with</param>
      /// <param name="progressToken">The progress token to associate the job with</param>
      /// <returns>True if the build job was successfully registered</returns>
      private static bool CreateNewBuildJobAndShowInQueue(ComponentConfigurationReference configReference,
         DocumentEditSite site, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
      {
         var project = configReference.ComponentEnvoy.Project;
         var jobCollection = configReference.Host.GetSharedExportedValue<IJobCollection>();

         // When the compile file cannot be accessed, the read-only prompt is shown and no job is
         // created.
         if (!jobCollection.IsCompileFileAccessible(project))
         {
            ComponentCommandUtilities.PromptReadOnlyError(jobCollection.GetCompileFilePath(project));
            return false;
         }

         try
         {
            var buildableComponentSubtype = (IBuildableComponentSubtype)configReference.Configuration.ComponentSubtype;
            var outputFile = buildableComponentSubtype.GetOutputTopLevelFilePath(configReference.Configuration);
            // The job id comes from the subtype's build id for this configuration.
            var buildQueueJobId =
               buildableComponentSubtype.CreateBuildId(configReference.Configuration).CreateBuildQueueJobId();

            // At most one job runs per output file (the job collection keys running jobs by it). A
            // second request for the same output shows the in-progress prompt and creates no job.
            if (jobCollection.JobInProgress(outputFile))
            {
               ComponentCommandUtilities.PromptCompileInProgress(LongPath.GetFileName(outputFile));
               return false;
            }

            var job = jobCollection.CreateNewJob(buildQueueJobId, configReference.ComponentEnvoy,
               buildableComponentSubtype.XmlName, outputFile, cancellationTokenSource, progressToken);

            // A null job returns false, and the caller then marks the progress token canceled.
            if (job == null) { return false; }

            // With a null site the job is still created and the cancel handler is still attached;
            // only the queue display is skipped.
            if (site != null)
            {
               BuildQueueType.ShowInQueue(job.BuildQueueJobId, configReference.Host, site);
            }

            AddProgressedHandler(progressToken, jobCollection, job);
         }
         catch (NotImplementedException)
         {
            // The subtype used by this component is not buildable, nothing to add.
         }
         // This is also reached when the subtype throws NotImplementedException, so the caller
         // still runs BuildAsync without a queue entry or a cancel handler.
         return true;
      }

      private static void AddProgressedHandler(ProgressToken progressToken, IJobCollection jobCollection,
         IBuildQueueJob job)
      {
         // Only a Canceled progress event reaches the queue. Other progress types are ignored, so
         // cancelling the token is how the queued job gets cancelled.
         progressToken.Progressed += delegate (object sender, ProgressTokenEventArgs args)
         {
            if (args == null) { return; }

            if (args.ProgressType == ProgressType.Canceled)
            {
               jobCollection.CancelJob(job);
            }
         };
      }

      /// <summary>
      /// Checks if the component is buildable
      /// </summary>
      /// <param name="configReference">The configuration reference to check</param>
      /// <returns>True if the component is buildable</returns>
      private static async Task<bool> IsComponentBuildableAsync(
         ComponentConfigurationReference configReference)
      {
         var host = configReference.Host;

         var componentDefinition =
            configReference?.GetComponentDefinition();

         if (componentDefinition == null)
         {
            return false;
         }

         // An unsaved new project stops the build before the component itself is offered a save.
         if (configReference.ComponentEnvoy.Project.IsNewAndUnsaved)
         {
            NIMessageBox.Show(ResourceStrings.ComponentBuild_ProjectMustBeSaved);
            return false;
         }

         if (!await EnsureComponentSavedAsync(componentDefinition))
         {
            return false;
         }

         var buildableComponentSubtype = (IBuildableComponentSubtype)configReference.Configuration.ComponentSubtype;
         var outputFile = buildableComponentSubtype.GetOutputTopLevelFilePath(configReference.Configuration);
         var storageManager = configReference.ComponentEnvoy.Project.StorageManager;

         if (!IsFilePathValid(outputFile, storageManager)) { return false; }

         return true;
      }

      /// <summary>
      /// Prompts the user to save the component if it is new
      /// </summary>
      /// <param name="componentDefinition">The associated componentDefinition to save</param>
      /// <returns>True if the component has been saved</returns>
      private static async Task<bool> EnsureComponentSavedAsync(ComponentDefinition componentDefinition)
      {
         var componentDefinitionEnvoy = componentDefinition.ReferencingEnvoy;
         var host = componentDefinitionEnvoy.Host;
         var documentManager = host.GetSharedExportedValue<IDocumentManager>();

         if (!componentDefinitionEnvoy.IsNewAndUnsaved) { return true; }

         // Only OK leads to a save. Cancel, or any other result, returns false and stops the
         // build.
         if (NIMessageBox.Show(null, ResourceStrings.ComponentCompile_PromptForceSave,
            PlatformFramework.Resources.LocalizedStrings.SaveDialog_Save,
            NIMessageBoxButton.OKCancel, null, null,
            PlatformFramework.Resources.LocalizedStrings.Cancel,
            PlatformFramework.Resources.LocalizedStrings.SaveDialog_Save) ==
            MessageBoxResult.OK)
         {
            var document = documentManager.GetAlreadyBoundDocument(componentDefinitionEnvoy);
            var emptyPath = string.Empty;

            try
            {
               return await documentManager.SaveDocumentAsync(document, emptyPath);
            }
            catch (InvalidOperationException)
            {
               // If save is cancelled by the user, then its already canceled the builds on all components.
               return false;
            }
         }

         return false;
      }

      /// <summary>
      /// Checks if the output path is valid
      /// </summary>
      /// <param name="filePath"> The file path to verify </param>
      /// <param name="storageManager"> The storage manager to verify if the path is valid in respect to the OS </param>
      private static bool IsFilePathValid(string filePath, IStorageManager storageManager)
      {
         // Results not listed below fall through to false without any prompt.
         switch (storageManager.ValidateStoragePath(filePath))
         {
            case StoragePathValidationResult.Valid:
               return true;

            case StoragePathValidationResult.Invalid:
            case StoragePathValidationResult.NoPath:
            case StoragePathValidationResult.TrailingCharacters:
               PromptInvalidCharacterError(filePath);
               return false;

            case StoragePathValidationResult.TooLong:
               PromptPathTooLongError(filePath);
               return false;
         }

         // Reached for any validation result without a case above.
         return false;
      }

      /// <summary>
      /// Prompts that the selected path contains too many characters and should be shortened.
      /// </summary>
      private static void PromptPathTooLongError(string filePath)
      {
         NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture,
            ResourceStrings.ComponentCompileFile_PathNameTooLong, filePath),
            PlatformFramework.Resources.LocalizedStrings.MultipleSaveAsDialog_Error_InvalidLocation);
      }

      /// <summary>
      /// Prompts that the selected path contains invalid characters.
      /// </summary>
      private static void PromptInvalidCharacterError(string filePath)
      {
         // Characters below a space are control characters. They are dropped so the message lists
         // only printable invalid characters.
         var formattedInvalidChars = new string(LongPath.GetInvalidFileNameChars()
            .Where(c => c >= ' ').ToArray());
         NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture,
            ResourceStrings.ComponentCompileFile_InvalidPathName, formattedInvalidChars, filePath),
            PlatformFramework.Resources.LocalizedStrings.MultipleSaveAsDialog_Error_InvalidLocation);
      }
      #endregion

      #region Deploy command

      /// <summary>
      /// A default implementation of the GetDeployCommand method that checks if this component is an application, and which
      /// categories it is capable of deploying. If it is a buildable component then we also check if its buildable on current machine else hide deploy.
      /// </summary>
      /// <param name="site">The DocumentEditSite the deploy operation will be executed in.</param>
      /// <returns>
      /// True if deploy should be hidden for this particular component, false otherwise.
      /// </returns>
      public virtual bool ShouldHideDeploy(DocumentEditSite site)
      {
         return !CanDeploy(site);
      }

      /// <summary>
      /// A default implementation of the CanDeploy method that checks if this component is an application, and which
      /// categories it is capable of deploying. If it is a buildable component then we also check if its buildable on current machine.
      /// </summary>
      /// <param name="site">The DocumentEditSite the deploy operation will be executed in.</param>
      /// <returns>
      /// True if the deploy command menu item should be enabled, false otherwise.
      /// </returns>
      public virtual bool CanDeploy(DocumentEditSite site)
      {
         // Deploy needs an Application component that can also build on the current target.
         return AssociatedEnvoy != null &&
                this.AssociatedEnvoy.TryGetComponentTypeUnsafe(out ComponentType componentType) &&
                componentType == ComponentType.Application && CanBuild(site);
      }

      /// <summary>
      /// Performs the deployment of the component.
      /// </summary>
      /// <param name="site">The DocumentEditSite the deploy operation will be executed in.</param>
      /// <param name="cancellationToken">The token used to cancel the async operation.</param>
      /// <returns>A Task with Result property that returns true if successful, false otherwise.</returns>
      public async Task<bool> DeployComponentAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
      {
         //the component Deploy command should build the component first
         if (!await BuildComponentAsync(new ProgressToken(), site))
         {
            return false;
         }

         // The busy state covers only the prerequisite check; the deploy itself runs after it
         // ends. A headless launch has no site and so no busy state.
         using (site?.SetBusy())
         {
            if (!await VerifyDeployPrerequisitesAsync(site, cancellationToken))
            {
               return false;
            }
         }

         var isSuccess = await DeployComponentCoreAsync(site, cancellationToken);
         if (!isSuccess)
         { 
            // On failure the component document is opened and the message window is flashed.
            FlashComponentErrorPane(AssociatedEnvoy, site);
         }

         return isSuccess;
      }

      /// <summary>
      /// A default implementation to Deploy the component if this component is an application.
      /// This method calls Deploy on the component definition.
      /// </summary>
      /// <param name="site">The DocumentEditSite the deploy operation will be executed in.</param>
      /// <param name="cancellationToken">The token used to cancel the async operation.</param>
      /// <returns>A Task with Result property that returns true if successful, false otherwise.</returns>
      protected virtual Task<bool> DeployComponentCoreAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
      {
         return ComponentExtensions.GetAssociatedComponentDefinition(AssociatedEnvoy)
            .DeployComponentAsync(cancellationToken);
      }

      /// <summary>
      /// A default implementation to verify component deploy prerequisites for the component.
      /// An application is expected to be provided before when the additional validation is done.
      /// </summary>
      /// <param name="site">The DocumentEditSite in which the deploy operation is executed (this may return null when not in edit mode)</param>
      /// <param name="cancellationToken">The token used to cancel the async operation.</param>
      /// <returns>
      /// A <see cref="Task{Boolean}"/> that represents the result of the validation with value <see langword="true"/>
      /// if the validation was succeeded, <see langword="false"/> otherwise.
      /// </returns>
      protected virtual Task<bool> VerifyDeployPrerequisitesAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
      {
         // Failing to read the component type returns false quietly.
         if (!ComponentExtensions.TryGetComponentTypeUnsafe(this.AssociatedEnvoy, out var componentType))
         {
            return Task.FromResult(false);
         }

         // A readable type that is not Application throws instead of returning false.
         if (componentType != ComponentType.Application)
         {
            throw new ArgumentException("Cannot deploy the given component " + this.AssociatedEnvoy.MakeDebugAbsoluteQualifiedName() + " as it is not an application.");
         }

         return Task.FromResult(true);
      }

      #endregion

      #region Run Command

      /// <summary>
      /// Returns true if this component should hide the run command
      /// </summary>
      /// <param name="site">The edit site that the document is in</param>
      /// <returns>A bool indicating whether run should be hidden on this component</returns>
      public virtual bool ShouldHideRun(DocumentEditSite site)
      {
         return !CanRun(site);
      }

      /// <summary>
      /// Returns true if this application can be run.
      /// </summary>
      /// <param name="site">The edit site that the document is in</param>
      /// <returns>A bool indicating whether this application can be run.</returns>
      public virtual bool CanRun(DocumentEditSite site)
      {
         // Run needs an Application component that can also deploy, and so also build, on the
         // current target.
         return AssociatedEnvoy != null &&
                ComponentExtensions.TryGetComponentTypeUnsafe(this.AssociatedEnvoy, out ComponentType componentType) &&
                componentType == ComponentType.Application && CanDeploy(site);
      }

      /// <summary>
      /// Asynchronously runs the application.
      /// </summary>
      /// <param name="site">The document edit site.</param>
      /// <param name="cancellationToken">The token used to cancel the async operation.</param>
      /// <returns>
      /// A <see cref="Task{Boolean}"/> that represents the result of the asynchronous operation with value <see langword="true"/> if the operation was succeeded, <see langword="false"/> otherwise.
      /// </returns>
      public async Task<bool> RunApplicationAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
      {
         // Order: prerequisites, then deploy (which builds first), then run. The run step happens
         // only when deploy returns true; otherwise the method falls through to false.
         if(!await VerifyRunPrerequisiteAsync(site, cancellationToken))
         {
            return false;
         }
         try
         {
            if (await DeployComponentAsync(site, cancellationToken))
            {
               await RunApplicationCoreAsync(site, cancellationToken);
               return true;
            }
         }
         catch (OperationCanceledException)
         {
            //This is not an error condition; our task has just been cancelled.
            return false;
         }
         catch (FailedToRunException ex)
         {
            //Meaning we did not abort because the user cancelled running, but there was an error in running.

            //This string has to be localized since it already contains some punctuation that we don't want to translate.
            string failedRunError = string.Format(CultureInfo.CurrentCulture,
               ComponentsResourceStrings.Error_FailedToRun, ExceptionLocalizer.GetUserVisibleMessage(ex.InnerException));

            ShowErrorDialog(ComponentsResourceStrings.RunCommandExceptionDialogCaption, failedRunError, site);
            return false;
         }
         catch (Exception ex) when (ex.ShouldExceptionBeCaught())
         {
            string failedRunExceptionText = string.Format(CultureInfo.CurrentCulture,
               ComponentsResourceStrings.Error_FailedToRun, ExceptionLocalizer.GetUserVisibleMessage(ex));

            ShowErrorDialog(ComponentsResourceStrings.RunCommandExceptionDialogCaption, failedRunExceptionText, site);
            return false;
         }
         return false;
      }

      /// <summary>
      /// Asynchronously runs an application. Run, derived from ITopLevelLabVIEWObject, allows customization of the run command.
      /// </summary>
      /// <param name="site">The document edit site.</param>
      /// <param name="cancellationToken">The token used to cancel the async operation.</param>
      /// <returns>An awaitable Task - the UI will not respond until this task returns. Cancellation tokens must be checked regularly, especially before and
      /// after any long-running awaited tasks.</returns>
      protected virtual async Task RunApplicationCoreAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
      { 
         // At least one IExecutionService is required; First throws otherwise.
         var executionService = AssociatedEnvoy.QueryService<IExecutionService>().First();
         await executionService.BeginRunAsync();
      }

      /// <summary>
      /// A default implementation to verify the run prerequisites for a given component, and which
      /// categories it is capable of deploying. If it is a buildable component then we also check if its buildable on current machine.
      /// </summary>
      /// <remarks>
      /// Typically, the failure is only due to an already reserved execution service. Right now we default the command to disabled (simpler), as you cannot
      /// run when the execution services are reserved. It can be argued we should instead leave the command enabled and forego prerequisite checking and
      /// instead rely on the error message when we attempt to run. This mostly happens if you press run (f5) multiple times - this causes us to
      /// attempt to run multiple times without waiting for the  previous run to have been finished being initialized.
      ///
      /// The user can always cancel and perform another run at any time, so we explicitly choose to have the command annotated as disabled (and spend more
      /// time on the compilation part instead).     
      /// </remarks>
      /// <param name="site">The document edit site.</param>
      /// <param name="cancellationToken">The token used to cancel the async operation.</param>
      /// <returns>
      /// A <see cref="Task{Boolean}"/> that represents the result of the validation with value <see langword="true"/> if the validation was succeeded, <see langword="false"/> otherwise.
      /// </returns>
      protected virtual Task<bool> VerifyRunPrerequisiteAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
      {
         if (!ComponentExtensions.TryGetComponentTypeUnsafe(this.AssociatedEnvoy, out var componentType))
         {
            return Task.FromResult(false);
         }

         if (componentType != ComponentType.Application)
         {
            throw new ArgumentException("Cannot deploy the given component " + this.AssociatedEnvoy.MakeDebugAbsoluteQualifiedName() + " as it is not an application.");
         }

         return Task.FromResult(true);
      }
   
      #endregion
   
      #region Debug command

      /// <summary>
      /// Returns true if this component should hide the debug command
      /// </summary>
      /// <param name="site">The edit site that the document is in</param>
      /// <returns>A bool indicating whether debug should be hidden on this component</returns>
      public virtual bool ShouldHideDebug(DocumentEditSite site)
      {
         return !CanDebug(site);
      }

      /// <summary>
      /// Returns true if this application can be debugged.
      /// </summary>
      /// <param name="site">The edit site that the document is in</param>
      /// <returns>A bool indicating whether this application can be debugged.</returns>
      public virtual bool CanDebug(DocumentEditSite site)
      {
         return CanRun(site);
      }

      /// <summary>
      /// Initiates debugging of an application asynchronously as well as ensures that the component document is opened afterwards (and brought into focus) once
      /// the debug session has been started. Note that you should not run debugging on this until the prerequisites are met (see CanDebug)
      /// </summary>
      /// <param name="site">The document edit site that is calling this method. This may be null if the application is being launched from a headless session</param>
      /// <returns>An awaitable Task - the UI will not respond until this task returns</returns>
      public async Task DebugApplicationAsync(DocumentEditSite site)
      {
         // Re-entry guard: it refuses while a launch is already in progress on this envoy, or
         // while the linked debug target's execution service is reserved, for example when debug
         // is pressed twice quickly.
         if (LaunchingDebugInProgress.IsLaunchingDebugInProgress(GetAssociatedEnvoyIfAttached()) ||
             IsDebugTargetComponentReserved(GetAssociatedEnvoyIfAttached()))
         {
            NIMessageBox.Show(ResourceStrings.ComponentDocument_CannotDebugMultipleTimes);
            return;
         }

         // The taskbar stays indeterminate for the whole sequence and returns to None on dispose,
         // including on early returns.
         using (SetTaskbarProgressToIndeterminate(site))
         {
            if (!await VerifyRunPrerequisiteAsync(site, CompileCancellationToken.NonCancellableToken))
            {
               return;
            }

            // The launching flag is set only after the run prerequisites pass. It is cleared on
            // dispose on every exit, including early returns and caught exceptions, which reopens
            // the re-entry guard above.
            using (SetLaunchingDebugInProgress(GetAssociatedEnvoyIfAttached()))
            {
               // Deploy the component first. If a built-executable property is used by the application, we need to
               // alert the debugging service during deployment to do some preparation work. Any preparation work
               // must be done before the debug session is launched and while the document is open.
               if (!await DeployComponentAsync(site, CompileCancellationToken.NonCancellableToken))
               {
                  return;
               }

               try
               {
                  // The alert stays alive across the debug start, opening the documents and the
                  // resume, and is disposed after them.
                  using (var alert = new DebugSessionLaunchAlert(GetAssociatedEnvoyIfAttached()))
                  {
                     await DebugApplicationCoreAsync(site, alert.CancellationToken);
                     // Top-level VIs are read from the envoy linked in the debugging group, not
                     // from this component's envoy, so documents open on the debug target.
                     IEnumerable<Envoy> topLevelVIEnvoys = await GetTopLevelVIsAsync(EnvoyDebuggingGroup.GetLinkedEnvoyInDebuggingGroup(GetAssociatedEnvoyIfAttached()));
                     // The root visual's window is brought to the front so the main VI's panel
                     // gets focus.
                     PlatformVisual documentControl =
                        (await EditTopLevelFunctionsOnDebugTargetAsync(topLevelVIEnvoys)).EditSite.RootEditSite.RootVisual;
                     documentControl.Window.Activate();
                     // Resume comes last, after the documents are opened and focused. VIs already
                     // paused on a breakpoint stay paused.
                     ResumeVIExecutionIfNotPausedOnBreakpoint(topLevelVIEnvoys);
                  }
               }
               catch (OperationCanceledException)
               {
                  return; // The user cancelled the debug operation.
               }
               catch (FailedToDebugApplicationException ex)
               {
                  //This string has to be localized since it already contains some punctuation that we don't want to translate.
                  string failedRunError = string.Format(CultureInfo.CurrentCulture,
                     ComponentsResourceStrings.Error_FailedToDebug, ExceptionLocalizer.GetUserVisibleMessage(ex.InnerException));
                  ShowErrorDialog(ComponentsResourceStrings.DebugCommandExceptionDialogCaption, failedRunError, site);
               }
               catch (Exception ex) when (ex.ShouldExceptionBeCaught())
               {
                  string failedRunExceptionText = string.Format(CultureInfo.CurrentCulture,
                     ComponentsResourceStrings.Error_FailedToDebug, ExceptionLocalizer.GetUserVisibleMessage(ex));
                  ShowErrorDialog(ComponentsResourceStrings.DebugCommandExceptionDialogCaption, failedRunExceptionText, site);
               }
            }
         }
      }

      /// <summary>
      /// Initiates the debugging of the application asynchronously.
      /// </summary>
      /// <param name="site">The site in which debugging is performed.</param>
      /// <param name="cancellationToken">The token used to cancel the async operation.</param>
      /// <returns>An awaitable Task - the UI will not respond until this task returns. Cancellation tokens must be checked regularly, especially before and
      /// after any long-running awaited tasks.</returns>
      protected virtual Task DebugApplicationCoreAsync(DocumentEditSite site, CompileCancellationToken cancellationToken)
      {
         return this.GetAssociatedEnvoyIfAttached().QueryService<IApplicationExecutionService>().First().BeginRunWithDebuggingAsync(cancellationToken);
      }

      private IDisposable SetTaskbarProgressToIndeterminate(DocumentEditSite site)
      {
         if (site == null)
         {
            return new DisposeAction(() => { });
         }
         var currentWindow = site.RootEditSite.RootVisual.Window;
         // Any existing TaskbarItemInfo is reused. Dispose sets None rather than restoring the
         // earlier state.
         currentWindow.TaskbarItemInfo = currentWindow.TaskbarItemInfo ?? new TaskbarItemInfo();
         currentWindow.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.Indeterminate;
         return new DisposeAction(() =>
                                     {
                                        currentWindow.TaskbarItemInfo.ProgressState = TaskbarItemProgressState.None;
                                     });
      }

      private static IDisposable SetLaunchingDebugInProgress(Envoy componentEnvoy)
      {
         componentEnvoy.SetLaunchingDebugInProgress(true);
         return new DisposeAction(() => componentEnvoy.SetLaunchingDebugInProgress(false));
      }

      /// <summary>
      /// Returns true if this application cannot be debugged based on the debug target component's reservation state.
      /// </summary>
      /// <remarks>
      /// Note that this is not a fail safe check and should be used as a smart optimization check to not always attempt to debug an application in situations we know
      /// will not work while tasks are running (while the component reports being reserved during the deploy task when the prerequisites are checked).
      /// Ultimately the debug technologies will not allow multiple debug sessions to be launched at once by their own checking
      /// </remarks>
      private static bool IsDebugTargetComponentReserved(Envoy componentEnvoy)
      {
         var debugTarget = componentEnvoy.GetLinkedEnvoyInDebuggingGroup();
         // No linked debug target counts as not reserved.
         if (debugTarget == null) { return false; }
   
         // Only the first execution service's reservation is consulted.
         return debugTarget.QueryService<IExecutionService>().First().IsReserved;
      }

      private static async Task<IEnumerable<Envoy>> GetTopLevelVIsAsync(Envoy applicationEnvoy)
      {
         using (await applicationEnvoy.LoadAsync())
         {
            // ToList takes the list while the load scope is still held, because callers enumerate
            // it after the scope is disposed.
            return ComponentExtensions.GetActiveComponentConfiguration(applicationEnvoy).TopLevelEnvoys.ToList();
         }
      }

      /// <summary>
      /// Calls Resume on any VIs in the application that are not paused on a breakpoint. VIs that are paused
      /// on a breakpoint must be manually resumed by the user only.
      /// </summary>
      /// <param name="topLevelVIEnvoys">The envoys of the VIs in the applicaiton to consider</param>
      private void ResumeVIExecutionIfNotPausedOnBreakpoint(IEnumerable<Envoy> topLevelVIEnvoys)
      {
         // Throws OperationCanceledException when the envoy is detached. DebugApplicationAsync
         // catches that silently, as it does a user cancel.
         CancelIfDetached();
         foreach (var viEnvoy in topLevelVIEnvoys)
         {
            if (!IsPausedOnBreakpoint(viEnvoy))
            {
               // Resume applies to the master debuggable function of each VI.
               viEnvoy.QueryService<IFunctionExecutionService>().First().MasterDebuggableFunction.Resume();
            }
         }
      }

      /// <summary>
      /// Complete the task if the envoy is detached, intended to be inserted for long operations where it is not safe to continue working afterward.
      /// </summary>
      private void CancelIfDetached()
      {
         if (IsDetached)
         {
            throw new OperationCanceledException();
         }
      }

      /// <summary>
      /// Returns true if the VI is paused anywhere on a breakpoint.
      /// </summary>
      private static bool IsPausedOnBreakpoint(Envoy viEnvoy)
      {
         var debuggable =
            viEnvoy.QueryService<IFunctionExecutionService>().First().MasterDebuggableFunction as
               IDebuggableBreakpointStatus;
         // The master debuggable function must implement IDebuggableBreakpointStatus; otherwise
         // this verification throws.
         Verifier.VerifyValueIsNotNull(debuggable, nameof(debuggable));
         return
            viEnvoy.GetBreakpointManager().GetBreakpointsForEnvoy(viEnvoy)
               .Any(breakpoint => debuggable.IsPausedOnBreakpoint(breakpoint.Identifier));
      }

      /// <summary>
      /// Ensures that the document for the VIs are opened and shows the front panel of the main VI by focusing
      /// first on the main VI and then successively editing the other VIs.
      /// </summary>
      private static async Task<DocumentEditControl> EditTopLevelFunctionsOnDebugTargetAsync(IEnumerable<Envoy> topLevelVIEnvoys)
      {
         // First requires at least one top-level envoy; with an empty sequence it throws
         // InvalidOperationException.
         ICompositionHost host = topLevelVIEnvoys.First().Host;
         var documentManager = host.GetSharedExportedValue<IDocumentManager>();
         DocumentEditControl lastActiveEditControl = null;
         foreach (var viEnvoy in topLevelVIEnvoys)
         {
            using (await viEnvoy.LoadAsync())
            {
               var document = documentManager.BindDocument(viEnvoy);
               //Ensure we are showing the top-level VI's FP if possible.
               var editorInfo =
                  document.EditorInfos.FirstOrDefault(x => typeof(DiagramDocumentEditControl).IsAssignableFrom(x.EditorType));
               if (editorInfo != null)
               {
                  var editDocumentInfo = new EditDocumentInfo()
                  {
                     ActivateExistingMode = ActivateExistingMode.ActivateExisting,
                     EditorInfo = editorInfo
                  };
                  lastActiveEditControl = documentManager.EditDocument(document, editDocumentInfo);
               }
            }
         }

         // This is the control of the last VI that had a matching editor, so its window is the one
         // the caller activates. It is null when no VI had one.
         return lastActiveEditControl;
      }
      #endregion

      #region Startup

      /// <summary>
      /// Checks if an application is the startup application.
      /// </summary>
      /// <returns>Returns true if it's the startup item envoy of the application.</returns>
      public bool IsStartUpItem(DocumentEditSite site)
      {
         if (AssociatedEnvoy != null && ComponentExtensions.TryGetComponentTypeUnsafe(AssociatedEnvoy, out ComponentType componentType) &&
             componentType == ComponentType.Application && CanBuild(site))
         {
            // Requires an Application component that can build, and true only when an inherited
            // startup application manager exists.
            return AssociatedEnvoy.QueryInheritedService<IStartupApplicationManager>().Any();
         }
         return false;
      }
      #endregion
      private static void ShowErrorDialog(string caption, string message, DocumentEditSite activeEditSite)
      {
         // The message is shown owned by the site's root window; Show takes the message before the
         // caption.
         NIMessageBox.Show(activeEditSite.RootVisual.Window, message, caption, NIMessageBoxButton.OK);
      }

      /// <summary>
      /// Reports an error in the executor with the given message and flashes the error pane.
      /// </summary>
      /// <param name="message">The message to report</param>
      /// <param name="site">The DocumentEditSite the operation will be executed in.</param>
      protected void ReportAndFlashError(string message, DocumentEditSite site)
      {
         AssociatedEnvoy.ReportError(NationalInstruments.MocCommon.Execution.ExecutionService.ExecutionServiceMessageCategory, null, MessageDescriptor.Empty, message);
         FlashComponentErrorPane(AssociatedEnvoy, site);
      }

      /// <summary>
      /// Flashes the component error pane. Also opens the component document.
      /// This will not be required when frontpanel can always deserialize.
      /// </summary>
      /// <param name="componentEnvoy">The envoy of the component to flash the error pane with.</param>
      /// <param name="site">The DocumentEditSite in which to flash the error pane (this may return null when not in edit mode).</param>
      private static void FlashComponentErrorPane(Envoy componentEnvoy, DocumentEditSite site)
      {
         // The component document is opened before the message window is shown.
         componentEnvoy.EditDocument();
         var placedElement = site.ShowToolWindow(StandardToolWindowIDs.MessageWindowID, true);
         placedElement.FlashPlacedFrameworkElement();
      }
   }
}
