using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.PlatformAgnosticDesign;
using NationalInstruments.ComponentEditor.PlatformAgnosticDesign.DataPipeline;
using NationalInstruments.ComponentEditor.ViewModels;
using NationalInstruments.Design;
using NationalInstruments.Design.Input;
using NationalInstruments.Design.Rendering;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.PackageManagement.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.Source.Design;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// View model for the Dependencies distribution group.
    /// </summary>
    internal class DependenciesDistributionGroupViewModel : DistributionGroupViewModel
    {
        /// <summary>
        /// This stays null until AttachToVisual runs. Scrolling and container lookup are skipped or
        /// return null until then.
        /// </summary>
        private ListBox _visual;

        /// <summary>
        /// A unique ID that can be used to distinguish this group from others.
        /// </summary>
        public const string UniqueId = "DependenciesDistributionGroupViewModel";

        /// <summary>
        /// Value of weight constant. Allows us to use weight in static source model.
        /// </summary>
        public const double WeightConstant = 0.3;

        /// <summary>
        /// Calculate dependencies RazzleDazzle command. 
        /// </summary>
        public static readonly ICommandEx RootCommand = new ShellRelayCommand()
        {
            UniqueId = $"{UniqueId}{nameof(RootCommand)}"
        };

        /// <inheritdoc />
        public override string GroupId => UniqueId;

        /// <inheritdoc />
        public override double Weight => WeightConstant;

        /// <inheritdoc/>
        public override FilteredTreeViewDialogViewModel CreateAddDialogViewModel(DocumentEditSite editSite, DistributionDefinition distribution)
        {
            // NOTE! Do not create this command in static memory since it can only be run through custom window for the distribution group
            return null;
        }

        /// <inheritdoc/>
        public override ICommandEx AddButtonCommand => new Lazy<ICommandEx>(() => DistributionCommands.AddDependenciesCommand.SetParameter(DistributionViewModel)).Value;

        /// <inheritdoc/>
        public override string DisplayName => LocalizedStrings.DistributionDocument_DependenciesTitle;

        /// <inheritdoc />
        public override ICommandEx HeaderRootCommand => RootCommand;

        /// <inheritdoc />
        public override string AddButtonLabel => LocalizedStrings.DistributionDocument_AddDependenciesCommand;

        /// <summary>
        /// Whether the dependency calculation is currently running automatically in the background.
        /// </summary>
        internal bool IsAutoDependencyCalculationInProgress { get; private set; }

        /// <summary>
        /// This property is made true/false in Unit Tests to prevent auto-dependency calculation from interfering with undo/redo tests.
        /// </summary>
        internal bool EnableAutoDependencyCalculation { get; set; } = true;

        /// <inheritdoc />
        protected override bool ElementMatchesViewModel(Element oldComponent, DistributionItemViewModel viewModel)
        {
            // Only DistributionDependencyContent elements can match. viewModel is cast without a
            // check, so any other view model type would throw. Matching is by Name.
            var distroDependency = oldComponent as DistributionDependencyContent;
            if (distroDependency == null)
            {
                return false;
            }

            return ((DistributionDependencyItemViewModel)viewModel).DistributionDependencyContent.Name.Equals(distroDependency.Name);
        }

        /// <inheritdoc/>
        protected override void AddCommandsToHeader(ICommandPresentationContext context, DistributionEditorViewModel editorViewModel)
        {
            // Add AddCommand from base class
            base.AddCommandsToHeader(context, editorViewModel);

            // Add CalculateDependencies command
            ShellCommandInstance calculateNow = DistributionCommands.CalculateDependenciesCommand.SetParameter(editorViewModel)
                                                                    .SetLabelTitle(LocalizedStrings.DistributionDocument_CaptureDependenciesCommand)
                                                                    .SetWeight(GetMaxCommandWeightInCommandContext(context) + CommandWeightDelta);
            // The weight is one delta above the highest weight already in the context, so it
            // exceeds every command added so far, including the base add command.
            context.Add(calculateNow, DistributionVisualFactories.DistributionGroupHeaderButtonWithoutText);
        }

        /// <summary>
        /// The transaction handler is attached only when the auto-calculate toggle is on. OnCleanup
        /// removes it unconditionally, which has no effect on a standard event if it was never
        /// added.
        /// </summary>
        public override void Initialize(DistributionViewModel viewModel)
        {
            base.Initialize(viewModel);
            // Handle events for SelectAndHighlightDependencies
            viewModel.SelectAndHighlightDependencies += SelectAndHighlightDependencies;

            // Auto-run Dependency Calculation when a new Files/Conversion/Component member is added to the Distribution document.
            if (ComponentEditorFeatureToggles.IsDistributionDocumentAutoCalculateDependenciesOnAddEnabled)
            {
                viewModel.DistributionDefinition.TransactionManager.TransactionStateChanged += OnTransactionStateChanged;
            }
        }

        public override void AttachToVisual(PlatformVisual visual)
        {
            base.AttachToVisual(visual);
            // Dependency rows are later searched for as ListViewItem containers inside this
            // ListBox.
            _visual = visual.AsType<ListBox>();
        }

        public override void OnCleanup()
        {
            // Both handlers are reached through DistributionViewModel, so without it there is
            // nothing to detach.
            if (DistributionViewModel != null)
            {
                DistributionViewModel.SelectAndHighlightDependencies -= SelectAndHighlightDependencies;
                DistributionViewModel.DistributionDefinition.TransactionManager.TransactionStateChanged -= OnTransactionStateChanged;
            }
            base.OnCleanup();
        }

        /// <summary>
        /// Handles the TransactionStateChanged event of the distribution definition's TransactionManager.
        /// Updates the dependency updated "tab alert" whenever we switch to a transaction that its source definition will consider "edited".
        /// Starts an Auto-Dependency Calculation when a new distribution member was added.
        /// </summary>
        private void OnTransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // If any link in this chain is null, project is null and the event is ignored.
            Envoy distEnvoy = DistributionViewModel?.DistributionDefinition?.ReferencingEnvoy;
            Project project = distEnvoy?.Project;
            if (project == null || project.IsClosing)
            {
                return; // The project is disposed so no new transactions will be created.
            }

            // The alert is refreshed before the auto-calculation check. Both read the same event
            // arguments.
            RefreshDependenciesUpdatedAlert(e);
            RunAutoDependencyCalculationOnAddedMembers(e);
        }

        private void RefreshDependenciesUpdatedAlert(TransactionEventArgs e)
        {
            // Only Normal-purpose transactions affect the alert. States other than Redone, Undone
            // and Ended are ignored.
            if (e.TransactionInfo.Purpose != TransactionPurpose.Normal)
            {
                return;
            }

            switch (e.TransactionInfo.State)
            {
                case TransactionState.Redone:
                case TransactionState.Undone:
                case TransactionState.Ended:
                    // The tag is read now and captured. The envoy is read again inside the lambda
                    // when the activity actually runs.
                    PackageDependenciesUpdateTag updateState = e.TransactionInfo.GetTag<PackageDependenciesUpdateTag>().FirstOrDefault();
                    var shell = Host;
                    // If the shell is missing or disposed there is no manager, and no alert is
                    // scheduled.
                    var scheduledActivityManager = shell?.IsDisposed == false ? shell.GetSharedExportedValue<ScheduledActivityManager>() : null;
                    if (scheduledActivityManager == null)
                    {
                        return; // No UI exists.
                    }
                    scheduledActivityManager.RunUIActivityAsync("Inform user of DistributionDocument changes.",
                        () => UpdateDocumentAlert(DistributionViewModel?.DistributionDefinition?.ReferencingEnvoy, updateState))
                        .IgnoreAwait();
                    break;
            }
        }

        /// <summary>
        /// The project and host are checked again here because the activity runs later, possibly
        /// after the project began closing.
        /// </summary>
        private static void UpdateDocumentAlert(Envoy envoy, PackageDependenciesUpdateTag tag)
        {
            var project = envoy?.Project;
            var host = project?.Host;
            if (host == null || host.IsDisposed || project.IsClosing)
            {
                return; // The project is disposed so no new transactions will be created.
            }

            // Only a document already bound to this envoy that is a DistributionDocument is
            // refreshed; otherwise nothing happens.
            var document = host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(envoy);
            (document as DistributionDocument)?.RefreshDependenciesUpdatedAlert(tag);
        }

        private void RunAutoDependencyCalculationOnAddedMembers(TransactionEventArgs e)
        {
            if (!EnableAutoDependencyCalculation)
            {
                // Blocking Auto-Dependency Calculation on every change to prevent Undo/Redo changes from being overwritten by calculations
                return;
            }

            // Auto-run Dependency Calculation when a new Files/Conversion/Component member is added to the Distribution document.
            if (e.TransactionInfo.Purpose != TransactionPurpose.Normal
                || e.TransactionInfo.ParentTransaction != null
                || e.TransactionInfo.State != TransactionState.Ended)
            {
                return;
            }

            // Only a top-level Normal transaction in the Ended state gets here, so undo, redo and
            // nested transactions never start a calculation. The set counts each member at most
            // once per transaction.
            var newMembers = new HashSet<IDistributionMemberContent>();
            foreach (var content in e.Transactions)
            {
                // This is null when the change is not an insert of member content.
                // IsDistributionMember treats null as not a member.
                var member = content.AsComponentInsert<Content, Content>() as IDistributionMemberContent;
                if (IsDistributionMember(member))
                {
                    newMembers.Add(member);
                }
            }

            // No calculation starts for a transaction that added no members.
            if (newMembers.Any())
            {
                // This would only run if the dependency calculation is not in progress
                Log.Assert(644152430, !IsAutoDependencyCalculationInProgress, "Auto-dependency calculation should not already be in progress!");
                // The calculation is started and not awaited, so this handler returns before it
                // finishes.
                RunAutoDependencyCalculationOnAddedMembersAsync(newMembers).IgnoreAwait();
            }
        }

        private async Task RunAutoDependencyCalculationOnAddedMembersAsync(IEnumerable<IDistributionMemberContent> addedMembers)
        {
            // The finally block clears the flag even when the calculation throws.
            IsAutoDependencyCalculationInProgress = true;
            try
            {
                await DistributionCommands.RunAutoDependencyCalculationAsync(DistributionViewModel, addedMembers);
            }
            finally
            {
                IsAutoDependencyCalculationInProgress = false;
            }
        }

        private bool IsDistributionMember(IDistributionMemberContent addedMember)
        {
            if (addedMember == null)
            {
                return false;
            }

            // Members owned directly by the definition count, and so do members nested inside
            // another member's content.
            var parentElement = (addedMember as Content)?.Owner;
            return parentElement is DistributionDefinition || parentElement is IDistributionMemberContent;
        }

        private void SelectAndHighlightDependencies(object sender, SelectAndHighlightDependenciesEventArgs e)
        {
            // The budget is 500 ms. The wait polls every 50 ms, so there are at most 10 lookups.
            DistributionViewModel.Host.GetSharedExportedValue<IScheduledActivityManager>()
                                        .RunUIActivityAsync(RunActivitiesAsUrgent,
                                                                  "highlight and select dependencies",
                                                                  () => WaitForNewDependenciesToAppearAndHighlightAndSelectThemAsync(e, 500).IgnoreAwait())
                                                                  .IgnoreAwait();
        }

        /// <summary>
        /// Waits for the viewmodel to appear for one of the given package names and highlights and selects the visuals for each package
        /// name as they appear with a timeout of <paramref name="millisecondsToWait"/> milliseconds.
        /// </summary>
        private async Task WaitForNewDependenciesToAppearAndHighlightAndSelectThemAsync(SelectAndHighlightDependenciesEventArgs eventArgs, int millisecondsToWait)
        {
            // The list is scrolled to the last package first; WPF creates ListBox item containers
            // only for realized rows, and the lookup below finds only containers. Last() throws if
            // PackageNames is empty.
            DistributionDependencyItemViewModel viewModel = DistributionViewModel.Dependencies.FirstOrDefault(vm => vm.PackageName == eventArgs.PackageNames.Last());
            _visual?.ScrollIntoView(viewModel);

            var packageNamesForNonCreatedVisuals = new HashSet<string>(eventArgs.PackageNames);
            var createdVisuals = new List<ListViewItem>();

            // Worked numbers: 500 → 450 → … → 0 gives 10 passes. The loop ends after the tenth
            // delay without a final lookup.
            bool millisecondsRemain = millisecondsToWait > 0;
            while (millisecondsRemain)
            {
                var createdVisualsThisLoop = new List<string>();

                foreach (var packageNameForNonCreatedVisual in packageNamesForNonCreatedVisuals)
                {
                    ListViewItem dependencyVisual = GetDependencyListViewItem(packageNameForNonCreatedVisual);
                    if (dependencyVisual != null)
                    {
                        createdVisuals.Add(dependencyVisual);
                        createdVisualsThisLoop.Add(packageNameForNonCreatedVisual);
                    }
                }

                // Found names are removed after the inner loop, because removing from a HashSet
                // while enumerating it throws InvalidOperationException.
                foreach (var packageName in createdVisualsThisLoop)
                {
                    packageNamesForNonCreatedVisuals.Remove(packageName);
                }

                bool haveAllBeenCreated = packageNamesForNonCreatedVisuals.IsEmpty();
                if (haveAllBeenCreated)
                {
                    break;
                }

                await Task.Delay(50);
                millisecondsToWait -= 50;
                millisecondsRemain = millisecondsToWait > 0;
            }

            // This is all or nothing. If any package is still missing when the time runs out,
            // nothing is selected or flashed.
            bool allPackagesWereFound = packageNamesForNonCreatedVisuals.IsEmpty();
            if (allPackagesWereFound)
            {
                if (eventArgs.SelectPackages)
                {
                    if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
                    {
                        // With the toggle on, selection is set directly on the ListBox containers.
                        // With it off, it goes through the selection tool.
                        _visual.UnselectAll();
                        foreach (var visual in createdVisuals)
                        {
                            visual.IsSelected = true;
                        }
                    }
                    else
                    {
                        var selectionTool = SelectionToolViewModel.GetSelectionTool(_visual);
                        var dependencies = createdVisuals.Select(v => v.Content).OfType<DistributionDependencyItemViewModel>();
                        selectionTool.SelectItems(dependencies, null);
                    }
                }

                if (eventArgs.HighlightPackages)
                {
                    foreach (var visual in createdVisuals)
                    {
                        DesignerNodeHelpers.FlashPlacedFrameworkElement(visual, null);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a <see cref="ListViewItem"/> for a <see cref="DistributionDependencyItemViewModel"/> if it has been created already.
        /// Otherwise returns null.
        /// </summary>
        private ListViewItem GetDependencyListViewItem(string packageName)
        {
            if (_visual == null)
            {
                return null;
            }

            // Only containers already in the visual tree are found. Unrealized rows return null,
            // and the caller retries them.
            return VisualTreeWalker.FindVisualChildren<ListViewItem>(_visual, item => IsItemForPackageName(item, packageName)).FirstOrDefault();
        }

        private static bool IsItemForPackageName(ListViewItem item, string packageName)
        {
            var dependency = item.Content as DistributionDependencyItemViewModel;
            // The match uses the content Name. A container whose content is not a dependency view
            // model never matches.
            return dependency?.DistributionDependencyContent.Name == packageName;
        }
    }
}
