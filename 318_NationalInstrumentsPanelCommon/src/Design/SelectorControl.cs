/*
 * Drives drag-and-drop feedback for the list box held in ItemsListBox. OnDrag starts a drag of the
 * ListBoxItem holding the pressed button and leaves only that row selected. When an adorner layer
 * exists, it also lays two DragAdorner overlays on the row: a blocker filled with a plain brush
 * over its slot, and a picture of the row that follows the pointer. HandleDragOver moves the
 * picture, tracks rows and auto-scrolls near the list's edges at most once per 250 ms. OnDrop and
 * OnDragCancel remove both overlays and reset the shared drag fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// List box used to display choices (e.g. Enum Descriptors)
    /// </summary>
    public class SelectorControl : Control
    {
        /// <summary>
        /// A derived class must set this before drag-over events arrive, since DragOverRow uses it
        /// without a check.
        /// </summary>
        protected ListBox ItemsListBox { get; set; }

        private DateTime _thresholdForNextScroll = DateTime.UtcNow;
        /// <summary>
        /// Pause after each scroll step, so a pointer held near an edge scrolls about four lines
        /// per second rather than once per drag-over event.
        /// </summary>
        private readonly TimeSpan _timeBetweenScrolls = TimeSpan.FromMilliseconds(250);

        private ListBoxItem _currentRow;
        private DragAdorner _currentAdorner;
        private DragAdorner _currentBlocker;
        /// <summary>
        /// Set by OnDrag; OnDragCancel cleans up only while it is true.
        /// </summary>
        private bool _isDrag;

        /// <summary>
        /// Climbs from sender to the first ListBoxItem, but stops at a ListBox, so a hit on the
        /// list's own chrome or inside a nested list is not given to an enclosing row. A null
        /// sender, or reaching the root, returns false.
        /// </summary>
        private bool TryGetListBoxRow(DependencyObject sender, out ListBoxItem row)
        {
            var element = sender;

            while (element is not ListBoxItem && element is not ListBox && element is not null)
            {
                element = VisualTreeHelper.GetParent(element);
            }

            row = element as ListBoxItem;
            return element is ListBoxItem;
        }

        private void DragEnteredRow<T>(ListBoxItem row, DragEventArgs e, T droppedData)
        {
            var rowParent = row.DataContext;

            if (row is not null && droppedData is not null && rowParent is not null)
            {
                var droppedIndex = ItemsListBox.Items.IndexOf(droppedData);

                var currentIndex = ItemsListBox.Items.IndexOf(rowParent);
            }

            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        private void DragLeftRow(ListBoxItem row, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        /// <summary>
        /// Only a sender that is itself a ListBoxItem moves the picture, reports a row change and
        /// tries to scroll; every path ends with a handled Move effect.
        /// </summary>
        protected void HandleDragOver<T>(object sender, DragEventArgs e, T droppedData)
        {
            if (sender is ListBoxItem listBoxItem)
            {
                if (_currentAdorner is not null)
                {
                    // The offset is the pointer position inside this row, which
                    // GetDesiredTransform adds after the adorner's own placement.
                    _currentAdorner.UpdatePosition(e.GetPosition(listBoxItem).X, e.GetPosition(listBoxItem).Y);
                }

                // DependencyObject seals Equals to reference equality, so this compares row
                // objects.
                if (!listBoxItem.Equals(_currentRow))
                {
                    DragLeftRow(_currentRow, e);
                    DragEnteredRow(listBoxItem, e, droppedData);

                    // Only an empty slot is filled, so _currentRow keeps the first row entered
                    // until the drag ends, and each event over another row reports leave and enter
                    // again.
                    if (_currentRow is null)
                    {
                        _currentRow = listBoxItem;
                    }
                }

                DragOverRow(listBoxItem, e);
            }

            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        private void DragOverRow(ListBoxItem row, DragEventArgs e)
        {
            if (_thresholdForNextScroll < DateTime.UtcNow)
            {
                var rowScreenPosition = ItemsListBox.PointToScreen(Mouse.GetPosition(row));
                var scrollViewer = VisualTreeWalker.FindVisualChild<ScrollViewer>(ItemsListBox);

                var scrollViewerScreenPosition = ItemsListBox.PointToScreen(Mouse.GetPosition(scrollViewer));
                // Both points went through the same PointToScreen, so delta is the pointer's Y in
                // the viewer minus its Y in the row, which is the row's top edge measured from the
                // viewer's top.
                var delta = scrollViewerScreenPosition.Y - rowScreenPosition.Y;
                var scrollDistanceToBeginScrolling = scrollViewer.ActualHeight * 0.2;
                var scrollDistanceToBeginScrollingDown = scrollViewer.ActualHeight * 0.8;

                // Example: a 200-pixel viewer gives bands below 40 and above 160, so a row top at
                // 30 scrolls up and one at 170 scrolls down. A row top at 100 changes nothing and
                // leaves the pause unset.
                if (delta < scrollDistanceToBeginScrolling)
                {
                    scrollViewer.LineUp();
                    _thresholdForNextScroll = DateTime.UtcNow + _timeBetweenScrolls;
                }
                else if (delta > scrollDistanceToBeginScrollingDown)
                {
                    scrollViewer.LineDown();
                    _thresholdForNextScroll = DateTime.UtcNow + _timeBetweenScrolls;
                }
            }

            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        /// <summary>
        /// The row is found from the drag source element, not from sender; overlays and drag fields
        /// are cleared whether or not a row was found.
        /// </summary>
        protected void OnDrop(object sender, DragEventArgs e)
        {
            ListBoxItem row = null;
            if (TryGetListBoxRow(DragDrop.DragSource.AsFrameworkElement, out row))
            {
                OnDropOverRow(row, e);
                DragLeftRow(_currentRow, e);
            }

            if (_currentAdorner is not null)
            {
                _currentAdorner.Destroy();
            }

            if (_currentBlocker is not null)
            {
                _currentBlocker.Destroy();
            }

            _isDrag = false;

            _currentAdorner = null;
            _currentBlocker = null;
            _currentRow = null;
        }

        /// <summary>
        /// Same cleanup as OnDrop, without the row callbacks, and only after OnDrag started a drag.
        /// </summary>
        protected void OnDragCancel(object sender, DragEventArgs e)
        {
            if (_isDrag)
            {
                if (_currentAdorner is not null)
                {
                    _currentAdorner.Destroy();
                }

                if (_currentBlocker is not null)
                {
                    _currentBlocker.Destroy();
                }

                _isDrag = false;

                _currentAdorner = null;
                _currentBlocker = null;
                _currentRow = null;
            }
        }

        private void OnDropOverRow(ListBoxItem row, DragEventArgs e)
        {
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        protected void OnDrag(Button draggedButton)
        {
            if (draggedButton is not null)
            {
                var row = VisualTreeWalker.FindAncestorOfType<ListBoxItem>(draggedButton);
                if (row is not null)
                {
                    DragDrop.PlatformDoDragDrop(row, row.DataContext, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll, null);
                    row.IsSelected = true;

                    var selectorListBox = VisualTreeWalker.FindAncestorOfType<ListBox>(row);
                    AdornerLayer? adornerLayer = null;
                    if (selectorListBox is not null)
                    {
                        adornerLayer = AdornerLayer.GetAdornerLayer(selectorListBox);
                        // ContainerFromItem returns null for items with no generated container,
                        // such as virtualized ones, and those are skipped, so only realized rows
                        // are deselected.
                        foreach (var entry in selectorListBox.Items)
                        {
                            var item = (ListBoxItem)selectorListBox.ItemContainerGenerator.ContainerFromItem(entry);
                            if (item is not null && item != row)
                            {
                                item.IsSelected = false;
                            }

                        }
                    }

                    if (adornerLayer is not null)
                    {
                        _currentBlocker = new DragAdorner(row, adornerLayer, true);
                        _currentAdorner = new DragAdorner(row, adornerLayer, false);
                    }
                    _isDrag = true;
                }
            }
        }

        /// <summary>
        /// Overlay sized once to the row and drawn as one Rectangle. A blocker is filled with a
        /// brush from the application resources; otherwise the fill is a VisualBrush of the row.
        /// The constructor adds the overlay to the layer and Destroy removes it.
        /// </summary>
        private sealed class DragAdorner : Adorner
        {
            private readonly Rectangle _contentPresenter;
            private readonly AdornerLayer? _adornerLayer;
            private double _leftOffset;
            private double _topOffset;

            public DragAdorner(ListBoxItem adornedElement, AdornerLayer adornerLayer, bool isBlocked)
                : base(adornedElement)
            {
                _adornerLayer = adornerLayer;

                var brush = new VisualBrush(adornedElement);
                _contentPresenter = new Rectangle()
                {
                    Height = adornedElement.ActualHeight,
                    Width = adornedElement.ActualWidth
                };

                if (isBlocked)
                {
                    _contentPresenter.Fill = (Brush)(Application.Current.Resources["NIMediumGrayBrush"]!);
                }
                else
                {
                    _contentPresenter.Fill = brush;
                }

                _adornerLayer.Add(this);
            }

            protected override Size MeasureOverride(Size constraint)
            {
                _contentPresenter.Measure(constraint);
                return _contentPresenter.DesiredSize;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                _contentPresenter.Arrange(new Rect(finalSize));
                return finalSize;
            }

            protected override Visual GetVisualChild(int index)
            {
                return _contentPresenter;
            }

            protected override int VisualChildrenCount => 1;

            /// <summary>
            /// Update makes the layer re-place this element's adorners, calling GetDesiredTransform
            /// with the new offsets.
            /// </summary>
            public void UpdatePosition(double left, double top)
            {
                _leftOffset = left;
                _topOffset = top;
                if (_adornerLayer is not null)
                {
                    _adornerLayer.Update(AdornedElement);
                }
            }

            /// <summary>
            /// The blocker never gets UpdatePosition, so its offsets stay 0 and it remains exactly
            /// over the row.
            /// </summary>
            public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
            {
                var result = new GeneralTransformGroup();
                result.Children.Add(base.GetDesiredTransform(transform));
                result.Children.Add(new TranslateTransform(_leftOffset, _topOffset));
                return result;
            }

            public void Destroy()
            {
                _adornerLayer.Remove(this);
            }
        }
    }
}
