using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Implements helper method for SystemDiagramCommands
    /// </summary>
    public static class SystemDiagramCommandHelpers
    {
        #region Keywords

        /// <summary>
        /// List of view specific keywords for commands that appear in both live and design view.
        /// </summary>
        public static IEnumerable<BindingKeyword> DesignViewSpecificKeywords { get { return Restricted.SystemDiagram.SourceModel.SystemDesignDefinition.ModelDefinitionTypeKeyword.ToEnumerable(); } }

        /// <summary>
        /// List of view specific keywords for commands that appear in both live and design view.
        /// </summary>
        public static IEnumerable<BindingKeyword> LiveViewSpecificKeywords { get { return SystemDiagram.SourceModel.LiveSystemDefinition.ModelDefinitionTypeKeyword.ToEnumerable(); } }

        #endregion

        #region Helpers

        internal static SystemDiagramDocument GetSystemDiagramDocument(this DocumentEditSite site)
        {
            return site.EditControl?.Document as SystemDiagramDocument;
        }

        internal static DesignerEditControl GetSystemDiagramDesigner(this DocumentEditSite site)
        {
            return site.GetSystemDiagramDocument()?.SystemDiagramEditControl.Designer;
        }
        
        /// <summary>
        /// Gets the <see cref="IFacade"/> for the System Diagram.
        /// </summary>
        /// <param name="site">The document edit site of the system diagram document.</param>
        /// <param name="selection">The selection within the designer.</param>
        /// <returns>The <see cref="IFacade"/> for the system diagram.</returns>
        /// <remarks>
        /// This method decides which IFacade instance to forward the behavior to, based on the selection of elements on the design.
        /// When executing a behavior, if nothing is selected then the designer's IFacade instance will be returned.
        /// However, if elements are selected, then the selection's IFacade instance will be returned.
        /// This is lame and only exists to fix the issue caused by system design elements and configuration elements residing in different IFacade instances.
        /// </remarks>
        internal static IFacade GetSystemDiagramFacade(this DocumentEditSite site, IEnumerable<IViewModel> selection)
        {
            // Selected elements and configuration elements can live in different facades, so the
            // first selected content provider wins; the designer's document facade is only used
            // when nothing suitable is selected.
            var provider = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault();

            if (provider?.SystemModelContent != null)
            {
                return provider.SystemModelContent.FindSystemModelFacade();
            }

            return site.GetSystemDiagramDocument()?.Model.SystemModelFacade;
        }

        /// <summary>
        /// Returns a value indicating whether hardware matching is enabled in the provided diagram.
        /// </summary>
        /// <param name="diagramContent">The diagram.</param>
        /// <returns><see langword="true"/> if hardware matching is enabled; <see langword="false"/> otherwise.</returns>
        internal static bool GetHardwareMatchingEnabled(this ISystemModelContent diagramContent)
        {
            // A diagram with no matchmaker provider is treated as having matching disabled.
            return HardwareMatchmaker.GetMatchmakerProvider(diagramContent)?.HardwareMatchingEnabled ?? false;
        }

        internal static SystemDocumentSctEditControl FindSctEditControl(this SplitEditControl splitEditControl)
        {
            return splitEditControl.ContainedEditControls.OfType<SystemDocumentSctEditControl>().FirstOrDefault();
        }

        internal static bool IsDiagramViewActive(this SystemDiagramDocument document)
        {
            // The diagram view counts as active only when the first pane fills the split control;
            // a split layout is neither diagram nor table view.
            return document.SplitEditControl?.SplitViewState == SplitEditControlViewState.FirstFull;
        }

        internal static bool IsTableViewActive(this SystemDiagramDocument document)
        {
            return document.SplitEditControl?.SplitViewState == SplitEditControlViewState.SecondFull;
        }

        internal static void HighlightInProjectExplorer(this IEnumerable<IProvideSystemDocumentContent> viewModels, DocumentEditSite site)
        {
            if (site is null)
                return;

            foreach (var vm in viewModels)
            {
                // Only contents that are processes have an associated envoy to highlight; other
                // contents are skipped.
                if (vm.SystemModelContent is IProcess process)
                    // This explicitly highlights the envoy and not the copies the envoy has been created to represent somewhere in the project.
                    EnvoyUtilities.HighlightInProjectExplorer(process.GetAssociatedEnvoy(), site);
            }
        }

        /// <summary>
        /// Checks for a locking operation running on the target and shows a blocking error dialog.
        /// </summary>
        /// <param name="lockStatus">The target lock status.</param>
        public static void ShowLockedTargetErrorMessage(ILockStatus lockStatus)
        {
            bool conditionMatched = false;
            string message = null;

            // Only running, debugging and updating-software lock reasons have their own messages;
            // any other reason falls through to the logged fallback below.
            switch (lockStatus.LockReason)
            {
                case LockReason.Running:
                    {
                        message = LocalizedStrings.UnableToCompleteOperationDueToSoftwareLocking_MessageFormat;
                        conditionMatched = true;
                        break;
                    }

                case LockReason.Debugging:
                    {
                        message = LocalizedStrings.UnableToCompleteOperationDueToSoftwareLockingForDebugging_MessageFormat;
                        conditionMatched = true;
                        break;
                    }

                case LockReason.UpdatingSoftware:
                    {
                        message = LocalizedStrings.UnableToCompleteOperationDueToUpdatingSoftware_MessageFormat;
                        conditionMatched = true;
                        break;
                    }
            }

            // Reaching this means the caller asked for a lock message while the target had no
            // recognized lock reason; the error is logged and the generic locking message is still
            // shown so the user gets a dialog.
            if (!conditionMatched)
            {
                Log.ReportErrorInternal(3546688501u,
                    "Unexpectedly calling ShowLockedTargetErrorMessage for unlocked hardware.");

                // fallback to generic message
                message = LocalizedStrings.UnableToCompleteOperationDueToSoftwareLocking_MessageFormat;
            }

            // The message formats take the lock source name as their single argument.
            NIMessageBox.Show(string.Format(CultureInfo.CurrentCulture, message, lockStatus.LockSourceName),
                LocalizedStrings.GenericError_DialogTitle);
        }
        
        /// <summary>
        /// Retrieves the system model contents of the selected view models, without substituting alternate content.
        /// </summary>
        /// <returns>The model contents.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Creates unnecessary proliferation depending on where called.")]
        public static IEnumerable<ISystemModelContent> GetSelectedSystemModelContentsWithoutAlternates(this IEnumerable<IViewModel> selection)
        {
            // Unlike GetSelectedSystemModelContents, this keeps each selected content as is;
            // non-rooted contents are dropped and duplicates removed.
            return selection.ToSafeEnumerable()
                            .OfType<IProvideSystemDocumentContent>()
                            .Select(x => x.SystemModelContent)
                            .Where(x => x.IsRooted())
                            .Distinct();
        }

        /// <summary>
        /// Retrieves system model contents that apply to the specified selection of view models.
        /// </summary>
        /// <returns>The model contents.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Creates unnecessary proliferation depending on where called.")]
        public static IEnumerable<ISystemModelContent> GetSelectedSystemModelContents(this IEnumerable<IViewModel> selection)
        {
            // Alternates can expand one selected item into several contents, and several selected
            // items can share alternates, so Distinct removes the repeats.
            return selection.ToSafeEnumerable()
                            .OfType<IProvideSystemDocumentContent>()
                            .SelectMany(x => GetPreferredContent(x.SystemModelContent))
                            .Where(x => x.IsRooted())
                            .Distinct();
        }

        /// <summary>
        /// Retrieves the first valid system model content that applies to the specified selection of view models.
        /// </summary>
        /// <returns>The first model content.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Creates unnecessary proliferation depending on where called.")]
        public static ISystemModelContent GetFirstSelectedSystemModelContent(this IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedSystemModelContents().FirstOrDefault();
        }

        /// <summary>
        /// Returns the alternate contents declared for the specified content, or the content itself if it has none.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>The preferred contents.</returns>
        private static IEnumerable<ISystemModelContent> GetPreferredContent(ISystemModelContent content)
        {
            // The first command-target content service decides the alternates; with a null
            // content, no service, or a null result, the enumeration below is empty.
            var alternateContents = content?.QueryService<ICommandTargetContentService>().FirstOrDefault()?.GetAlternateContent(content);
            bool hasAlternateContent = false;

            // The flag records whether any alternate was produced, since the alternates are
            // streamed and their count is not known up front.
            foreach (var alternateContent in alternateContents.ToSafeEnumerable())
            {
                hasAlternateContent = true;
                yield return alternateContent;
            }

            // The content itself is returned only when no alternate exists, so a content with
            // alternates never appears alongside them; a null content yields nothing.
            if (!hasAlternateContent && content != null)
            {
                yield return content;
            }
        }

        /// <summary>
        /// Finds model contents associated with discovered model contents that are already present in the diagram.
        /// </summary>
        /// <param name="selection">The selected view models.</param>
        /// <returns>Discovery model contents associated with the selected host model contents.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Creates unnecessary proliferation depending on where called.")]
        public static IEnumerable<ISystemModelContent> FindSelectedDiscoveryContents(this IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedSystemModelContents()
                            .Select(DiagramDiscoveryUtilities.FindMatchingDiscoveryContent)
                            .WhereNotNull();
        }

        /// <summary>
        /// Finds model contents associated with discovered system controller model contents that are already present in the diagram.
        /// </summary>
        /// <param name="selection">The selected view models.</param>
        /// <returns>Discovery system controller model contents associated with the selected host model contents.</returns>
        internal static IEnumerable<ISystemModelContent> FindSelectedDiscoverySystemControllers(this IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedSystemModelContents()
                            .Select(DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController)
                            .WhereNotNull();
        }

        internal static bool CanPerformDiagnosticOperation(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A pending blocking edit disables the command before any content is looked at.
            if (selection.HasBlockingEditPending())
                return false;

            // An explicit, non-empty content collection in the command parameter takes precedence
            // over the selection; a null or empty one falls back to the selection.
            var contents = parameter.Parameter as IReadOnlyCollection<ISystemModelContent>;
            var content = contents != null && contents.Any()
                              ? contents
                              : selection.GetSelectedSystemModelContents();
            // Only the first content decides whether the operation is allowed.
            return DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(content.FirstOrDefault());
        }

        /// <summary>
        /// Switches to the diagram view.
        /// </summary>
        /// <param name="site">The document edit site of the configuration document.</param>
        public static void SwitchToDiagramView(DocumentEditSite site)
        {
            (site.EditControl as SplitEditControl)?.SetFirstFullView();
        }

        /// <summary>
        /// Switches to the table view.
        /// </summary>
        /// <param name="site">The document edit site of the configuration document.</param>
        public static void SwitchToTableView(DocumentEditSite site)
        {
            if (site.EditControl is SplitEditControl splitEditControl)
            {
                splitEditControl.SetSecondFullView();
                // The adorner is refreshed after the switch, because it only updates when the
                // table edit control is the active one.
                UpdateTableViewSelectionAdorner(splitEditControl);
            }
        }

        /// <summary>
        /// Gets the table view model of the document's table view.
        /// </summary>
        /// <param name="site">The document edit site of the configuration document.</param>
        public static SystemDocumentSctTableViewModel GetSctTableViewModel(DocumentEditSite site)
        {
            return (site.EditControl as SplitEditControl)?.FindSctEditControl()?.SctTableViewModel;
        }

        /// <summary>
        /// Switches to the table view, filtered to software.
        /// </summary>
        /// <param name="site">The document edit site of the configuration document.</param>
        public static void SwitchToTableSoftwareView(DocumentEditSite site)
        {
            SwitchToTableView(site);
            var tableViewModel = GetSctTableViewModel(site);
            if (tableViewModel != null)
            {
                tableViewModel.SelectedFilter = tableViewModel.SystemDocumentSctDataSource.SoftwareFilterOption;
            }
        }

        /// <summary>
        /// Updates the table view selection adorner.
        /// </summary>
        /// <param name="splitEditControl">The split edit control containing the diagram and table views.</param>
        internal static void UpdateTableViewSelectionAdorner(SplitEditControl splitEditControl)
        {
            // The update is posted at send priority rather than run inline, so it runs once the
            // view switch has been processed.
            if (splitEditControl.ActiveEditControl is SystemDocumentSctEditControl tableEditControl)
                tableEditControl.Host.BeginInvoke(AsyncTaskPriority.DispatcherSend, tableEditControl.UpdateSelectionAdorner, nameof(UpdateTableViewSelectionAdorner));
        }

        /// <summary>
        /// Returns whether or not the given parameters are capable of performing deployment.
        /// This means that a matching discovered model content exists or has already been identified.
        /// </summary>
        /// <param name="parameter">The command parameter.</param>
        /// <param name="selection">The selected viewmodels.</param>
        /// <param name="host">The global <see cref="ICompositionHost"/>.</param>
        /// <param name="site">The current <see cref="DocumentEditSite"/>.</param>
        /// <returns><c>true</c> if the command can be executed; <c>false</c> otherwise.</returns>
        internal static bool CanExecuteIfDiscoveredOrMatched(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var content = selection.GetSelectedSystemModelContents().FirstOrDefault();
            return DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(content);
        }

        internal static bool CanExecuteIfSystemControllerMatched(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Unlike CanExecuteIfDiscoveredOrMatched, this requires a matched discovered system
            // controller, not just any matching content.
            var content = selection.FindSelectedDiscoverySystemControllers().FirstOrDefault();
            return DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(content);
        }

        /// <summary>
        /// Sets the value of the specified symbol on a collection of contents in the current transaction.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="contents">The content.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        /// <param name="transactionDescription">Transaction name.</param>
        public static void SetValueOnSelectedContentInTransaction<T>(this IEnumerable<ISystemModelContent> contents, DynamicPropertySymbol<T> symbol, T value, string transactionDescription)
        {
            // The facade is taken from the first content alone, so every content in the collection
            // is expected to belong to that same facade. An empty collection or one whose first
            // content has no facade does nothing and opens no transaction.
            var firstContent = contents.FirstOrDefault();
            var facade = firstContent?.FindSystemModelFacade();

            if (facade is null)
            {
                return;
            }

            // All values are set in one transaction, so the change appears as a single undoable
            // step.
            using (var transaction = facade.TransactionManager.BeginTransaction(transactionDescription))
            {
                foreach (var diagramContent in contents)
                {
                    facade.SetValue(diagramContent, symbol, value);
                }
                // If any SetValue throws, Commit is skipped and the transaction is disposed
                // uncommitted.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Sets the value of the specified symbol on a content asynchronously.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="content">The content.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        /// <param name="site">The edit site.</param>
        public static Task SetValueOnContentAsync<T>(this ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value, DocumentEditSite site = null)
        {
            return SetValueOnContentAsync(content, symbol, value, null, site);
        }

        /// <summary>
        /// Sets the value of the specified symbol on a content asynchronously.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="content">The content.</param>
        /// <param name="symbol">The symbol.</param>
        /// <param name="value">The value.</param>
        /// <param name="postUpdateAction">The action to perform after the deployment completes successfully.</param>
        /// <param name="site">The edit site.</param>
        public static Task SetValueOnContentAsync<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value, Func<Task> postUpdateAction, DocumentEditSite site)
        {
            // The alias only feeds dialog captions, so a missing alias service or value falls back
            // to an empty string rather than failing.
            string alias = content.QueryService<HardwareAliasService>().FirstOrDefault()?.GetHardwareAliasValue(content) ?? string.Empty;

            // query for an update deployer that can perform the operation
            var updateDeployer = content.FindUpdateDeployer();
            // Without a deployer nothing is deployed and no progress or result dialog is shown;
            // the returned task is already complete.
            if (updateDeployer == null)
            {
                // there's no deployer available for the context, no update operation can be performed
                return Task.CompletedTask;
            }

            // asynchronously set the value
            var deploymentTask = updateDeployer.DeploySymbolValueUpdateAsync(content, symbol, value);

            // When no post-update action is given, the raw deployment task is shown directly and
            // no continuation is added.
            if (postUpdateAction != null)
            {
                // add a continuation to perform some work post-deployment
                deploymentTask = PerformDeploymentAndPostDeploymentWorkAsync(deploymentTask, postUpdateAction);
            }

            // show progress and result for the deployment operation
            return ShowProgressAndResultWithRestartIfNeededAsync(content, alias, deploymentTask, site);
        }

        private static async Task<ResourceChangeDeploymentResult> PerformDeploymentAndPostDeploymentWorkAsync(Task<ResourceChangeDeploymentResult> task, Func<Task> action)
        {
            // The deployment result is awaited before the post-update action runs, so the action
            // only starts after the deployment finishes; if the deployment throws, the action is
            // never run and the exception flows to the progress display.
            var result = await task.ConfigureAwait(true);
            // ConfigureAwait(true) keeps the continuation on the captured context, so the
            // post-update action can touch UI state.
            if (!result.Failed)
            {
                await action().ConfigureAwait(true);
            }
            return result;
        }

        /// <summary>
        /// Shows the progress and result of a deployment operation, prompting the user to restart if required.
        /// </summary>
        /// <param name="content">The deployed content.</param>
        /// <param name="alias">The alias of the deployed target.</param>
        /// <param name="deploymentTask">The deployment task.</param>
        /// <param name="site">The edit site.</param>
        public static async Task ShowProgressAndResultWithRestartIfNeededAsync(ISystemModelContent content, string alias, Task<ResourceChangeDeploymentResult> deploymentTask, DocumentEditSite site)
        {
            await ShowApplySettingsProgressAndResultAsync(content, alias, deploymentTask, site).ConfigureAwait(true);

            // Result is read synchronously here because the task has already completed inside the
            // awaited progress call, so this neither blocks nor rethrows a different exception
            // path. A failed deployment or one that does not require restart ends without any
            // prompt.
            if (deploymentTask.Result.Failed || !deploymentTask.Result.RequiresRestart)
            {
                return;
            }

            var promptCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_ApplyingSettingsProgressDialogTitle, alias);

            // Content that is, or contains, a network controller gets the network restart prompt;
            // all other content is restarted through its matching discovered system controller.
            if (content.SelfAndDescendantContent.OfKind<NetworkControllerKind>().Any())
            {
                string restartMessage = LocalizedStrings.DeployedOperationRequiresRestartConfirmation_Network;
                await AdvancedCommands.PromptRestartNetworkHardwareAsync(content, promptCaption, restartMessage, site).ConfigureAwait(true);
            }
            else
            {
                // This may yield null when no matching system controller is discovered; the
                // restart prompt receives it as is.
                var restartTarget = DiagramDiscoveryUtilities.FindMatchingDiscoverySystemController(content);
                string restartMessage = LocalizedStrings.DeployedOperationRequiresRestartConfirmation_Remote;

                // Lock status is taken for the deployed content itself, not the restart target,
                // and passed on so the restart prompt can account for locking.
                var lockStatus = LockStatus.Query(content.ToEnumerable());
                await RemoteSystemManagementCommands.PromptRestartSystemAsync(restartTarget, promptCaption, restartMessage, lockStatus, site).ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Shows progress and result for the specified resource change deployment.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="alias">The alias.</param>
        /// <param name="deploymentTask">The deployment task.</param>
        /// <param name="site">The edit site.</param>
        private static async Task ShowApplySettingsProgressAndResultAsync(ISystemModelContent content, string alias, Task<ResourceChangeDeploymentResult> deploymentTask, DocumentEditSite site)
        {
            // The operation is only tracked when a matching discovered content exists; otherwise
            // the tracker is null and the tracking info carries no tracker.
            var matchingDiscoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);

            IDisposable operationTracker = matchingDiscoveryContent != null
                ? DeploymentOperationStatusTracker.Instance.BeginOperation(matchingDiscoveryContent)
                : null;

            var operationInfo = new OperationTrackingInfo(matchingDiscoveryContent, deploymentTask, operationTracker);

            // Disposing the progress info ends the tracked operation scope after both the progress
            // and the result have been shown.
            using (var progressInfo = new ResourceChangeDeploymentProgressInfo(operationInfo))
            {
                progressInfo.ProgressCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_ApplyingSettingsProgressDialogTitle, alias);
                progressInfo.ProgressMessage = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.OperationInProgressMessage, LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesInProgressMessage);
                progressInfo.SuccessCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesSuccessDialogTitle, alias);
                progressInfo.SuccessMessage = LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesSuccessMessage;
                progressInfo.FailureCaption = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesFailureDialogTitle, alias);
                progressInfo.FailureMessage = LocalizedStrings.SystemDiagramCommands_UpdatePropertiesFailureMessage;
                progressInfo.EditSite = site;

                // The spinning progress is awaited until the deployment task completes, which is
                // what lets callers read the task result afterwards.
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo).ConfigureAwait(true);

                OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
            }
        }

        /// <summary>
        /// Updates a command with the symbol value of a selected content.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <param name="parameter">The command to update.</param>
        /// <param name="selection">The currently selected view models.</param>
        public static void UpdateCommandWithSymbolValue(DynamicPropertySymbol<string> symbol, ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // String values are shown as is, every value is accepted, and the not-available text
            // is used when the selection has no value.
            UpdateCommandWithSymbolValue(symbol, parameter, selection, v => v, s => true, _ => LocalizedStrings.SystemDiagramCommands_NotAvailable);
        }

        /// <summary>
        ///  Returns the symbol value of a selected content for use in a command.
        /// </summary>
        /// <typeparam name="TValue">The type of the symbol value.</typeparam>
        /// <param name="symbol">The symbol.</param>
        /// <param name="parameter">The command to update.</param>
        /// <param name="selection">The currently selected view models.</param>
        /// <param name="formatter">The function to format the symbol value for display.</param>
        /// <param name="valueValidator">The function to validate the symbol value.</param>
        /// <param name="defaultValueFunction">A function which takes the selected viewmodel and returns the command default value.</param>
        internal static void UpdateCommandWithSymbolValue<TValue>(DynamicPropertySymbol<TValue> symbol, ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<TValue, string> formatter, Func<TValue, bool> valueValidator, Func<IProvideSystemDocumentContent, string> defaultValueFunction)
        {
            var selectedVM = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault();
            // Alternates are resolved first, then the matching discovered content is preferred
            // over the diagram content, so the shown value reflects the discovered hardware when
            // it is known.
            var selectedContent = DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(GetPreferredContent(selectedVM?.SystemModelContent).FirstOrDefault());
            // The default text is computed from the selected view model even when it is null, so
            // the default function must accept null.
            UpdateCommandWithSymbolValue(symbol, parameter, selectedContent, formatter, valueValidator, defaultValueFunction(selectedVM));
        }

        /// <summary>
        ///  Returns the symbol value of a selected content for use in a command.
        /// </summary>
        /// <typeparam name="TValue">The type of the symbol value.</typeparam>
        /// <param name="symbol">The symbol.</param>
        /// <param name="parameter">The command to update.</param>
        /// <param name="selectedContent">The selected content.</param>
        /// <param name="formatter">The function to format the symbol value for display.</param>
        /// <param name="valueValidator">The function to validate the symbol value.</param>
        /// <param name="defaultValue">The command default value.</param>
        internal static void UpdateCommandWithSymbolValue<TValue>(DynamicPropertySymbol<TValue> symbol, ICommandParameter parameter, ISystemModelContent selectedContent, Func<TValue, string> formatter, Func<TValue, bool> valueValidator, string defaultValue)
        {
            if (selectedContent is not null)
            {
                // A missing value or one rejected by the validator shows the default text instead
                // of the formatted value.
                var value = selectedContent.TryGetValue(symbol, out TValue symbolValue) && valueValidator(symbolValue)
                            ? formatter(symbolValue)
                            : defaultValue;

                TextCommandParameter.SetText(parameter, value);
            }
            else
            {
                TextCommandParameter.SetText(parameter, defaultValue);
            }
        }

        /// <summary>
        /// A separator factory to put a comma between our commands instead of a divider.
        /// </summary>
        private static readonly SeparatorFactory _childSeparatorFactory = new SeparatorFactory { Margin = SystemDocumentCommands.HeaderChildrenStandardMargin };

        /// <summary>
        /// A creator of command parameters that display a label and a text field as small as possible by wrapping the
        /// text and overflowing when text cannot be wrapped.
        /// </summary>
        public static readonly StaticTextFactory StaticTextWrapWithOverflowFactory =
            new StaticTextFactory
            {
                CreateLabel = false,
                TextWrapping = TextWrapping.WrapWithOverflow
            };

        /// <summary>
        /// Adds a comma to separate two commands. The comma does not have text so it only takes up a single character
        /// of space.
        /// </summary>
        public static void AddChildSeparatorAfterCommand(ICommandPresentationContext context, ICommandEx command)
        {
            // The separator has no text, so it only takes up a single character of space between
            // the commands.
            var separator = command.CreateAdjacentSeparator();

            context.Add(new ShellCommandInstance(separator), _childSeparatorFactory);
        }

        #endregion
    }
}
