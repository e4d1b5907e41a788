using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Represents a <see cref="IDataCell"/> edit <see cref="Popup"/> used for default editing.
    /// </summary>
    [System.Obsolete("Override SctDataGridBehavior.CreateCellPopup() instead. (8/18/2016)", error: true)]
    public class EditPopup : CellPopup
    {
        private IEditPopupVisualsHelper _visualsHelper;

        /// <summary>
        /// Creates an instance of the <see cref="EditPopup"/> class.
        /// </summary>
        /// <param name="table">The <see cref="ITable"/> attached to this <see cref="Popup"/>.</param>
        /// <param name="cell">The <see cref="ICell"/> the attached <see cref="Popup"/> should edit.</param>
        public EditPopup(ITable table, ICell cell)
            : base(table, cell)
        {
        }

        /// <summary>
        /// This methods is called when the cell behind a <see cref="Popup"/> enters editing mode
        /// and should display the <see cref="Popup"/> as the cell editor. When the <see cref="Popup"/> edits are
        /// committed back to the edit value, <see cref="Popup.Commit()"/> is called. The <see cref="Popup"/> should
        /// set the value of the cell.
        /// </summary>
        public override void Edit()
        {
            _visualsHelper = Cell.EditPopupVisualsHelper;
            Action<object> writeValue;
            Func<object> readValue;
            FrameworkElement editor = _visualsHelper.CreateEditPopupControl(Cell.Column, out writeValue, out readValue);
            if (editor != null)
            {
                EditCustom(editor, writeValue, readValue);
            }
        }

        private void EditCustom(FrameworkElement cellControl, Action<object> writeValue, Func<object> readValue)
        {
            Border border = CreateBorder();
            var stack = new StackPanel();
            BuildHeader(border, stack);
            // The current cell value is written into the editor before it is shown, so the edit
            // starts from that value.
            writeValue(Cell.Value);
            stack.Children.Add(cellControl);
            stack.Children.Add(CreateApplyCancelButtonRow(() => Commit(readValue())));
            // Enter and Tab commit and move focus, and Escape cancels. The same handlers go on the
            // buttons, so the keys work wherever focus is.
            BindKeys(cellControl, () => Commit(readValue()));
            SetupAndShow(border, cellControl);
        }

        private void BindKeys(FrameworkElement control, Action enterAction)
        {
            control.KeyDown += (_, args) =>
            {
                // These are separate ifs rather than else-ifs, but each key matches at most one of
                // them. Handled stops the editor from also acting on Enter or Tab.
                if (args.Key == Key.Return)
                {
                    enterAction();
                    Cell.FocusAndMove(FocusNavigationDirection.Down);
                    args.Handled = true;
                }

                if (args.Key == Key.Tab)
                {
                    enterAction();
                    Cell.FocusAndMove(FocusNavigationDirection.Right);
                    args.Handled = true;
                }

                if (args.Key == Key.Escape)
                {
                    Cancel();
                    Cell.Focus();
                    args.Handled = true;
                }
            };
        }

        private Border CreateBorder()
        {
            var border = new Border
            {
                Background = _visualsHelper.EditPopupBackground,
                BorderBrush = _visualsHelper.EditPopupBorder,
                BorderThickness = new Thickness(1)
            };

            return border;
        }

        private void BuildHeader(Border border, StackPanel stack)
        {
            border.Child = stack;

            var columnHeader = new Label
            {
                Content = Cell.Column.DisplayName,
                Margin = new Thickness(5, 5, 5, 0),
                Foreground = _visualsHelper.EditPopupTextColor
            };

            stack.Children.Add(columnHeader);
        }

        private StackPanel CreateApplyCancelButtonRow(Action applyAction)
        {
            var buttonRow = new StackPanel
            {
                Orientation = Orientation.Horizontal,
                HorizontalAlignment = HorizontalAlignment.Right,
                Margin = new Thickness(5, 5, 0, 0)
            };

            Button applyButton = _visualsHelper.CreateEditPopupDialogButton(ApplyButtonText);
            Button cancelButton = _visualsHelper.CreateEditPopupDialogButton(NationalInstruments.SCT.Resources.LocalizedStrings.CancelString);

            buttonRow.Children.Add(applyButton);
            buttonRow.Children.Add(cancelButton);

            applyButton.Click += (_, __) => applyAction();
            cancelButton.Click += (sender, args) => Cancel();

            // When Escape is pressed on the cancel button, Cancel runs twice: once as the enter
            // action and once from the escape branch.
            BindKeys(applyButton, applyAction);
            BindKeys(cancelButton, Cancel);

            return buttonRow;
        }

        private string ApplyButtonText
        {
            get
            {
                // With one editable row the button reads plain Apply. Otherwise the count goes
                // into the text, for example 3 gives the "apply to N cells" string with 3.
                int count = Cell.EditableRowCount;
                if (count == 1)
                {
                    return NationalInstruments.SCT.Resources.LocalizedStrings.ApplyString;
                }

                return string.Format(CultureInfo.CurrentCulture, NationalInstruments.SCT.Resources.LocalizedStrings.ApplyToNCellsString, count);
            }
        }

        private void SetupAndShow(UIElement visualParent, IInputElement setFocusTo)
        {
            // The popup opens before it is placed, so it is shown first and then moved next to the
            // cell.
            Child = visualParent;
            IsOpen = true;
            SetPositionNextToCell();
            if (setFocusTo != null)
            {
                // Focus is set after the popup has been laid out, at input priority, because
                // focusing right after IsOpen may happen before the element can accept focus.
                Dispatcher.BeginInvoke(DispatcherPriority.Input, new System.Threading.ThreadStart(() => setFocusTo.Focus()));
            }
        }

        private void Commit(object value)
        {
            // A null value only closes the popup. The cell keeps its value and focus is not
            // returned to it.
            if (value == null)
            {
                // Don't commit null, because our list-based edit controls return null if you click the wrong place on the popup.
                IsOpen = false;
                return;
            }

            Cell.Value = value;
            IsOpen = false;
            Cell.Focus();
        }

        /// <summary>
        /// Cancels the edits applied to this <see cref="Popup"/>.
        /// </summary>
        public override void Cancel()
        {
            // Focus goes back to the cell after the base cancel runs, so keyboard use carries on
            // from there.
            base.Cancel();
            Cell.Focus();
        }

        private void SetPositionNextToCell()
        {
            // The popup's top edge lines up with the cell's top, and it sits just right of the
            // cell.
            Rect bounds = Cell.Bounds;
            VerticalOffset = bounds.Top;
            HorizontalOffset = bounds.Right;
        }
    }
}
