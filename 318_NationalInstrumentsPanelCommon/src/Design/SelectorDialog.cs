/*
 * Gives drag-and-drop reorder feedback for the DataGrid held in ItemsDataGrid within a window.
 * OnDrag starts a WPF drag of the DataGridRow holding the pressed button. HandleDragOver then
 * finds the row under the pointer, puts a 2-pixel accent border on the edge facing the dragged
 * item, and auto-scrolls near the grid's edges at most every 250 ms. OnDrop clears the borders and
 * forgets the row tracked in _currentRow, which these handlers share.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using DragDrop = System.Windows.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = System.Windows.DragEventArgs;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Dialog used to display choices (e.g. Enum Descriptors) when the box is too big for the configuration pane editor
    /// </summary>
    public class SelectorDialog : BaseWindow
    {
        /// <summary>
        /// A derived class must set this before drags begin, since DragOverRow and DragEnteredRow
        /// use it directly.
        /// </summary>
        protected DataGrid ItemsDataGrid { get; set; }

        private DateTime _thresholdForNextScroll = DateTime.UtcNow;
        private readonly TimeSpan _timeBetweenScrolls = TimeSpan.FromMilliseconds(250);

        private DataGridRow _currentRow;

        /// <summary>
        /// Same upward walk as in SelectorControl: it stops at the first DataGridRow or DataGrid
        /// and succeeds only on a row.
        /// </summary>
        private bool TryGetDataGridRow(DependencyObject sender, out DataGridRow row)
        {
            var element = sender;

            while (element is not DataGridRow && element is not DataGrid && element is not null)
            {
                element = VisualTreeHelper.GetParent(element);
            }

            row = element as DataGridRow;
            return element is DataGridRow;
        }

        /// <summary>
        /// The border marks where the dragged item would go relative to this row. Example: a
        /// dragged item at index 1 over the row at 4 gives a bottom bar, and over the row at 0 a
        /// top bar. Over itself it gets the transparent uniform 2-pixel border that DragLeftRow
        /// also uses. An item missing from the grid has index -1 and so gets a bottom bar on any
        /// listed row.
        /// </summary>
        private void DragEnteredRow<T>(DataGridRow row, DragEventArgs e, T droppedData)
        {
            var rowParent = row.DataContext;

            if (row is not null && droppedData is not null && rowParent is not null)
            {
                var droppedIndex = ItemsDataGrid.Items.IndexOf(droppedData);

                var currentIndex = ItemsDataGrid.Items.IndexOf(rowParent);

                if (droppedIndex < currentIndex)
                {
                    row.SetCurrentValue(Control.BorderBrushProperty, Resources["Accent"] as Brush);
                    row.SetCurrentValue(Control.BorderThicknessProperty, new Thickness(0, 0, 0, 2));
                }
                else if (droppedIndex > currentIndex)
                {
                    row.SetCurrentValue(Control.BorderBrushProperty, Resources["Accent"] as Brush);
                    row.SetCurrentValue(Control.BorderThicknessProperty, new Thickness(0, 2, 0, 0));
                }
                else
                {
                    row.SetCurrentValue(Control.BorderBrushProperty, new SolidColorBrush(Color.FromArgb(0, 0, 0, 0)));
                    row.SetCurrentValue(Control.BorderThicknessProperty, new Thickness(2, 2, 2, 2));
                }
            }

            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        /// <summary>
        /// Resets the border; null is accepted because the first row entered has no predecessor.
        /// </summary>
        private void DragLeftRow(DataGridRow row, DragEventArgs e)
        {
            if (row is not null)
            {
                row.SetCurrentValue(Control.BorderBrushProperty, new SolidColorBrush(Color.FromArgb(0, 0, 0, 0)));
                row.SetCurrentValue(Control.BorderThicknessProperty, new Thickness(2, 2, 2, 2));
            }

            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        /// <summary>
        /// Uses e.OriginalSource rather than sender, so a hit on a cell maps up to its row;
        /// _currentRow is updated on every row change.
        /// </summary>
        protected void HandleDragOver<T>(object sender, DragEventArgs e, T droppedData)
        {
            DataGridRow row = null;
            if (TryGetDataGridRow(e.OriginalSource as DependencyObject, out row))
            {
                if (!row.Equals(_currentRow))
                {
                    DragLeftRow(_currentRow, e);
                    DragEnteredRow(row, e, droppedData);
                    _currentRow = row;
                }

                DragOverRow(row, e);
            }

            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        private void DragOverRow(DataGridRow row, DragEventArgs e)
        {
            if (_thresholdForNextScroll < DateTime.UtcNow)
            {
                var rowScreenPosition = ItemsDataGrid.PointToScreen(Mouse.GetPosition(row));
                var scrollViewer = VisualTreeWalker.FindVisualChild<ScrollViewer>(ItemsDataGrid);

                var scrollDistanceToBeginScrolling = scrollViewer.ActualHeight * 0.2;
                var scrollDistanceToBeginScrollingDown = scrollViewer.ActualHeight * 0.8;

                // The tested value is the negated Y of the pointer's row-relative position, mapped
                // through ItemsDataGrid to the screen. Below 20% of the viewer height scrolls up a
                // line, above 80% scrolls down, and either step arms the 250 ms pause.
                if ((rowScreenPosition.Y * -1) < scrollDistanceToBeginScrolling)
                {
                    scrollViewer.LineUp();
                    _thresholdForNextScroll = DateTime.UtcNow + _timeBetweenScrolls;
                }
                else if ((rowScreenPosition.Y * -1) > scrollDistanceToBeginScrollingDown)
                {
                    scrollViewer.LineDown();
                    _thresholdForNextScroll = DateTime.UtcNow + _timeBetweenScrolls;
                }
            }

            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        /// <summary>
        /// Clears the highlight on both the drop row and the last tracked row; _currentRow itself
        /// is then reset.
        /// </summary>
        protected void OnDrop(object sender, DragEventArgs e)
        {
            DataGridRow row = null;
            // A drop outside any row leaves the last tracked row's border and _currentRow as they
            // were.
            if (TryGetDataGridRow(e.OriginalSource as DependencyObject, out row))
            {
                OnDropOverRow(row, e);
                DragLeftRow(_currentRow, e);
                _currentRow = null;
            }
        }

        private void OnDropOverRow(DataGridRow row, DragEventArgs e)
        {
            if (row is not null)
            {
                row.SetCurrentValue(Control.BorderBrushProperty, new SolidColorBrush(Color.FromArgb(0, 0, 0, 0)));
                row.SetCurrentValue(Control.BorderThicknessProperty, new Thickness(2, 2, 2, 2));
            }

            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        /// <summary>
        /// WPF's DoDragDrop returns only when the drag ends, so the row is selected after the drop
        /// or cancel; its result is discarded.
        /// </summary>
        protected void OnDrag(Button draggedButton)
        {
            if (draggedButton is not null)
            {
                var row = VisualTreeWalker.FindAncestorOfType<DataGridRow>(draggedButton);
                if (row is not null)
                {
                    _ = DragDrop.DoDragDrop(row, row.DataContext, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
                    row.IsSelected = true;
                }
            }
        }
    }
}
