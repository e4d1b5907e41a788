using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Interaction logic for ListBoxAdorner.xaml
    /// </summary>
    public partial class ListBoxAdorner : UserControl
    {
        /// <summary>
        /// Every button starts enabled. These fields change only through the private setters below,
        /// and each setter also raises PropertyChanged for its property.
        /// </summary>
        private bool _addIsEnabled = true;
        private bool _removeIsEnabled = true ;
        private bool _moveUpIsEnabled = true;
        private bool _moveDownIsEnabled = true;
        private bool _selectNextIsEnabled = true;
        private bool _selectPrevIsEnabled = true;

        /// <summary>
        /// Creates a new instance of the <see cref="ListBoxAdorner"/>
        /// </summary>
        public ListBoxAdorner()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ListBoxAdorner"/>
        /// </summary>
        /// <param name="el">The ListBox element to edit.</param>
        public ListBoxAdorner(FrameworkElement el)
        {
            InitializeComponent();
            // No explicit instanitation of anything involving "el" right now.
            // Keep this constructor for backwards compatibility
        }

        #region button handlers
        /// <summary>
        /// Handles a click on the 'Move Up' button.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">The event arguments.</param>
        public void MoveUp(object sender, RoutedEventArgs e)
        {
            // Each click handler passes only the sender on to its internal callback and drops the
            // routed event args. The callbacks take no event args, so they can also be called
            // without a click.
            OnMoveUp(sender);
        }

        /// <summary>
        /// Handles a click on the 'Move Down' button.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">The event arguments.</param>
        public void MoveDown(object sender, RoutedEventArgs e)
        {
            OnMoveDown(sender);
        }

        /// <summary>
        /// Handles a click on the 'Add' button.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">The event arguments.</param>
        public void Add(object sender, RoutedEventArgs e)
        {
            OnAdd(sender);
        }

        /// <summary>
        /// Handles a click on the 'Remove' button.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">The event arguments.</param>
        public void Remove(object sender, RoutedEventArgs e)
        {
            OnRemove(sender);
        }

        /// <summary>
        /// Handles a click on the 'Prev' button.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">The event arguments.</param>
        public void Prev(object sender, RoutedEventArgs e)
        {
            OnPrev(sender);
        }

        /// <summary>
        /// Handles a click on the 'Next' button.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">The event arguments.</param>
        public void Next(object sender, RoutedEventArgs e)
        {
            OnNext(sender);
        }
        #endregion button handlers

        /// <summary>
        /// Raises PropertyChanged for the given name; with no subscribers it does nothing.
        /// </summary>
        private void NotifyPropertyChanged(string propname)
        {
            // Copying the handler to a local first means a subscriber that detaches between the
            // null check and the call cannot cause a NullReferenceException.
            var tempHandler = PropertyChanged;
            if (tempHandler != null)
            {
                tempHandler(this, new PropertyChangedEventArgs(propname));
            }
        }

        /// <summary>
        /// Raised when any property on this object is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region callbacks
        internal void OnMoveUp(object sender)
        {
        }

        internal void OnMoveDown(object sender)
        {
        }

        internal void OnAdd(object sender)
        {
        }

        internal void OnRemove(object sender)
        {
        }

        internal void OnPrev(object sender)
        {
        }

        internal void OnNext(object sender)
        {
        }
        #endregion callbacks

        /// <summary>
        /// Indicates whether the 'Add' button is enabled.
        /// </summary>
        public bool AddIsEnabled 
        {
            get
            {
                return _addIsEnabled;
            }
            // The string passed must match the property name exactly, since bindings match change
            // notifications by name. The event is raised on every assignment, even when the value
            // does not change, and the same holds for all six setters.
            private set
            {
                _addIsEnabled = value;
                NotifyPropertyChanged("AddIsEnabled");
            }
        }

        /// <summary>
        /// Indicates whether the 'Remove' button is enabled.
        /// </summary>
        public bool RemoveIsEnabled
        {
            get
            {
                return _removeIsEnabled;
            }
            private set
            {
                _removeIsEnabled = value;
                NotifyPropertyChanged("RemoveIsEnabled");
            }
        }

        /// <summary>
        /// Indicates whether the 'Move Up' button is enabled.
        /// </summary>
        public bool MoveUpIsEnabled
        {
            get
            {
                return _moveUpIsEnabled;
            }
            private set
            {
                _moveUpIsEnabled = value;
                NotifyPropertyChanged("MoveUpIsEnabled");
            }
        }

        /// <summary>
        /// Indicates whether the 'Move Down' button is enabled.
        /// </summary>
        public bool MoveDownIsEnabled
        {
            get
            {
                return _moveDownIsEnabled;
            }
            private set
            {
                _moveDownIsEnabled = value;
                NotifyPropertyChanged("MoveDownIsEnabled");
            }
        }

        /// <summary>
        /// Indicates whether the 'Next' button is enabled.
        /// </summary>
        public bool SelectNextIsEnabled
        {
            get
            {
                return _selectNextIsEnabled;
            }
            private set
            {
                _selectNextIsEnabled = value;
                NotifyPropertyChanged("SelectNextIsEnabled");
            }
        }
        
        /// <summary>
        /// Indicates whether the 'Prev' button is enabled.
        /// </summary>
        public bool SelectPrevIsEnabled 
        {
            get
            {
                return _selectPrevIsEnabled;
            }
            private set
            {
                _selectPrevIsEnabled = value;
                NotifyPropertyChanged("SelectPrevIsEnabled");
            }
        }

        #region event source implementation
        /// <summary>
        /// Notifies that the items source was changed.
        /// </summary>
        public void ItemsSourceChanged()
        {
        }

        /// <summary>
        /// Notifies that the items collection was changed.
        /// </summary>
        public void ItemsChanged()
        {
        }

        /// <summary>
        /// Completes rename transaction.
        /// </summary>
        /// <param name="cancel">Indicates whether or not we are canceling the transaction.</param>
        public void CompleteTransaction(bool cancel)
        {
        }

        /// <summary>
        /// Notifies the control that a new transaction is starting.
        /// </summary>
        /// <param name="newTransaction">The new interactive transaction owner.</param>
        /// <returns>Specifies the transaction transfer policy.</returns>
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Only a TextToolViewModel transaction is accepted, and the current one is completed
            // before it takes over. Any other owner is refused with NotSupported.
            if (newTransaction is TextToolViewModel)
                return TransactionTransferPolicy.CompleteExisting;
            else
                return TransactionTransferPolicy.NotSupported;
        }

        /// <summary>
        /// Required by IInteractiveTransactionOwner.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            // Always null; this adorner supplies no transaction manager of its own.
            get { return null; }
        }

        /// <summary>
        /// Notifies the adorner that the model has changed.
        /// </summary>
        /// <param name="modelElement">The model element whose property changed.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">The transaction representing the event.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a change to Bindings refreshes the items source; other property names are
            // ignored. The comparison is ordinal and case-sensitive.
            if (propertyName == "Bindings")
                ItemsSourceChanged();
        }

        /// <summary>
        /// Notifies the adorner that a child model has been added.
        /// </summary>
        /// <param name="owner">The model element whose property changed.</param>
        /// <param name="newComponent">The new component that was added.</param>
        /// <param name="insertedAtIndex">The index of the new component.</param>
        /// <param name="transactionItem">The transaction representing the event.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // Any insertion triggers a full items refresh; the insertion index and the transaction
            // item are not used.
            ItemsChanged();
        }

        /// <summary>
        /// Notifies the adorner that a child model has been removed.
        /// </summary>
        /// <param name="owner">The model element whose property changed.</param>
        /// <param name="oldComponent">The old component that was removed.</param>
        /// <param name="transactionItem">The transaction representing the event.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // A removal is handled exactly like an addition, with a full items refresh.
            ItemsChanged();
        }


        #endregion event source implementation
    }
}
