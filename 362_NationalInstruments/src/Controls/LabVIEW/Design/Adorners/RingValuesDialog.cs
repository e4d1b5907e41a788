/*
 * Provides a modal window for editing ring rows, bound to a ListBox through ItemsList. Each row's
 * grid shows TextBlocks, with TextBoxes kept invisible until a TextBlock is clicked, and a
 * selection change hides every editor again. Add, delete and move keep ItemsList and _itemGrids at
 * the same indices. Each row's change events run a duplicate check, and on a clash the snapshot
 * taken when the TextBlock was clicked is restored. DialogOK tells the caller whether OK or Cancel
 * closed it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core.Platform;
using NationalInstruments.Core;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    public partial class RingValuesDialog : BaseWindow, IRingValuesDialog
    {
        /// <summary>
        /// This is the last clicked TextBlock, which ValidateValue reopens after reverting a
        /// duplicate.
        /// </summary>
        TextBlock _origTextBlock;
        /// <summary>
        /// While true, RingValueChanged skips validation, so restoring values does not start a new
        /// check.
        /// </summary>
        bool _inUpdate;
        /// <summary>
        /// Set by HandleAdd so that the next grid to load opens its name for editing and then
        /// clears the flag.
        /// </summary>
        bool _adding;

        /// <summary>
        /// Row grids are kept in step with ItemsList by index, so deletes and moves apply to both.
        /// Grids are added in the order they load, and a regenerated grid replaces the one at its row.
        /// </summary>
        List<Grid> _itemGrids = new List<Grid>();

        public ObservableCollection<RingValue> ItemsList { get; set; }
        /// <summary>
        /// When false, duplicates are reverted without any message box.
        /// </summary>
        internal bool ShowMessages { get; set; }

        internal RingValue OrigValue { get; set; }
        /// <summary>
        /// The index stays -1 until a TextBlock click records the row being edited.
        /// </summary>
        internal int OrigValueIndex { get; set; }

        public bool DialogOK { get; set; }
        public bool EditableValues { get; set; }

        public RingValuesDialog()
        {
            InitializeComponent();
            ItemsList = new ObservableCollection<RingValue>();
            _itemsListBox.ItemsSource = ItemsList;
            // The handler is attached before any rows arrive, so every row added later, including
            // those the adorner fills in, gets its change handler.
            ItemsList.CollectionChanged += new NotifyCollectionChangedEventHandler(ItemsListCollectionChanged);

            if (ItemsList.Count> 0)
                _itemsListBox.SelectedIndex = 0;

            OrigValueIndex = -1;
            OrigValue = new RingValue(String.Empty,String.Empty);
        }

        void ItemsListCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add hooks each new row and Remove unhooks it, while other actions are ignored. A new
            // delegate with the same target and method compares equal, so -= detaches the one
            // added earlier.
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems.Count > 0)
            {
                foreach (RingValue ringValue in e.NewItems)
                    ringValue.PropertyChanged += new PropertyChangedEventHandler(RingValueChanged);
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldItems.Count > 0)
            {
                foreach (RingValue ringValue in e.OldItems)
                    ringValue.PropertyChanged -= new PropertyChangedEventHandler(RingValueChanged);
            }
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Bindings in the window resolve against this dialog's own properties.
            DataContext = this;
            if (_itemsListBox.Items.Count > 0)
                _itemsListBox.SelectedIndex = 0;
        }        

        private void OKClick(object sender, RoutedEventArgs e)
        {
            HandleOK();
        }

        internal void HandleOK()
        {
            // The adorner reads DialogOK after Close to decide whether to write the rows back.
            DialogOK = true;
            Close();
        }
        
        private void CancelClick(object sender, RoutedEventArgs e)
        {
            HandleCancel();
        }

        internal void HandleCancel()
        {
            DialogOK = false;
            Close();
        }

        private void AddClick(object sender, RoutedEventArgs e)
        {
            HandleAdd(); 
        }
        
        /// <summary>
        /// Picks the lowest count whose name and value are both unused. Example: with rows
        /// (RingItem0, "0") and (RingItem1, "5"), counts 0 and 1 clash by name and count 2 is free,
        /// so RingItem2 with "2" is added.
        /// </summary>
        internal void HandleAdd()
        {
            _adding = true;
            String prefix = "RingItem";
            if (EditableValues == false)
                prefix = "EnumItem";
            String base_name = prefix;
            bool dupe = true;
            int count = 0;

            while (dupe)
            {
                base_name = prefix + count.ToString();
                dupe = false;

                foreach (RingValue val in ItemsList)
                {
                    if (val.Name == base_name || 
                        val.Value == count.ToString(CultureInfo.CurrentCulture))
                    {
                        dupe = true;
                        break;
                    }
                }
               
                if (dupe)
                    count++;
            }

            RingValue ringValue = new RingValue(base_name, count.ToString(CultureInfo.CurrentCulture));
            ItemsList.Add(ringValue);
            // UpdateLayout creates the new row's container so that ScrollIntoView can find it.
            _itemsListBox.SelectedIndex = ItemsList.Count - 1;
            _itemsListBox.UpdateLayout();
            _itemsListBox.ScrollIntoView(ringValue);
        }

        void RingValueChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_inUpdate == false)
            {
                RingValue val = (RingValue)sender;
                // Only the property that changed is checked, against every name and value in the
                // list.
                ValidateValue(e.PropertyName == "Name" ? val.Name : val.Value);
            }
        }
        
        private void DelClick(object sender, RoutedEventArgs e)
        {
            HandleDelete();
        }

        internal void HandleDelete()
        {
            if (_itemsListBox.SelectedIndex >= 0 && _itemsListBox.SelectedIndex < ItemsList.Count)
            {
                int current = _itemsListBox.SelectedIndex;

                // The grid at this index is removed too, which keeps the two lists in step.
                if (_itemGrids.Count > current)
                    _itemGrids.RemoveAt(current);

                ItemsList.RemoveAt(current);

                // The selection stays at the same position, or moves to the new last row. Example:
                // deleting index 2 of 3 selects index 1, and deleting the only row selects
                // nothing.
                if (current < ItemsList.Count)
                    _itemsListBox.SelectedIndex = current;
                else if (ItemsList.Count > 0)
                    _itemsListBox.SelectedIndex = ItemsList.Count - 1;
            }

        }

        private void UpClick(object sender, RoutedEventArgs e)
        {
            HandleUp();
        }

        internal void HandleUp()
        {
            // The top row cannot move up.
            if (_itemsListBox.SelectedIndex > 0 && _itemsListBox.SelectedIndex < ItemsList.Count)
            {
                int current = _itemsListBox.SelectedIndex;
                RingValue value = ItemsList[current];
                // Remove followed by Insert raises Remove and then Add, so the row's change
                // handler is detached and attached again.
                ItemsList.RemoveAt(current);

                ItemsList.Insert(current - 1, value);

                // A grid is moved only when one exists at that row.
                if (current < _itemGrids.Count)
                {
                    Grid grid = _itemGrids[current];
                    _itemGrids.RemoveAt(current);
                    _itemGrids.Insert(current - 1, grid);
                }
                
                _itemsListBox.SelectedIndex = current - 1;                
            }            
        }

        private void DnClick(object sender, RoutedEventArgs e)
        {
            HandleDown();            
        }

        internal void HandleDown()
        {
            // The last row cannot move down.
            if (_itemsListBox.SelectedIndex >= 0 && _itemsListBox.SelectedIndex < ItemsList.Count-1)
            {
                int current = _itemsListBox.SelectedIndex;
                RingValue value = ItemsList[current];
                ItemsList.RemoveAt(current);

                ItemsList.Insert(current + 1, value);

                if (current < _itemGrids.Count)
                {
                    Grid grid = _itemGrids[current];
                    _itemGrids.RemoveAt(current);
                    _itemGrids.Insert(current + 1, grid);
                }
                
                _itemsListBox.SelectedIndex = current + 1;
            }            
        }        

        private void TextBlockClick(object sender, MouseButtonEventArgs e)
        {
            TextBlock block = sender as TextBlock;

            if (block != null)
            {
                Grid grid = (Grid)block.Parent;
                foreach (FrameworkElement el in grid.Children)
                {
                    // The name editor in column 0 always opens, and the value editor in column 2
                    // opens only when values are editable.
                    if (el is TextBox && Grid.GetColumn(el) == Grid.GetColumn(block))
                    {
                        if (Grid.GetColumn(el) == 0 ||
                            (Grid.GetColumn(el) == 2 && EditableValues == true))
                        {
                            el.Opacity = 1;
                            el.IsHitTestVisible = true;
                            SelectText(el as TextBox);
                        }
                    }
                }

                if (_itemsListBox.SelectedIndex >= 0)
                {
                    // The row's current name and value are copied before editing, so ValidateValue
                    // can restore them.
                    OrigValue.Name = ItemsList[_itemsListBox.SelectedIndex].Name;
                    OrigValue.Value = ItemsList[_itemsListBox.SelectedIndex].Value;

                    OrigValueIndex = _itemsListBox.SelectedIndex;
                    _origTextBlock = block;
                }
            }
        }

        private void SelectText(TextBox box)
        {
            // Queued on the Dispatcher so that focus and selection run after the current event
            // handling has finished.
            Dispatcher.BeginInvoke(new Action(
                () =>
                {
                    InvalidateArrange();

                    if (box != null)
                    {
                        box.Focus();
                        box.SelectAll();
                    }                    
                }));                
        }

        private void ItemGridLoaded(object sender, RoutedEventArgs e)
        {
            Grid loadedGrid = (Grid)sender;
            // A grid whose row already has an entry replaces it, and selection state is then
            // applied again. Any other grid is appended.
            int index = ItemsList.IndexOf(loadedGrid.DataContext as RingValue);
            if (index >= 0 && index < _itemGrids.Count)
            {
                _itemGrids[index] = loadedGrid;
                HandleSelection();
            }
            else
                _itemGrids.Add(loadedGrid);
            if (_adding == true)
            {
                // Opens the name editor of the newly added row. The null event arguments are not
                // read by TextBlockClick.
                this.TextBlockClick(((Grid)sender).Children[0], null);
                _adding = false;
            }            
        }

        private void NewSelection(object sender, SelectionChangedEventArgs e)
        {
            HandleSelection();
        }

        internal void HandleSelection()
        {
            // Every editor is hidden and every element made unclickable, then only the selected
            // row's TextBlocks become clickable again.
            foreach (Grid grid in _itemGrids)
            {
                foreach (FrameworkElement el in grid.Children)
                {
                    el.IsHitTestVisible = false;
                    if (el is TextBox)
                        CommitTextChange(el as TextBox);
                }
            }

            if (_itemsListBox.SelectedIndex >= 0 && _itemsListBox.SelectedIndex < _itemGrids.Count)
            {
                Grid grid = _itemGrids[_itemsListBox.SelectedIndex];
                foreach (FrameworkElement el in grid.Children)
                {
                    if (el is TextBlock)
                        el.IsHitTestVisible = true;
                }                
            }            
        }

        private void CommitTextChange(TextBox textBox)
        {
            textBox.Opacity = 0;
            textBox.IsHitTestVisible = false;
        }

        private void TextKeyDown(object sender, KeyEventArgs e)
        {            
            TextBox tb = (TextBox)sender;
            if (e.Key == Key.Enter)
            {                
                CommitTextChange(tb);

                int sel = _itemsListBox.SelectedIndex;

                // Clearing the selection and setting it back raises SelectionChanged, which runs
                // HandleSelection and returns the row to click-to-edit.
                _itemsListBox.SelectedIndex = -1;
                _itemsListBox.SelectedIndex = sel;
            }            
        }

        private void TextLostFocus(object sender, RoutedEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            CommitTextChange(tb);
        }

        /// <summary>
        /// Counts matches across all names and values, and a second match is treated as a
        /// duplicate. The edited row itself supplies one match, and a name matching another row's
        /// value also counts. Example: rows (A, "0") and (B, "1") with B's value changed to "0"
        /// match twice, so B is reverted.
        /// </summary>
        private void ValidateValue(String value)
        {
            bool bFound = false;
            foreach (RingValue val in ItemsList)
            {
                if (String.CompareOrdinal(val.Value, value) == 0 ||
                    String.CompareOrdinal(val.Name, value) == 0)
                {
                    if (bFound)
                    {
                        if (ShowMessages)
                            NIMessageBox.Show("Duplicates not allowed");

                        // restore original values
                        _inUpdate = true;
                        ItemsList[OrigValueIndex].Name = OrigValue.Name;
                        ItemsList[OrigValueIndex].Value = OrigValue.Value;
                        
                        _itemsListBox.SelectedIndex = OrigValueIndex;
                        _inUpdate = false;

                        TextBlockClick(_origTextBlock, null);
                    }
                }
                if (String.CompareOrdinal(val.Value, value) == 0 || 
                    String.CompareOrdinal(val.Name, value) == 0)
                {
                    if (!bFound)
                        bFound = true;
                }
            }
        }
    }
}
