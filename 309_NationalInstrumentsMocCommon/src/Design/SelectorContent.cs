using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using DragEventArgs = System.Windows.DragEventArgs;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// A base class for classes that implement a vertical "selector" control.
	/// </summary>
	/// <remarks>This class reduces the amount of stupid code necessary to
	/// implement a selector control by providing all of the control's
	/// drag-and-drop logic for you. You'll still have to
	/// <list><item>
	/// implement your selector's ItemsSource property for yourself;
	/// </item><item>
	/// fix the ItemsDataGrid's styles to look good;
	/// </item><item>
	/// provide depencency properties your control's XAML (and keep it sensible);
	/// </item><item>
	/// and provide the ValueConditions collection (and attendant dependency property)
	/// where you want it to go.</item></list></remarks>
	public class SelectorContent : System.Windows.Controls.UserControl
	{
		/// <summary>
		/// The TimeSpan after which the scrollviewer can scroll.
		/// </summary>
		/// <remarks>If DragAndDrop operations are not throttled,your CPU
		/// will be pegged at 100% as we scroll through the listview at
		/// the speed of light. Visual Studio uses a property, named
		/// EditOperationRefreshTime, to specify the minimum time that must
		/// pass before VS lets you re-invoke DragOver. Select VS's behavior
		/// is unknown, but we'll use a TimeSpan to achieve our end.</remarks>
		readonly System.TimeSpan _timeBetweenScrolls = System.TimeSpan.FromMilliseconds(250);
		/// <summary>
		/// Computed on-the-fly, the amount of time that must pass before
		/// we can scroll again during DragOver.
		/// </summary>
		System.DateTime _thresholdForNextScroll = System.DateTime.UtcNow;

		/// <summary>
		/// Gets or sets the ItemsDataGrid for this instance.
		/// </summary>
		/// <value>
		/// The items data grid.
		/// </value>
		protected System.Windows.Controls.DataGrid ItemsDataGrid { get; set; }

		/// <summary>
		/// The row currently under the mouse
		/// </summary>
		System.Windows.Controls.DataGridRow _currentRow;

		/// <summary>
		/// Walk the visual tree of a source control by its parents
		/// until we find a DataGridRow or DataGrid.
		/// If we find a DataGridRow, we're done.
		/// If we find a DataGrid, we're done.
		/// </summary>
		/// <param name="sender">A DependencyObject from which to begin our search. Typically in response to
		/// a DragEventArg's originalSource control in OnDrop</param>
		/// <param name="row">The DataGridRow that was discovered in the search, if any</param>
		/// <returns>True if a DataGridRow was discovered</returns>
		/// <remarks>Internal Use</remarks>
		bool TryGetDataGridRow(DependencyObject sender, out System.Windows.Controls.DataGridRow row)
		{
			// Walks up through visual parents until a row or the grid itself is reached; a drag
			// source above the grid would walk on to a null parent.
			var element = sender;
			while (!(element is System.Windows.Controls.DataGridRow) &&
				   !(element is System.Windows.Controls.DataGrid))
			{
				element = System.Windows.Media.VisualTreeHelper.GetParent(element);
			}
			// A stop on the DataGrid, meaning the cursor is over the header or empty space, yields
			// a null row and false.
			row = element as System.Windows.Controls.DataGridRow;
			return element is System.Windows.Controls.DataGridRow;
		}

		/// <summary>
		/// Called when the mouse enters a new visual row on the selector.
		/// Updates whatever visual needs to change to outline a new
		/// positioning.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="e">The <see cref="System.Windows.DragEventArgs"/> instance containing the event data.</param>
		/// <param name="droppedData">The dropped data.</param>
		/// <remarks>Internal Use</remarks>
		private void DragEnteredRow<T>(System.Windows.Controls.DataGridRow row, System.Windows.DragEventArgs e, T droppedData)
		{
			// Reads DataContext before the null check below, so a null row throws here rather than
			// being skipped.
			var dataContext = row.DataContext;
			if (row != null && droppedData != null && dataContext != null)
			{
				var oldIndex = ItemsDataGrid.Items.IndexOf(droppedData);
				var newIndex = ItemsDataGrid.Items.IndexOf(dataContext);

				// Dragging downward puts a bottom border on the target row and dragging upward a
				// top border, marking the side where the item would land.
				if (oldIndex < newIndex)
				{
					row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderBrushProperty, Resources["Accent"] as System.Windows.Media.Brush);
					row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderThicknessProperty, new System.Windows.Thickness(0, 0, 0, 2));
				}
				else if (oldIndex > newIndex)
				{
					row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderBrushProperty, Resources["Accent"] as System.Windows.Media.Brush);
					row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderThicknessProperty, new System.Windows.Thickness(0, 2, 0, 0));
				}
				else
				{
					// Same index means the row is hovering over itself, so a transparent 2-pixel
					// border keeps the row height unchanged instead of collapsing the border.
					row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderBrushProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0, 0, 0)));
					row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderThicknessProperty, new System.Windows.Thickness(2, 2, 2, 2));
				}

			}
			e.Effects = System.Windows.DragDropEffects.Move;
			e.Handled = true;
		}

		/// <summary>
		/// Called when the mouse leaves a row on the selector list.
		/// Updates any visuals to return to normal.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="e">The <see cref="System.Windows.DragEventArgs"/> instance containing the event data.</param>
		/// <remarks>Internal Use</remarks>
		private void DragLeftRow(System.Windows.Controls.DataGridRow row, System.Windows.DragEventArgs e)
		{
			if (row != null)
			{
				// Restores the transparent 2-pixel border used elsewhere, so row layout does not
				// shift between highlighted and normal states.
				row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderBrushProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0, 0, 0)));
				row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderThicknessProperty, new System.Windows.Thickness(2, 2, 2, 2));
			}
			e.Effects = System.Windows.DragDropEffects.Move;
			e.Handled = true;
		}

		/// <summary>
		/// Called when the event "DragOver" is fired on this control (passed downward
		/// from the routed event).
		/// </summary>
		/// <remarks>This method actively determines if we're over the same row as before
		/// (as the mouse might shiver just in the last second). If we are over the
		/// same row, do nothing; otherwise, fire events to draw the change.</remarks>
		protected void HandleDragOver<T>(object sender, DragEventArgs e, T droppedData)
		{
			System.Windows.Controls.DataGridRow rowRef;
			if (TryGetDataGridRow(e.OriginalSource as DependencyObject, out rowRef))
			{
				// DragOver fires repeatedly while the cursor sits in one row; visuals are redrawn
				// only when the row changes.
				if (!rowRef.Equals(_currentRow))
				{
					//DataGridRow was replaced, update visuals on current row and new row
					DragLeftRow(_currentRow, e);
					DragEnteredRow(rowRef, e, droppedData);
					_currentRow = rowRef;
				}
				// Runs on every DragOver, not just on row changes, so auto-scroll can keep going
				// while the cursor rests in one row.
				DragOverRow(rowRef, e);
			}

			e.Effects = System.Windows.DragDropEffects.Move;
			e.Handled = true;
		}

		/// <summary>
		/// Called when the mouse rests on a row on this control.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="e">The <see cref="System.Windows.DragEventArgs"/> instance containing the event data.</param>
		/// <remarks>
		/// The purpose of this method scrolls the listview up or down up while dragging if the
		/// cursor if at rest on the final item in view, and flags us for a scroll. Scrolling
		/// is throttled, see member _timeBetweenScrolls.
		/// </remarks>
		private void DragOverRow(System.Windows.Controls.DataGridRow row, DragEventArgs e)
		{
			// Throttle gate: after a scroll, further DragOver events are ignored for
			// _timeBetweenScrolls (250 ms), so at most about four lines scroll per second.
			if (_thresholdForNextScroll < System.DateTime.UtcNow)
			{
				//If cursor is near the borders, let's scroll, with time break between each scroll
				var scrollViewer = VisualTreeWalker.FindVisualChild<System.Windows.Controls.ScrollViewer>(ItemsDataGrid);
				System.Windows.Point cursorPointFromSelector = Mouse.GetPosition(scrollViewer);
				// Top and bottom fifths of the viewer trigger scrolling; with a 300-pixel viewer
				// the boundaries are 60 and 240.
				var scrollUpBoundary = 0.2 * scrollViewer.ActualHeight;
				var scrollDownBoundary = 0.8 * scrollViewer.ActualHeight;
				if (cursorPointFromSelector.Y < scrollUpBoundary)
				{
					scrollViewer.LineUp();
					// The deadline resets only after an actual scroll, so hovering in the middle
					// band leaves scrolling ready at once.
					_thresholdForNextScroll = System.DateTime.UtcNow + _timeBetweenScrolls;
				}
				else if (cursorPointFromSelector.Y > scrollDownBoundary)
				{
					scrollViewer.LineDown();
					_thresholdForNextScroll = System.DateTime.UtcNow + _timeBetweenScrolls;
				}
			}
			e.Effects = System.Windows.DragDropEffects.Move;
			e.Handled = true;
		}

		/// <summary>
		/// Called when OnDrop is fired from a derived control.
		/// </summary>
		/// <remarks>Will only do work if an Element has actually been moved.</remarks>
		protected void OnDrop(object sender, DragEventArgs e)
		{
			System.Windows.Controls.DataGridRow row;
			if (TryGetDataGridRow(e.OriginalSource as DependencyObject, out row))
			{
				// The drop row is cleared first, then the last entered row, since the two may
				// differ.
				OnDropOverRow(row, e);
			}
			if (_currentRow != null)
			{
				DragLeftRow(_currentRow, e);
				_currentRow = null;
			}
		}

		/// <summary>
		/// Called when we drop an item over a row of this control.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="e">The <see cref="System.Windows.DragEventArgs"/> instance containing the event data.</param>
		/// <remarks>Internal Use</remarks>
		private void OnDropOverRow(System.Windows.Controls.DataGridRow row, DragEventArgs e)
		{
			if (row != null)
			{
				row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderBrushProperty, new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(0, 0, 0, 0)));
				row.SetCurrentValue(System.Windows.Controls.DataGridRow.BorderThicknessProperty, new System.Windows.Thickness(2, 2, 2, 2));
			}
			e.Effects = System.Windows.DragDropEffects.Move;
			e.Handled = true;
		}

		/// <summary>
		/// Called when a button starts an OnDrag event.
		/// Drags that button's DataGridRow.
		/// </summary>
		/// <param name="draggedButton">The dragged button.</param>
		/// <remarks>Derived classes will expose an event associated with drag on
		/// this control, thus the reason for the name of the method. Calls DoDragDrop.</remarks>
		protected void OnDrag(System.Windows.Controls.Button draggedButton)
		{
			if (draggedButton != null)
			{
				var draggedRow = VisualTreeWalker.FindAncestorOfType<System.Windows.Controls.DataGridRow>(draggedButton);
				if (draggedRow != null)
				{
					// DoDragDrop blocks until the drag ends, so the row becomes selected only
					// after the drop or cancel.
					System.Windows.DragDrop.DoDragDrop(draggedRow, draggedRow.DataContext, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll);
					draggedRow.IsSelected = true;
				}
			}
		}
	}
}
