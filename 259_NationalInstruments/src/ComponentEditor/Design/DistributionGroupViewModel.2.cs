using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.ComponentEditor.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// ViewModel to support the layout of items of a particular distribution member type in the Distribution Editor.
    /// </summary>
    public abstract class DistributionGroupViewModel : IModelObserver, INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new DistributionGroupViewModel.
        /// </summary>
        protected DistributionGroupViewModel()
        {
        }

        #region Properties

        /// <summary>
        /// The Id for the Distribution member type that this GroupViewModel represents.
        /// This must match IDistributionMemberItemGroupBinding.MemberContentTypeId.
        /// </summary>
        public abstract string GroupId { get; }

        /// <summary>
        /// The weight/ordering to use for sorting the groups in the File type
        /// </summary>
        public abstract Double Weight { get; }

        /// <summary>
        /// The label to be shown in the Distribution Editor for the group.
        /// </summary>
        public abstract String DisplayName { get; }

        /// <summary>
        /// Gets the ViewModel to be used to create a DistributionAddDialogModel
        /// with the appropriate logic for this distribution member type.
        /// </summary>
        public abstract DistributionAddDialogViewModel CreateAddDialogViewModel();

        /// <summary>
        /// Command used as the root of the group header content.
        /// Returns null by default; subclasses may override.
        /// </summary>
        public virtual ICommandEx HeaderRootCommand
        {
            get { return null; }
        }

        /// <summary>
        /// Label used for AddCommand. Subclasses may override for custom wording.
        /// </summary>
        public virtual string AddButtonLabel
        {
            get { return LocalizedStrings.DistributionDocument_AddOtherFilesCommand; }
        }

        /// <summary>
        /// The path to use for the group icon
        /// </summary>
        public virtual string IconPath => "Resources/FilesPane_16x16.png";

        /// <summary>
        /// Collection of ViewModels for the items in the group. There will be one per Distribution member of this type in the File.
        /// </summary>
        public ObservableCollection<DistributionItemViewModel> Items
        {
            get { return _items; }
        }

        #endregion

        #region DistributionItemViewModel Helpers

        internal void AddItem(DistributionItemViewModel viewModel)
        {
            // The item is added to the collection before the group starts observing its element,
            // so an error change raised during observation already finds the item counted.
            AddItemCore(viewModel);
            // The group observes each element so that a HasError change reaches
            // ModelPropertyChanged and refreshes the header; RemoveItem detaches the same
            // observer.
            viewModel.Element.AddObserver(this);
            // HasErrors and ErrorsText are computed on read, so they must be re-announced whenever
            // the item set changes.
            RefreshHeaderErrors();
        }

        /// <summary>
        /// Core added logic responsible for adding the item to the model data
        /// Called when AddItem is called.
        /// </summary>
        protected virtual void AddItemCore(DistributionItemViewModel viewModel)
        {
            Items.Add(viewModel);
        }

        internal void RemoveItem(Element oldComponent)
        {
            // Every item that matches the element is removed, so a duplicate match does not leave
            // a stale entry; no match removes nothing.
            Items.RemoveWhere(x => ElementMatchesViewModel(oldComponent, x));
            // Detaching the observer keeps a removed element from pushing error changes into a
            // group that no longer lists it.
            oldComponent.RemoveObserver(this);
            RefreshHeaderErrors();
        }

        /// <summary>
        /// Returns true if the given Element is already associated with an existing DistributionItemViewModel.
        /// Default implementation checks whether the element is a DistributionMemberDependencySource
        /// whose target equals the target of the view model's associated model.
        /// </summary>
        protected virtual bool ElementMatchesViewModel(Element oldComponent, DistributionItemViewModel viewModel)
        {
            // Any element that is not a DistributionMemberDependencySource never matches. The
            // default cast assumes every item in the group is a DistributionMemberItemViewModel.
            var element = oldComponent as DistributionMemberDependencySource;
            return element != null && ((DistributionMemberItemViewModel)viewModel).AssociatedModel.Target.Equals(element.Target);
        }

        #endregion

        #region DistributionGroupViewModel Methods

        /// <summary>
        /// Initializes the DistributionGroupViewModel with access to the independent documents of the distribution.
        /// </summary>
        public virtual void Initialize(DistributionViewModel viewModel)
        {
            // The stored view model is what RemoveErrorsCommand attaches as a service and what
            // HandleAdd reads the definition from; both depend on Initialize having run.
            _distributionViewModel = viewModel;
        }

        /// <summary>
        /// Called whenever a new visual for Header is attached, such as following a reset of the document
        /// </summary>
        public virtual void AttachToVisual(PlatformVisual visual)
        {
        }

        /// <summary>
        /// Called when the document is cleaned up.
        /// Any worker threads should be shut down at this time.
        /// </summary>
        public virtual void OnCleanup()
        {
            // After cleanup HandleAdd would dereference null, so commands built from this group
            // should not run past this point.
            _distributionViewModel = null;
            foreach (var item in Items)
            {
                item.Element.RemoveObserver(this);
            }
        }

        #endregion

        #region Error Collapsing

        /// <summary>
        /// Subclasses will return true here if they wish errors to be collapsed within the Group's Header.
        /// This is the normal behavior for most of the File pane, applied to a top-level member.
        /// The default implementation returns false to allow distributions to override the error display with the individual errors.
        /// </summary>
        protected virtual bool ShowErrorsInHeader
        {
            get { return false; }
        }

        /// <summary>
        /// True if any member of this group has an error.
        /// Always false if ShowErrorInHeader is false
        /// </summary>
        public bool HasErrors
        {
            // When errors are not collapsed into the header, this stays false even if items have
            // errors.
            get { return ShowErrorsInHeader && Items.Any(x => x.HasError); }
        }

        /// <summary>
        /// String to be shown as Header suffix showing how many errors exist.
        /// Example: " 2 errors"
        /// </summary>
        public string ErrorsText
        {
            // The count is always taken, even when ShowErrorsInHeader is false; only HasErrors is
            // gated.
            get { return GetErrorsTextWithCount(ErrorCount); }
        }

        /// <summary>
        /// String to be shown as Header suffix showing how many errors exist.
        /// Example: " 2 errors"
        /// </summary>
        protected virtual string GetErrorsTextWithCount(int errorCount)
        {
            // The localized format receives the count as argument 0. For example, a count of 2
            // yields text such as " 2 errors".
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionGroupErrorsLabel, errorCount);
        }

        private int ErrorCount
        {
            get { return Items.Count(x => x.HasError); }
        }

        /// <summary>
        /// Respond to errors being added or removed.
        /// </summary>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only HasError changes affect the header; every other property change is ignored.
            if (propertyName == nameof(DistributionItemViewModel.HasError))
            {
                RefreshHeaderErrors();
            }
        }

        private void RefreshHeaderErrors()
        {
            NotifyPropertyChanged(nameof(HasErrors));
            NotifyPropertyChanged(nameof(ErrorsText));
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called from the public properties
        /// </summary>
        protected void NotifyPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public void ComponentAdded(Element owner, Element newComponent, Int32 insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        public bool ModelDetached(Element modelElement)
        {
            return false;
        }
        #endregion

        #region Remove Errors Command

        /// <summary>
        ///     Gets the remove errors.
        /// </summary>
        public ICommandEx RemoveErrorsCommand
        {
            get
            {
                // A new command is built on every get, so each binding receives its own instance
                // with the current view model attached.
                DistributionShellRelayCommand removeErrorsCommand = new DistributionShellRelayCommand(HandleRemoveErrors)
                {
                    UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + this.GroupId + ":RemoveErrors",
                    LabelTitle = RemoveErrorsLabel
                };
                var parameter = new BaseCommandParameter();
                // The view model travels as a service on the parameter, which HandleRemoveErrors
                // reads back through QueryService.
                parameter.AttachService(_distributionViewModel);
                return removeErrorsCommand.SetParameter(parameter);
            }
        }

        private void HandleRemoveErrors(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var distributionViewModel = parameter.QueryService<DistributionViewModel>().FirstOrDefault();
            // Without a distribution view model on the parameter, nothing is deleted.
            if (distributionViewModel != null)
            {
                // All deletions share one transaction, so they commit and undo together.
                using (var transaction = distributionViewModel.TransactionManager.BeginTransaction("Remove distribution errors."))
                {
                    // ToList takes a snapshot first, because deleting elements can remove items
                    // from Items while the loop runs.
                    foreach (var x in Items.Where(x => x.HasError).ToList())
                    {
                        x.Element.Delete();
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Label displayed as tooltip for the RemoveErrors command when the Header is expanded
        /// </summary>
        protected virtual string RemoveErrorsLabel => LocalizedStrings.DistributionGroupHeader_RemoveErrorsLabel;

        #endregion
        
        #region Group Header

        /// <summary>
        /// Populates ticket header content with commands specific to a file and for applying a distribution to the file.
        /// </summary>
        internal void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            var distDocument = document as DistributionDocument;
            if (distDocument != null)
            {
                // The disposable scope closes the header group after the subclass commands have
                // been added.
                using (context.AddGroupHeaderContent(this.HeaderRootCommand))
                {
                    var dvm = distDocument.DistributionEditorViewModel;
                    AddCommandsToHeader(context, dvm);
                }
            }
        }

        /// <summary>
        /// Enables small commands to be added to the group header command.
        /// Called from CreateCommandContentForDocument
        /// </summary>
        protected virtual void AddCommandsToHeader(ICommandPresentationContext context, DistributionEditorViewModel editorViewModel)
        {
        }
        #endregion

        /// <summary>
        /// Gets the add button command
        /// </summary>
        public virtual ICommandEx AddButtonCommand
        {
            get
            {
                // Like RemoveErrorsCommand, this builds a new command on every get, and each build
                // also calls CreateAddDialogViewModel and loads the icon.
                return new DistributionShellRelayCommand(this.HandleAdd)
                {
                    UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + this.GroupId + ":AddCommand",
                    LabelTitle = this.GetAddButtonLabelTitle(),
                    Weight = this.Weight,
                    SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DistributionDocument), this.IconPath)
                };
            }
        }

        private string GetAddButtonLabelTitle()
        {
            var addDialogVm = CreateAddDialogViewModel();
            if (addDialogVm == null)
            {
                // A group with no add dialog gets an empty label instead of a formatted one.
                return string.Empty;
            }
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_CommandNameWithEllipsis, addDialogVm.AddDialogTitle);
        }

        private void HandleAdd(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var addDialogVm = CreateAddDialogViewModel();
            if (addDialogVm != null)
            {
                // The dialog task is fire-and-forget; this needs Initialize to have set
                // _distributionViewModel.
                AsyncHelpers.IgnoreAwait(addDialogVm.ShowDialogAndAddSelectedItemsAsync(site, _distributionViewModel.DistributionDefinition));
            }
        }

        private DistributionViewModel _distributionViewModel;

        private ObservableCollection<DistributionItemViewModel> _items = new ObservableCollection<DistributionItemViewModel>();
    }
}
