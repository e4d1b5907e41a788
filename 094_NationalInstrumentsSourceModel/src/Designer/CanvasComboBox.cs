using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Overrides ComboBox to intercept mouse events before they reach
	/// the underlying ribbon framework and handle them differently, such as preventing
	/// keyboard navigation when the canvas is highlighted.
	/// </summary>
	public class CanvasComboBox: ComboBoxWithBindingBugWorkaround
	{
		/// <summary>
		/// Alternate version of left mouse down.  This is run during the selected window's preview handlers.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
		private void OnSelectedMouseButtonDown(object sender, RoutedEventArgs e)
		{
			// Handled is cleared so the base mouse-down logic runs even though the selection layer
			// already handled the event, then set again so it does not route further.
			SelectedMouseButtonDownEventArgs args = (SelectedMouseButtonDownEventArgs)e;
			args.MouseButtonEventArgs.Handled = false;
			OnCanvasMouseLeftButtonDown(sender, args.MouseButtonEventArgs);
			args.MouseButtonEventArgs.Handled = true;
		}

		private void OnCanvasMouseEnter(object sender, MouseEventArgs e)
		{
			base.OnMouseEnter(e);
		}

		private void OnCanvasMouseLeave(object sender, MouseEventArgs e)
		{
			base.OnMouseLeave(e);
		}

		private void OnCanvasMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Only have to handle Mouse Left Down this
			// way because everywhere else we need to work in the secondary window.
			// The subtlety here is that the dropdown must be CLOSED BEFORE the user
			// clicks the mouse.  This is because we change the dropdown state only
			// after the mouse down, and as a side effect of that, when the combobox
			// has focus, the state changes again.  Yes, that means this is broken
			// if code closes the dropdown, but we'll not worry about that for now.
			bool isOpen = IsDropDownOpen;
			// The state is sampled before the base handler; if the base did not toggle the
			// drop-down, it is toggled here so each click on the canvas opens or closes it exactly
			// once.
			base.OnMouseLeftButtonDown(e);
			if (isOpen == IsDropDownOpen)
			{
				IsDropDownOpen = !IsDropDownOpen;
			}
		}

		/// <summary>
		/// Called when the <see cref="CanvasComboBox"/> gets focus.
		/// </summary>
		/// <param name="e">event args</param>
		protected override void OnGotFocus(RoutedEventArgs e)
		{
			base.OnGotFocus(e);
		}

		/// <summary>
		/// Called when the <see cref="CanvasComboBox"/> loses focus.
		/// </summary>
		/// <param name="e">event args</param>
		protected override void OnLostFocus(RoutedEventArgs e)
		{
			base.OnLostFocus(e);
		}

		/// <summary>
		/// Initializes an instance of <see cref="CanvasComboBox"/>.
		/// </summary>
		public CanvasComboBox()
		{
			// Same input routing as CanvasButton: canvas hover and left clicks, and
			// selection-layer mouse downs, reach the combo box's own handling.
			DesigntimeCanvas.AddPreviewMouseEnter(this, OnCanvasMouseEnter);
			DesigntimeCanvas.AddPreviewMouseLeave(this, OnCanvasMouseLeave);
			DesigntimeCanvas.AddMouseLeftButtonDown(this, OnCanvasMouseLeftButtonDown);
			DesignerEditControl.AddSelectedMouseButtonDownHandler(this, OnSelectedMouseButtonDown);
		}
	}
}
