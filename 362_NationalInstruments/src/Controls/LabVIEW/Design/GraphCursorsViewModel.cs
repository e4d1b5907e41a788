using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Represents a View Model for the cursors of the <see cref="GraphModelElement"/> class.
    /// </summary>
    public class GraphCursorsViewModel : CollectionPropertyViewModel, IWeakEventListener
    {
        private static readonly PropertyIdentifier _cursorsPropertyIdentifier = new PropertyIdentifier("Children");
        private static readonly PropertyIdentifier _labelPropertyIdentifier = new PropertyIdentifier("Label");

        private GraphModelElement _graphModel;
        private ListModelElement _cursorsModel;
        private CursorViewModelCollection _cursorsVM;
        private SimpleCommand _addCursorCommand;
        private SimpleCommand _deleteCommand;

        /// <summary>
        /// Initializes a new instance of the <see cref="GraphCursorsViewModel"/> class.
        /// </summary>
        /// <param name="element">The graph model.</param>
        public GraphCursorsViewModel(GraphModelElement element)
            : base(element, _cursorsPropertyIdentifier)
        {
            _graphModel = element;
            _cursorsModel = _graphModel.GetReferenceProperty(_cursorsPropertyIdentifier, true) as ListModelElement;

            // Removing before adding keeps a single registration on the cursor list, so the
            // handler never runs twice for one change if this list already had this listener.
            WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>.RemoveListener(_cursorsModel, this);
            WeakEventManagerBase<INotifyCollectionChanged, CollectionChangedEventManager>.AddListener(_cursorsModel, this);

            PropertyChangedEventManager.AddListener(_graphModel, this, "Children");
            PropertyChangedEventManager.AddListener(_graphModel, this, "SelectedCursor");
        }

        /// <summary>
        /// Creates a <see cref="XamlElementViewModelCollection" />.
        /// </summary>
        /// <param name="source">The source ListModelElement</param>
        /// <returns>The <see cref="XamlElementViewModelCollection"/></returns>
        protected override XamlElementViewModelCollection CreateViewModelCollection(ListModelElement source)
        {
            _cursorsVM = new CursorViewModelCollection(this, source);
            return _cursorsVM;
        }

        /// <summary>
        /// Gets the selected viewmodel from the graph model
        /// </summary>
        /// <returns>View model of the selected cursor</returns>
        protected override XamlElementViewModel GetSelectedViewModel()
        {
            // Returning null when nothing is selected tells the base class that no item is
            // selected.
            if (_graphModel.SelectedCursor == null)
            {
                return null;
            }
            // Matches by reference to the model element, so a different element with equal content
            // is not selected.
            return Collection.FirstOrDefault(vm => object.ReferenceEquals(vm.Model, _graphModel.SelectedCursor));
        }

        /// <summary>
        /// Sets the selected viewmodel into the graph model
        /// </summary>
        /// <param name="selectedItem">The selected item.</param>
        protected override void SetSelectedViewModel(XamlElementViewModel selectedItem)
        {
            if (selectedItem == null)
            {
                _graphModel.SelectedCursor = null;
            }
            else
            {
                _graphModel.SelectedCursor = selectedItem.Model;
            }
            // Delete availability depends on the cursor count, so it is re-evaluated whenever the
            // selection changes. The field is created lazily, so there is nothing to re-evaluate
            // before DeleteCommand has been read once.
            if (_deleteCommand != null)
            {
                _deleteCommand.InvalidateCanExecute();
            }
        }

        /// <summary>
        /// Implementation of IWeakEventListener.ReceiveWeakEvent. Listens to change events from the graph model.
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <returns>True if the event was handled, false if not.</returns>
        public new bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // The base class handles its own events first. This method hides the base method, so
            // the result depends on the static type used to call it.
            bool handled = base.ReceiveWeakEvent(managerType, sender, e);

            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs propertyChanged = (PropertyChangedEventArgs)e;
                
                // check if the selected cursor has changed - update RHS view
                if (propertyChanged.PropertyName == "SelectedCursor")
                {
                    OnSelectedItemChanged();
                }
                // Property changes are always reported as handled, including names this class does
                // not act on.
                handled = true;
            }
            else if (managerType == typeof(CollectionChangedEventManager))
            {
                NotifyCollectionChangedEventArgs collectionChanged = (NotifyCollectionChangedEventArgs)e;
                
                // remove - update selected cursor
                if (collectionChanged.Action == NotifyCollectionChangedAction.Remove)
                {
                    // Any removal moves the selection to the first remaining cursor, or clears it
                    // when the list is empty, so the graph never keeps a reference to a deleted
                    // cursor.
                    _graphModel.SelectedCursor = _cursorsModel.Count > 0 ? _cursorsModel[0] : null;
                }

                // on first add, select new cursor
                else if (collectionChanged.Action == NotifyCollectionChangedAction.Add &&
                        _graphModel.SelectedCursor == null &&
                        _cursorsModel.Count == 1)
                {
                    _graphModel.SelectedCursor = _cursorsModel[0];
                }
            }
            return handled;
        }

        /// <summary>
        /// Sets the selected index in the model
        /// </summary>
        /// <param name="selectedIndex">The selected index.</param>
        protected override void SetSelectedIndex(int selectedIndex)
        {
            ListModelElement CursorsModel = _graphModel.GetReferenceProperty(_cursorsPropertyIdentifier, true) as ListModelElement;
            // Indexes outside the cursor list, including -1, are ignored and the current selection
            // is kept.
            if (selectedIndex >= 0 && selectedIndex < CursorsModel.Count)
            {
                _graphModel.SelectedCursor = CursorsModel[selectedIndex];
            }
        }

        /// <summary>
        /// Assigns "Cursor {number}" name to new Cursor.
        /// The name with smallest number which has not been taken is assigned.
        /// </summary>
        /// <param name="cursorModel">new cursor view model</param>
        public void AssignUniqueName(XamlElementViewModel cursorModel)
        {
            var graph = ((XamlElement)_graphModel).ProxiedObject as Graph;
            string nameFormat = "Cursor {0}";
            // The new cursor is already among the children at this point, so it takes part in the
            // scan; its label must not yet be one of the generated names.
            var cursors = graph.Children.OfType<Cursor>().ToArray() ?? Enumerable.Empty<Cursor>();
            // Scans "Cursor 1", "Cursor 2", ... and takes the first label no cursor uses; the
            // sequence is lazy, so it stops at the first gap. With labels "Cursor 1" and "Cursor
            // 3" the result is "Cursor 2".
            string firstUnusedName = Enumerable.Range(1, int.MaxValue)
                                    .Select(suffix => string.Format(System.Globalization.CultureInfo.CurrentCulture, nameFormat, suffix))
                                    .Where(name => !cursors.Any(cursor => name.Equals(cursor.Label)))
                                    .First();
            cursorModel.Model.SetValueProperty(_labelPropertyIdentifier, firstUnusedName);
        }

        #region Command Handlers

        /// <summary>
        /// Gets the add cursor command.
        /// </summary>
        /// <value>The add cursor command.</value>
        public ICommand AddCursorCommand
        {
            get
            {
                if (_addCursorCommand == null)
                {
                    _addCursorCommand = new SimpleCommand(arg => true, arg => AddNewCursor());
                }
                return _addCursorCommand;
            }
        }

        /// <summary>
        /// Gets the delete for cursors
        /// </summary>
        /// <value>The delete command.</value>
        public ICommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    // Delete is enabled only while at least one cursor exists.
                    _deleteCommand = new SimpleCommand(arg => Collection.Count > 0, arg => RemoveCursor());
                }
                return _deleteCommand;
            }
        }

        #endregion Command Handlers

        #region Private Helpers

        private void AddNewCursor()
        {
            Cursor cursor = InitializeNewCursor();
            // The add and the naming run as inner transactions under one outer user transaction,
            // so they form a single user action.
            using (var transaction = _graphModel.TransactionManager.BeginTransaction("Begin transaction for adding new cursor", TransactionPurpose.User))
            {
                using (var innerTransaction = _graphModel.TransactionManager.BeginTransaction("Adding cursor", TransactionPurpose.User))
                {
                    Collection.Add(cursor);
                    innerTransaction.Commit();
                }
                // The cursor just added is taken to be the last element of Collection.
                int cursorModelIndex = Collection.Count - 1;
                using (var newTransaction = _graphModel.TransactionManager.BeginTransaction("Setting cursor name", TransactionPurpose.User))
                {
                    AssignUniqueName(Collection[cursorModelIndex] as CursorViewModel);
                    newTransaction.Commit();
                }
                transaction.Commit();
            }
            // Selection is set after the outer transaction commits and relies on the new cursor
            // being last in both the view model collection and the model list.
            _graphModel.SelectedCursor = _cursorsModel[Collection.Count - 1];
            // The new count can enable deletion.
            if (_deleteCommand != null)
            {
                _deleteCommand.InvalidateCanExecute();
            }
        }

        private void RemoveCursor()
        {
            int selectedIdx = SelectedIndex;
            Collection.Remove(SelectedItem);
            // Selects the cursor before the removed one; when the first cursor was removed this
            // sets -1, which SetSelectedIndex ignores, leaving the selection chosen by the Remove
            // handler (the new first cursor, or none).
            SelectedIndex = selectedIdx - 1;
            // Deleting the last cursor disables the delete command.
            _deleteCommand.InvalidateCanExecute();
        }

        /// <summary>
        /// Builds a new cursor with the default look: a yellow-to-gray radial target of 10 by 10
        /// with an ellipse shape, and a 2-pixel dark gray crosshair.
        /// </summary>
        private Cursor InitializeNewCursor()
        {
            Cursor cursor = new Cursor();

            RadialGradientBrush targetFill = new RadialGradientBrush();
            GradientStopCollection gradientStops = new GradientStopCollection();
            GradientStop yellowStop = new GradientStop();
            yellowStop.Color = Colors.Yellow;
            yellowStop.Offset = 0.0;

            GradientStop grayStop = new GradientStop();
            grayStop.Color = Colors.DarkGray;
            grayStop.Offset = 1.0;

            gradientStops.Add(yellowStop);
            gradientStops.Add(grayStop);

            targetFill.GradientStops = gradientStops;

            Brush targetStroke = new SolidColorBrush(Colors.DarkGray);

            cursor.TargetBrush = targetFill;
            cursor.CrosshairBrush = targetStroke;
            cursor.TargetSize = new Size(10, 10);
            cursor.CrosshairThickness = 2;
            cursor.TargetShape = PointShape.Ellipse;

            // Places the cursor on the foreground layer so it is drawn above the plots.
            LayeredGraph.SetPosition(cursor, GraphLayerPosition.Foreground);

            return cursor;
        }

        #endregion Private Helpers
    }
}
