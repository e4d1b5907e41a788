/*
 * Mirrors an external PropertyValueCollection of RowDefinition objects, given through the
 * RowDefinitions dependency property, into a list of editable row property bags shown by
 * _collectionEditor. Replacing the collection, or any change it reports, rebuilds the bag list
 * from scratch. Adding, removing or editing a bag writes the matching change to RowDefinitions at
 * the same index. Each such write sets _internalUpdate, so the notification the external
 * collection raises in return is not treated as an outside change. The bag list and RowDefinitions
 * are expected to hold the same rows in the same order.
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
    /// Interaction logic for RowDefinitionsPropertyEditorUI.xaml
    /// </summary>
    public partial class RowDefinitionsPropertyEditorUI : UserControl
    {
        /// <summary>
        /// Position i here corresponds to position i in RowDefinitions; bags are hooked for
        /// PropertyChanged only while listed.
        /// </summary>
        private ObservableCollection<RowDefinitionPropertyBag> _internalItems;
        /// <summary>
        /// Set just around writes to RowDefinitions made by this control, so
        /// UpdateInternalCollectionFromExternalChange skips them.
        /// </summary>
        private bool _internalUpdate;

        /// <summary>
        /// Identifies the RowDefinitions dependency property
        /// </summary>
        public static readonly DependencyProperty RowDefinitionsProperty = DependencyProperty.Register(
            "RowDefinitions",
            typeof(PropertyValueCollection),
            typeof(RowDefinitionsPropertyEditorUI),
            new PropertyMetadata(null, (sender, e) =>
                {
                    // The metadata callback is static, so the instance is taken from sender before
                    // the old and new values are passed on.
                    var editorUI = sender as RowDefinitionsPropertyEditorUI;
                    if (editorUI != null)
                    {
                        editorUI.OnRowDefinitionsChanged(e.OldValue, e.NewValue);
                    }
                }));

        // commone initialization shared by all Contructors
        private void CommonInit()
        {
            // Needs _collectionEditor, which exists only after InitializeComponent.
            _internalItems = new ObservableCollection<RowDefinitionPropertyBag>();
            _internalItems.CollectionChanged += OnInternalItemsCollectionChanged;
            _collectionEditor.ItemsSource = _internalItems;
        }

        private void OnInternalItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Unhooks bags that leave and hooks bags that arrive; a Clear reports no OldItems, so
            // the rebuild unhooks bags itself.
            if (e.OldItems != null)
            {
                e.OldItems.Cast<RowDefinitionPropertyBag>().ForEach(bag =>
                {
                    bag.PropertyChanged -= OnRowDefinitionPropertyChanged;
                });
            }
            if (e.NewItems != null)
            {
                e.NewItems.Cast<RowDefinitionPropertyBag>().ForEach(bag =>
                {
                    bag.PropertyChanged += OnRowDefinitionPropertyChanged;
                });
            }
        }

        /// <summary>
        /// The default row is star height 1, min 0, max infinity; appending to both lists keeps
        /// them aligned, and adding internally first hooks the bag.
        /// </summary>
        private void OnAddButtonClick(object sender, RoutedEventArgs e)
        {
            var newItem = new RowDefinitionPropertyBag();
            _internalItems.Add(newItem);

            // The flag stops the external Add from echoing back and rebuilding the list with a
            // copy in place of newItem.
            _internalUpdate = true;
            RowDefinitions.Add(newItem.CreateRowDefinition());
            _internalUpdate = false;
        }

        private void OnRemoveItem(object sender, RemoveItemEventArgs e)
        {
            // e.Item that is not a listed bag gives -1 and is ignored; a found index removes the
            // same row from RowDefinitions.
            int itemIndex = _internalItems.IndexOf(e.Item as RowDefinitionPropertyBag);
            if (itemIndex != -1)
            {
                _internalItems.RemoveAt(itemIndex);

                _internalUpdate = true;
                RowDefinitions.RemoveAt(itemIndex);
                _internalUpdate = false;
            }
        }

        /// <summary>
        /// Gets or sets the RowDefintions property
        /// </summary>
        public PropertyValueCollection RowDefinitions
        {
            get { return (PropertyValueCollection)GetValue(RowDefinitionsProperty); }
            set { SetValue(RowDefinitionsProperty, value); }
        }

        private void OnRowDefinitionsChanged(
            object oldValue,
            object newValue)
        {
            // With no collection the _mixedEditor panel is shown instead of _normalEditor;
            // RowDefinitions already holds newValue here.
            if (RowDefinitions == null)
            {
                _normalEditor.Visibility = Visibility.Collapsed;
                _mixedEditor.Visibility = Visibility.Visible;
            }
            else
            {
                _normalEditor.Visibility = Visibility.Visible;
                _mixedEditor.Visibility = Visibility.Collapsed;
            }

            // Detaching from the old collection keeps it from rebuilding this editor after it has
            // been replaced.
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
            // Runs for a null value too, which just empties the list.
            UpdateInternalCollectionFromExternalChange();
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateInternalCollectionFromExternalChange();
        }

        private void UpdateInternalCollectionFromExternalChange()
        {
            // During this control's own writes nothing happens; otherwise, e.g. two RowDefinitions
            // become two new bags in order.
            if (!_internalUpdate)
            {
                // Needed because Clear raises a reset without OldItems; without it the dropped
                // bags would still push edits to RowDefinitions.
                _internalItems.ForEach(bag =>
                {
                    bag.PropertyChanged -= OnRowDefinitionPropertyChanged;
                });
                    
                _internalItems.Clear();
                if (RowDefinitions != null)
                {
                    _internalItems.AddRange(RowDefinitions.Cast<RowDefinition>().Select(rd => RowDefinitionPropertyBag.FromRowDefinition(rd)));
                }
            }
        }

        private void OnRowDefinitionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // propagate change back to external collection
            RowDefinitionPropertyBag bag = (RowDefinitionPropertyBag)sender;
            // Locates the row to replace by the bag's position; -1 means the bag was removed and
            // the change is dropped.
            int index = _internalItems.IndexOf(bag);
            if (index != -1)
            {
                // The row is replaced by a new RowDefinition with all three values; the flag keeps
                // that Replace from rebuilding the list mid-edit.
                _internalUpdate = true;
                RowDefinitions[index] = bag.CreateRowDefinition();
                _internalUpdate = false;
            }
        }

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="RowDefinitionsPropertyEditorUI"/> class.
        /// </summary>
        public RowDefinitionsPropertyEditorUI()
        {
            // Must precede CommonInit, which uses _collectionEditor.
            this.InitializeComponent();
            CommonInit();
        }
        #endregion
    }
}
