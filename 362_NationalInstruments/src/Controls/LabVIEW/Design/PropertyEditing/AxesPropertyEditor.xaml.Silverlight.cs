/*
 * Edits a graph's axis collection in the designer, showing horizontal and vertical axes in two
 * lists with add, edit and delete buttons. Setting Axes moves a weak collection-changed listener
 * to the new collection, has the interactor rebuild the lists, and shows either the lists or a
 * "mixed" message depending on whether exactly one graph is selected. Add and delete go through
 * the interactor, which builds a new collection from the current axes and assigns it back to Axes,
 * so the change callback runs again. Editing opens a modal dialog inside an async transaction on
 * the graph model, and the dialog's close handler ends that transaction as cancelled or kept.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.Commands;
using NationalInstruments.DataPortals;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Core.Platform;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for the axes property editor.
    /// </summary>
    public class AxesPropertyEditor : UserControl, IWeakEventListener, IAsyncTransactionCreator
    {
        /// <summary>
        /// Model-side list behind the graph's Axes property, looked up in OnAxesChanged;
        /// OnEditClick uses it to find the model element for a clicked axis.
        /// </summary>
        private ListModelElement _axesModel;
        /// <summary>
        /// Model element of the axis being edited in the dialog; it is also set as the graph
        /// model's SelectedAxis.
        /// </summary>
        private XamlElement _currentAxisModel;
        /// <summary>
        /// Set only when exactly one graph is selected, and kept from an earlier call otherwise;
        /// TransactionManager and OnEditClick read it.
        /// </summary>
        private GraphModelElement _graphModel;
        private Graph _graph;
        /// <summary>
        /// Dialog opened by OnEditClick; the close handler reads its DialogOK flag.
        /// </summary>
        private EditAxisDialog _dlg;

        /// <summary>
        /// Created in the constructor after the XAML is loaded; it owns the split X and Y lists and
        /// the add and delete actions.
        /// </summary>
        internal AxesPropertyEditorInteractor Interactor;

        private static readonly PropertyIdentifier _majDivisionPropIdentifier = new PropertyIdentifier(@"MajorDivisions");
        private static readonly PropertyIdentifier _majGridLinesPropIdentifier = new PropertyIdentifier(@"MajorGridLines");
        private static readonly PropertyIdentifier _adjusterPropIdentifier = new PropertyIdentifier(@"Adjuster");
        private static readonly PropertyIdentifier _locationPropIdentifier = new PropertyIdentifier(@"Location");
        private static readonly PropertyIdentifier _rangePropIdentifier = new PropertyIdentifier(@"Range");
        private static readonly PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier(@"HorizontalScale");
        private static readonly PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier(@"VerticalScale");
        private static readonly PropertyIdentifier _plotsPropIdentifier = new PropertyIdentifier(@"Plots");

        /// <summary>
        /// Value of the dependency property <see cref="Axes"/>.
        /// </summary>
        public static readonly DependencyProperty AxesProperty = DependencyProperty.Register(
            "Axes", typeof(AxisCollection), typeof(AxesPropertyEditor),
            new PropertyMetadata(delegate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
            {
                // This callback runs whenever the Axes value changes, including when the
                // interactor assigns a freshly built collection.
                AxesPropertyEditor picker = (AxesPropertyEditor) sender;
                AxisCollection oldAxes = e.OldValue as AxisCollection;
                if (oldAxes != null)
                {
                    // Only the old collection is unsubscribed here; OnAxesChanged subscribes to
                    // the new value, so each collection has at most one active listener from this
                    // editor.
                    WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>.RemoveListener(oldAxes, picker);
                }
                picker.OnAxesChanged();
            }));

        /// <summary>
        /// Initializes a new instance of the <see cref="AxesPropertyEditor"/> class.
        /// </summary>
        public AxesPropertyEditor()
        {
            // Loads the XAML and fills the named control fields, which RefreshAxesListboxes and
            // OnAxesChanged use.
            this.InitializeComponent();
            this.Interactor = new AxesPropertyEditorInteractor(this);
        }

        /// <summary>
        /// Gets or sets the axes being edited.
        /// </summary>
        /// 
        /// <returns>
        /// The axes being edited.
        /// </returns>
        public AxisCollection Axes
        {
            get
            { 
                return (AxisCollection) this.GetValue(AxesProperty);
            }

            set
            {
                this.SetValue(AxesProperty, value);
            }
        }

        private void OnAxesChanged()
        {
            // Rebuilds the X and Y lists first, so they match the new Axes value even when the
            // "mixed" message hides them.
            this.RefreshAxesListboxes();

            // Add a weak listener for the axes collection
            WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>.RemoveListener(Axes, this);
            // The listener is removed and then added again, so a second call for the same
            // collection does not register it twice.
            WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>.AddListener(Axes, this);

            // First, determine how many Graph elements are selected.
            DocumentEditSite editSite = DocumentEditSite.GetEditSite(this);
            // The selection comes from the host's exported IUserInterface. Only items whose model
            // is a GraphModelElement are counted, and their views are kept for the single-graph
            // case.
            IUserInterface userInterface = editSite.Host.CompositionContainer.GetExportedValue<IUserInterface>();
            IList<FrameworkElement> selectedGraphs = userInterface.ActiveSelection.Where(
                item => (item.Model is GraphModelElement)).Select(item => item.View).ToList();
            
            int numGraphsSelected = selectedGraphs.Count();

            // Two selected graphs, no selected graph, or a null Axes all show the "mixed" message.
            // For example, with two graphs selected, both lists and both add buttons are
            // collapsed.
            if ( (numGraphsSelected > 1) || (Axes == null) || (numGraphsSelected == 0))
            {
                // update the UI to display 'mixed'
                _xAxesListing.Visibility = Visibility.Collapsed;
                _yAxesListing.Visibility = Visibility.Collapsed;
                _addXButton.Visibility = Visibility.Collapsed;
                _addYButton.Visibility = Visibility.Collapsed;
                _mixedMessageXAxes.Visibility = Visibility.Visible;
                _mixedMessageYAxes.Visibility = Visibility.Visible;
            }
            else if (numGraphsSelected == 1)
            {
                // update the UI to non-'mixed'
                _xAxesListing.Visibility = Visibility.Visible;
                _yAxesListing.Visibility = Visibility.Visible;
                _addXButton.Visibility = Visibility.Visible;
                _addYButton.Visibility = Visibility.Visible;
                _mixedMessageXAxes.Visibility = Visibility.Collapsed;
                _mixedMessageYAxes.Visibility = Visibility.Collapsed;

                // We are looking at a specific Graph element.
                _graphModel = selectedGraphs[0].GetModelForVisual() as GraphModelElement;
                // Only this single-graph branch assigns _graphModel and _graph.
                _graph = _graphModel.ProxiedObject as Graph;
            }

            // This runs whenever a graph model has ever been set, even in the "mixed" case, and
            // then uses the graph model kept from an earlier selection.
            if (_graphModel != null)
            {
                // Retrieve the axes listModelElement from the proxy
                _axesModel = _graphModel.GetReferenceProperty(new PropertyIdentifier(@"Axes"), true) as ListModelElement;
            }
        }

        private void OnAxesCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            // Any add, remove or reset in the watched collection rebuilds both lists in full.
            this.RefreshAxesListboxes();
        }

        /// <summary>
        /// Forces the axes collections to be re-evaluated
        /// </summary>
        private void RefreshAxesListboxes()
        {
            // The interactor makes new collection instances on each refresh, so both ItemsSource
            // values must be assigned again to show them.
            this.Interactor.RefreshAxesCollections();
            this._yAxesListing.ItemsSource = this.Interactor.YAxes;
            this._xAxesListing.ItemsSource = this.Interactor.XAxes;
        }

        #region UI event handlers
        private void OnAddXAxisClick(object sender, RoutedEventArgs e)
        {
            this.Interactor.AddXAxis();
        }

        private void OnAddYAxisClick(object sender, RoutedEventArgs e)
        {
            this.Interactor.AddYAxis();
        }

        private void OnEditClick(object sender, RoutedEventArgs e)
        {
            var button = (FrameworkElement)sender;

            // The transaction starts before the dialog opens, so the axis changes made in the
            // dialog fall inside it; this editor is the owner that CompleteTransaction checks.
            _graphModel.TransactionManager.BeginAsyncTransaction(@"Configuring axis options", this);
            
            // Expose the axis the user is editing to the entire class.
            var axis = ((AxisObject) button.DataContext).Axis;

            // The clicked axis is matched to its model element by its position in the model list,
            // which assumes that list holds the same axis objects as Axes.
            int index = _axesModel.IndexOfObject(axis);
            this._currentAxisModel = (XamlElement) this._axesModel[index];
            this._graphModel.SelectedAxis = this._currentAxisModel;
            this._dlg = new EditAxisDialog(this._currentAxisModel);
            // ShowModal returns before the dialog closes; AxesDialogCloseHandler ends the
            // transaction later.
            this._dlg.ShowModal(this, AxesDialogCloseHandler, ((AxisObject) button.DataContext).Axis);
         }

        private void AxesDialogCloseHandler(BaseWindow who, object userState)
        {
            // A dialog closed without OK ends the transaction with cancel set to true; an OK close
            // ends it with cancel set to false.
            if (!this._dlg.DialogOK)
            {
                this.CompleteTransaction(true);
                return;
            }

            this.CompleteTransaction(false);
        }

        private void OnDeleteClick(object sender, RoutedEventArgs e)
        {
            var button = (FrameworkElement)sender;
            // The button's DataContext is the AxisObject row it belongs to; the interactor decides
            // whether the delete is allowed.
            this.Interactor.DeleteAxis(button.DataContext as AxisObject);
        }

        #endregion

        #region Weak event listener handler
        /// <summary>
        /// Handle an event for one of the weak listener events.
        /// </summary>
        /// <param name="managerType">The Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The args.</param>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only collection-changed events are handled and reported as handled with true; any
            // other manager type returns false.
            if (managerType == typeof(CollectionChangedEventManager))
            {
                this.OnAxesCollectionChanged(sender, (NotifyCollectionChangedEventArgs)e);
                return true;
            }

            return false;
        }
        #endregion

        #region IAsyncTransactionCreator

        public void CompleteTransaction(bool cancel)
        {
            var transactionManager = this.TransactionManager;
            // Ends the transaction only while this editor is still its active owner, so a second
            // call, or a call after another owner has taken over, does nothing.
            if (transactionManager.ActiveTransactionOwner == this)
            {
                transactionManager.EndAsyncTransaction(this, cancel);
            }
        }

        /// <summary>
        /// Called by the transaction manager before a new transaction begins so that existing
        /// transaction owners can indicate if any of the changes they made while a transaction
        /// was in progress needs to be included in the upcoming transaction.
        /// </summary>
        /// <param name="newTransaction">A reference to the transaction creator who started the transaction.</param>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            // Returns Cancel for every new transaction, whoever starts it.
            return TransactionTransferPolicy.Cancel;
        }

        public ITransactionManager TransactionManager
        {
            get
            {
                // Reads the transaction manager from the graph model, so _graphModel must already
                // be set by a single-graph selection in OnAxesChanged.
                return _graphModel.TransactionManager;
            }
        }


        /// <summary>
        /// Initializes the component.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/NationalInstruments.Controls.LabVIEW.Design;component/PropertyEditing/AxesPrope" +
                        "rtyEditor.Silverlight.xaml", System.UriKind.Relative));
            this._mixedMessageXAxes = ((System.Windows.Controls.TextBlock)(this.FindName("_mixedMessageXAxes")));
            this._xAxesListing = ((System.Windows.Controls.ItemsControl)(this.FindName("_xAxesListing")));
            this._addXButton = ((System.Windows.Controls.Button)(this.FindName("_addXButton")));
            this._mixedMessageYAxes = ((System.Windows.Controls.TextBlock)(this.FindName("_mixedMessageYAxes")));
            this._yAxesListing = ((System.Windows.Controls.ItemsControl)(this.FindName("_yAxesListing")));
            this._addYButton = ((System.Windows.Controls.Button)(this.FindName("_addYButton")));
        }

        internal System.Windows.Controls.TextBlock _mixedMessageXAxes;

        internal System.Windows.Controls.ItemsControl _xAxesListing;

        internal System.Windows.Controls.Button _addXButton;

        internal System.Windows.Controls.TextBlock _mixedMessageYAxes;

        internal System.Windows.Controls.ItemsControl _yAxesListing;

        internal System.Windows.Controls.Button _addYButton;

        /// <summary>
        /// Set on the first InitializeComponent call so the XAML is loaded only once.
        /// </summary>
        private bool _contentLoaded;
        #endregion

    }


    /// <summary>
    /// Interactor class for the axes property editor.
    /// </summary>
    internal class AxesPropertyEditorInteractor
    {
        #region Private members
        /// <summary>
        /// The editor whose Axes value the interactor reads and replaces.
        /// </summary>
        private AxesPropertyEditor _editor;
        /// <summary>
        /// Horizontal axes, wrapped as AxisObject rows; replaced with a new instance on each
        /// refresh.
        /// </summary>
        private AxisObjectCollection _xAxes;
        private AxisObjectCollection _yAxes;
        #endregion

        #region public interface members
        /// <summary>
        /// Interactor for the AxesPropertyEditor.
        /// </summary>
        /// <param name="editor">The associated editor user control.</param>
        public AxesPropertyEditorInteractor(AxesPropertyEditor editor)
        {
            this._editor = editor;
        }
        #endregion

        #region public accessors
        internal AxisObjectCollection XAxes
        {
            get { return this._xAxes; }
        }

        internal AxisObjectCollection YAxes
        {
            get { return this._yAxes; }
        }
        #endregion

        #region The actions
        public void AddXAxis()
        {
            AxisCollection newCollection = this.CreateCollectionForEditing();
            // Adds a horizontal axis to a copy of the current axes. Assigning a new instance to
            // Axes fires the property-changed callback, which refreshes the lists.
            var newAxis = new DoubleAxis {Orientation = Orientation.Horizontal};
            newCollection.Add(newAxis);
            this._editor.Axes = newCollection;
        }

        public void AddYAxis()
        {
            AxisCollection newCollection = this.CreateCollectionForEditing();
            var newAxis = new DoubleAxis {Orientation = Orientation.Vertical};
            newCollection.Add(newAxis);
            this._editor.Axes = newCollection;
        }

        public void DeleteAxis(AxisObject element)
        {
            DoubleAxis g = element.Axis;

            // Deletes an axis only when another axis of the same orientation remains. For example,
            // with two horizontal axes and one vertical axis, deleting the vertical one does
            // nothing, and deleting a horizontal one leaves one horizontal axis.
            if (((g.Orientation == Orientation.Horizontal) &&
                  (this._editor.Axes.Count(t => t.Orientation == Orientation.Horizontal) > 1)) ||
                ((g.Orientation == Orientation.Vertical) &&
                  (this._editor.Axes.Count(t => t.Orientation == Orientation.Vertical) > 1)))
            {
                AxisCollection newCollection = this.CreateCollectionForEditing();
                newCollection.Remove(g);
                this._editor.Axes = newCollection;
            }
        }
        #endregion

        #region public manipulators

        public void RefreshAxesCollections()
        {
            // Both lists are recreated before the null check, so a null Axes leaves them empty
            // rather than null.
            this._xAxes = new AxisObjectCollection();
            this._yAxes = new AxisObjectCollection();

            if (this._editor.Axes == null)
            {
                return;
            }
            
            foreach (var axis in this._editor.Axes)
            {
                // Any orientation other than Vertical goes to the X list. Each axis must be a
                // DoubleAxis, or the cast throws.
                if (axis.Orientation == Orientation.Vertical)
                {
                    this._yAxes.Add(new AxisObject((DoubleAxis) axis));
                }
                else
                {
                    this._xAxes.Add(new AxisObject((DoubleAxis) axis));
                }
            }
        }
        #endregion

        #region Private helper functions
        /// <summary>
        /// Builds a new collection holding the same axis instances as Axes, or an empty collection
        /// when Axes is null, so callers can change it and assign it back.
        /// </summary>
        private AxisCollection CreateCollectionForEditing()
        {
            var collection = new AxisCollection();
            if (this._editor.Axes != null)
            {
                foreach (DoubleAxis axis in this._editor.Axes)
                {
                    collection.Add(axis);
                }
            }

            return collection;
        }
        #endregion
    }
}
