/*
 * Acts as a designer toolbar for a list box, with commands to add, remove, reorder and step
 * through its items. Each command reads the selection from the adorned list box and hands the edit
 * to the model element looked up through Proxy. It then corrects the selection and recomputes six
 * enable flags, and each flag raises PropertyChanged for the toolbar's bindings. Weak listeners on
 * the model's Bindings property and its Children collection recompute the flags when the items
 * source binding or the items change. Initialize must have run before any command, since Proxy and
 * every cast depend on the stored element. Adding an item opens an async transaction that only the
 * text tool may take over.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Divelements.SandRibbon;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Designer;
using System;
using System.Collections.Specialized;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Threading;
using System.ComponentModel.Composition;
using NationalInstruments.LabVIEW.FrontPanelRuntime;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Adorner user control for a ListBox.  Provides toolbar commands to add, remove,
    /// reorder and step through the items of the listbox.
    /// </summary>
    public partial class ListBoxAdorner : UserControl, INotifyPropertyChanged, IWeakEventListener, IAsyncTransactionCreator
    {
        #region data members

        /// <summary>
        /// Cast to ListBox or Selector by every command and flag update, so it must be set, through
        /// Initialize or the setter, before any of them runs.
        /// </summary>
        private FrameworkElement _adornedElement;

        /// <summary>
        /// All flags start true and are recomputed by Initialize through ItemsSourceChanged.
        /// </summary>
        private bool _addIsEnabled = true;
        private bool _removeIsEnabled = true;
        private bool _moveUpIsEnabled = true;
        private bool _moveDownIsEnabled = true;
        private bool _selectNextIsEnabled = true;
        private bool _selectPrevIsEnabled = true;

        #endregion

        #region constructor

        /// <summary>
        /// Leaves the adorned element unset, so Initialize must be called before commands or flag
        /// updates, which dereference it.
        /// </summary>
        public ListBoxAdorner()
        {
            InitializeComponent();
            // Points bindings at this instance so the toolbar can bind to the enable properties.
            this.DataContext = this;
        }

        public ListBoxAdorner(FrameworkElement el)
        {
            InitializeComponent();
            this.DataContext = this;
            Initialize(el);
        }

        /// <summary>
        /// Stores the element, casts it to ListBox (an invalid cast exception if it is not one),
        /// computes the flags and subscribes to the model.
        /// </summary>
        public void Initialize(FrameworkElement el)
        {
            _adornedElement = el;

            var listbox = (ListBox)el;
            ItemsSourceChanged();
            if (listbox.Items.Count == 0)
            {
                RemoveIsEnabled = false;
            }

            // Weak listeners let the model's events reach ReceiveWeakEvent without the model
            // holding a strong reference to this adorner; Proxy must resolve to a model here, or
            // the call fails.
            PropertyChangedEventManager.AddListener(Proxy, this, "Bindings");
            CollectionChangedEventManager.AddListener(Proxy.Children, this);

        }

        /// <summary>
        /// Routes events by manager type and returns true for the two managers it subscribed to,
        /// even when the property change is not Bindings.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Respond to a change in the ItemsSource
            if (managerType == typeof(PropertyChangedEventManager))
            {
                var args = (PropertyChangedEventArgs) e;
                if (args.PropertyName == "Bindings")
                {
                    ItemsSourceChanged();
                }
                return true;
            }
            if (managerType == typeof(CollectionChangedEventManager))
            {
                ItemsChanged();
                return true;
            }
            return false;
        }
        #endregion

        #region members
        public FrameworkElement AdornedElement
        {
            get
            {
                return _adornedElement;
            }
            set
            {
                _adornedElement = value;
            }
        }

        /// <summary>
        /// Looked up again on every access; yields null when the adorned element's model is not a
        /// list box model.
        /// </summary>
        private ListBoxModelElement Proxy
        {
            get
            {
                return DesignerNodeHelpers.GetModelForVisual(_adornedElement) as ListBoxModelElement;
            }
        }
        #endregion

        #region button commands

        /// <summary>
        /// Selection follows the moved item: with index 3 selected it becomes 2; at index 0 it
        /// stays 0, and with no selection (-1) the first item is selected if any exist.
        /// </summary>
        internal void OnMoveUp(object sender)
        {
            int selectedItemIndex = ((Selector)_adornedElement).SelectedIndex;
            Proxy.MoveUp(selectedItemIndex);
            if (selectedItemIndex > 0)
            {
                ((Selector)_adornedElement).SelectedIndex = selectedItemIndex - 1;       
            }
            else if (((ListBox) _adornedElement).Items.Count > 0)
            {
                ((Selector)_adornedElement).SelectedIndex = 0;
            }
        }

        /// <summary>
        /// With 5 items, selection 2 becomes 3; selection 4 stays at 4; no selection (-1) satisfies
        /// the first test and selects 0.
        /// </summary>
        internal void OnMoveDown(object sender)
        {
            int selectedItemIndex = ((Selector) _adornedElement).SelectedIndex;
            Proxy.MoveDown(selectedItemIndex);
            int itemCount = ((ListBox)_adornedElement).Items.Count;

            // change selection
            if (selectedItemIndex < itemCount - 1)
            {
                ((Selector)_adornedElement).SelectedIndex = selectedItemIndex + 1;
            }
            else if (itemCount > 0)
            {
                ((Selector)_adornedElement).SelectedIndex = itemCount - 1;
            }
        }
        /// <summary>
        /// Opens an async transaction owned by this adorner, then asks the model to add relative to
        /// the selection; the new item is taken to be at the selected index plus one, so index 2
        /// gives 3 and no selection gives 0.
        /// </summary>
        internal void OnAdd(object sender)
        {
            int selItemIndex = ((Selector)_adornedElement).SelectedIndex;

            Proxy.TransactionManager.BeginAsyncTransaction("Add List Item", this);
            if (Proxy.Add(selItemIndex))
            {
                if (( _adornedElement as ListBox).Items.Count > 0)
                {
                    //select the item we added.
                    ((Selector) _adornedElement).SelectedIndex = selItemIndex + 1;
                    // The model's SelectedIndex is also written, in a separate user-interface
                    // transaction, queued on the dispatcher rather than run at once.
                    Action opaction = () =>
                                      {
                                            using( IActiveTransaction t = Proxy.TransactionManager.BeginTransaction("Select added item",TransactionPurpose.UserInterface))
                                            {
                                                Proxy.SetValueProperty(new PropertyIdentifier("SelectedIndex"), selItemIndex + 1);
                                                t.Commit();
                                            }
                                      };
                    _adornedElement.Dispatcher.BeginInvoke(opaction);
                    // Requires the item at the new index to be a ListBoxItem; text editing on it
                    // is queued, and the text tool may take over the open transaction through
                    // NewTransactionStarting.
                    var LBI=(ListBoxItem)( (AdornedElement as ListBox).Items[selItemIndex+1]);
                    Dispatcher.BeginInvoke(() =>
                    {
                        TextTool.GetTextTool(this).EditText(LBI);
                    }
                    );

                    
                        
                }
                
                // After any successful add there is at least one item, so Remove is enabled;
                // moving needs two items.
                RemoveIsEnabled = true;
                MoveUpIsEnabled = (AdornedElement as ListBox).Items.Count > 1;
                MoveDownIsEnabled = (AdornedElement as ListBox).Items.Count > 1;
                SelectNextIsEnabled = (AdornedElement as ListBox).Items.Count > 0;
                SelectPrevIsEnabled = (AdornedElement as ListBox).Items.Count > 0;
            }
        }

        /// <summary>
        /// Keeps the same index if it is still valid, else steps back one: removing index 2 of 3
        /// leaves 2 items, and 2 is past the last index 1, so 1 is selected.
        /// </summary>
        internal void OnRemove(object sender)
        {
            var lb = (ListBox)_adornedElement;
            int selItemIndex = lb.SelectedIndex;
            if (Proxy.Remove(selItemIndex))
            {
                if (lb.Items.Count > 0)
                {
                    ((Selector) _adornedElement).SelectedIndex = selItemIndex <= lb.Items.Count - 1 ? selItemIndex : selItemIndex - 1;
                }
                else
                {
                    // An empty list disables every command except Add.
                    RemoveIsEnabled = false;
                    MoveUpIsEnabled = false;
                    MoveDownIsEnabled = false;
                    SelectNextIsEnabled = false;
                    SelectPrevIsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Selection stepping is left entirely to the model; no flag changes here.
        /// </summary>
        internal void OnPrev(object sender)
        {
            Proxy.SelectPrev();
        }

	    internal void OnNext(object sender)
        {
            Proxy.SelectNext();
        }

        #endregion

        // These properties allow the adorner buttons to be correctly enabled/disabled for
        // bound ItemSources because you can't manipulate the items list in this case.
        #region bindable properties
        
        public bool AddIsEnabled
        {
            get
            {
                return _addIsEnabled;
            }
            // Setters are private; each assignment raises PropertyChanged even when the value is
            // unchanged.
            private set
            {
                _addIsEnabled = value;
                NotifyPropertyChanged("AddIsEnabled");
            }
        }
        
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

        // Used to listen for change events to update the bindable properties.
        public event PropertyChangedEventHandler PropertyChanged;

        // Notify that the property has changed 
        // so that data bindings can update the GUI.
        private void NotifyPropertyChanged(String propname)
        {
            // Copied to a local so a handler removed between the null check and the call cannot
            // cause a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propname));
            }
        }
        
	    /// <summary>
	    /// A bound items source cannot be edited, so only navigation stays enabled; otherwise
	    /// Remove and stepping need at least one item and moving needs at least two.
	    /// </summary>
	    public void ItemsSourceChanged()
        {
            if (Proxy.IsItemsSourceBound)
            {
                AddIsEnabled = false;
                RemoveIsEnabled = false;
                MoveUpIsEnabled = false;
                MoveDownIsEnabled = false;
                SelectNextIsEnabled = true;
                SelectPrevIsEnabled = true;
            }
            else
            {
                AddIsEnabled = true;
                RemoveIsEnabled = (AdornedElement as ListBox).Items.Count > 0;
                MoveUpIsEnabled = (AdornedElement as ListBox).Items.Count > 1;
                MoveDownIsEnabled = (AdornedElement as ListBox).Items.Count > 1;
                SelectNextIsEnabled = (AdornedElement as ListBox).Items.Count > 0;
                SelectPrevIsEnabled = (AdornedElement as ListBox).Items.Count > 0;
            }
        }

        /// <summary>
        /// Does nothing while the items source is bound, and never changes AddIsEnabled.
        /// </summary>
        public void ItemsChanged()
        {
            if (!Proxy.IsItemsSourceBound)
            {
                RemoveIsEnabled = (AdornedElement as ListBox).Items.Count > 0;
                MoveUpIsEnabled = (AdornedElement as ListBox).Items.Count > 1;
                MoveDownIsEnabled = (AdornedElement as ListBox).Items.Count > 1;
                SelectNextIsEnabled = (AdornedElement as ListBox).Items.Count > 0;
                SelectPrevIsEnabled = (AdornedElement as ListBox).Items.Count > 0;
            }
        }

        #endregion

        #region Direct event wrappers (because data binding doesn't support things other than dependency properties)
        /// <summary>
        /// Thin adapters so toolbar Activate events reach the command methods.
        /// </summary>
        public void MoveUp(object sender, ActivateEventArgs e)
        {
            OnMoveUp(sender);
        }

        public void MoveDown(object sender, ActivateEventArgs e)
        {
            OnMoveDown(sender);
        }

        public void Add(object sender, ActivateEventArgs e)
        {
            OnAdd(sender);
        }

        public void Remove(object sender, ActivateEventArgs e)
        {
            OnRemove(sender);
        }

        public void Prev(object sender, ActivateEventArgs e)
        {
            OnPrev(sender);
        }

        public void Next(object sender, ActivateEventArgs e)
        {
            OnNext(sender);
        }
        #endregion

        #region IAsyncTransactionCreator Members

        /// <summary>
        /// Nothing to finish or roll back on completion or cancel.
        /// </summary>
        public void CompleteTransaction(bool cancel)
        {
        }

        /// <summary>
        /// Only the text tool may take over the open transaction; any other creator's attempt
        /// fails.
        /// </summary>
        public TransactionTransferPolicy NewTransactionStarting(IAsyncTransactionCreator newTransaction)
        {
            return newTransaction is TextTool ? TransactionTransferPolicy.Transfer : TransactionTransferPolicy.FailAttempt;
        }

        /// <summary>
        /// Transactions go through the model's own transaction manager.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get { return Proxy.TransactionManager; }
        }

        #endregion

    }

    /// <summary>
    /// Adorner Helper Factory for ListBox.
    /// </summary>
    [Export(typeof(IPushAdornerFactory))]
    [ExportMetadata("ModelType", typeof(ListBoxModelElement))]
    [ExportMetadata("AdornedType", typeof(ListBox))]
    [ExportMetadata("CanvasType", typeof(FrontPanelCanvas))]
    public class ListBoxAdornerHelperFactory : IPushAdornerFactory
    {
        /// <summary>
        /// Wraps a new adorner as a vertical floating toolbar placed at the top of the element; the
        /// element must be a FrameworkElement here and a ListBox inside Initialize.
        /// </summary>
        public System.Windows.Documents.Adorner CreateInstance(System.Windows.UIElement adornedElement)
        {   
            FloatingToolBar fTools = new FloatingToolBar();
            ListBoxAdorner adorner = new ListBoxAdorner((FrameworkElement)adornedElement);
            fTools.Orientation = Orientation.Vertical; 
            fTools.ToolBar = adorner;
            DesignerToolAdorner designerAdorner = new DesignerToolAdorner(adornedElement, fTools, Core.Placement.Top);
            return designerAdorner;
        }
    }
}
