/*
 * Describes the dependencies group of the distribution document. It has no add dialog; its add
 * button and header root use dedicated commands, and its header adds a calculate-dependencies
 * command. Initialize subscribes to the distribution view model's SelectAndHighlightDependencies
 * event, AttachToVisual keeps the ListBox, and OnCleanup unsubscribes. When the event fires, a UI
 * activity clears the selection and scrolls to the last named package. It then polls the visual
 * tree until a list item exists for every named package or time runs out, and only then flashes
 * and selects them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    internal class DependenciesDistributionGroupViewModel : DistributionGroupViewModel
    {
        public const string UniqueId = "DependenciesDistributionGroupViewModel";
        public const double WeightConstant = 0.3;

        /// <summary>
        /// Static, so every instance returns the same command, whose id is
        /// "DependenciesDistributionGroupViewModelRootCommand".
        /// </summary>
        public static readonly ICommandEx RootCommand = new ShellRelayCommand()
        {
            UniqueId = $"{UniqueId}RootCommand"
        };
        
        /// <summary>
        /// Set in Initialize and read by the event handler and OnCleanup; stays null until
        /// Initialize runs, which is why OnCleanup checks it.
        /// </summary>
        private DistributionViewModel _distributionViewModel;
        /// <summary>
        /// Set in AttachToVisual; the highlight code searches and scrolls this list.
        /// </summary>
        private ListBox _visual;

        public override string GroupId
        {
            get { return UniqueId; }
        }

        public override double Weight
        {
            get { return WeightConstant; }
        }

        /// <summary>
        /// Returns null because this group adds dependencies through AddButtonCommand instead of a
        /// dialog.
        /// </summary>
        public override DistributionAddDialogViewModel CreateAddDialogViewModel()
        {
            return null;
        }

        public override ICommandEx AddButtonCommand
        {
            get { return DistributionCommands.AddDependenciesCommand; }
        }
        
        public override string DisplayName
        {
            get { return LocalizedStrings.DistributionDocument_DependenciesTitle; }
        }

        public override ICommandEx HeaderRootCommand
        {
            get { return RootCommand; }
        }

        public override string AddButtonLabel
        {
            get { return LocalizedStrings.DistributionDocument_AddDependenciesCommand; }
        }

        /// <summary>
        /// Matches on the dependency content's name, and any element that is not
        /// DistributionDependencyContent never matches. The direct cast requires viewModel to be a
        /// DistributionDependencyItemViewModel and throws InvalidCastException otherwise.
        /// </summary>
        protected override bool ElementMatchesViewModel(Element oldComponent, DistributionItemViewModel viewModel)
        {
            if (!(oldComponent is DistributionDependencyContent content))
                return false;

            var vm = (DistributionDependencyItemViewModel)viewModel;
            return vm.DistributionDependencyContent.Name.Equals(content.Name);
        }

        protected override void AddCommandsToHeader(ICommandPresentationContext context, DistributionEditorViewModel editorViewModel)
        {
            // The base header commands go in first and the calculate command after them, with the
            // editor view model as its parameter.
            base.AddCommandsToHeader(context, editorViewModel);
            var command = DistributionCommands.CalculateDependenciesCommand;
            context.Add(command
                .SetParameter(editorViewModel)
                .SetLabelTitle(LocalizedStrings.DistributionDocument_CalculateDependenciesButton));
        }

        public override void Initialize(DistributionViewModel viewModel)
        {
            base.Initialize(viewModel);
            _distributionViewModel = viewModel;
            // OnCleanup removes this handler; if it stayed, the event would keep this group
            // reachable from the distribution view model.
            viewModel.SelectAndHighlightDependencies += SelectAndHighlightDependencies;
        }

        public override void AttachToVisual(PlatformVisual visual)
        {
            base.AttachToVisual(visual);
            _visual = visual.AsType<ListBox>();
        }

        public override void OnCleanup()
        {
            if (_distributionViewModel is not null)
            {
                _distributionViewModel.SelectAndHighlightDependencies -= SelectAndHighlightDependencies;
            }
            base.OnCleanup();
        }
        
        /// <summary>
        /// The work runs as a UI activity at SatisfyConstraints priority, and the returned task
        /// goes to IgnoreAwait, so the activity delegate returns before the highlighting finishes.
        /// </summary>
        private void SelectAndHighlightDependencies(object sender, SelectAndHighlightDependenciesEventArgs e)
        {
            var scheduleActivityManager = _distributionViewModel.Host.GetSharedExportedValue<IScheduledActivityManager>();
            scheduleActivityManager.RunUIActivityAsync(AsyncTaskPriority.SatisfyConstraints, "highlight and select dependencies", () =>
            {
                AsyncHelpers.IgnoreAwait(WaitForNewDependenciesToAppearAndHighlightAndSelectThemAsync(e.PackageNames));
            });
        }

        /// <summary>
        /// With the default of 500, the loop checks at most ten times, 50 ms apart: after each 50
        /// ms delay the budget drops 500, 450 and so on until it reaches 0, when the loop exits
        /// with no further check.
        /// </summary>
        private async Task WaitForNewDependenciesToAppearAndHighlightAndSelectThemAsync(IReadOnlyList<string> packageNames, int millisecondsToWait = 500)
        {
            // Clears the existing selection so it does not mix with the items selected at the end.
            SelectionToolViewModel.GetSelectionTool(_visual).DeselectAll();

            // Last() throws on an empty packageNames list. Scrolling to the last requested package
            // gives the ListBox a chance to create its item before the search below.
            var lastPackageNameViewModelToScrollTo = _distributionViewModel.Dependencies.FirstOrDefault(vm => vm.PackageName == packageNames.Last());
            _visual?.ScrollIntoView(lastPackageNameViewModelToScrollTo);

            // A set of the names still lacking a list item; duplicate names collapse into one
            // entry.
            var packageNamesForNonCreatedVisuals = new HashSet<string>(packageNames);
            var createdVisuals = new List<ListViewItem>();

            while (millisecondsToWait > 0)
            {
                var createdPackageNames = new List<string>();
                foreach (var packageName in packageNamesForNonCreatedVisuals)
                {
                    var visual = GetDependencyListViewItem(packageName);
                    if (visual is not null)
                    {
                        createdVisuals.Add(visual);
                        createdPackageNames.Add(packageName);
                    }
                }
                // Found names are removed after the loop, because changing a HashSet while
                // enumerating it throws.
                foreach (var createdPackageName in createdPackageNames)
                {
                    packageNamesForNonCreatedVisuals.Remove(createdPackageName);
                }
                if (packageNamesForNonCreatedVisuals.IsEmpty())
                {
                    break;
                }
                await Task.Delay(50);
                millisecondsToWait -= 50;
            }

            // Items are flashed only when every name was found; if any name is still missing after
            // the wait, none of the items found are flashed or selected.
            if (packageNamesForNonCreatedVisuals.IsEmpty())
            {
                foreach (var visual in createdVisuals)
                {
                    // Selection happens in the callback passed to the flash helper, through the
                    // selection tool of the item's own view model.
                    DesignerNodeHelpers.FlashPlacedFrameworkElement(visual, () =>
                    {
                        if (visual.Content is DistributionDependencyItemViewModel viewModel)
                        {
                            SelectionToolViewModel.GetSelectionTool(viewModel).SelectItem(viewModel.Element, false);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Returns the first ListViewItem under _visual whose content names the package, or null if
        /// none has been created yet.
        /// </summary>
        private ListViewItem GetDependencyListViewItem(string packageName)
        {
            return VisualTreeWalker.FindVisualChildren<ListViewItem>(_visual, item => IsItemForPackageName(item, packageName)).FirstOrDefault();
        }

        private static bool IsItemForPackageName(ListViewItem item, string packageName)
        {
            // The null-conditional gives null for content of any other type, so such items never
            // match a package name.
            return (item.Content as DistributionDependencyItemViewModel)?.DistributionDependencyContent.Name == packageName;
        }
    }
}
