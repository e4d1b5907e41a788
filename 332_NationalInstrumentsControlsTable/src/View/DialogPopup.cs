/*
 * Shows an editor popup beside a table cell, laid out as a bordered stack: a header label with the
 * column's display name, subclass-built contents filled from the cell's current value, and a
 * right-aligned Apply/Cancel button row. Subclasses supply the contents and convert between the
 * cell value and the contents through the three abstract members. Apply reads the value back and
 * writes it to the cell; Cancel and Escape close without writing. After opening, focus is handed
 * to the contents so typing goes straight into the editor.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.SCT.Resources;

namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>
	/// Base class supporting popups for custom editors
	/// </summary>
	public abstract class DialogPopup : CellPopup
	{
        protected DialogPopup(IScalableConfigurationTable table, ICell cell)
			: base(table, cell)
		{
		}

        /// <summary>
        /// Method to edit the cell
        /// </summary>
		public override void Edit()
		{
			var dialogContents = CreateDialogContents();
			var border = CreateBorder();
			var stack = new StackPanel();

			BuildHeader(border, stack);

			// Called after CreateDialogContents, so the controls the subclass fills are already
			// built.
			WriteValueToContents(Cell.Value);

			stack.Children.Add(dialogContents);
			stack.Children.Add(CreateApplyCancelButtonRow(ApplyChanges));
			BindKeys(dialogContents, ApplyChanges);
			SetupAndShow(border, dialogContents);
		}

        protected abstract FrameworkElement CreateDialogContents();
        protected abstract void WriteValueToContents(object cellValue);
        /// <summary>
        /// A null result from ReadValueFromContents closes the popup without touching the cell.
        /// </summary>
        private  void ApplyChanges()=>Commit(ReadValueFromContents());
        protected abstract object ReadValueFromContents();

        /// <summary>
        /// Color of text
        /// </summary>
        protected virtual Brush TextColor => PlatformBrushes.NIBlackBrush;

        protected virtual Button CreateDialogButton(string label)
		{
			return new Button
			{
				Content = label,
				Margin = new Thickness(5, 5, 5, 5),
			};
		}

        protected virtual Border CreateBorder()
		{
			return new Border
			{
				Background = PlatformBrushes.NICoolWhiteBrush,
				BorderBrush = PlatformBrushes.NIHighlightBrush,
				BorderThickness = new Thickness(1),
			};
		}

		/// <summary>
		/// Sets <see cref="KeyDown"/> handlers on control
		/// </summary>
		/// <param name="control"></param>
		/// <param name="enterAction">Closure with enter key handling</param>
		/// <remarks>
		/// This method works for our editors since every editor in this set currently
		/// is either a TextBox which has no interior KeyBindings, or a ComboBox which
		/// has the Enter keybinding interrupted by AcceptsReturn, and Escape being
		/// added to IsDropDownOpen.
		/// </remarks>
		void BindKeys(FrameworkElement control, Action enterAction)
		{
			// The handler sets Handled, so Enter and Escape pressed inside the editor are not also
			// handled by the table.
			control.KeyDown += (_, args) =>
			{
				if (args.Key == Key.Enter)
				{
					enterAction();
					// After applying, focus moves to the cell below, so repeated Enter presses
					// walk down a column.
					Cell.FocusAndMove(FocusNavigationDirection.Down);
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

        private void BuildHeader(Border border, StackPanel stack)
		{
			border.Child = stack;

			var label = new Label
			{
				Content = Cell.Column.DisplayName,

				Margin = new Thickness(5, 5, 5, 0),
				Foreground = TextColor
			};
			stack.Children.Add(label);
		}

        private StackPanel CreateApplyCancelButtonRow(Action applyAction)
        {
            var stack = new StackPanel
			{
				Orientation = Orientation.Horizontal,
				HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
				Margin = new Thickness(5, 5, 0, 0)
			};

			var applyButton = CreateDialogButton(ApplyButtonText);
			var cancelButton = CreateDialogButton(LocalizedStrings.CancelString);
			stack.Children.Add(applyButton);
			stack.Children.Add(cancelButton);

			applyButton.Click += (_, __) => applyAction();
			cancelButton.Click += (sender, args) => Cancel();

			// The buttons get the same key handling. Enter on the focused Cancel button therefore
			// runs Cancel and then moves focus down.
			BindKeys(applyButton, applyAction);
			BindKeys(cancelButton, Cancel);

			return stack;
        }

        string ApplyButtonText
        {
            get
            {
                // A count of exactly 1 gives the plain Apply text. Any other count, 0 included,
                // uses the format string. For example, 3 gives ApplyToNCellsString formatted with
                // 3.
                int numberOfSelectedCells = Cell.EditableRowCount;
                if (numberOfSelectedCells == 1)
                    return LocalizedStrings.ApplyString;
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.ApplyToNCellsString, numberOfSelectedCells);
            }
        }


        private void SetupAndShow(UIElement visualParent, IInputElement setFocusTo)
		{
			Child = visualParent;

			IsOpen = true;

			SetPositionNextToCell();

			if (setFocusTo != null)
			{
				// Focus is queued on the dispatcher at Input priority rather than set directly, so
				// it runs after the popup has been opened and positioned.
				Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => setFocusTo.Focus())).IgnoreAwait();
			}
		}

        private void Commit(object value)
		{
			// Unlike the non-null path, this path does not refocus the cell.
			if (value == null)
			{
				IsOpen = false;
				return;
			}
			Cell.Value = value;
			IsOpen = false;
			Cell.Focus();
		}

		/// <summary>
		/// Cancels the popup and re-focuses the cell
		/// </summary>
        public override void Cancel()
        {
            base.Cancel();
            Cell.Focus();
        }

        private void SetPositionNextToCell()
		{
			Rect cellBounds = Cell.Bounds;
            // For cell bounds (10, 20, 100, 24), VerticalOffset is 20 and HorizontalOffset is 110,
            // so the popup's top lines up with the cell and it sits at the cell's right edge.
            VerticalOffset = cellBounds.Top;
			HorizontalOffset = cellBounds.Right;
		}
	}
}
