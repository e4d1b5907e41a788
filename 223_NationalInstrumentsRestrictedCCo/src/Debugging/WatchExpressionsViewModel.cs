/*
 * Keeps an observable list of watch-expression rows in step with the CExpression children of the
 * active project's expression manager, in both directions. Commits in the bound data grid create
 * or delete model expressions, while model notifications (ComponentAdded, ComponentRemoved,
 * ModelDetached) add or remove rows. The two flags _addingNewItemFromControl and
 * _removingItemFromControl mark changes that started in the grid, so the model notification that
 * follows does not change the rows again. Initialize must run before anything else, because the
 * Project setter clears Expressions. After that, the Project setter follows the document manager's
 * active project and the edit site's active editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted.CCode.Text.Parsing;
using NationalInstruments.MocCommon.Design;


namespace NationalInstruments.Restricted.CCode.Debugging
{
    /// <summary>
    /// Exported through composition under the watch-expressions view model contract.
    /// </summary>
    [Export(typeof(NationalInstruments.MocCommon.Design.IWatchExpressionsViewModel))]
    internal class WatchExpressionsViewModel : ElementViewModel, IWatchExpressionsViewModel
    {
        private NationalInstruments.SourceModel.Envoys.Project _project;
        /// <summary>
        /// The active project's user settings element; this object is registered as an observer on
        /// its notification manager and unregistered whenever the project changes.
        /// </summary>
        private Element _settingsManager;
        /// <summary>
        /// Assigned from the project in HandleCExpressionManagerAdded; null until a non-default
        /// project is set, or if that project has no manager.
        /// </summary>
        private CExpressionManager _expressionManager;
        private WatchExpressionViewModelFactory _viewModelFactory;
        /// <summary>
        /// True only while a grid commit is creating a model expression for an existing row, so
        /// ComponentAdded does not add a second row for it.
        /// </summary>
        private bool _addingNewItemFromControl;
        /// <summary>
        /// True only while a row removal that began in the grid is in progress, so ComponentRemoved
        /// does not search for that row again.
        /// </summary>
        private bool _removingItemFromControl;
        private DocumentEditSite _editSite;

        public WatchExpressionsViewModel()
            : base()
        {
        }

        public void Initialize(NationalInstruments.Composition.ICompositionHost host, DocumentEditSite editSite)
        {
            this.DocumentManager = host.GetSharedExportedValue<IDocumentManager>();
            // The factory builds the CExpressionViewModel for each model expression and needs the
            // host to find its providers.
            this._viewModelFactory = new WatchExpressionViewModelFactory() { Host = host };
            this._editSite = editSite;

            if (this._editSite != null)
            {
                this._editSite.ActiveEditorChanged += this.OnActiveEditorChanged;
            }

            this.Expressions = new ObservableCollection<CExpressionViewModel>();
            // Removing a row from this collection deletes its model expression through
            // OnExpressionsCollectionChanged.
            this.Expressions.CollectionChanged += this.OnExpressionsCollectionChanged;

            // Assigned last, so the manager's existing expressions fill the collection that was
            // just created and hooked up.
            this.Project = this.DocumentManager.ActiveProject;

            this.Initialized = true;
        }

        public Boolean Initialized
        {
            get;
            private set;
        }

        private NationalInstruments.Controls.Shell.DataGrid DataGrid
        {
            get;
            set;
        }

        /// <summary>
        /// Write-only: sets read-only on the grid's second column, and does nothing if no grid is
        /// bound yet or it has fewer than two columns.
        /// </summary>
        public Boolean ValuesAreReadOnly
        {
            set
            {
                if (this.DataGrid != null && this.DataGrid.Columns.Count >= 2)
                {
                    this.DataGrid.Columns.ElementAt(1).IsReadOnly = value;
                }
            }
        }

        public CExpressionManager CExpressionManager
        {
            get
            {
                return this._expressionManager;
            }
        }

        public IDocumentManager DocumentManager
        {
            get;
            private set;
        }

        public ObservableCollection<CExpressionViewModel> Expressions
        {
            get;
            private set;
        }

        public NationalInstruments.SourceModel.Envoys.Project Project
        {
            get
            {
                return this._project;
            }
            set
            {
                // An unchanged project keeps its subscriptions and rows, so handlers are not
                // attached twice.
                if (this._project == value)
                {
                    // Unchanged!
                    return;
                }

                // Clears all rows and detaches the old manager before any state for the new
                // project is set up.
                this.HandleCExpressionManagerRemoved();

                if (this.DocumentManager != null)
                {
                    // Unsubscribed here so the subscription added below never stacks up across
                    // project changes.
                    this.DocumentManager.PropertyChanged -= this.HandleDocumentManagerPropertyChanged;
                }

                if (this._settingsManager != null)
                {
                    this._settingsManager.TransactionManager.NotificationManager.RemoveObserver(this._settingsManager, this);
                    this._settingsManager = null;
                }

                this._project = value;
                // Null or default projects get no expression manager and no settings observer, so
                // the row list stays empty.
                if (this._project != null && !this._project.IsDefault)
                {
                    this.DocumentManager = ((Element)this._project).Host.GetSharedExportedValue<IDocumentManager>();
                    this.HandleCExpressionManagerAdded();
                    this._settingsManager = this._project.GetUserSettingsManager().Element;
                    this._settingsManager.TransactionManager.NotificationManager.AddObserver(this._settingsManager, this);
                }

                // Also subscribes for a default project, so a later active-project change is still
                // followed; a null project, as set by Cleanup, is not resubscribed.
                if (this._project != null && this.DocumentManager != null)
                {
                    this.DocumentManager.PropertyChanged += this.HandleDocumentManagerPropertyChanged;
                }
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1030:UseEventsWhereAppropriate", Justification = "This is a type-cast not an event.")]
        public IWatchExpressionsControl View
        {
            get
            {
                // Casts the generic bound view to the watch-expressions control interface;
                // BindToView relies on it exposing a DataGrid.
                return base.View.AsType<IWatchExpressionsControl>();
            }
        }

        public override void BindToView(NationalInstruments.Core.PlatformVisual view)
        {
            // Grid handlers are attached here; a view without an IWatchExpressionsControl cannot
            // supply the DataGrid.
            base.BindToView(view);
            view.DataContext = this;
            this.DataGrid = this.View.DataGrid;
            this.DataGrid.PreparingCellForEdit += this.OnPreparingCellForEdit;
            this.DataGrid.CellEditEnding += this.OnCellEditEnding;
            this.DataGrid.RowEditEnding += this.OnRowEditEnding;
            this.DataGrid.MouseLeftButtonUp += this.OnMouseLeftButtonUp;
        }

        /// <summary>Handles the left mouse press on a cell enapling editing after the next mouse left button up </summary>
        private void OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A single click puts the cell straight into edit mode instead of waiting for a second
            // click.
            if (e.ClickCount == 1)
            {
                var dataGrid = sender as NationalInstruments.Controls.Shell.DataGrid;
                if (dataGrid != null)
                {
                    dataGrid.BeginEdit();
                }
            }
        }

        /// <summary>
        /// Performs additional cleanup when being un-bound from the view.
        /// </summary>
        public void Cleanup()
        {
            // Setting the project to null clears the rows, detaches the manager and drops the
            // document manager and settings subscriptions.
            this.Project = null;

            if (this._editSite != null)
            {
                this._editSite.ActiveEditorChanged -= this.OnActiveEditorChanged;
            }
        }

        private void OnPreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            var contentPresenter = e.Column.GetCellContent(e.Row) as ContentPresenter;

            if (contentPresenter == null)
            {
                return;
            }

            // Looks up the named editing TextBox inside the cell's content template; cells without
            // it are left unchanged.
            var editableTextBox = contentPresenter.ContentTemplate.FindName("EditableTextBox", contentPresenter) as TextBox;

            if (editableTextBox != null)
            {
                // set focus and selects all text
                editableTextBox.Focus();
                // SelectAll is queued on the dispatcher so it runs after the current focus and
                // template work has finished.
                editableTextBox.Dispatcher.BeginInvoke(new Action(editableTextBox.SelectAll));
            }
        }

        private void OnRowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            // Only committed row edits are handled; cancelled edits leave the collection alone.
            if (e.EditAction == DataGridEditAction.Commit)
            {
                var viewModel = e.Row.Item as CExpressionViewModel;

                Log.Assert(2250159696u, viewModel != null, "viewModel != null");

                // A committed row with no model expression, such as a new row left blank, is
                // removed later at background priority so the grid is not changed inside its own
                // edit-ending event.
                if (viewModel != null && viewModel.CExpression == null)
                {
                    this.DataGrid.Dispatcher.BeginInvoke(new System.Windows.Threading.DispatcherOperationCallback(this.RemoveItemFromCollection), System.Windows.Threading.DispatcherPriority.Background, viewModel);
                }
            }
        }

        private void OnCellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // DisplayIndex 0 is the name column; value-column edits and cancelled edits are
            // ignored.
            if (e.EditAction != DataGridEditAction.Commit || e.Column.DisplayIndex != 0)
            {
                // Skip any events that do not involve a commit on the namecolumn
                return;
            }

            var contentPresenter = e.Column.GetCellContent(e.Row) as ContentPresenter;
            if (contentPresenter == null)
            {
                return;
            }

            // In an EditingElementStyle the normal TextBox is hidden so the one with name EditableTextBox contains the 
            // correct Text
            var editingTextBox = contentPresenter.ContentTemplate.FindName("EditableTextBox", contentPresenter) as TextBox;
            if (editingTextBox == null)
            {
                return;
            }

            var viewModel = contentPresenter.Content as CExpressionViewModel;

            if (viewModel == null)
            {
                return;
            }

            // Testing for validation will prohibit us from testing for deletion
            if (string.IsNullOrWhiteSpace(editingTextBox.Text))
            {
                if (viewModel.CExpression != null)
                {
                    // delete the expression
                    this._removingItemFromControl = true;
                    // Removing the row raises CollectionChanged, which deletes the model
                    // expression; the flag makes ComponentRemoved skip the row it would otherwise
                    // look for.
                    this.Expressions.Remove(viewModel);
                    this._removingItemFromControl = false;
                }
                return;
            }

            // Only rows without a model expression create one here; text edits on rows that
            // already have an expression are not handled by this method.
            if (viewModel.CExpression == null)
            {
                this._addingNewItemFromControl = true;
                // Pending changes take precedence over the TextBox text.
                var expressionText = viewModel.HasPendingChanges ? viewModel.PendingChanges : editingTextBox.Text;
                viewModel.CExpression = this.CExpressionManager.SetExpression(expressionText);
                this._addingNewItemFromControl = false;
            }
        }

        private void OnExpressionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Remove actions delete models. Clear in HandleCExpressionManagerRemoved raises
            // Reset, so clearing rows leaves the model expressions intact.
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                DeleteExpressions(from re in e.OldItems.OfType<CExpressionViewModel>() select re);
            }
        }

        /// <summary>Deletes the expressions active in the viewModels in expressionViewModels in a transaction</summary>
        /// <param name="expressionViewModels">The view models for the expressions to delete</param>
        private void DeleteExpressions(IEnumerable<CExpressionViewModel> expressionViewModels)
        {
            IActiveTransaction transaction = null;
            // A transaction is started only when the manager allows one; otherwise the deletes run
            // without one, and using on a null reference is permitted.
            if (CExpressionManager.TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Allowed)
            {
                transaction = CExpressionManager.TransactionManager.BeginTransaction("Deleting selected expressions");
            }
            using (transaction)
            {
                // We are putting all of the deletes in the same transaction; they are not fully undoable but
                // they at least all get the transaction manager balance to go up in the editor, can be undone/redone together and every individual delete still works on it's own
                expressionViewModels.SafeForEach(e =>
                {
                    // Rows that never got a model expression are skipped.
                    if (e != null && e.CExpression != null)
                    {
                        e.CExpression.Delete();
                    }
                });
                if (transaction != null)
                {
                    transaction.Commit();
                }
            }
        }

        private void AddExpressionToCollection(CExpression expression)
        {
            // The facade is derived from the expression's components before the view model is
            // created.
            var model = _viewModelFactory.CreateViewModelForModel(expression,  ModelFacadeHelpers.GetFacadeFromComponents(expression)) as CExpressionViewModel;
            Expressions.Add(model);
        }

        private object RemoveExpressionFromCollection(object expression)
        {
            // Rows are matched by model reference; if no row holds that expression, nothing is
            // removed.
            int index = this.Expressions.FindIndex(e => e.CExpression == (CExpression)expression);
            if (index >= 0)
            {
                this.Expressions.RemoveAt(index);
            }
            return null;
        }

        /// <summary>
        /// Its object-in, object-out signature matches the DispatcherOperationCallback queued in
        /// OnRowEditEnding.
        /// </summary>
        private object RemoveItemFromCollection(object item)
        {
            this._removingItemFromControl = true;
            this.Expressions.Remove((CExpressionViewModel)item);
            this._removingItemFromControl = false;
            return item;
        }

        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // Only children of the current manager count, and additions started by a grid commit
            // are skipped because their row already exists.
            if (owner == this.CExpressionManager && !this._addingNewItemFromControl)
            {
                this.AddExpressionToCollection((CExpression)newComponent);
            }
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            // Removals started in the grid are skipped because their row is already gone.
            if (owner == this.CExpressionManager && !this._removingItemFromControl)
            {
                this.RemoveExpressionFromCollection(oldComponent);
            }
        }

        public override bool ModelDetached(Element modelElement)
        {
            // Losing the manager clears the rows and detaches it, the same path a project change
            // takes.
            if (modelElement == this.CExpressionManager)
            {
                this.HandleCExpressionManagerRemoved();
            }

            return base.ModelDetached(modelElement);
        }

        /// <summary>Handle when the CExpressionManager exist for the project</summary>
        private void HandleCExpressionManagerAdded()
        {
            // The view model's transaction manager is its element's; with no elements there is none to reset.

            this._expressionManager = CExpressionManager.GetExpressionManager(this._project);

            // GetExpressionManager may return null for the project, in which case no rows are
            // created.
            if (this._expressionManager != null)
            {
                if (this._editSite != null)
                {
                    // Gives the newly attached manager the current active editor instead of
                    // waiting for the next editor change.
                    this._expressionManager.OnActiveEditorChanged(this._editSite.ActiveDocumentEditor);
                }

                // Adds the manager as this view model's element; the ComponentAdded and
                // ComponentRemoved overrides filter on it as owner.
                this.AddElement(this._expressionManager);

                // Creates rows for expressions that already exist when the manager is attached.
                foreach (CExpression expression in this._expressionManager.Expressions)
                {
                    this.AddExpressionToCollection(expression);
                }
            }
        }

        /// <summary>Handle when the CExpressionManager no longer exist for the current project</summary>
        private void HandleCExpressionManagerRemoved()
        {
            // Clear raises a Reset action, which OnExpressionsCollectionChanged ignores.
            this.Expressions.Clear();
            this.RemoveElement(this.CExpressionManager);
        }

        private void HandleDocumentManagerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to the Project property re-reads the active project.
            if (e.PropertyName == "Project")
            {
                this.Project = DocumentManager.ActiveProject;
            }
        }

        private void OnActiveEditorChanged(object sender, ActiveEditorChangedEventArgs e)
        {
            // Editor changes that arrive while no manager is attached are dropped.
            if (this.CExpressionManager != null)
            {
                this.CExpressionManager.OnActiveEditorChanged(e.ActiveEditor);
            }
        }

        /// <summary>
        /// Overridden as empty, so no context help services are created.
        /// </summary>
        public override void CreateContextHelpServices() { }
    }

    /// <summary>Custom ViewModelFactory that only uses view models for UserSettings</summary>
    internal class WatchExpressionViewModelFactory : DesignerEditControlViewModelFactory
    {
        /// <summary>Get the User Settings providers for this components view models</summary>
        public override IEnumerable<Lazy<IProvideViewModels, IProvideViewModelsInfo>> OurViewModelProviders
        {
            get
            {
                // Filtered once and cached; only providers whose keywords include "UserSettings"
                // are kept, and providers with null keywords are skipped.
                return this._ourViewModels ?? (this._ourViewModels = this.ViewModelProviders.Where(item => item.Metadata.BindsToKeywords != null && item.Metadata.BindsToKeywords.Contains("UserSettings")));
            }
        }
        private IEnumerable<Lazy<IProvideViewModels, IProvideViewModelsInfo>> _ourViewModels;
    }
}
