/*
 * Keeps an editable list of column property bags in step with an external PropertyValueCollection
 * of ColumnDefinition objects, which arrives through the ColumnDefinitions dependency property.
 * Changes run both ways. When the external collection is replaced or raises CollectionChanged, the
 * internal list is rebuilt from it. When the user adds, removes or edits a bag, the matching
 * ColumnDefinition is added, removed or replaced at the same index. The _internalUpdate flag is
 * raised around each of these outgoing writes so the collection's own notification does not set
 * off a rebuild, and both directions rely on internal index i matching external index i.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using NationalInstruments.SourceModel.PropertyEditing;
using System;
using System.Linq;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for ColumnDefinitionsPropertyEditorUI.xaml
    /// </summary>
    public partial class ColumnDefinitionsPropertyEditorUI : UserControl
    {
        /// <summary>
        /// Bags shown by _collectionEditor, built from ColumnDefinitions in the same order; a bag's
        /// PropertyChanged is hooked while it sits in this list.
        /// </summary>
        private ObservableCollection<ColumnDefinitionPropertyBag> _internalItems;
        /// <summary>
        /// True only while this control itself writes to ColumnDefinitions, so the echoed change
        /// notification is ignored.
        /// </summary>
        private bool _internalUpdate;

        /// <summary>
        /// Identifies the ColumnDefinitions dependency property
        /// </summary>
        public static readonly DependencyProperty ColumnDefinitionsProperty = DependencyProperty.Register(
            "ColumnDefinitions",
            typeof(PropertyValueCollection),
            typeof(ColumnDefinitionsPropertyEditorUI),
            new PropertyMetadata(null, (sender, e) =>
                {
                    // The callback is shared by all instances, so the owning editor is recovered
                    // from sender before the old and new values are forwarded.
                    var editorUI = sender as ColumnDefinitionsPropertyEditorUI;
                    if (editorUI != null)
                    {
                        editorUI.OnColumnDefinitionsChanged(e.OldValue, e.NewValue);
                    }
                }));

        // commone initialization shared by all Contructors
        private void CommonInit()
        {
            // Runs after InitializeComponent, because _collectionEditor comes from the XAML.
            _internalItems = new ObservableCollection<ColumnDefinitionPropertyBag>();
            _internalItems.CollectionChanged += OnInternalItemsCollectionChanged;
            _collectionEditor.ItemsSource = _internalItems;
        }

        private void OnInternalItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            // Bags are unhooked as they leave and hooked as they enter, so edits to any listed bag
            // are written back. A Clear gives no OldItems, which is why the rebuild detaches
            // handlers itself.
            if (e.OldItems != null)
            {
                e.OldItems.Cast<ColumnDefinitionPropertyBag>().ForEach(bag =>
                {
                    bag.PropertyChanged -= OnColumnDefinitionPropertyChanged;
                });
            }
            if (e.NewItems != null)
            {
                e.NewItems.Cast<ColumnDefinitionPropertyBag>().ForEach(bag =>
                {
                    bag.PropertyChanged += OnColumnDefinitionPropertyChanged;
                });
            }
        }

        /// <summary>
        /// A new default column has star width 1, min 0 and max infinity; it is appended to both
        /// lists so indices stay matched, and the internal add comes first so the bag is already
        /// hooked.
        /// </summary>
        private void OnAddButtonClick(object sender, RoutedEventArgs e)
        {
            var newItem = new ColumnDefinitionPropertyBag();
            _internalItems.Add(newItem);

            // Without the flag, the external Add would notify back and rebuild the list, replacing
            // newItem with a fresh copy.
            _internalUpdate = true;
            ColumnDefinitions.Add(newItem.CreateColumnDefinition());
            _internalUpdate = false;
        }

        private void OnRemoveItem(object sender, RemoveItemEventArgs e)
        {
            // An item that is not one of these bags gives -1 and nothing is removed; otherwise the
            // same position is removed from ColumnDefinitions.
            int itemIndex = _internalItems.IndexOf(e.Item as ColumnDefinitionPropertyBag);
            if (itemIndex != -1)
            {
                _internalItems.RemoveAt(itemIndex);

                _internalUpdate = true;
                ColumnDefinitions.RemoveAt(itemIndex);
                _internalUpdate = false;
            }
        }

        /// <summary>
        /// Gets or sets the ColumnDefintions property
        /// </summary>
        public PropertyValueCollection ColumnDefinitions
        {
            get { return (PropertyValueCollection)GetValue(ColumnDefinitionsProperty); }
            set { SetValue(ColumnDefinitionsProperty, value); }
        }

        private void OnColumnDefinitionsChanged(
            object oldValue,
            object newValue)
        {
            // A null collection shows _mixedEditor in place of _normalEditor; the getter already
            // returns newValue here.
            if (ColumnDefinitions == null)
            {
                _normalEditor.Visibility = Visibility.Collapsed;
                _mixedEditor.Visibility = Visibility.Visible;
            }
            else
            {
                _normalEditor.Visibility = Visibility.Visible;
                _mixedEditor.Visibility = Visibility.Collapsed;
            }

            // The change subscription moves from the old collection to the new one, so a replaced
            // collection no longer drives this editor.
            INotifyCollectionChanged oldCollection = oldValue as INotifyCollectionChanged;
            if (oldCollection != null)
            {
                oldCollection.CollectionChanged -= OnSourceCollectionChanged;
            }
            INotifyCollectionChanged newCollection = newValue as INotifyCollectionChanged;
            if (newCollection != null)
            {
                newCollection.CollectionChanged += OnSourceCollectionChanged;
            }
            // The rebuild also runs for null, leaving the list empty.
            UpdateInternalItemsFromExternal();
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateInternalItemsFromExternal();
        }

        private void UpdateInternalItemsFromExternal()
        {
            // Skipped during this control's own writes; otherwise the list is discarded and
            // recreated, so three ColumnDefinitions yield three fresh bags in the same order.
            if (!_internalUpdate)
            {
                // Clear raises a reset with no OldItems, so handlers are removed here or discarded
                // bags would keep writing to ColumnDefinitions.
                _internalItems.ForEach(bag =>
                    {
                        bag.PropertyChanged -= OnColumnDefinitionPropertyChanged;
                    });
                _internalItems.Clear();
                if (ColumnDefinitions != null)
                {
                    _internalItems.AddRange(ColumnDefinitions.Cast<ColumnDefinition>().Select(cd => ColumnDefinitionPropertyBag.CreateFromColumnDefinition(cd)));
                }
            }
        }

        private void OnColumnDefinitionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // propagate change back to external collection
            ColumnDefinitionPropertyBag bag = (ColumnDefinitionPropertyBag)sender;
            // The bag's position finds the ColumnDefinition to replace; a bag no longer listed
            // gives -1 and is ignored.
            int index = _internalItems.IndexOf(bag);
            if (index != -1)
            {
                // A whole new ColumnDefinition replaces the old one, and the flag keeps that
                // Replace from rebuilding the list and dropping the bag being edited.
                _internalUpdate = true;
                ColumnDefinitions[index] = bag.CreateColumnDefinition();
                _internalUpdate = false;
            }
        }

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDefinitionsPropertyEditorUI"/> class.
        /// </summary>
        public ColumnDefinitionsPropertyEditorUI()
        {
            // InitializeComponent must come first, since CommonInit uses _collectionEditor.
            this.InitializeComponent();
            CommonInit();
        }
        #endregion
    }
}
