/*
 * Defines three distribution group types: the Files group, which mirrors its member items into a
 * files table, and the Dependencies group together with its factory. The Files group keeps its
 * table data source in step through AddItemCore and RemoveItemCore and raises HasAnyFiles after
 * each change. The Dependencies group listens to the distribution's transaction manager from
 * Initialize until OnCleanup. After each user transaction it schedules a refresh of the open
 * document's dependencies alert. When a top-level transaction closes having inserted distribution
 * members, it also starts an automatic dependency calculation for them.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class FilesDistributionGroupViewModel : DistributionGroupViewModel
    {
        public const string UniqueId = "FilesDistributionGroupViewModel";
        /// <summary>
        /// Files group weight, lower than the Dependencies group's 0.3.
        /// </summary>
        public const double WeightConstant = 0.1;

        public static readonly ICommandEx RootCommand = new ShellRelayCommand()
        {
            UniqueId = "FilesDistributionGroupViewModelRootCommand",
        };

        /// <summary>
        /// Created once in the constructor and shared with TableViewModel; AddItemCore and
        /// RemoveItemCore edit it directly, so the table view sees each change.
        /// </summary>
        private readonly DistributionFilesTableDataSource _dataSource;

        internal FilesDistributionGroupViewModel()
        {
            // Builds the table from Items as they stand at construction; later additions reach the
            // table through AddItemCore.
            _dataSource = DistributionFilesTableDataSource.Create(this, Items.Select(item => item as DistributionMemberItemViewModel));
            TableViewModel = new DistributionFilesTableViewModel(_dataSource);
        }

        public override string GroupId => UniqueId;
        public override double Weight => WeightConstant;
        public override string IconPath => "Resources/Application_16x16.xml";
        public override string DisplayName => LocalizedStrings.DistributionDocument_FilesMembersTitle;
        public override ICommandEx HeaderRootCommand => RootCommand;

        public override FilteredTreeViewDialogViewModel CreateAddDialogViewModel(DocumentEditSite editSite, DistributionViewModel distribution)
        {
            return new FilesDistributionAddDialogViewModel(editSite, distribution);
        }

        public override string AddButtonLabel => LocalizedStrings.DistributionDocument_AddFileCommand;

        public DistributionFilesTableViewModel TableViewModel { get; set; }

        /// <summary>
        /// True when the table holds at least one row; bindings learn of changes only through the
        /// notifications raised in AddItemCore and RemoveItemCore.
        /// </summary>
        public bool HasAnyFiles => TableViewModel.DataSource.AllDistributionFileRowContents.Any();

        protected override void AddItemCore(DistributionItemViewModel viewModel)
        {
            base.AddItemCore(viewModel);

            // Only member items get a table row; other item view models join the group without
            // touching the table or raising HasAnyFiles.
            if (viewModel is DistributionMemberItemViewModel distributionMemberItem)
            {
                _dataSource.PopulateTable(distributionMemberItem);
                NotifyPropertyChanged(nameof(HasAnyFiles));
            }
        }

        protected override void RemoveItemCore(Element oldComponent)
        {
            // Removes every row whose item wraps the removed element, before the base removal
            // runs; no match simply leaves the table unchanged.
            _dataSource.RemoveWhere(
                r => ((DistributionFileTableRowContent)r).AssociatedItem.Element == oldComponent);
            base.RemoveItemCore(oldComponent);

            NotifyPropertyChanged(nameof(HasAnyFiles));
        }
    }

    /// <summary>
    /// The shared creation policy means the container hands out one factory instance, while each
    /// CreateViewModel call still builds a new group view model.
    /// </summary>
    [ExportDistributionGroupFactory(DependenciesDistributionGroupViewModel.UniqueId)]
    [System.ComponentModel.Composition.PartCreationPolicyAttribute(System.ComponentModel.Composition.CreationPolicy.Shared)]
    internal class DependenciesDistributionGroupFactory : DistributionGroupFactory
    {
        public override string GroupId => DependenciesDistributionGroupViewModel.UniqueId;
        public override double Weight => DependenciesDistributionGroupViewModel.WeightConstant;

        public override DistributionGroupViewModel CreateViewModel()
        {
            return new DependenciesDistributionGroupViewModel();
        }
    }

    internal class DependenciesDistributionGroupViewModel : DistributionGroupViewModel
    {
        public static readonly ICommandEx RootCommand = new ShellRelayCommand()
        {
            UniqueId = "DependenciesDistributionGroupViewModelRootCommand",
        };

        public const string UniqueId = "DependenciesDistributionGroupViewModel";
        public const double WeightConstant = 0.3;
        private System.Windows.Controls.ListBox _visual;

        public override string GroupId => UniqueId;
        public override double Weight => WeightConstant;
        /// <summary>
        /// This group has no add dialog; adding goes through AddButtonCommand instead.
        /// </summary>
        public override FilteredTreeViewDialogViewModel CreateAddDialogViewModel(DocumentEditSite editSite, DistributionViewModel distribution)
        {
            return null;
        }

        /// <summary>
        /// The Lazy is created and evaluated on every get, so each access calls SetParameter with
        /// the current DistributionViewModel and nothing is cached.
        /// </summary>
        public override ICommandEx AddButtonCommand => new System.Lazy<ICommandEx>(() =>
            DistributionCommands.AddDependenciesCommand.SetParameter(DistributionViewModel)).Value;

        public override string DisplayName => LocalizedStrings.DistributionDocument_DependenciesTitle;
        public override ICommandEx HeaderRootCommand => RootCommand;
        public override string AddButtonLabel => LocalizedStrings.DistributionDocument_AddDependenciesCommand;

        /// <summary>
        /// Defaults to true. When cleared, only the automatic calculation is skipped; the alert
        /// refresh still runs.
        /// </summary>
        internal bool EnableAutoDependencyCalculation { get; set; } = true;

        /// <summary>
        /// Set while RunAutoDependencyCalculationOnAddedMembersAsync runs and cleared in its
        /// finally block, even if the calculation throws.
        /// </summary>
        internal bool IsAutoDependencyCalculationInProgress { get; private set; }

        /// <summary>
        /// Matches a removed element to a dependency item by content name; elements of any other
        /// type never match. The cast assumes every view model in this group is a
        /// DistributionDependencyItemViewModel.
        /// </summary>
        protected override bool ElementMatchesViewModel(Element oldComponent, DistributionItemViewModel viewModel)
        {
            if (!(oldComponent is SourceModel.DistributionDependencyContent content))
            {
                return false;
            }

            return ((DistributionDependencyItemViewModel)viewModel).DistributionDependencyContent.Name.Equals(content.Name);
        }

        protected override void AddCommandsToHeader(ICommandPresentationContext context, DistributionViewModel viewModel)
        {
            base.AddCommandsToHeader(context, viewModel);
            // The weight puts the calculate button after the header's existing commands: the
            // largest weight already in the context plus CommandWeightDelta.
            var commandInstance = DistributionCommands.CalculateDependenciesCommand
                .SetParameter(viewModel)
                .SetLabelTitle(LocalizedStrings.DistributionDocument_CaptureDependenciesCommand)
                .SetWeight(GetMaxCommandWeightInCommandContext(context) + CommandWeightDelta);
            context.Add(commandInstance, DistributionVisualFactories.DistributionGroupHeaderButtonWithoutText);
        }

        public override void Initialize(DistributionViewModel viewModel)
        {
            base.Initialize(viewModel);

            // The handler stays attached until OnCleanup detaches it through the same
            // DistributionViewModel.
            viewModel.DistributionDefinition.TransactionManager.TransactionStateChanged += OnTransactionStateChanged;
        }

        public override void AttachToVisual(PlatformVisual visual)
        {
            base.AttachToVisual(visual);
            _visual = visual.AsType<System.Windows.Controls.ListBox>();
        }

        public override void OnCleanup()
        {
            // Skips unsubscribing when no DistributionViewModel is set.
            if (DistributionViewModel != null)
            {
                DistributionViewModel.DistributionDefinition.TransactionManager.TransactionStateChanged -= OnTransactionStateChanged;
            }

            base.OnCleanup();
        }

        private void OnTransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // Any missing link in this chain, or a project that is closing, ends handling, so
            // neither the alert refresh nor the automatic calculation runs.
            Project project = DistributionViewModel?.DistributionDefinition?.ReferencingEnvoy?.Project;
            if (project == null || project.IsClosing)
            {
                return;
            }

            RefreshDependenciesUpdatedAlert(e);
            RunAutoDependencyCalculationOnAddedMembers(e);
        }

        private void RefreshDependenciesUpdatedAlert(TransactionEventArgs e)
        {
            // Only user transactions affect the alert; other purposes are ignored.
            if (e.TransactionInfo.Purpose != TransactionPurpose.User)
            {
                return;
            }

            switch (e.TransactionInfo.State)
            {
                // Closing, undoing and redoing a user transaction all refresh the alert; other
                // states fall through the switch untouched.
                case TransactionState.Closed:
                case TransactionState.Undone:
                case TransactionState.Redone:
                    // The first update tag, or null when the transaction carries none, is read now
                    // because the scheduled activity runs later.
                    var tag = e.TransactionInfo.GetTag<PackageManagement.Design.PackageDependenciesUpdateTag>().FirstOrDefault();
                    var host = Host;
                    // A missing or disposed host yields no scheduler, and the alert update is
                    // skipped.
                    var scheduledActivityManager = host != null && !host.IsDisposed ? host.GetSharedExportedValue<ScheduledActivityManager>() : null;
                    if (scheduledActivityManager == null)
                    {
                        return;
                    }
                    
                    // Scheduled as a UI activity and not awaited, so the transaction handler
                    // returns before the alert updates.
                    scheduledActivityManager
                        .RunUIActivityAsync("Inform user of DistributionDocument changes.", () =>
                        {
                            UpdateDocumentAlert(DistributionViewModel?.DistributionDefinition?.ReferencingEnvoy, tag);
                        })
                        .IgnoreAwait(nameof(RefreshDependenciesUpdatedAlert));
                    break;
            }
        }

        /// <summary>
        /// Rechecks the host, its disposal and project closing because conditions may have changed
        /// by the time the scheduled activity runs. Only a DistributionDocument already bound to
        /// the envoy is refreshed.
        /// </summary>
        private static void UpdateDocumentAlert(Envoy envoy, PackageManagement.Design.PackageDependenciesUpdateTag tag)
        {
            var project = envoy?.Project;
            var host = project?.Host;
            if (host != null
                && !host.IsDisposed
                && !project.IsClosing
                && host.GetSharedExportedValue<IDocumentManager>().GetAlreadyBoundDocument(envoy) is DistributionDocument document)
            {
                document.RefreshDependenciesUpdatedAlert(tag);
            }
        }

        private void RunAutoDependencyCalculationOnAddedMembers(TransactionEventArgs e)
        {
            // Runs only for a closed, top-level user transaction, so undo, redo and nested
            // transactions never trigger an automatic calculation.
            if (!EnableAutoDependencyCalculation
                || e.TransactionInfo.Purpose != TransactionPurpose.User
                || e.TransactionInfo.ParentTransaction != null
                || e.TransactionInfo.State != TransactionState.Closed)
            {
                return;
            }

            // The set keeps each inserted member once, even when several transactions report the
            // same member.
            var addedMembers = new HashSet<IDistributionMemberContent>();
            foreach (var transaction in e.Transactions)
            {
                // Inserted content that does not implement IDistributionMemberContent becomes null
                // through the as cast and is then rejected by IsDistributionMember.
                var addedMember = transaction.AsComponentInsert<Content, Content>() as IDistributionMemberContent;
                if (IsDistributionMember(addedMember))
                {
                    addedMembers.Add(addedMember);
                }
            }

            if (addedMembers.Any())
            {
                // The assert flags an overlapping run, after which the calculation is started
                // without being awaited.
                Log.Assert(644152430u, !IsAutoDependencyCalculationInProgress, "Auto-dependency calculation should not already be in progress!");
                RunAutoDependencyCalculationOnAddedMembersAsync(addedMembers).IgnoreAwait(nameof(RunAutoDependencyCalculationOnAddedMembers));
            }
        }

        private async System.Threading.Tasks.Task RunAutoDependencyCalculationOnAddedMembersAsync(IEnumerable<IDistributionMemberContent> addedMembers)
        {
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

        /// <summary>
        /// Accepts a member only when its owner is the distribution definition itself or another
        /// distribution member, so nested members also count; null input is rejected.
        /// </summary>
        private bool IsDistributionMember(IDistributionMemberContent addedMember)
        {
            if (addedMember == null)
            {
                return false;
            }

            var addedMemberOwner = (addedMember as Content)?.Owner;
            return addedMemberOwner is DistributionDefinition || addedMemberOwner is IDistributionMemberContent;
        }
    }
}
