/*
 * Defines the distribution editor's shell commands and the execute and can-execute handlers behind
 * them. Each command is a static DistributionShellRelayCommand built from a handler pair. The
 * can-execute handlers copy current view-model state into the command parameter (text, chosen
 * item, checked state, icon, info tip). The execute handlers write the user's edit back to the
 * model, often inside a user-driven transaction that queues a command refresh. The build command
 * checks the target, the saved project and the output directory, registers a job with the shared
 * IJobCollection and then awaits the build. The dependency commands fetch installed packages or
 * calculate dependencies asynchronously and merge the results into the view model.
 */
extern alias Restricted;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Restricted::NationalInstruments.Restricted;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents a set of commands for the DistributionDocument.
    /// </summary>
    internal static class DistributionCommands
    {
#region Helpers

        /// <summary>
        /// Helper method that retrieves the <see cref="DistributionDocument"/> from the parameter
        /// then performs a desired action on the distribution.
        /// </summary>
        /// <param name="parameter">The command parameter containing the active document editor.</param>
        /// <param name="setter">The desired action to be performed on the distribution.</param>
        private static void HandleSetTextCommandHelper(ICommandParameter parameter, Action<DistributionViewModel, string> setter)
        {
            // The command parameter's Parameter is expected to be the DistributionEditorViewModel.
            // When it is null nothing is written, and any other type makes the cast throw
            // InvalidCastException.
            if (parameter.Parameter != null)
            {
                // A null inner DistributionViewModel is also skipped, so an editor without a
                // loaded distribution ignores the edit.
                var vm = ((DistributionEditorViewModel)parameter.Parameter).DistributionViewModel;
                if(vm != null)
                {
                    // The text typed into the control is read from the parameter and handed to the
                    // setter. For example, HandleSetCompany passes (dvm, str) => dvm.Company =
                    // str, so typing "Acme" assigns Company = "Acme".
                    setter(vm, TextCommandParameter.GetText(parameter));
                }
            }
        }

        /// <summary>
        /// Checks if the setter command can successfully execute with the given parameters.
        /// </summary>
        /// <param name="parameter">The command parameter containing the active document editor.</param>
        /// <param name="setter">Action that sets the desired text on the command parameter</param>
        private static bool CanSetTextCommandHelper(ICommandParameter parameter, Action<ICommandParameter, DistributionViewModel> setter)
        {
            
            // This mirrors HandleSetTextCommandHelper, but in the opposite direction: the setter
            // pushes the model value into the parameter so the text box shows the current value
            // each time the command is queried.
            if (parameter.Parameter != null)
            {
                var vm = ((DistributionEditorViewModel)parameter.Parameter).DistributionViewModel;
                if (vm != null)
                {
                    setter(parameter, vm);
                }
            }
            // Text commands are always reported as executable, even when no view model is
            // attached; the helper only refreshes the displayed text.
            return true;
        }

        /// <summary>
        /// Builds the ribbon instance of the build-target selector. It seeds the choices once here,
        /// and CanSetBuildTarget recomputes them on each query.
        /// </summary>
        internal static ShellCommandInstance GetBuildTargetSelectorCommandInstance(DistributionDocument distributionDocument)
        {
            // The variable spelling "paramater" is kept as is; it is a ChoiceCommandParameter
            // whose Choices are the filtered targets, possibly led by the sentinel entry.
            var paramater = new ChoiceCommandParameter()
            {
                Choices = GetTargetChoicesForBuildTargetSwitcher(distributionDocument)
            };

            // The editor view model rides on the parameter so the relay command's handlers can
            // reach the distribution.
            paramater.Parameter = distributionDocument.DistributionEditorViewModel;

            // SetParameter binds this parameter to the shared static
            // BuildTargetSwitcherShellRelayCommand and yields the instance to place in the UI.
            return BuildTargetSwitcherShellRelayCommand.SetParameter(paramater);
        }

        /// <summary>
        /// Produces the selector's entry list in a fixed order: the sentinel (only when no target
        /// is set), then every visible project target that supports this content type, then the
        /// current target if it was filtered out.
        /// </summary>
        private static IEnumerable<ChoiceCommandParameterChoice> GetTargetChoicesForBuildTargetSwitcher(DistributionDocument distributionDocument)
        {
            var choices = new List<ChoiceCommandParameterChoice>();

            // The "!= true" test treats a null document, a null envoy and an unrooted envoy alike,
            // returning an empty list instead of throwing.
            if (distributionDocument?.Envoy?.Rooted != true)
            {
                return choices;
            }
            var containedProject = distributionDocument.Envoy.Project;
            // The distribution's content type decides which targets qualify, so changing the
            // content type changes this list on the next query.
            var distributionType = distributionDocument.DistributionDefinition.ContentType;

            // if build target is empty, add sentinel value
            var choicesFromProject = GetBuildTargetChoices(containedProject, distributionType);
            // When no target is chosen yet, the shared _emptyChoice sentinel is put first so the
            // selector has something to show; HandleSetBuildTarget ignores it if picked.
            if (distributionDocument.DistributionDefinition.BuildTarget.IsEmpty)
            {
#pragma warning disable CA1062 // Validate arguments of public methods
                choices.Add(_emptyChoice);
#pragma warning restore CA1062 // Validate arguments of public methods
            }

            // Each candidate is dropped when it is null or when its envoy is, or lies under, a
            // null target.
            foreach (var target in choicesFromProject)
            {
                if (target != null && !target.Envoy.IsNullTargetOrUnderNullTarget())
                {
                    // Only the first IProvideNameScopingInfo service is consulted; when none
                    // exists the target is always shown.
                    var nameScopingInfo = target.Envoy.QueryService<IProvideNameScopingInfo>().FirstOrDefault();
                    // Targets whose scope info marks them hidden are left out of the list.
                    if (nameScopingInfo == null || !nameScopingInfo.IsTargetScopeHidden)
                    {
                        // The choice value is the absolute qualified name, which
                        // HandleSetBuildTarget later casts back to QualifiedName. The label
                        // prefers the scope display name and falls back to the last segment of the
                        // envoy name.
                        ChoiceCommandParameterChoice choice = new ChoiceCommandParameterChoice(target.Envoy.MakeAbsoluteQualifiedName(),
                            PlatformImage.NullImage,
                            nameScopingInfo != null ? nameScopingInfo.TargetScopeDisplayName : target.Envoy.Name.Last);

                        choices.Add(choice);
                    }
                }
            }

            var distribBuildTarget = distributionDocument.DistributionDefinition.BuildTarget;
            // When the stored target matches no listed choice, it is appended so the selector can
            // still display it. For example, a stored target whose name is not among the project's
            // qualifying targets gets one extra entry labelled with its last name segment.
            if (!distribBuildTarget.IsEmpty
                && choices.All(choice => (QualifiedName)choice.Value != distribBuildTarget))
            {
                // Add the current build target (since it wasn't filtered out); this should only apply to distributions associated with *_lvbuildspec
                choices.Add(new ChoiceCommandParameterChoice(distribBuildTarget, PlatformImage.NullImage, distribBuildTarget.Last));
            }

            return choices;
        }

        /// <summary>
        /// Returns a lazy query over the project's targets, keeping those that support the
        /// component model-definition scope and distributions of the given content type. Every
        /// enumeration re-runs the filters. CanBuildDistribution relies on the same query, so the
        /// selector list and the build check agree on what counts as a candidate.
        /// </summary>
        private static IEnumerable<ITargetScopeService> GetBuildTargetChoices(Project project, DistributionContentType contentType)
        {
            return project.GetTargets(GetTargetsOptions.None)
                .Where(target => target.IsSupportedUnderScope(ComponentDefinition.ModelDefinitionTypeKeyword))
                .Where(target => target.Envoy.DoesTargetSupportDistributionsOfType(contentType));
        }
        
        /// <summary>
        /// Applies the target picked in the selector to the distribution inside a user-driven
        /// transaction, then refreshes command content.
        /// </summary>
        private static void HandleSetBuildTarget(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
            // This is a reference comparison against the single _emptyChoice instance that
            // GetTargetChoicesForBuildTargetSwitcher inserts.
            if (choiceParameter.SelectedChoice == _emptyChoice)
            {
                // This is a non-actionable sentinel value; ignore it.
                return;
            }
            // The view model is reached through two layers: the choice parameter's Parameter is
            // itself an ICommandParameter whose Parameter is the editor view model. Either cast
            // throws if the layout differs.
            var document = (DistributionEditorViewModel)((ICommandParameter)choiceParameter.Parameter).Parameter;
            var transactionManager = document.DistributionDefinition.TransactionManager;
            using (var transaction = transactionManager.BeginTransaction("Setting Distribution Selected Target", TransactionPurpose.UserDriven))
            {
                // Postpone the UI refresh until just after the transaction. This is necessary in order make sure that the relevant
                // Document-model information is updated before the ShellCommand/UI-stuff. Otherwise, in cases of breaking and
                // unbreaking from a target, the command can get triggered before the document knows it, and it won't command any
                // DocumentEditSite refreshes/highlights. (Note that this postponement doesn't apply if the Document-model info
                // gets changed outside a transaction, e.g. most DistributionMemberItemViewModel changes; but in these cases, the
                // Document-model info is changed synchronously enough that it's fine to do the ShellCommand/UI-stuff immediately.)
                document.DistributionViewModel.BuildTarget = (QualifiedName)((ChoiceCommandParameterChoice)choiceParameter.SelectedChoice).Value;
                // The refresh is registered as a post-transaction side effect keyed to the site,
                // so it runs only once the commit has completed.
                transactionManager.AttachAnonymousPostTransactionSideEffect(site, () =>
                {
                    site.RefreshCommandContent();
                });
                // Committing the transaction is what triggers the queued refresh; if the using
                // block were left without Commit, the assignment would not be kept.
                transaction.Commit();
            }
            // A second refresh runs right after the transaction is disposed, on top of the one
            // queued as a side effect.
            site.RefreshCommandContent();
        }

        /// <summary>
        /// Keeps the selector in step with the model on every query. It selects the current
        /// BuildTarget and rebuilds the choice list so that added or removed project targets show
        /// up. It always returns true.
        /// </summary>
        private static bool CanSetBuildTarget(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
            var document = (DistributionEditorViewModel)((ICommandParameter)choiceParameter.Parameter).Parameter;
            if (document?.DistributionViewModel != null)
            {
                ChoiceCommandParameter.SetChosen(parameter, document.DistributionViewModel.BuildTarget);
                // The choices are recomputed from the editor's owning document, using the same
                // filtering as the initial instance.
                choiceParameter.Choices = GetTargetChoicesForBuildTargetSwitcher(document.Document);
            }
            return true;
        }

        /// <summary>
        /// Looks up a localized label for an enum value by appending its name to a prefix. For
        /// example, prefix "X_" and a value named Y give key "X_Y". An undefined value makes
        /// Enum.GetName return null, so the key is the prefix alone.
        /// </summary>
        internal static string GetLocalizedEnumString<T>(T enumValue, string keyPrefix)
        {
            var name = Enum.GetName(typeof(T), enumValue);
            var key = keyPrefix + name;
                        
            // The lookup is always made against the component editor's LocalizedStrings resource
            // type, whatever enum is passed.
            return LocalizationHelpers.GetLocalizedString(typeof(Resources.LocalizedStrings), key);
        }

#endregion

        /// <summary>
        /// Supplies the distribution icon image each time the command is queried with a non-null
        /// parameter. The command has no execute handler, so the icon is display-only. It always
        /// returns true.
        /// </summary>
        private static bool CanExecuteIcon(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter != null)
            {
                // The nine-grid icon data is reloaded from the embedded resource on every query
                // rather than cached.
                NineGridData iconView = NineGridData.FromUri(typeof(DistributionCommands).MakeResourceUri("Resources/Distribution_40x40.xml"));
                NineGridCommandParameter.SetData(parameter, new RenderDataCollection(iconView));
            }
            return true;
        }

        private static void HandleSetCompany(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The edited text replaces Company directly on the view model through the shared
            // helper.
            HandleSetTextCommandHelper(parameter, (dvm, str) => dvm.Company = str);
        }

        private static bool CanSetCompany(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The control is refilled with the model's Company on each query.
            return CanSetTextCommandHelper(parameter, (param, dvm) => TextCommandParameter.SetText(param, dvm.Company));
        }

        private static void HandleSetProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The same helper pattern as Company, applied to Product.
            HandleSetTextCommandHelper(parameter, (dvm, str) => dvm.Product = str);
        }

        private static bool CanSetProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetTextCommandHelper(parameter, (param, dvm) => TextCommandParameter.SetText(param, dvm.Product));
        }
        
        /// <summary>
        /// Unlike the text commands, this one expects Parameter to be the DistributionViewModel
        /// itself, not the editor view model. The cast throws for any other type, and a null
        /// parameter is skipped.
        /// </summary>
        private static void HandleSetAutoIncrementOnBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var parameterAsDvm = (DistributionViewModel)parameter?.Parameter;
            if (parameterAsDvm != null)
            {
                DistributionDefinition distribution = parameterAsDvm.DistributionDefinition;
                var transactionManager = distribution.TransactionManager;
                using (var transaction = transactionManager.BeginTransaction("Toggle auto incrementing build version upon building.", TransactionPurpose.UserDriven))
                {
                    // IsCheckedOrDefault returns the check box state, or true when the parameter
                    // is not checkable. A non-checkable trigger therefore turns auto-increment on.
                    distribution.AutoIncrementOnBuild = parameter.IsCheckedOrDefault(defaultIfNotCheckable: true);
                    // The flag change is committed as its own undoable user-driven transaction.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Enables the toggle only when the distribution reports a build version, and syncs the
        /// check box to AutoIncrementOnBuild in that case.
        /// </summary>
        private static bool CanSetAutoIncrementOnBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var parameterAsDvm = (DistributionViewModel)parameter?.Parameter;
            if (parameterAsDvm != null)
            {
                DistributionDefinition distribution = parameterAsDvm.DistributionDefinition;
                // A return of -1 from GetLabViewBuildVersion disables the command and leaves the
                // check state untouched.
                if (distribution.GetLabViewBuildVersion() != -1)
                {
                    parameter.SetChecked(distribution.AutoIncrementOnBuild);
                    return true;
                }
            }
            // A null parameter, a missing view model, or a build version of -1 all end here.
            return false;
        }

        private static void HandleSetOutputPath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The typed path is stored as entered; validation happens only when a build starts
            // (IsValidOutputDirectory).
            HandleSetTextCommandHelper(parameter, (dvm, str) => dvm.OutputDirectory = str);
        }

        private static bool CanSetOutputPath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The cast throws for a non-null Parameter of another type; a null one makes vm null,
            // and the pattern below skips it.
            DistributionEditorViewModel vm = (DistributionEditorViewModel)parameter.Parameter;
            if (vm?.DistributionDefinition is DistributionDefinition distribution)
            {
                // The displayed text comes from the DistributionViewModel's OutputDirectory, not
                // from the matched definition.
                TextCommandParameter.SetText(parameter, vm.DistributionViewModel.OutputDirectory);
            }
            return true;
        }

        /// <summary>
        /// Opens the current output directory through the shell when it exists on disk; otherwise
        /// it tells the user it does not exist.
        /// </summary>
        private static void HandleLocateBuildDirectory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            string locateDirectoryPath = ((DistributionEditorViewModel)parameter.Parameter).DistributionViewModel.OutputDirectory;

            if (LongPathDirectory.Exists(locateDirectoryPath))
            {
                // Process.Start with a directory path asks the operating system shell to open that
                // folder.
                Process.Start(locateDirectoryPath);
            }
            else
            {
                NIMessageBox.Show(Resources.LocalizedStrings.BuildOutputDirectoryDoesNotExist);
            }
        }

        private static bool CanLocateBuildDirectory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Enabled whenever the output directory text is non-blank; whether it exists is only
            // checked when the command runs.
            return !(String.IsNullOrWhiteSpace((parameter.Parameter as DistributionEditorViewModel).DistributionViewModel.OutputDirectory));
        }

        private static bool CanSetDescription(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Same text-sync helper, applied to Description.
            return CanSetTextCommandHelper(parameter, (param, dvm) => TextCommandParameter.SetText(param, dvm.Description));
        }

        private static void HandleSetDescription(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Writes the edited description straight to the view model.
            HandleSetTextCommandHelper(parameter, (dvm, str) => dvm.Description = str);
        }

        private static void HandleBuildDistribution(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Command handlers are synchronous, so the async build is started here and not
            // awaited; control returns to the UI at once.
            AsyncHelpers.IgnoreAwait(HandleBuildDistributionAsync(parameter, host, site));
        }

        /// <summary>
        /// Runs the pre-build checks in a fixed order (target, saved project, rooted output
        /// directory). Each check shows a message and stops on failure. It then registers a
        /// build-queue job and awaits the actual build with the same cancellation and progress
        /// tokens.
        /// </summary>
        private static async Task HandleBuildDistributionAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter != null)
            {
                var vm = ((DistributionEditorViewModel)parameter.Parameter).DistributionViewModel;
                if (vm != null)
                {
                    var distribution = vm.DistributionDefinition;

                    // Fails when no target is set and the project offers zero or several candidate
                    // targets.
                    if(!CanBuildDistribution(distribution))
                    {
                        NIMessageBox.Show(LocalizedStrings.DistributionDocument_BuildNoTargetSelectedMessageBoxText);

                        // Highlight build target selection in the ShellRibbon
                        site.HighlightCommand(BuildTargetSwitcherShellRelayCommand);
                        return;
                    }

                    // The token source and progress token are created before the remaining checks.
                    // They are handed both to the queue job and to the build, so cancellation and
                    // progress reported through the queue drive the same build.
                    var cancellationTokenSource = CompileCancellationToken.CreateNewSource();
                    var progressToken = new ProgressToken();

                    // Building is refused while the project has never been saved.
                    if(distribution.ReferencingEnvoy.Project.IsNewAndUnsaved)
                    {
                        NIMessageBox.Show(LocalizedStrings.DistributionDocument_BuildProjectMustBeSavedWarning);
                        return;
                    }

                    // Relative or blank output directories are rejected here, before any job is
                    // queued.
                    if (!IsValidOutputDirectory(distribution.OutputDirectory))
                    {
                        NIMessageBox.Show(Resources.LocalizedStrings.DistributionDocument_InvalidRelativeOutputDirectory);
                        return;
                    }

                    // Only NotImplementedException from the queue code is caught. Any other
                    // exception leaves the method before the build starts.
                    try
                    {
                        var jobCollection = GetBuildQueueJobCollection(host);
                        var buildQueueJobId = CreateBuildQueueJobId(distribution);

                        // Show Build Info dialog if same build is still in progress.
                        // "Same build" is determined by Build Type and File Output Location.
                        if( jobCollection.JobInProgress(buildQueueJobId) )
                        {
                            PromptBuildInProgress();
                            return;
                        }

                        var buildJob = CreateBuildQueueJob(jobCollection, 
                                                           buildQueueJobId, 
                                                           distribution, 
                                                           cancellationTokenSource, 
                                                           progressToken);

                        // The newly created job is shown in the build queue UI before the build is
                        // awaited.
                        BuildQueueType.ShowInQueue(buildJob.BuildQueueJobId, host, site);
                    }
                    catch (NotImplementedException)
                    {
                        // Build queue job will likely fail; extent of error logging should be handled in extensions implementing IJobCollection
                    }

                    // This line is reached also when queue registration threw
                    // NotImplementedException, so the build runs without a queue entry in that
                    // case.
                    await vm.DistributionDefinition.BuildDistributionDefinitionAsync(cancellationTokenSource.Token, progressToken);
                }
            }
        }

        /// <summary>
        /// Validates an output directory given by the user
        /// </summary>
        /// <returns>true, if outputDirectory is valid</returns>
        private static bool IsValidOutputDirectory(string outputDirectory)
        {
            // Requires a non-blank, rooted path. For example, "C:\\Builds\\Out" passes, while
            // "Builds\\Out" or "   " fail.
            return !string.IsNullOrWhiteSpace(outputDirectory) && LongPath.IsPathRooted(outputDirectory);
        }

        internal static IJobCollection GetBuildQueueJobCollection(ICompositionHost host)
        {               
            // The job collection comes from the composition host's shared export, resolved on each
            // call.
            return host.GetSharedExportedValue<IJobCollection>();
        }

        /// <summary>
        /// Combines the job type identifier and the output directory into a BuildId and converts it
        /// to the queue's key. The same inputs always yield an equal key, which JobInProgress
        /// relies on.
        /// </summary>
        internal static BuildQueueJobId CreateBuildQueueJobId(DistributionDefinition distributionDefinition)
        {
            // Dig into DistributionOutputTypeContentProvider exports for the one that handles this OutputType,
            // and fetch its BuildQueueJobIdentifier
            string jobTypeIdentifier = GetJobTypeIdentifierForDistributionOutput(distributionDefinition.DistributionOutput);

            // When no output-type provider matches, the identifier is an empty string, and the id
            // is built from that and the directory.
            return new BuildId(jobTypeIdentifier, distributionDefinition.OutputDirectory).CreateBuildQueueJobId();
        }

        /// <summary>
        /// Creates the queue job for a distribution. It recomputes the job type identifier
        /// independently of CreateBuildQueueJobId, so the caller must pass the id made from the
        /// same distribution for the two to agree.
        /// </summary>
        internal static IBuildQueueJob CreateBuildQueueJob(IJobCollection jobCollection, BuildQueueJobId buildQueueJobId, DistributionDefinition distributionDefinition, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            // Dig into DistributionOutputTypeContentProvider exports for the one that handles this OutputType,
            // and fetch its BuildQueueJobIdentifier
            string jobTypeIdentifier = GetJobTypeIdentifierForDistributionOutput(distributionDefinition.DistributionOutput);

            // The referencing envoy, output directory and both tokens travel with the job so the
            // queue can track and cancel this build.
            return jobCollection.CreateNewJob(buildQueueJobId,
                                              distributionDefinition.ReferencingEnvoy,
                                              jobTypeIdentifier,
                                              distributionDefinition.OutputDirectory,
                                              cancellationTokenSource,
                                              progressToken);
        }

        /// <summary>
        /// Searches the output-type content provider exports by metadata and returns the first
        /// whose DistributionOutputTypeIdentifier equals the distribution's output type. It yields
        /// String.Empty when nothing matches or the match has no BuildQueueJobIdentifier.
        /// </summary>
        private static string GetJobTypeIdentifierForDistributionOutput(DistributionOutput distributionOutput)
        {
            return distributionOutput.Host.GetExports<IDistributionOutputTypeContentProvider, IDistributionOutputTypeContentProviderInfo>()
                    .Select(p => p.Metadata)
                    .FirstOrDefault(m => m.DistributionOutputTypeIdentifier == distributionOutput.OutputTypeIdentifier)?
                    .BuildQueueJobIdentifier ?? String.Empty;
        }

        /// <summary>
        /// Shows the build-already-in-progress message with its title; the output path is not
        /// included in the text.
        /// </summary>
        private static void PromptBuildInProgress()
        {
            // Currently we don't show output path to the user in the dialog.
            NIMessageBox.Show(BuildQueueStrings.BuildAlreadyInProgressMessageWithEmptyOutputPath,
                    BuildQueueStrings.BuildAlreadyInProgressTitle);
        }

        /// <summary>
        /// Determines whether the <see cref="ShellCommand"/> can execute via callback to <see cref="CanBuildDistribution(DistributionDefinition)"/>.
        /// This also sets the info tip, icon, and help key based on if an immediate build is in progress or not and has a projbuildtarget.
        /// Intended as a can execute method on a <see cref="ShellCommand"/>.
        /// </summary>
        private static bool CanBuildDistribution(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The distribution comes from the site's active document rather than the parameter. A
            // non-distribution document disables the command.
            var distribution = (site.ActiveDocument as DistributionDocument)?.DistributionDefinition;
            if (distribution == null)
            {
                return false;
            }

            // Buildability only chooses the icon and info tip here; the command stays enabled so
            // that HandleBuildDistributionAsync can explain a missing target and highlight the
            // selector.
            bool canBuild = CanBuildDistribution(distribution);

            // A missing build monitor service counts as no build in progress.
            bool buildActivityPending = distribution.ReferencingEnvoy.QueryService<DistributionBuildMonitorService>().FirstOrDefault()?.BuildInProgress ?? false;

            // canBuild refreshes this, but since we know what this is already, don't call it again.
            SetupBuildDistributionCommandInfoTipAndIcon(canBuild, buildActivityPending, parameter);

            // Enabled whenever a distribution document is active, regardless of canBuild or a
            // pending build.
            return true;
        }

        /// <summary>
        /// Picks one of three states for the build button, with "not buildable" taking precedence
        /// over "building". For example, canBuild true and isBuilding false load
        /// "Resources/Build_16x16.png" with DistributionBuildHelpId. canBuild false loads the
        /// NotBuildable image whatever isBuilding is.
        /// </summary>
        private static void SetupBuildDistributionCommandInfoTipAndIcon(bool canBuild, bool isBuilding, ICommandParameter parameter)
        {
            string helpId;
            string helpTitle;
            string resourcePart;
            if (canBuild)
            {
                if (isBuilding)
                {
                    helpTitle = LocalizedStrings.DistributionBuildCommand_BuildInProgress_InfoTipTitle;
                    resourcePart = "BuildInProgress";
                    helpId = DistributionBuildInProgressHelpId;
                }
                else
                {
                    helpTitle = LocalizedStrings.DistributionBuildCommand_Build_InfoTipTitle;
                    resourcePart = "Build";
                    helpId = DistributionBuildHelpId;
                }
            }
            else
            {
                helpTitle = LocalizedStrings.DistributionBuildCommand_BrokenBuild_InfoTipTitle;
                resourcePart = "NotBuildable";
                helpId = DistributionNotBuildableHelpId;
            }

            // Set the parameter properties, to be used by whatever uses this command parameter
            string imagePath = $"Resources/{resourcePart}_16x16.png";
            // The image is loaded from resources next to DistributionDocument on every query, so
            // the icon follows state changes.
            parameter.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DistributionDocument), imagePath);

            // Set the help for when hovering over the control.
            if (parameter.AssociatedVisual is FrameworkElement frameworkElement)
            {
                // The info tip is attached only when the control is a FrameworkElement. The help
                // id is supplied through a lambda that captures the chosen value.
                InfoTipHelper.SetupInfoTip(frameworkElement, new InfoTipProvider(helpTitle, null, () => helpId));
            }
        }

        /// <summary>
        /// An explicit target always allows building. Otherwise the project must offer exactly one
        /// candidate: zero candidates or two or more return false, and one returns true.
        /// </summary>
        private static bool CanBuildDistribution(DistributionDefinition distribution)
        {
            // If the target isn't set, we aren't going to let them build, unless there is an unambiguous target.
            if (!distribution.BuildTarget.IsEmpty)
            {
                return true;
            }
            return GetBuildTargetChoices(distribution.ReferencingEnvoy.Project, distribution.ContentType).HasExactly(1);
        }

        /// <summary>
        /// Applies the Build Type dropdown selection to the distribution output inside a
        /// user-driven transaction, with the same post-commit and immediate refreshes as
        /// HandleSetBuildTarget.
        /// </summary>
        private static void HandleSetOutputType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            // The editor view model is unwrapped through the nested ICommandParameter layer, as in
            // the other choice commands.
            DistributionEditorViewModel dvm = (DistributionEditorViewModel)((ICommandParameter)choiceParameter.Parameter).Parameter;
            //Grab the string corresponding to what was selected in the Build Type dropdown
            var newOutputTypeIdentifier = ChoiceCommandParameter.GetChosen(parameter) as string;

            // The chosen value is cast with "as", so a non-string choice reaches SetOutputType as
            // null.
            var transactionManager = dvm.DistributionDefinition.TransactionManager;
            using (var transaction = transactionManager.BeginTransaction("Setting OutputType", TransactionPurpose.UserDriven))
            {
                // Changing the output type also changes which job type identifier
                // GetJobTypeIdentifierForDistributionOutput finds for later builds.
                dvm.DistributionDefinition.DistributionOutput.SetOutputType(newOutputTypeIdentifier);
                transactionManager.AttachAnonymousPostTransactionSideEffect(site, () => site.RefreshCommandContent());
                transaction.Commit();
            }
            site.RefreshCommandContent();
        }

        private static bool CanSetOutputType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            DistributionEditorViewModel dvm = (DistributionEditorViewModel)((ICommandParameter)choiceParameter.Parameter).Parameter;
            if (dvm?.DistributionViewModel != null)
            {
                // Keeps the dropdown showing the output's current OutputTypeIdentifier; it always
                // returns true.
                ChoiceCommandParameter.SetChosen(parameter, dvm.DistributionViewModel.DistributionDefinition.DistributionOutput.OutputTypeIdentifier);
            }
            return true;
        }

        /// <summary>
        /// Sets the distribution content type from the chosen value in a transaction and refreshes
        /// commands after commit. The content type also filters the build target list, so the
        /// selector's choices can change as a result.
        /// </summary>
        private static void HandleSetContentType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ChoiceCommandParameter choice = (ChoiceCommandParameter)parameter;
            DistributionEditorViewModel dvm = (DistributionEditorViewModel)((ICommandParameter)choice.Parameter).Parameter;

            var transactionManager = dvm.DistributionDefinition.TransactionManager;
            using (var transaction = transactionManager.BeginTransaction("Setting ContentType name", TransactionPurpose.UserDriven))
            {
                // Chosen is unboxed directly to DistributionContentType; a null or differently
                // typed value throws.
                dvm.DistributionViewModel.ContentType = (DistributionContentType)choice.Chosen;
                transactionManager.AttachAnonymousPostTransactionSideEffect(site, () => site.RefreshCommandContent());
                transaction.Commit();
            }
            site.RefreshCommandContent();
        }

        private static bool CanSetContentType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ChoiceCommandParameter choice = (ChoiceCommandParameter)parameter;
            DistributionEditorViewModel dvm = (DistributionEditorViewModel)((ICommandParameter)choice.Parameter).Parameter;
            if (dvm?.DistributionViewModel != null)
            {
                // The chosen value is synced to the model's content type each time the command is
                // queried.
                choice.Chosen = dvm.DistributionViewModel.ContentType;
            }
            return true;
        }

        /// <summary>
        /// Writes the typed relative location straight onto the member item view model; no
        /// transaction is opened here.
        /// </summary>
        private static void HandleSetItemLocation(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if(parameter.Parameter != null)
            {
                ((DistributionMemberItemViewModel)parameter.Parameter).RelativeLocation = TextCommandParameter.GetText(parameter);
            }
        }
        
        private static bool CanSetItemLocation(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if(parameter.Parameter != null)
            {
                var vm = (DistributionMemberItemViewModel)parameter.Parameter;
                var currentText = TextCommandParameter.GetText(parameter);
                // The parameter text is overwritten only when it differs from the model's
                // RelativeLocation, so an unchanged value is not reassigned.
                if (currentText != vm.RelativeLocation)
                {
                    TextCommandParameter.SetText(parameter, vm.RelativeLocation);
                }
            }
            return true;
        }

        private static bool CanSetItemDisplayName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Display-name fields have no execute handler; this only fills the text from the
            // member item and always enables the field.
            if (parameter != null && parameter.Parameter != null)
            {
                var vm = (DistributionMemberItemViewModel)parameter.Parameter;
                TextCommandParameter.SetText(parameter, vm.DisplayName);
            }

            return true;
        }

        /// <summary>
        /// Syncs the root-location dropdown to the member item and enables it only when a real
        /// choice exists.
        /// </summary>
        private static bool CanExecuteRootLocationSelector(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choice = (ChoiceCommandParameter)parameter;
            DistributionMemberItemViewModel vm = (DistributionMemberItemViewModel)((ICommandParameter)choice.Parameter).Parameter;
            if (vm != null)
            {
                var selection = choice.Chosen as VelleviaRootLocation?;
                // The chosen value is synchronised to the model only when it differs; a
                // non-VelleviaRootLocation chosen value counts as null and is replaced.
                if (selection != vm.RootLocation)
                {
                    choice.Chosen = vm.RootLocation;
                }
            }

            // With zero or one choice the selector is disabled, since there is nothing to switch
            // between.
            return choice.Choices.HasMoreThan(1);
        }

        private static void ExecuteRootLocationSelector(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choice = (ChoiceCommandParameter)parameter;
            DistributionMemberItemViewModel vm = (DistributionMemberItemViewModel)((ICommandParameter)choice.Parameter).Parameter;
            // Chosen is unboxed to VelleviaRootLocation; a null value throws.
            vm.RootLocation = (VelleviaRootLocation)choice.Chosen;
        }

        private static void HandleSetDependencyVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
        }

        /// <summary>
        /// Fills the version text from the dependency item and always returns false, so the field
        /// shows the version but stays disabled.
        /// </summary>
        private static bool CanSetDependencyVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var inputControl = (DistributionDependencyItemViewModel)parameter.Parameter;
            if (inputControl != null)
            {
                TextCommandParameter.SetText(parameter, inputControl.Version);                
            }
            return false;   
        }

        private static bool CanSetDependencyDisplayName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter != null && parameter.Parameter != null)
            {
                var dvm = (DistributionDependencyItemViewModel)parameter.Parameter;
                // The dependency's display name is copied into the field on each query, and the
                // field is always enabled.
                TextCommandParameter.SetText(parameter, dvm.DisplayName);
            }

            return true;
        }

        private static bool CanSetDependencyPackageName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter != null && parameter.Parameter != null)
            {
                var dvm = (DistributionDependencyItemViewModel)parameter.Parameter;
                // The same pattern applied to the package name.
                TextCommandParameter.SetText(parameter, dvm.PackageName);
            }

            return true;
        }

        private static bool CanSetDependencyMaintainer(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter != null && parameter.Parameter != null)
            {
                var dvm = (DistributionDependencyItemViewModel)parameter.Parameter;
                // A null maintainer name is shown as an empty string instead.
                TextCommandParameter.SetText(parameter, String.IsNullOrEmpty(dvm.MaintainerName) ? String.Empty : dvm.MaintainerName);
            }

            return true;
        }

        /// <summary>
        /// Drives one radio option per DistributionBuildProductTarget value. The option's Parameter
        /// is its enum value, and the model is read from the active editor rather than the
        /// parameter. The option is checked when it matches TargetedProduct. With no distribution
        /// editor active, every option is disabled.
        /// </summary>
        private static bool CanSetTargetedProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = ((DistributionEditorViewModel)site.ActiveDocumentEditor?.ViewModel)?.DistributionViewModel;
            if (viewModel != null)
            {
                var productTargetParamater = (DistributionBuildProductTarget)parameter.Parameter;
                parameter.SetChecked(viewModel.TargetedProduct == productTargetParamater);
                // The Shared option is enabled only while it is the current selection. Once
                // another product is chosen, Shared shows unchecked and disabled, and the other
                // options stay enabled.
                if(productTargetParamater == DistributionBuildProductTarget.Shared
                    && viewModel.TargetedProduct != productTargetParamater)
                {
                    return false;
                }
                return true;
            }
            return false;
        }

        private static void HandleSetTargetedProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = ((DistributionEditorViewModel)site.ActiveDocumentEditor?.ViewModel)?.DistributionViewModel;
            if (viewModel != null)
            {
                // The option's enum parameter becomes the view model's TargetedProduct; with no
                // active distribution editor nothing changes.
                viewModel.TargetedProduct = (DistributionBuildProductTarget)parameter.Parameter;
            }
        }

        /// <summary>
        /// Lazily yields the "add new item" menu entries. These are one per group view model in
        /// ascending Weight order, then a separator at Weight 3, then the calculate-dependencies
        /// command. Every entry shares the same popup parent and editor view-model parameter. Each
        /// enumeration re-reads GroupViewModels.
        /// </summary>
        public static IEnumerable<ShellCommandInstance> AddNewItemButtonCommands(ICommandEx popupMenuParent, DistributionEditorViewModel commandParameter, ICompositionHost host)
        {
            var buttonGroups = from @group in commandParameter.DistributionViewModel.GroupViewModels
                               orderby @group.Weight
                               select @group;
            foreach (DistributionGroupViewModel dgvm in buttonGroups)
            {
                    // Each group supplies its own add command and label; only the shared parent
                    // and parameter are set here.
                    yield return new ShellCommandInstance(dgvm.AddButtonCommand)
                    {
                        PopupMenuParent = popupMenuParent,
                        CommandParameter = commandParameter,
                        LabelTitle = dgvm.AddButtonLabel
                    };
            }
            // The separator is given Weight 3, the same weight as CalculateDependenciesCommand
            // that follows it.
            yield return new ShellCommandInstance(CommandHelpers.SeparatorItem)
            {
                PopupMenuParent = popupMenuParent,
                CommandParameter = commandParameter,
                Weight = 3
            };

            yield return new ShellCommandInstance(CalculateDependenciesCommand)
            {
                PopupMenuParent = popupMenuParent,
                CommandParameter = commandParameter
            };
        }

        private static void HandleAddDependencies(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Starts the dialog flow without awaiting it, as with the build command.
            AsyncHelpers.IgnoreAwait(ShowAddDependenciesDialogAsync(host, site));
        }

        /// <summary>
        /// Gathers installed packages while the site shows busy, then opens a modal package picker.
        /// Existing dependencies are pre-selected, and the user's choice is merged back with
        /// versions updated.
        /// </summary>
        private static async Task ShowAddDependenciesDialogAsync(ICompositionHost host, DocumentEditSite site)
        {
            var distributionDocument = (DistributionDocument)site.ActiveDocument;
            var viewModel = distributionDocument.DistributionEditorViewModel;

            IEnumerable<NationalInstruments.PackageManagement.Package> allPackage;
            // The busy state covers only the package retrieval. It ends before the dialog opens,
            // so the dialog is not shown as busy.
            using(site.SetBusy())
            {
                var packageManagerWrapper = host.GetSharedExportedValue<NationalInstruments.PackageManagement.PackageManagerWrapper>();
                // CancellationToken.None means this retrieval cannot be cancelled from here.
                allPackage = await packageManagerWrapper.RetrieveAllInstalledPackagesAsync(CancellationToken.None);
            }

            // The query is lazy and is enumerated both in Concat and as the pre-selection, so each
            // enumeration builds fresh Package objects from the dependencies.
            var preSelected = from dependency in viewModel.DistributionViewModel.Dependencies
                                select GetPackageForDependency(dependency);

            // Existing dependencies are appended to the installed list so that they appear even
            // when not installed. The callback changes nothing on cancel; otherwise it adds or
            // updates the chosen packages with updateVersions set to true.
            var dialog = new SelectPackagesDialog(allPackage.Concat(preSelected), preSelected, results =>
            {
                if(!results.Canceled)
                {
                    viewModel.DistributionViewModel.AddOrUpdateDependenciesOnPackages(results.UserChosenPackages, updateVersions: true);
                }
            })
            {
                Title = LocalizedStrings.AddDependenciesDialog_Title
            };
            // The dialog is shown modally over the root site's active document editor.
            dialog.ShowModal(site.RootEditSite.ActiveDocumentEditor, null, null);
        }

        private static NationalInstruments.PackageManagement.Package GetPackageForDependency(DistributionDependencyItemViewModel dependency)
        {
            // Builds a user-visible Package from the dependency's name, version, display name and
            // maintainer, so the picker can show it alongside installed packages.
            return NationalInstruments.PackageManagement.Package.CreateBuilder(dependency.PackageName)
                        .WithPackageVersion(dependency.Version)
                        .WithDisplayName(dependency.DisplayName)
                        .WithMaintainerName(dependency.MaintainerName)
                        .WithUserVisibility(true)
                        .Build();
        }

        private static void HandleCalculateDependencies(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The active document is cast directly to DistributionDocument, which throws if
            // another kind of document is active.
            var document = (DistributionDocument)site.ActiveDocument;
            var viewModel = document.DistributionEditorViewModel;
            AsyncHelpers.IgnoreAwait(CalculateDependenciesAsync(host, site, viewModel));
        }

        /// <summary>
        /// Calculates the distribution's package dependencies behind a cancellable progress
        /// display. It merges them into the view model and reports only when there were messages or
        /// nothing new was added. Cancelling from the progress display surfaces as
        /// OperationCanceledException, which is swallowed, so a cancel ends silently.
        /// </summary>
        private static async Task CalculateDependenciesAsync(ICompositionHost host, DocumentEditSite site, DistributionEditorViewModel viewModel)
        {
            try
            {
                var cancellationTokenSource = new CancellationTokenSource();
                PackageDependencyCalculationResult result;
                // Disposing the returned object when the using block ends closes the progress
                // display, whether the calculation completes or throws.
                using(ShowPackageDependencyCalculationProgressDialog(host, site, cancellationTokenSource))
                {
                    result = await ComponentPackageDependencyCalculator.CalculateDependenciesOfDistributionAsync(viewModel.Envoy,
                                                                                                                    cancellationTokenSource.Token);
                }

                // Installed versions are updated only when the calculation produced no messages.
                // Any warning or error leaves existing versions alone.
                bool shouldUpdateInstalledVersions = !result.Messages.Any();
                var actuallyAdded = viewModel.DistributionViewModel.AddOrUpdateDependenciesOnPackages(result.Dependencies, shouldUpdateInstalledVersions);
                // For example, three packages added with no messages show no dialog. Zero added,
                // or any messages, show the summary dialog.
                if(result.Messages.Any() || actuallyAdded.IsEmpty())
                {
                    ShowPackageDependencyCalculationFinishedDialog(result, actuallyAdded.Count());
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private static IDisposable ShowPackageDependencyCalculationProgressDialog(ICompositionHost host,
            DocumentEditSite site,
            CancellationTokenSource cancellationTokenSource)
        {
            // The cancel action of the progress display is wired to the token source, so pressing
            // cancel cancels the token passed to the calculator.
            return RunProgressReporter.StartProgress(site.RootVisual,
                                                     LocalizedStrings.PackageDependencyCalculationProgressDialog_Text,
                                                     LocalizedStrings.PackageDependencyCalculationProgressDialog_Title,
                                                     onCancel: cancellationTokenSource.Cancel,
                                                     host: host);
        }

        private static void ShowPackageDependencyCalculationFinishedDialog(PackageDependencyCalculationResult result, int numOfPackageAdded)
        {
            var builder = new StringBuilder();
            // Chooses the summary line by count: 0 gives the none-added text, 1 the singular text,
            // and any other count the plural text with the number formatted in the current
            // culture. For example, 4 fills the plural text with "4".
            switch (numOfPackageAdded)
            {
                case 0:
                    {
                        builder.AppendLine(LocalizedStrings.PackageDependencyCalculationFinishedDialog_NoDependenciesAdded);
                        break;
                    }    
                case 1:
                    {
                        builder.AppendLine(LocalizedStrings.PackageDependencyCalculationFinishedDialog_DepedencyAdded);
                        break;
                    }
                default:
                    {
                        builder.AppendLine(
                            string.Format(CultureInfo.CurrentCulture,
                                LocalizedStrings.PackageDependencyCalculationFinishedDialog_DepedenciesAdded, numOfPackageAdded));
                        break;
                    }
            }

            // Errors and warnings follow the count line, after a blank line and a heading.
            if (result.Messages.Any())
            {
                builder.AppendLine();
                builder.AppendLine(LocalizedStrings.PackageDependencyCalculationFinishedDialog_ErrorTextHeading);
                // A second blank line separates the heading from the combined error and warning
                // text.
                builder.AppendLine().Append(PackageDependencyMessage.CreateErrorsAndWarningsString(result.Messages));
            }

            // The summary is shown in a message box with only an OK button.
            NIMessageBox.Show(builder.ToString(), LocalizedStrings.PackageDependencyCalculationFinishedDialog_Title,
                NIMessageBoxButton.OK);
        }

        private static bool CanCreateDistributionFromComponent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {            
            // Enabled according to whether a distribution made from the envoy would be buildable.
            // The envoy sits two parameter layers down, inside a BaseCommandParameter.
            return (((BaseCommandParameter)parameter.Parameter).Parameter as Envoy).DistributionWouldBeBuildable();
        }

        private static void CreateDistributionFromComponent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Only an Envoy inner parameter creates a distribution; anything else makes the
            // command do nothing.
            if (((BaseCommandParameter)parameter.Parameter).Parameter is Envoy envoy)
            {
                // The new distribution document is named through a rename in the files pane and
                // then opened for editing.
                var document = envoy.CreateDistributionFromComponent(RenameNewDistributionMode.RenameInFilesPane);
                document.EditDocument();
            }
        }

        /// <summary>
        /// Prefix shared by every UniqueId in this class. Static initializers run in textual order,
        /// so this field must stay above the fields that interpolate it, or they would see null and
        /// lose the prefix.
        /// </summary>
        public static readonly string DistributionCommandsUniqueIdPrefix = $"{ComponentCommands.ComponentEditorUniqueIdPrefix}DistributionCommands.";

        /// <summary>
        /// The build command's id also serves as the stem of the three help ids below, which
        /// SetupBuildDistributionCommandInfoTipAndIcon picks between.
        /// </summary>
        private static readonly string DistributionBuildDistributionCommandUniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionBuildDistributionCommand";
        internal static readonly string DistributionBuildInProgressHelpId = $"{DistributionBuildDistributionCommandUniqueId}.BuildInProgress";
        internal static readonly string DistributionBuildHelpId = $"{DistributionBuildDistributionCommandUniqueId}.Build";
        internal static readonly string DistributionNotBuildableHelpId = $"{DistributionBuildDistributionCommandUniqueId}.NotBuildable";
        
        /// <summary>
        /// The sets the build target for the distribution.
        /// </summary>
        internal static readonly ShellRelayCommand BuildTargetSwitcherShellRelayCommand = new DistributionShellRelayCommand(HandleSetBuildTarget, CanSetBuildTarget)
        {
            LabelTitle = LocalizedStrings.DistributionCommands_BuildTargetSelectorLabel,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}BuildTargetSelector"
        };

        /// <summary>
        /// Sentinel choice with an empty qualified name and a "select a target" label. It is shown
        /// only while no target is set and is recognised by reference in HandleSetBuildTarget.
        /// </summary>
        private static readonly ChoiceCommandParameterChoice _emptyChoice = new ChoiceCommandParameterChoice(QualifiedName.Empty,
            PlatformImage.NullImage, LocalizedStrings.DistributionCommands_BuildTargetSelectorSelectATargetChoiceLabel);

        /// <summary>
        /// The group commands carry no handlers; they only label and group related commands, with
        /// Weight deciding placement among them.
        /// </summary>
        public static readonly ICommandEx DistributionDetailsGroupCommand = new DistributionShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionDetailsGroupCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}BasicDistributionInfoGroupCommand",
            Weight = 0.1f
        };
        public static readonly ICommandEx DistributionBuildGroupCommand = new DistributionShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionBuildGroupCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionBuildGroupCommand",
            Weight = 0.2f
        };
        public static readonly ICommandEx DistributionMemberItemInfoGroupCommand = new DistributionShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionMemberInfoGroupCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionMemberItemInfoGroupCommand",
            Weight = 0.1f
        };

        public static readonly ICommandEx DistributionDependencyItemInfoGroupCommand = new DistributionShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionDependencyInfoGroupCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionDependencyItemInfoGroupCommand",
            Weight = 0.1f
        };
        public static readonly ICommandEx DistributionFeedsGroupCommand = new DistributionShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionFeedsGroupCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionFeedsGroupCommand",
            Weight = 0.4f
        };
        /// <summary>
        /// Selects the Distribution icon. (Currently a read-only control)
        /// </summary>
        public static readonly ICommandEx DistributionIconCommand = new DistributionShellRelayCommand(null, CanExecuteIcon){
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionIconCommand",
            DisableIfDocumentLocked = false
        };

        /// <summary>
        /// Text command bound to the Company handler pair above.
        /// </summary>
        public static readonly ICommandEx DistributionCompanyCommand = new DistributionShellRelayCommand(HandleSetCompany, CanSetCompany){
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionCompanyCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionCompanyCommand" };
        
        public static readonly ICommandEx DistributionProductCommand = new DistributionShellRelayCommand(HandleSetProduct, CanSetProduct){
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionProductCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionProductCommand"
            };

        /// <summary>
        /// Check box command; its handlers expect the DistributionViewModel itself as the
        /// parameter.
        /// </summary>
        public static readonly ICommandEx DistributionAutoIncrementOnBuildCommand = new DistributionShellRelayCommand(HandleSetAutoIncrementOnBuild, CanSetAutoIncrementOnBuild)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionAutoIncrementOnBuildCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionAutoIncrementOnBuildCommand"
        };

        public static readonly ICommandEx DistributionOutputPathCommand = new DistributionShellRelayCommand(HandleSetOutputPath, CanSetOutputPath){
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionBuildPathCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionOutputPathCommand"
            };

        /// <summary>
        /// Also stays enabled on locked documents, since opening the output folder does not edit
        /// the distribution.
        /// </summary>
        public static readonly ICommandEx LocateBuildDirectoryCommand = new DistributionShellRelayCommand(HandleLocateBuildDirectory, CanLocateBuildDirectory)
        {
            LabelTitle = LocalizedStrings.Commands_LocateBuildDirectoryCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}LocateBuildDirectoryCommand",
            DisableIfDocumentLocked = false
        };
       
        public static readonly ICommandEx DistributionDescriptionCommand = new DistributionShellRelayCommand(HandleSetDescription, CanSetDescription){
            LabelTitle = LocalizedStrings.DistributionDocument_DescriptionCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionDescriptionCommand"
            };
        
        /// <summary>
        /// Rendered as a button. Its can-execute handler also refreshes its icon and info tip, and
        /// it uses the same unique id stem as the help ids.
        /// </summary>
        public static readonly ICommandEx DistributionBuildDistributionCommand = new DistributionShellRelayCommand(HandleBuildDistribution, CanBuildDistribution){
            LabelTitle= LocalizedStrings.DistributionDocument_BuildDistribution,
            UniqueId = DistributionBuildDistributionCommandUniqueId,
            UIType = ShellCommandUITypes.Button,
            Weight = 0.4
        };
        
        /// <summary>
        /// Dropdown for the output (build) type, backed by HandleSetOutputType and
        /// CanSetOutputType.
        /// </summary>
        public static readonly ICommandEx DistributionBuildTypeCommand = new DistributionShellRelayCommand(HandleSetOutputType, CanSetOutputType){
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionBuildTypeCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionBuildTypeCommand"
            };
        
        /// <summary>
        /// Dropdown for the content type; changing it also reshapes the build target choices.
        /// </summary>
        public static readonly ICommandEx DistributionContentTypeCommand = new DistributionShellRelayCommand(HandleSetContentType, CanSetContentType){
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionContentTypeCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionContentTypeCommand"
            };

        /// <summary>
        /// Editable relative location of a member item; its edits bypass transactions.
        /// </summary>
        public static readonly ICommandEx DistributionMemberItemLocationCommand = new DistributionShellRelayCommand(HandleSetItemLocation, CanSetItemLocation){
            LabelTitle = LocalizedStrings.DistributionMember_DistributionItemLocation,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionMemberItemLocationCommand"
            };

        /// <summary>
        /// No execute handler, so the display name shows but cannot be edited through this command.
        /// </summary>
        public static readonly ICommandEx DistributionMemberItemDisplayNameCommand = new DistributionShellRelayCommand(null, CanSetItemDisplayName)
        {
            LabelTitle = LocalizedStrings.DistributionMember_DistributionItemDisplayName,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionMemberItemDisplayNameCommand"
        };

        /// <summary>
        /// Root location dropdown, enabled only when more than one location is offered.
        /// </summary>
        public static readonly ICommandEx DistributionMemberRootLocationSelectorCommand = new DistributionShellRelayCommand(ExecuteRootLocationSelector, CanExecuteRootLocationSelector)
        {
            LabelTitle = LocalizedStrings.DistributionMember_DistributionRootLocation,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionMemberRootLocationSelectorCommand"
        };

        /// <summary>
        /// Handles the Dependenies ReadonlyTextBoxCommand for versions
        /// </summary>
        public static readonly ICommandEx DistributionDependencyVersionCommand = new DistributionShellRelayCommand(HandleSetDependencyVersion, CanSetDependencyVersion)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DistributionVersionCommand,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionDependencyVersionCommand"
        };

        /// <summary>
        /// Handles the Dependenies DisplayNameCommand
        /// </summary>
        public static readonly ICommandEx DistributionDependencyDisplayNameCommand = new DistributionShellRelayCommand(null, CanSetDependencyDisplayName)
        {
            LabelTitle = LocalizedStrings.DistributionMember_DistributionItemDisplayName,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionDependencyDisplayNameCommand"
        };

        /// <summary>
        /// Handles the Dependenies PackageNameCommand
        /// </summary>
        public static readonly ICommandEx DistributionDependencyPackageNameCommand = new DistributionShellRelayCommand(null, CanSetDependencyPackageName)
        {
            LabelTitle = LocalizedStrings.DistributionDependency_PackageName,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionDependencyPackageNameCommand"
        };

        /// <summary>
        /// Handles the Dependenies MaintainerCommand
        /// </summary>
        public static readonly ICommandEx DistributionDependencyMaintainerCommand = new DistributionShellRelayCommand(null, CanSetDependencyMaintainer)
        {
            LabelTitle = LocalizedStrings.DistributionDependency_Maintainer,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionDependencyMaintainerCommand"
        };

        /// <summary>
        /// Radio group header with no handlers; the options below carry the behaviour.
        /// </summary>
        public static readonly ICommandEx DistributionTargetedProductRadioGroup = new DistributionShellRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionTargetedProductRadioGroup",
        };

        /// <summary>
        /// Each radio option shares the same handler pair and is told apart only by the enum value
        /// passed to SetParameter; the field holds what SetParameter returns.
        /// </summary>
        public static readonly ICommandEx DistributionTargetedProductSharedRadioOption = new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct_Shared,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionTargetedProductSharedRadioOption",
            UIType = ShellCommandUITypes.RadioButton,
        }.SetParameter(DistributionBuildProductTarget.Shared);

        public static readonly ICommandEx DistributionTargetedProductLabVIEWRadioOption = new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct_DisplayName_LabVIEW,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionTargetedProductLabVIEWRadioOption",
            UIType = ShellCommandUITypes.RadioButton,
        }.SetParameter(DistributionBuildProductTarget.LabVIEW);

        public static readonly ICommandEx DistributionTargetedProductLabVIEWTechPreviewRadioOption = new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct_DisplayName_LabVIEWTechPreview,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionTargetedProductLabVIEWTechPreviewRadioOption",
            UIType = ShellCommandUITypes.RadioButton,
        }.SetParameter(DistributionBuildProductTarget.LabVIEWTechPreview);

        public static readonly ICommandEx DistributionTargetedProductLabVIEWPdpRadioOption = new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct_DisplayName_LabVIEWPdp,
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}DistributionTargetedProductLabVIEWPdpRadioOption",
            UIType = ShellCommandUITypes.RadioButton,
        }.SetParameter(DistributionBuildProductTarget.LabVIEWPdp);

        /// <summary>
        /// Weight 2 places it ahead of CalculateDependenciesCommand's weight 3. Its small image is
        /// parsed once from the embedded resource when the class initializes.
        /// </summary>
        public static readonly ShellRelayCommand AddDependenciesCommand = new DistributionShellRelayCommand(HandleAddDependencies)
        {
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}AddDependencyCommand",
            LabelTitle = LocalizedStrings.DistributionDocument_AddDependenciesCommand,
            Weight = 2,
            SmallImageSource = NineGridParsing.LoadToImage(typeof(DistributionDocument).MakeResourceUri("Resources/Distribution_16x16.xml"))
        };

        /// <summary>
        /// Also yielded at the end of AddNewItemButtonCommands, after the separator.
        /// </summary>
        public static readonly ShellRelayCommand CalculateDependenciesCommand = new DistributionShellRelayCommand(HandleCalculateDependencies)
        {
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}CalculateDependenciesCommand",
            LabelTitle = LocalizedStrings.DistributionDocument_CalculateDependenciesCommand,
            Weight = 3
        };

        /// <summary>
        /// Creates a distribution from a component's envoy; enabled only when that distribution
        /// would be buildable.
        /// </summary>
        public static readonly ICommandEx CreateDistributionFromComponentCommand = new DistributionShellRelayCommand(CreateDistributionFromComponent, CanCreateDistributionFromComponent)
        {
            UniqueId = $"{DistributionCommandsUniqueIdPrefix}CreateDistributionFromComponentCommand",
            LabelTitle = LocalizedStrings.CreateDistributionLabel,
            Weight = 1
        };
    }
}
