using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Controls.Tables.Model;
using System.Linq;
using static System.String;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// This class represents the combobox popup editor
    /// </summary>
    public class ComboBoxPopup : CellPopup
    {
        /// <summary>
        /// Maps each localized enum string in the list back to its enum value. It is filled only
        /// for enum columns, and Add throws if two enum values localize to the same string.
        /// </summary>
        private readonly Dictionary<string, object> _comboBoxValues = new Dictionary<string, object>();

        /// <summary>
        /// Constructs a combobox popup that will be applied to the specified cell.
        /// </summary>
        /// <param name="table">The configuration table owning the cell.</param>
        /// <param name="cell">The cell being edited.</param>
        public ComboBoxPopup(IScalableConfigurationTable table, ICell cell) : base(table, cell)
        {
            // Editable unless a caller clears this before Edit.
            IsComboBoxEditable = true;
        }

        /// <summary>
        /// The popup editor
        /// </summary>
        public ComboBox ComboBox { get; private set; }

        /// <summary>
        /// Whether the combo box is editable or not
        /// </summary>
        public bool IsComboBoxEditable { get; set; }

        /// <summary>
        /// True once any replayed keystrokes are in the text box; false again from the start of
        /// CommitSelectedValue.
        /// </summary>
        internal bool IsReadyForInput { get; private set; }

        /// <summary>
        /// Set by a left click, Enter or Tab, and cleared by Escape and Cancel. It is read when the
        /// popup closes.
        /// </summary>
        internal bool ShouldCommit { get; set; }

        internal bool IsFinished { get; private set; }

        /// <summary>
        /// Initiate editing on the cell using the CellPopup method for combobox
        /// </summary>
        public override void Edit()
        {
            // Cleared so a commit flag left over from an earlier edit does not carry into this
            // one.
            ShouldCommit = false;
            ComboBox = BuildComboBox();
            // Must come after BuildComboBox, because ConfigureComboBox always turns IsEditable on;
            // this line is what applies IsComboBoxEditable.
            ComboBox.IsEditable = IsComboBoxEditable;
            Child = ComboBox;
            IsOpen = true;
            SetPositionOverCell();
            SetSizeOverCell(ComboBox);
            MonitorKeyAndMouseEvents();
            MonitorClosedEvent();
            if (IsComboBoxEditable)
            {
                // Input priority runs after pending layout and render work, so the combo box
                // template and its text box exist when the keystrokes are replayed.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(ReadPopupKeyStrokes)).IgnoreAwait();
            }
            else
            {
                // A non-editable combo box has no text to fill, so there are no keystrokes to
                // replay.
                IsReadyForInput = true;
            }
        }

        private void ReadPopupKeyStrokes()
        {
            ComboBox.Focus();
            // Only string items take part in prefix matching.
            var itemsSource = ((IEnumerable)ComboBox.ItemsSource).OfType<string>().ToList();
            var keys = Table.ReadPopupKeystrokes();
            if (itemsSource.Any() && !IsNullOrEmpty(keys))
            {
                ComboBox.SelectedIndex = FindSelectedIndex(itemsSource, keys);
                var textBox = ((PlatformVisual)ComboBox).FindVisualChild<TextBox>();
                textBox.Text = keys;
                // Puts the caret at the end so further typing appends to the replayed keys.
                textBox.CaretIndex = textBox.Text.Length;
            }

            IsReadyForInput = true;
        }

        /// <summary>
        /// For the combobox, we want it to tightly snap on top of the cell that is being edited
        /// </summary>
        /// <param name="cellBounds"> The bounds of the cell which needs to be passed</param>
        /// <returns>The bounds of the cell with nudges applied</returns>
        protected override Rect Nudge(Rect cellBounds)
        {
            // Reposition the popup so that it starts where the cell starts.
            return new Rect(
                Math.Max(0, cellBounds.Left - 1),
                Math.Max(0, cellBounds.Top),
                Math.Max(0, cellBounds.Width),
                Math.Max(0, cellBounds.Height));
        }

        /// <summary>
        /// Checks if the comboBox is an editor for the specified cell.
        /// </summary>
        /// <param name="cell">The potential editing cell</param>
        /// <returns>True if the editor can edit the cell; otherwise, false</returns>
        public static bool IsEditorFor(ICell cell)
        {
            // Cells in a polymorphic batch never use this editor. A null AvailableValues counts as
            // empty.
            return !cell.IsInPolymorphicBatch() && (GetColumnIfEditable(cell).Type.IsEnum || (cell.AvailableValues ?? Enumerable.Empty<string>()).Any());
        }

        private void BuildComboBoxValues(ICell cell, out List<object> itemsSource, out int selectedIndex)
        {
            // Cleared so that rebuilding for a later edit does not hit duplicate keys in Add.
            _comboBoxValues.Clear();
            itemsSource = new List<object>();
            selectedIndex = 0;

            var cellType = cell.Column.Type;
            if (cellType.IsEnum)
            {
                var count = 0;
                foreach (var enumValue in cellType.GetEnumValues())
                {
                    var localizedString = enumValue.GetLocalizedEnumString(cellType);
                    itemsSource.Add(localizedString);
                    _comboBoxValues.Add(localizedString, enumValue);
                    // Compares the value's text with the enum member's name or the localized
                    // string. With no match, the first enum value (index 0) stays selected.
                    if (Cell.Value != null && (Cell.Value.ToString() == enumValue.ToString() || Cell.Value.ToString() == localizedString))
                    {
                        selectedIndex = count;
                    }

                    count++;
                }
            }
            else
            {
                itemsSource = cell.AvailableValues.ToList();
                selectedIndex = ListHelper.IndexOf(cell.AvailableValues, cell.Value);
            }
        }

        private ComboBox BuildComboBox()
        {
            BuildComboBoxValues(Cell, out var itemsSource, out var selectedIndex);

            var comboBox = ConstructComboBox();
            ConfigureComboBox(comboBox, itemsSource, selectedIndex);
            // Closing the drop-down closes the popup, which raises Closed and so runs
            // CommitSelectedValue.
            comboBox.DropDownClosed += (sender, args) => IsOpen = false;

            return comboBox;
        }

        /// <summary>
        /// Constructs a new @(NationalInstruments.Controls.Tables.View.ComboBoxPopup.ComboBox).
        /// </summary>
        /// <returns>A new, unconfigured combo box control.</returns>
        protected virtual ComboBox ConstructComboBox()
        {
            // Override hook. Return an unconfigured control, because ConfigureComboBox sets items,
            // selection and editability afterwards.
            return new ComboBox();
        }

        private void ConfigureComboBox(ComboBox comboBox, List<object> itemsSource, int selectedIndex)
        {
            comboBox.ItemsSource = itemsSource;
            comboBox.SelectedIndex = selectedIndex;
            comboBox.IsTextSearchEnabled = true;
            comboBox.IsEditable = true;
            comboBox.IsTextSearchCaseSensitive = false;
            comboBox.IsDropDownOpen = true;
            comboBox.VerticalContentAlignment = VerticalAlignment.Center;
        }

        /// <summary>
        /// Case-insensitive prefix match in the current culture; the first match wins and no match
        /// gives 0. For example, with items Low, Medium, High the keys "h" give 2 and "x" gives 0.
        /// </summary>
        private static int FindSelectedIndex(List<string> itemsSource, string popupString)
        {
            for (var index = 0; index < itemsSource.Count; index++)
            {
                var item = itemsSource[index].ToLower(CultureInfo.CurrentCulture);
                var key = popupString.ToLower(CultureInfo.CurrentCulture);
                if (item.StartsWith(key, StringComparison.CurrentCulture))
                {
                    return index;
                }
            }

            return 0;
        }

        private object SelectedValue(ComboBox comboBox)
        {
            // If it's an enum, then we need to display and map from the localized string
            if (Cell.Column.Type.IsEnum)
            {
                // SelectedValue is one of the localized strings, so it is always a key of
                // _comboBoxValues.
                return comboBox.SelectedValue == null ? null : _comboBoxValues[(string)comboBox.SelectedValue];
            }

            // Otherwise, map directly
            return comboBox.SelectedValue;
        }

        private void MonitorKeyAndMouseEvents()
        {
            PreviewMouseLeftButtonDown += (sender, args) =>
            {
                // Any left click inside the popup, including one on a list item, marks the
                // selection to be committed.
                ShouldCommit = true;
            };

            PreviewKeyDown += (_, args) =>
            {
                if (args.Key == Key.Enter || args.Key == Key.Tab)
                {
                    ShouldCommit = true;
                    args.Handled = true;
                    IsOpen = false;
                    // Recorded only for Enter and Tab; Escape leaves it unchanged.
                    ClosedKey = args.Key;
                }

                if (args.Key == Key.Escape)
                {
                    ShouldCommit = false;
                    args.Handled = true;
                    IsOpen = false;
                }
            };
        }

        /// <summary>
        /// Commits the value of the Cell.
        /// </summary>
        /// <param name="selection">The value to be committed to the Cell.</param>
        protected virtual void CommitValue(object selection)
        {
            // Override hook. CommitSelectedValue calls it only with a non-null selection.
            Cell.Value = selection;
        }

        private void MonitorClosedEvent()
        {
            Closed += (sender, args) => { CommitSelectedValue(); };
        }

        internal void CommitSelectedValue()
        {
            // Cleared first so the popup is not treated as accepting input while it commits.
            IsReadyForInput = false;
            if (ShouldCommit)
            {
                var selection = SelectedValue(ComboBox);
                // Possible for the value to be null. i.e. if the enter key is pressed while the dropdown list is open
                if (selection != null)
                {
                    CommitValue(selection);
                }
            }

            // Table must be a ScalableConfigurationTableBase here, or the cast throws.
            var table = (ScalableConfigurationTableBase)Table;
            table.RefreshAdorners(Mouse.GetPosition(table));
            // Set last, after the value is written and the adorners are refreshed.
            IsFinished = true;
        }

        /// <summary>
        /// Cancel editing without applying any changes.
        /// </summary>
        public override void Cancel()
        {
            // Cleared before base.Cancel so that, if closing the popup raises Closed,
            // CommitSelectedValue writes nothing.
            ShouldCommit = false;
            base.Cancel();
        }
    }
}
