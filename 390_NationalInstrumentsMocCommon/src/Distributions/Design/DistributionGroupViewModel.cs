/*
 * A base view model for one group of items in a distribution document's editor list. It holds the
 * group's item view models, observes their model elements, and publishes header, add,
 * remove-errors and anchor-link commands. Items enter and leave through AddItem and RemoveItem,
 * which also attach or detach this object as an observer and invalidate the edit site's command
 * content so the headers reflect the new state. FindViewModelAsync maps an element to its item
 * view model and polls the list view for that item's container before selecting, scrolling or
 * flashing it. Initialize must set ParentViewModel before the host, edit control or commands can
 * resolve anything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    public abstract class DistributionGroupViewModel : ViewModelBase, IModelObserver, IDistributionDocumentPermissionsCommandParameter
    {
        /// <summary>
        /// One static command shared by every group; CreateCommandContentForDocument sets the group
        /// itself as its parameter, which ScrollToAnchorPoint casts back.
        /// </summary>
        internal static readonly ShellRelayCommand ScrollToAnchorPointCommand = new ShellRelayCommand(ScrollToAnchorPoint);
        private readonly ObservableCollection<DistributionItemViewModel> _items = new ObservableCollection<DistributionItemViewModel>();
        /// <summary>
        /// Added to the largest weight already in the context so the add button sorts after the
        /// existing header commands, e.g. a maximum weight of 3.0 gives 3.00001.
        /// </summary>
        protected const double CommandWeightDelta = 0.00001;

        /// <summary>
        /// Created on first read of RemoveErrorsCommand and reused after that.
        /// </summary>
        private ICommandEx _removeErrorsCommand;
        /// <summary>
        /// Null until AttachToVisual runs; while it is null, GetListViewItem finds nothing and
        /// FindViewModelAsync only returns the item.
        /// </summary>
        private DistributionGroupListView _baseVisual;

        public abstract string GroupId { get; }

        public abstract double Weight { get; }

        public abstract string DisplayName { get; }

        public ICompositionHost Host => DistributionViewModel?.Host;

        public abstract FilteredTreeViewDialogViewModel CreateAddDialogViewModel(DocumentEditSite editSite, DistributionViewModel distribution);

        public virtual ICommandEx HeaderRootCommand => null;

        public virtual string AddButtonLabel => string.Empty;

        /// <summary>
        /// A new Lazy is built on every get, so each read calls CreateDefaultAddNewItemCommand and
        /// returns a new command.
        /// </summary>
        public virtual ICommandEx AddButtonCommand => new Lazy<ICommandEx>(CreateDefaultAddNewItemCommand).Value;

        protected virtual bool ShouldShowAddNewItemCommand => true;

        protected virtual bool ShouldAddRemoveErrorsCommandToHeader => false;

        protected virtual bool ShouldShowRemoveErrorsCommand => false;

        public virtual string IconPath => "Resources/FilesPane_16x16.png";

        /// <summary>
        /// Null before Initialize, after OnCleanup, or when the parent is of another type.
        /// </summary>
        public DistributionViewModel DistributionViewModel => ParentViewModel as DistributionViewModel;

        public ObservableCollection<DistributionItemViewModel> Items => _items;

        /// <summary>
        /// The element is observed after it is added so its HasError changes reach
        /// ModelPropertyChanged; the refresh then lets header visibility pick up the new item.
        /// </summary>
        internal void AddItem(DistributionItemViewModel viewModel)
        {
            AddItemCore(viewModel);
            viewModel.Element.AddObserver(this);
            RefreshHeaderCommands();
        }

        protected virtual void AddItemCore(DistributionItemViewModel viewModel)
        {
            Items.Add(viewModel);
        }

        /// <summary>
        /// Mirrors AddItem: remove from the list, stop observing, then refresh the header commands.
        /// </summary>
        internal void RemoveItem(Element oldComponent)
        {
            RemoveItemCore(oldComponent);
            oldComponent.RemoveObserver(this);
            RefreshHeaderCommands();
        }

        protected virtual void RemoveItemCore(Element oldComponent)
        {
            // Materialized first so the removals below do not change the sequence being filtered.
            var itemsToRemove = Items.Where(item => ElementMatchesViewModel(oldComponent, item)).ToList();
            var itemsAreSelected = itemsToRemove.Any(item => item.IsSelected);
            if (itemsToRemove.Any())
            {
                // The index of the last match is read before removal and clamped afterwards. With
                // A, B, C and selected C (index 2) removed, the count becomes 2 and Min(2, 1)
                // selects B. With B (index 1) removed, index 1 now selects C, which moved into its
                // place.
                var indexOfLastItem = Items.IndexOf(itemsToRemove.Last());
                foreach (var item in itemsToRemove)
                {
                    Items.Remove(item);
                }

                if (itemsAreSelected && Items.Any())
                {
                    // After removing the last item, set selection to the new last item.
                    indexOfLastItem = Math.Min(indexOfLastItem, Items.Count - 1);
                    // Started without awaiting; selection happens later, once the list view has a
                    // container for the item.
                    FindViewModelAsync(Items.ElementAt(indexOfLastItem).Element, new FindViewModelOptions(true, true, false)).IgnoreAwait();
                }
            }
        }

        /// <summary>
        /// The default match only accepts DistributionMemberDependencySource elements, and compares
        /// their Target with the item model's Target; the cast assumes each item is a
        /// DistributionMemberItemViewModel, so groups holding other item types override this.
        /// </summary>
        protected virtual bool ElementMatchesViewModel(Element oldComponent, DistributionItemViewModel viewModel)
        {
            if (!(oldComponent is DistributionMemberDependencySource dependencySource))
            {
                return false;
            }

            return ((DistributionMemberItemViewModel)viewModel).AssociatedModel.Target.Equals(dependencySource.Target);
        }

        public virtual void Initialize(DistributionViewModel viewModel)
        {
            ParentViewModel = viewModel;
        }

        public virtual void AttachToVisual(PlatformVisual visual)
        {
            BindToView(visual);
            _baseVisual = visual.AsType<DistributionGroupListView>();
        }

        /// <summary>
        /// Stops observing each item's element but leaves Items populated.
        /// </summary>
        public virtual void OnCleanup()
        {
            ParentViewModel = null;
            foreach (var item in Items)
            {
                item.Element.RemoveObserver(this);
            }
        }

        /// <summary>
        /// Returns null only when no item view model exists; if the list container never appears in
        /// time, the item is still returned without selection or highlight.
        /// </summary>
        public async virtual Task<IViewModel> FindViewModelAsync(Element modelElement, FindViewModelOptions options)
        {
            DistributionItemViewModel item = GetItemViewModelForModel(modelElement);
            if (item == null)
            {
                return null;
            }

            // Polls every 50 ms with a 500 ms budget: ten checks at most, with no check after the
            // final delay.
            const int twoFrames = 50;
            int millisecondsToWait = twoFrames * 10;
            System.Windows.Controls.ListViewItem listViewItem = null;
            while (millisecondsToWait > 0)
            {
                listViewItem = GetListViewItem(item);
                if (listViewItem != null)
                {
                    break;
                }
                else
                {
                    await Task.Delay(twoFrames);
                    millisecondsToWait -= twoFrames;
                }
            }

            if (listViewItem != null)
            {
                if (options.SelectItem)
                {
                    // Tricky, rely on the binding to the Selected property to select the item
                    listViewItem.IsSelected = true;

                    // Scrolling happens only when the attached visual is a ListBox.
                    var stackView = this._baseVisual as System.Windows.Controls.ListBox;
                    stackView?.ScrollIntoView(item);
                }

                if (options.Highlight)
                {
                    listViewItem.FlashPlacedFrameworkElement();
                }
            }

            return item;
        }

        private DistributionItemViewModel GetItemViewModelForModel(Element modelElement)
        {
            // May create the view model on demand; null when there is no parent or edit control,
            // or the result is not a DistributionItemViewModel.
            return (DistributionViewModel?.EditControl?.FindOrCreateViewModelForModel(DistributionViewModel, modelElement)) as DistributionItemViewModel;
        }

        private System.Windows.Controls.ListViewItem GetListViewItem(DistributionItemViewModel item)
        {
            if (_baseVisual == null)
            {
                return null;
            }

            // Finds the container in the visual tree whose Content is this exact item instance.
            return (System.Windows.Controls.ListViewItem)VisualTreeWalker.FindVisualChild<System.Windows.Controls.ListViewItem>(_baseVisual, (i => i.Content == item));
        }

        /// <summary>
        /// Recomputed from Items on every read; nothing is cached.
        /// </summary>
        public bool HasErrors
        {
            get { return Items.Any(x => x.HasError); }
        }

        public int ErrorCount
        {
            get { return Items.Count(x => x.HasError); }
        }

        /// <summary>
        /// Only HasError changes matter here, because they decide whether the remove-errors command
        /// is visible.
        /// </summary>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName == "HasError")
            {
                RefreshHeaderCommands();
            }
        }

        private void RefreshHeaderCommands()
        {
            // Does nothing when no edit control or edit site can be found.
            var site = EditControl?.EditSite;
            site?.RefreshCommandContent(RefreshCommandOption.Invalidate);
        }

        /// <summary>
        /// The observer callbacks below are no-ops here; membership changes arrive through AddItem
        /// and RemoveItem instead.
        /// </summary>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// Returns false by default.
        /// </summary>
        public virtual bool ModelDetached(Element modelElement)
        {
            return false;
        }

        internal DistributionDocumentEditControl EditControl => GetEditControl();

        private DistributionDocumentEditControl GetEditControl()
        {
            // Takes the first DistributionEditorViewModel from the inherited services; null if
            // none is registered.
            var editor = this.QueryInheritedService<DistributionEditorViewModel>().FirstOrDefault();
            return editor?.EditControl as DistributionDocumentEditControl;
        }

        private DistributionDocument Document
        {
            get
            {
                var host = Host;
                // The document manager is not queried once the host is disposed, so the property
                // yields null then.
                var documentManager = host != null && !host.IsDisposed ? host.GetSharedExportedValue<IDocumentManager>() : null;
                var envoy = this.DistributionViewModel?.DistributionDefinition.ReferencingEnvoy;
                return documentManager?.GetAlreadyBoundDocument(envoy) as DistributionDocument;
            }
        }

        public ICommandEx RemoveErrorsCommand
        {
            get
            {
                if (_removeErrorsCommand == null)
                {
                    // The unique id embeds GroupId, so each group gets its own remove-errors
                    // command id.
                    var legacyCommand = new DistributionShellRelayCommand(HandleRemoveErrors, CanRemoveErrors)
                    {
                        UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + GroupId + ":RemoveErrors",
                        LabelTitle = RemoveErrorsLabel
                    };
                    var commandParameter = new BaseCommandParameter();
                    // Attaching the group as a service lets the static handlers recover it through
                    // QueryService.
                    commandParameter.AttachService(this);
                    _removeErrorsCommand = legacyCommand.SetParameter(commandParameter);
                }

                return _removeErrorsCommand;
            }
        }

        /// <summary>
        /// Always enabled when a group is found; presence is controlled by visibility, which needs
        /// the subclass opt-in and at least one item with an error.
        /// </summary>
        private static bool CanRemoveErrors(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var groupViewModel = parameter.QueryService<DistributionGroupViewModel>().FirstOrDefault();
            if (groupViewModel == null)
            {
                return false;
            }

            parameter.LabelTitle = groupViewModel.RemoveErrorsLabel;
            parameter.Visible = groupViewModel.ShouldShowRemoveErrorsCommand && groupViewModel.HasErrors;
            return true;
        }

        private static void HandleRemoveErrors(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var groupViewModel = parameter.QueryService<DistributionGroupViewModel>().FirstOrDefault();
            if (groupViewModel == null)
            {
                return;
            }

            // All error deletions run in one system transaction and are committed together.
            using (var transaction = groupViewModel.DistributionViewModel.TransactionManager.BeginTransaction(
                   "Remove distribution errors.", TransactionPurpose.System))
            {
                // The filtered items are copied first, so the loop does not enumerate Items while
                // elements are deleted.
                foreach (var errorItemViewModel in groupViewModel.Items.Where(x => x.HasError).ToList())
                {
                    errorItemViewModel.Element.Delete();
                }

                transaction.Commit();
            }
        }

        protected virtual string RemoveErrorsLabel => LocalizedStrings.DistributionGroupHeader_RemoveErrorsLabel;

        /// <summary>
        /// Documents that are not DistributionDocument produce nothing. Header content is added
        /// only when a header root command exists; the anchor link is always added; the subclass
        /// hook runs last.
        /// </summary>
        internal void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            var distributionDocument = document as DistributionDocument;
            if (distributionDocument == null)
            {
                return;
            }

            if (HeaderRootCommand != null)
            {
                using (context.AddGroupHeaderContent(HeaderRootCommand))
                {
                    // Despite its name, this is the DistributionViewModel that the header helpers
                    // receive.
                    var groupViewModel = distributionDocument.GetDistributionViewModel(context.GetEditSite());
                    AddCommandsToHeader(context, groupViewModel);
                    AppendAddCommandToHeader(context, groupViewModel);
                }
            }

            using (context.AddAnchorLinkPanelContent())
            {
                // Label and weight come from DisplayName and Weight, so anchor links follow the
                // same order as the groups.
                context.Add(ScrollToAnchorPointCommand.SetUniqueId(DistributionCommands.DistributionCommandsUniqueIdPrefix + GroupId + ":AnchorLink")
                                                      .SetLabelTitle(this.DisplayName)
                                                      .SetWeight(Weight)
                                                      .SetParameter(this),
                            new ShellToolBarButtonVisualFactory { ShowContentLabel = true });
            }

            CreateCommandContentForDistributionDocument(context, distributionDocument);
        }

        protected virtual void AddCommandsToHeader(ICommandPresentationContext context, DistributionViewModel viewModel)
        {
            if (ShouldAddRemoveErrorsCommandToHeader)
            {
                ICommandEx cmd = RemoveErrorsCommand;
                context.Add(cmd, DistributionVisualFactories.DistributionGroupHeaderButtonWithText);
            }
        }

        protected virtual void CreateCommandContentForDistributionDocument(ICommandPresentationContext context, DistributionDocument document)
        {
        }

        /// <summary>
        /// For example, a GroupId of X gives the prefix followed by "X:AddCommand".
        /// </summary>
        protected internal string AddCommandUniqueId => DistributionCommands.DistributionCommandsUniqueIdPrefix + GroupId + ":AddCommand";

        /// <summary>
        /// As with AddButtonCommand, each read builds a new Lazy and loads the image again.
        /// </summary>
        protected PlatformImage AddButtonImage => new Lazy<PlatformImage>(() => ResourceHelpers.LoadImage(ResourceHelpers.MakeResourceUri(typeof(DistributionDocument), "Resources/Add_16x16.png"))).Value;

        private ICommandEx CreateDefaultAddNewItemCommand()
        {
            var command = new DistributionShellRelayCommand(HandleAddNewItem, CanAddNewItem)
            {
                UniqueId = AddCommandUniqueId,
                LabelTitle = this.AddButtonLabel,
                Weight = Weight,
                SmallImageSource = ResourceHelpers.LoadImage(typeof(DistributionDocument), IconPath),
            };

            // The parameter is the DistributionViewModel captured at creation, which is null if
            // this runs before Initialize.
            return command.SetParameter(this.DistributionViewModel);
        }

        /// <summary>
        /// Falls back to an empty sequence when there is no parent.
        /// </summary>
        IEnumerable<IEnvoyPermissions> IDistributionDocumentPermissionsCommandParameter.DocumentPermissions => DistributionViewModel?.DocumentPermissions ?? Enumerable.Empty<IEnvoyPermissions>();

        /// <summary>
        /// Returns 0.0 when the context has no commands, so the add button then gets weight
        /// 0.00001.
        /// </summary>
        protected double GetMaxCommandWeightInCommandContext(ICommandPresentationContext context)
        {
            double maxWeight = 0.0;
            if (context.CurrentCommands?.Any() == true)
            {
                maxWeight = context.CurrentCommands.Max(c => c.Weight);
            }

            return maxWeight;
        }

        protected virtual void AppendAddCommandToHeader(ICommandPresentationContext context, DistributionViewModel viewModel)
        {
            ICommandEx command = AddButtonCommand;
            if(command != null)
            {
                // The weight is computed at this point, so only commands added to the context
                // earlier push the add button after them.
                var shellCommand = new ShellCommandInstance(command).SetUniqueId(AddCommandUniqueId)
                                                                    .SetLabelTitle(this.AddButtonLabel)
                                                                    .SetWeight(GetMaxCommandWeightInCommandContext(context) + CommandWeightDelta);
                shellCommand.SmallImageSource = AddButtonImage;
                context.Add(shellCommand, DistributionVisualFactories.DistributionGroupHeaderLastButtonWithoutText);
            }
        }

        private bool CanAddNewItem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Always enabled; a subclass hides it through ShouldShowAddNewItemCommand.
            parameter.Visible = ShouldShowAddNewItemCommand;
            return true;
        }

        private void HandleAddNewItem(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A null dialog means the subclass offers nothing to add; otherwise the dialog runs
            // without being awaited.
            var addDialog = CreateAddDialogViewModel(site, this.DistributionViewModel);
            if (addDialog == null)
            {
                return;
            }

            addDialog.ShowDialogAndUpdateItemsInModelAsync().IgnoreAwait();
        }

        private static void ScrollToAnchorPoint(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The cast relies on the parameter set in CreateCommandContentForDocument being the
            // group itself.
            DistributionGroupViewModel viewModel = (DistributionGroupViewModel)parameter.Parameter;
            viewModel.DistributionViewModel.DocumentEditor.ViewModel.AnchorLinkPanelViewModel.ScrollToGroup(viewModel);
        }
    }
}
