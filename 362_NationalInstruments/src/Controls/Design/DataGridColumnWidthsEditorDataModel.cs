/*
 * Keeps a designer editor's list of per-column width items in step with a data grid model,
 * choosing the item type from the grid's ColumnSizeMode. The instance observes the grid model and
 * each column model, and size-mode, width, index, header and add/remove notifications trigger a
 * rebuild of one observable collection, mostly deferred to Background dispatcher priority. That
 * collection is exposed through a single shared ICollectionView. Three mode-specific properties
 * return it, and each returns null unless its mode is active and the grid has columns. When the
 * mode changes, the view's filter is swapped. Edits to an item's Value or IsFit are written back
 * to the column models inside a designer transaction and followed by a rebuild, so items are
 * replaced rather than updated in place.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Data Grid Column Widths Editor Data Model
    /// </summary>
    public class DataGridColumnWidthsEditorDataModel : INotifyPropertyChanged, IModelObserver
    {
        /// <summary>
        /// Source of the column definitions and of ColumnSizeMode; every width edit from the editor
        /// is written back here inside a transaction.
        /// </summary>
        private readonly LVDataGridModelBase _dataGridModel;
        /// <summary>
        /// Its ProxiedElement is cast to LVDataGrid to read rendered ActualWidth values, matched to
        /// column models by ItemValueIndex equal to Index.
        /// </summary>
        private readonly LVDataGridViewModelBase _dataGridViewModel;
        /// <summary>
        /// Created once, then only cleared and refilled, so the default view obtained for it stays
        /// attached across rebuilds and mode changes; null until the first refresh.
        /// </summary>
        private ObservableCollection<DataGridWidthDataBaseModel> _dataGridWidthDataBaseModelCollection;
        /// <summary>
        /// Tracks only the rebuild queued for Index or Header changes, so that a later change of
        /// either kind can abort it while it is still pending.
        /// </summary>
        private DispatcherOperation _refreshDataCollectionDispatcherOperation;
        /// <summary>
        /// One view shared by all three size modes; its Filter decides which item type is visible.
        /// </summary>
        private ICollectionView _dataModelCollectionView;

        /// <summary>
        /// The view model's Model must be an LVDataGridModelBase or the cast throws
        /// InvalidCastException. The grid-level registration delivers ColumnSizeMode and Width
        /// changes plus column add and remove, while the per-column registrations deliver Index and
        /// Header changes.
        /// </summary>
        public DataGridColumnWidthsEditorDataModel(LVDataGridViewModelBase dataGridViewModel)
        {
            _dataGridModel = (LVDataGridModelBase)dataGridViewModel.Model;
            _dataGridViewModel = dataGridViewModel;

            //Observer hookups
            VisualModel element = _dataGridModel;
            element.GetModelNotificationManager().AddObserver(element, this);
            RegisterColumnModelObserver();
        }

        /// <summary>
        /// Gets the Column Size Option.
        /// </summary>
        public DataGridColumnSizeMode ColumnSizeOption
        {
            // Read from the grid model on every access; change notification for it is raised from
            // ModelPropertyChanged when ColumnSizeMode changes.
            get { return _dataGridModel.ColumnSizeMode; }
        }
        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Models the property changed.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Refresh the dataModel that DataGridColumnWidthsEditor need to display
            if (propertyName == "ColumnSizeMode")
            {
                // The filter is switched at once, while the collection still holds items of the
                // old mode's type, so those items drop out of the view before the deferred rebuild
                // refills it.
                ChangeDataModelCollectionViewFilter();
                // Background priority runs after pending layout and render work, so ActualWidth
                // values read during the rebuild come from a completed layout pass.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                    new Action(RefreshDataModelCollection));
                RaisePropertyChanged("ColumnSizeOption");
            }
            else if (propertyName == "Width" && modelElement is LVDataGridModelBase &&
                ((LVDataGridModelBase) modelElement).ColumnSizeMode == DataGridColumnSizeMode.FitOneColumn)
            {
                // Only the grid's own Width counts here, and only in FitOneColumn mode, because
                // star-sized column widths depend on the space the grid has; this rebuild runs
                // synchronously.
                RefreshDataGridFitOneColumnWidthCollection();
            }
            else if ((propertyName == "Index" || propertyName == "Header"))
            {
                // A still-pending rebuild is aborted before a new one is queued, so a burst of
                // Index or Header changes ends in a single rebuild.
                if (_refreshDataCollectionDispatcherOperation != null)
                {
                    if (_refreshDataCollectionDispatcherOperation.Status == DispatcherOperationStatus.Pending)
                    {
                        _refreshDataCollectionDispatcherOperation.Abort();
                    }
                    _refreshDataCollectionDispatcherOperation = null;
                }
                _refreshDataCollectionDispatcherOperation = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                    new Action(RefreshDataModelCollection));
            }
        }

        /// <summary>
        /// A Class that implements the IModelObserver interface can register callbacks
        /// to be called after a new component has been added to the owner element.
        /// An observeComponents offset of zero must be used when registering with
        /// IModelManager (which is how registration for callbacks occurs).
        /// </summary>
        /// <param name="owner">
        /// Element which is the owner of this collection.
        /// </param>
        /// <param name="newComponent">
        /// The Add makes sure that the new component added to
        /// the collection is not NULL and has a valid Owner element.
        /// </param>
        /// <param name="insertedAtIndex">
        /// Index at which the element was added.
        /// </param>
        /// <param name="transactionItem">
        /// The transactionItem associated with this particular change
        /// </param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Observing the new column lets its later Index and Header changes reach
            // ModelPropertyChanged; components that are not columns only trigger the rebuild.
            if (newComponent is LVDataGridColumnModel columnModel)
            {
                columnModel.GetModelNotificationManager().AddObserver(columnModel, this);
            }
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(RefreshDataModelCollection));
        }

        /// <summary>
        /// A Class that implements the IModelObserver interface can register callbacks
        /// to be called after a component has been removed from the owner element
        /// </summary>
        /// <param name="owner">
        /// Element which is the owner of this collection.
        /// </param>
        /// <param name="oldComponent">
        /// Component that has been removed from the collection.
        /// </param>
        /// <param name="transactionItem">
        /// The transactionItem associated with this particular change
        /// </param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Mirrors ComponentAdded, so a removed column stops reporting to this editor.
            if (oldComponent is LVDataGridColumnModel columnModel)
            {
                columnModel.GetModelNotificationManager().RemoveObserver(columnModel, this);
            }
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(RefreshDataModelCollection));
        }
        /// <summary>
        /// A Class that implements the IModelObserver interface can register callbacks
        /// to be called when a model element has been detached
        /// from the model hierarchy.
        /// </summary>
        /// <param name="modelElement">
        /// The model element that has been detached.
        /// </param>
        /// <returns>
        /// <subsystem>Visual Model</subsystem>
        /// </returns>
        public Boolean ModelDetached(Element modelElement)
        {
            // Removes this observer from each column currently in the grid model, then reports
            // true.
            UnRegisterColumnModelObserver();
            return true;
        }
        /// <summary>
        /// Gets the data grid width data model collection view.
        /// </summary>
        /// <value>
        /// The data grid distributed width collection view.
        /// </value>
        public ICollectionView DataGridDistributedWidthCollectionView
        {
            get
            {
                // Null tells the binding there is nothing to show, either because another mode is
                // active or because the grid has no columns.
                if (ColumnSizeOption != DataGridColumnSizeMode.Distributed || !_dataGridModel.Columns.Any())
                    return null;

                // The first access builds the collection synchronously, so the view created below
                // has a source.
                if (_dataGridWidthDataBaseModelCollection == null)
                    RefreshDataGridDistributedWidthCollection();

                if (_dataModelCollectionView == null)
                {
                    // GetDefaultView returns the same view for the same collection, and the
                    // collection object is never replaced, so this view is created once and reused
                    // by the other two properties.
                    _dataModelCollectionView = CollectionViewSource.GetDefaultView(_dataGridWidthDataBaseModelCollection);
                    _dataModelCollectionView.Filter = data => data is DataGridDistributedWidthDataModel;
                }
                return _dataModelCollectionView;
            }
        }

        /// <summary>
        /// Gets the data grid fit one column width data model collection view.
        /// </summary>
        /// <value>
        /// The data grid fit one column width collection view.
        /// </value>
        public ICollectionView DataGridFitOneColumnWidthCollectionView
        {
            get
            {
                if (ColumnSizeOption != DataGridColumnSizeMode.FitOneColumn || !_dataGridModel.Columns.Any())
                    return null;
                // Unlike the other two views, the first build here is deferred, so the first read
                // returns null. The rebuild then raises change notification for this property, and
                // the binding reads it again, this time creating the view.
                if (_dataGridWidthDataBaseModelCollection == null)
                {
                    Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(RefreshDataGridFitOneColumnWidthCollection));
                }

                // The collection null check covers the window before the deferred build has run.
                if (_dataModelCollectionView == null && _dataGridWidthDataBaseModelCollection != null)
                {
                    _dataModelCollectionView = CollectionViewSource.GetDefaultView(_dataGridWidthDataBaseModelCollection);
                    _dataModelCollectionView.Filter = data => data is DataGridFitOneColumnWidthDataModel;
                }
                return _dataModelCollectionView;
            }
        }

        /// <summary>
        /// Gets the data grid fixed size column widths data model collection view.
        /// </summary>
        /// <value>
        /// The data grid fixed size column width collection view.
        /// </value>
        public ICollectionView DataGridFixedSizeColumnWidthCollectionView
        {

            get
            {
                if (ColumnSizeOption != DataGridColumnSizeMode.FixedSizeColumns || !_dataGridModel.Columns.Any())
                    return null;

                // Built synchronously, as in the distributed view.
                if (_dataGridWidthDataBaseModelCollection == null)
                    RefreshDataGridFixedSizeColumnWidthCollection();

                if (_dataModelCollectionView == null)
                {
                    _dataModelCollectionView = CollectionViewSource.GetDefaultView(_dataGridWidthDataBaseModelCollection);
                    _dataModelCollectionView.Filter = data => data is DataGridFixedSizeColumnWidthDataModel;
                }
                return _dataModelCollectionView;
            }
        }

        private void RefreshDataModelCollection()
        {
            // A mode outside the three handled cases leaves the collection as it is.
            switch (ColumnSizeOption)
            {
                case DataGridColumnSizeMode.Distributed:
                    RefreshDataGridDistributedWidthCollection();
                    break;
                case DataGridColumnSizeMode.FitOneColumn:
                    RefreshDataGridFitOneColumnWidthCollection();
                    break;
                case DataGridColumnSizeMode.FixedSizeColumns:
                    RefreshDataGridFixedSizeColumnWidthCollection();
                    break;
            }
        }

        private void ChangeDataModelCollectionViewFilter()
        {
            // Before any view property has created the view there is nothing to filter; the first
            // getter call sets the filter itself.
            if (_dataModelCollectionView == null)
                return;

            switch (ColumnSizeOption)
            {
                case DataGridColumnSizeMode.Distributed:
                    _dataModelCollectionView.Filter = data => data is DataGridDistributedWidthDataModel;
                    break;
                case DataGridColumnSizeMode.FitOneColumn:
                    _dataModelCollectionView.Filter = data => data is DataGridFitOneColumnWidthDataModel;
                    break;
                case DataGridColumnSizeMode.FixedSizeColumns:
                    _dataModelCollectionView.Filter = data => data is DataGridFixedSizeColumnWidthDataModel;
                    break;
            }
            // Refresh re-applies the new filter to the items already in the collection.
            _dataModelCollectionView.Refresh();
        }

        private void RefreshDataGridFixedSizeColumnWidthCollection()
        {
            var columnModels = _dataGridModel.Columns;
            // Clearing runs even when there are no columns, so a grid whose last column was
            // removed shows an empty list.
            InitOrClearDataGridColumnWidthsCollection();

            if (!columnModels.Any())
                return;
            // Needed only for non-absolute widths; First below throws InvalidOperationException if
            // no rendered column has an ItemValueIndex equal to the model's Index.
            var dataGridColumns = ((LVDataGrid)_dataGridViewModel.ProxiedElement).Columns.OfType<LVDataGridColumn>();

            foreach (var model in columnModels)
            {                
                var value = model.Width.Value;
                // An absolute width is shown as stored; any other width shows the column's
                // rendered ActualWidth instead.
                if (!model.Width.IsAbsolute)
                {
                    var dataGridColumn = dataGridColumns.First(c => c.ItemValueIndex.Equals(model.Index));
                    value = dataGridColumn.ActualWidth;
                }
                // IsAuto is copied from the model; HandleAutoSize is what switches a column
                // between Auto and a pixel width.
                var dataModel = new DataGridFixedSizeColumnWidthDataModel(model.Index, model.Header, value, model.Width.IsAuto);
                // Each new item is subscribed here and unsubscribed by
                // InitOrClearDataGridColumnWidthsCollection on the next rebuild.
                dataModel.PropertyChanged += WidthDataModelOnPropertyChanged;
                _dataGridWidthDataBaseModelCollection.Add(dataModel);
            }
            // Makes bindings re-read the view property, which may now return a view.
            RaisePropertyChanged("DataGridFixedSizeColumnWidthCollectionView");
        }

        private void WidthDataModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            var dataModel = (DataGridWidthDataBaseModel)sender;
            // Only Value edits matter. The edit becomes a pixel width on the column with the same
            // Index, grouped in one transaction named Change Column Width.
            if (propertyChangedEventArgs.PropertyName.Equals("Value"))
            {
                using (IActiveTransaction transaction = _dataGridModel.TransactionManager.BeginTransaction("Change Column Width", TransactionPurpose.NormalDesigntime))
                {                   
                    _dataGridModel.Columns.First(c => c.Index.Equals(dataModel.Index)).Width = new DataGridLength(dataModel.Value, DataGridLengthUnitType.Pixel);
                    transaction.Commit();
                }
                // The rebuild is deferred because this handler runs inside the edited item's
                // PropertyChanged event; the rebuild replaces that item with one read back from
                // the model.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(RefreshDataGridFixedSizeColumnWidthCollection));
            }
        }
        private void InitOrClearDataGridColumnWidthsCollection()
        {
            // Created on first use; later calls keep the same instance so the shared view stays
            // bound to it.
            if (_dataGridWidthDataBaseModelCollection == null)
            {
                _dataGridWidthDataBaseModelCollection = new ObservableCollection<DataGridWidthDataBaseModel>();
            }
            else
            {
                // Handlers are removed before Clear, so discarded items can no longer write into
                // the model if something still edits them.
                UnRegisterDataModelEventHandler();
                _dataGridWidthDataBaseModelCollection.Clear();
            }
        }
        private void UnRegisterDataModelEventHandler()
        {
            // Each item type has its own handler, so each type is unsubscribed separately; OfType
            // skips items of the other types.
            foreach (DataGridDistributedWidthDataModel dataModel in _dataGridWidthDataBaseModelCollection.OfType<DataGridDistributedWidthDataModel>())
            {
                dataModel.PropertyChanged -= DistributedWidthDataOnPropertyChanged;
            }
            foreach (DataGridFitOneColumnWidthDataModel dataModel in _dataGridWidthDataBaseModelCollection.OfType<DataGridFitOneColumnWidthDataModel>())
            {
                dataModel.PropertyChanged -= FitOneColumnWidthDataOnPropertyChanged;
            }
            foreach (DataGridFixedSizeColumnWidthDataModel dataModel in _dataGridWidthDataBaseModelCollection.OfType<DataGridFixedSizeColumnWidthDataModel>())
            {
                dataModel.PropertyChanged -= WidthDataModelOnPropertyChanged;
            }
        }
        private void RefreshDataGridFitOneColumnWidthCollection()
        {
            InitOrClearDataGridColumnWidthsCollection();
            var columnModels = _dataGridModel.Columns;
            if (!columnModels.Any())
                return;
            var dataGridColumns = ((LVDataGrid)_dataGridViewModel.ProxiedElement).Columns.OfType<LVDataGridColumn>();
            // Zero star columns or more than one: the last column is chosen as the fit column and
            // every item shows its rendered width. For three pixel columns, only the third item
            // gets IsFit true.
            if (columnModels.Count(c => c.Width.IsStar) != 1)
            {
                // Compared by reference with each model in the loop to set IsFit.
                var lastDataGridStarColumn = columnModels.Last();
                foreach (var model in columnModels)
                {
                    var actualWidth = dataGridColumns.First(c => c.ItemValueIndex.Equals(model.Index)).ActualWidth;
                    var dataModel = new DataGridFitOneColumnWidthDataModel(model.Index, model.Header, actualWidth, lastDataGridStarColumn == model);
                    dataModel.PropertyChanged += FitOneColumnWidthDataOnPropertyChanged;
                    _dataGridWidthDataBaseModelCollection.Add(dataModel);
                }
            }
            else // Data grid only has one star column, so the star column is fit one column.
            {
                // With exactly one star column, that column is the fit one and shows its rendered
                // width, while the others show their stored Width.Value. For widths of 80 px, 1*
                // and 120 px, the items show 80, the middle column's rendered width and 120, and
                // only the middle item is fit.
                foreach (var model in columnModels)
                {
                    var value = model.Width.Value;
                    var isFit = false;
                    if (model.Width.IsStar)
                    {
                        var dataGridColumn = dataGridColumns.First(c => c.ItemValueIndex.Equals(model.Index));
                        value = dataGridColumn.ActualWidth;
                        isFit = true;
                    }
                    var dataModel = new DataGridFitOneColumnWidthDataModel(model.Index, model.Header, value, isFit);
                    dataModel.PropertyChanged += FitOneColumnWidthDataOnPropertyChanged;
                    _dataGridWidthDataBaseModelCollection.Add(dataModel);
                }
            }
            RaisePropertyChanged("DataGridFitOneColumnWidthCollectionView");
        }

        private void FitOneColumnWidthDataOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The sender is always one of the fit-one-column items subscribed in
            // RefreshDataGridFitOneColumnWidthCollection.
            var dataModel = (DataGridFitOneColumnWidthDataModel)sender;
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "IsFit":
                    // Only turning IsFit on is acted on; turning it off changes nothing in the
                    // model.
                    if (dataModel.IsFit)
                    {
                        using (IActiveTransaction transaction = _dataGridModel.TransactionManager.BeginTransaction("Change Column Width", TransactionPurpose.NormalDesigntime))
                        {
                            // The current star column, if there is one, loses its star sizing
                            // before the newly chosen column takes it.
                            var starColumnModel = _dataGridModel.Columns.FirstOrDefault(c => c.Width.IsStar);
                            if (starColumnModel != null)
                            {
                                // Its new width comes from the other item still marked fit, the
                                // one chosen before this edit, whose Value is its rendered width;
                                // First throws InvalidOperationException if no other item is
                                // marked fit.
                                starColumnModel.Width = new DataGridLength(_dataGridWidthDataBaseModelCollection.First(c => ((DataGridFitOneColumnWidthDataModel)c).IsFit && !c.Index.Equals(dataModel.Index)).Value);
                            }
                            // The chosen column becomes 1*, so it takes the remaining space and
                            // the grid again has exactly one star column.
                            _dataGridModel.Columns.First(c => c.Index.Equals(dataModel.Index)).Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                            transaction.Commit();
                        }
                        // The deferred rebuild reads the flags back from the model, so the old fit
                        // item's IsFit is cleared there and not here.
                        Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(RefreshDataGridFitOneColumnWidthCollection));
                    }
                    break;
                case "Value":
                    using (IActiveTransaction transaction = _dataGridModel.TransactionManager.BeginTransaction("Change Column Width Star Value", TransactionPurpose.NormalDesigntime))
                    {                      
                        // A Value edit always sets pixels. If the edited column was the star
                        // column, the grid is left with no star column, and the rebuild falls back
                        // to marking the last column fit.
                        _dataGridModel.Columns.First(c => c.Index.Equals(dataModel.Index)).Width = new DataGridLength(dataModel.Value, DataGridLengthUnitType.Pixel);
                        transaction.Commit();
                    }
                    Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(RefreshDataGridFitOneColumnWidthCollection));
                    break;
            }
        }

        private void RefreshDataGridDistributedWidthCollection()
        {
            var columnModels = _dataGridModel.Columns;
            InitOrClearDataGridColumnWidthsCollection();

            if (!columnModels.Any())
                return;

            // If any column is not star-sized, star factors cannot be compared, so rendered widths
            // are used. With rendered widths of 100 and 300, the items read 100 with 25% and 300
            // with 75%.
            if (columnModels.Any(c => !c.Width.IsStar))
            {                
                var dataGridColumns = ((LVDataGrid)_dataGridViewModel.ProxiedElement).Columns.OfType<LVDataGridColumn>();
                // The total covers every rendered LVDataGridColumn, not only those matched to a
                // column model.
                var totalWidth = dataGridColumns.Sum(c => c.ActualWidth);
                foreach (var columnModel in columnModels)
                {
                    var value = dataGridColumns.First(c => c.ItemValueIndex.Equals(columnModel.Index)).ActualWidth;
                    var percentage = GetPercentageString(value, totalWidth);
                    var dataModel = new DataGridDistributedWidthDataModel(columnModel.Index, columnModel.Header, value, percentage);
                    dataModel.PropertyChanged += DistributedWidthDataOnPropertyChanged;
                    _dataGridWidthDataBaseModelCollection.Add(dataModel);
                }
            }
            else
            {
                // When every column is star-sized, percentages come from the factors themselves.
                // For 1* and 3* the sum is 4, giving 25% and 75%.
                var sumWidth = columnModels.Select(c => c.Width.Value).Sum();
                foreach (var columnModel in columnModels)
                {
                    var percentage = GetPercentageString(columnModel.Width.Value, sumWidth);
                    // Math.Round rounds halves to even by default, so a 2.5* factor is shown as 2
                    // while its percentage still uses 2.5.
                    var dataModel = new DataGridDistributedWidthDataModel(columnModel.Index, columnModel.Header, Math.Round(columnModel.Width.Value), percentage);
                    dataModel.PropertyChanged += DistributedWidthDataOnPropertyChanged;
                    _dataGridWidthDataBaseModelCollection.Add(dataModel);
                }
            }
            RaisePropertyChanged("DataGridDistributedWidthCollectionView");
        }

        private string GetPercentageString(double value, double totalValue)
        {
            // Rounds to a whole percent and formats it with the current culture. A zero total
            // gives NaN or Infinity from double division rather than an exception.
            return (Math.Round(value * 100 / totalValue)).ToString(System.Globalization.CultureInfo.CurrentCulture) + "%";
        }

        private void DistributedWidthDataOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // The sender is always a distributed item subscribed in
            // RefreshDataGridDistributedWidthCollection.
            var distributedWidthDataModel = (DataGridDistributedWidthDataModel)sender;
            if (propertyChangedEventArgs.PropertyName == "Value")
            {
                using (IActiveTransaction transaction = _dataGridModel.TransactionManager.BeginTransaction("Change Column Width Star Value", TransactionPurpose.NormalDesigntime))
                {
                    // A distributed Value edit is stored as a star factor, so entering 2 makes the
                    // column 2*.
                    _dataGridModel.Columns.First(c => c.Index.Equals(distributedWidthDataModel.Index)).Width = new DataGridLength(distributedWidthDataModel.Value, DataGridLengthUnitType.Star);
                    transaction.Commit();
                }
                // Deferred for the same reason as in WidthDataModelOnPropertyChanged: the edited
                // item is still raising its event when the rebuild would replace it.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action(RefreshDataGridDistributedWidthCollection));
            }
        }

        private void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        private void RegisterColumnModelObserver()
        {
            var modelNotificationManager = _dataGridModel.GetModelNotificationManager();
            // Without a notification manager, no column registrations are made.
            if (modelNotificationManager != null)
            {
                foreach (LVDataGridColumnModel columnModel in _dataGridModel.Columns)
                {
                    modelNotificationManager.AddObserver(columnModel, this);
                }
            }
        }

        private void UnRegisterColumnModelObserver()
        {
            // Mirrors RegisterColumnModelObserver, but covers only the columns present at the
            // moment of the call.
            var modelNotificationManager = _dataGridModel.GetModelNotificationManager();
            if (modelNotificationManager != null)
            {
                foreach (LVDataGridColumnModel columnModel in _dataGridModel.Columns)
                {
                    modelNotificationManager.RemoveObserver(columnModel, this);
                }
            }
        }

        /// <summary>
        /// Data Grid Width Data Model
        /// </summary>
        internal ICollection<DataGridWidthDataBaseModel> DataGridWidthDataModel { get { return _dataGridWidthDataBaseModelCollection; } }

        internal void HandleAutoSize(Object obj)
        {
            // obj must be a boxed int holding a column Index, or the cast throws
            // InvalidCastException; First throws if no column has that Index.
            var index = (int)obj;
            var columnModel = _dataGridModel.Columns.First(c => c.Index.Equals(index));
            using (IActiveTransaction transaction = columnModel.TransactionManager.BeginTransaction("Change Column Widths", TransactionPurpose.NormalDesigntime))
            {
                // Toggles the column: an Auto column is frozen at its current rendered width in
                // pixels, and any other width becomes Auto.
                if (columnModel.Width.IsAuto)
                {
                    var dataGridColumn = ((LVDataGrid)_dataGridViewModel.ProxiedElement).Columns.OfType<LVDataGridColumn>().First(c => c.ItemValueIndex.Equals(columnModel.Index));
                    var value = dataGridColumn.ActualWidth;
                    columnModel.Width = new DataGridLength(value, DataGridLengthUnitType.Pixel);
                }
                else
                {
                    columnModel.Width = DataGridLength.Auto;
                }
                transaction.Commit();
            }

            // Rebuilt synchronously right after the commit, so the fixed-size items reflect the
            // toggled IsAuto state at once.
            RefreshDataGridFixedSizeColumnWidthCollection();
        }

    }
}
