using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Implements a wrapping lane of buttons that virtualizes its offscreen buttons.
    /// </summary>
    public class VirtualizingWrapPanel : VirtualizingPanel, IScrollInfo
    {
        private const int ScrollAmount = 10;
        private Size _elementSize;
        private ItemsControl _itemsControl;
        private bool _hasArranged;

        private readonly Dictionary<UIElement, Rect> _realizedChildLayout = new Dictionary<UIElement, Rect>();

        #region IScrollInfo

        /// <summary>
        /// Gets or sets a value indicating whether you can scroll vertically.
        /// </summary>
        public bool CanVerticallyScroll { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether you can scroll horizontally.
        /// </summary>
        public bool CanHorizontallyScroll { get; set; }

        /// <summary>
        /// Gets the total width of the area that was actually used to display the panel's content.
        /// </summary>
        /// <value>
        /// The width of the extent.
        /// </value>
        public double ExtentWidth { get; private set; }

        /// <summary>
        /// Gets the total height of the area that was actually used to display the panel's content.
        /// </summary>
        /// <value>
        /// The height of the extent.
        /// </value>
        public double ExtentHeight { get; private set; }

        /// <summary>
        /// Gets the horizontal size of the viewable content.
        /// </summary>
        /// <value>
        /// The width of the viewport.
        /// </value>
        public double ViewportWidth { get; private set; }

        /// <summary>
        /// Gets the vertical size of the viewable content.
        /// </summary>
        /// <value>
        /// The height of the viewport.
        /// </value>
        public double ViewportHeight { get; private set; }

        /// <summary>
        /// Gets the horizontal offset of the viewable content.
        /// </summary>
        /// <value>
        /// The horizontal offset.
        /// </value>
        public double HorizontalOffset { get; private set; }

        /// <summary>
        /// Gets the vertical offset of the viewable content.
        /// </summary>
        /// <value>
        /// The vertical offset.
        /// </value>
        public double VerticalOffset { get; private set; }

        /// <summary>
        /// Gets or sets an object that controls scrolling behavior.
        /// </summary>
        /// <value>
        /// The scroll owner.
        /// </value>
        public ScrollViewer ScrollOwner { get; set; }

        /// <summary>
        /// Scrolls up within content by one logical unit.
        /// </summary>
        public void LineUp() => this.SetVerticalOffset(this.VerticalOffset - ScrollAmount);

        /// <summary>
        /// Scrolls down within content by one logical unit.
        /// </summary>
        public void LineDown() => this.SetVerticalOffset(this.VerticalOffset + ScrollAmount);

        public void LineLeft()
        {
        }

        public void LineRight()
        {
        }

        /// <summary>
        /// Scrolls up within content by one page.
        /// </summary>
        public void PageUp() => this.SetVerticalOffset(this.VerticalOffset - this.ViewportHeight);

        /// <summary>
        /// Scrolls down within content by one page.
        /// </summary>
        public void PageDown() => this.SetVerticalOffset(this.VerticalOffset + this.ViewportHeight);

        public void PageLeft()
        {
        }

        public void PageRight()
        {
        }

        /// <summary>
        /// Scrolls up within content by one logical unit.
        /// </summary>
        public void MouseWheelUp() => this.SetVerticalOffset(this.VerticalOffset - ScrollAmount);

        /// <summary>
        /// Scrolls down within content by one logical unit.
        /// </summary>
        public void MouseWheelDown() => this.SetVerticalOffset(this.VerticalOffset + ScrollAmount);

        public void MouseWheelLeft()
        {
        }

        public void MouseWheelRight()
        {
        }

        public void SetHorizontalOffset(double offset)
        {
        }

        /// <summary>
        /// Sets the amount of vertical offset.
        /// </summary>
        /// <param name="offset">The distance to scroll.</param>
        public void SetVerticalOffset(double offset)
        {
            // The offset is clamped to 0 through extent minus viewport; when the viewport is
            // taller than the extent the upper bound is negative and the Max makes it 0.
            this.VerticalOffset = Math.Max(0, Math.Min(offset, this.ExtentHeight - this.ViewportHeight));
            this.ScrollOwner.InvalidateScrollInfo();
            // Scrolling only changes which tiles are realized and where they sit, so a new measure
            // pass does the repositioning.
            this.InvalidateMeasure();
        }

        /// <summary>
        /// Does not scroll; always returns an empty rectangle.
        /// </summary>
        /// <param name="visual">A Visual that becomes visible.</param>
        /// <param name="rectangle">A bounding rectangle that identifies the coordinate space to make visible.</param>
        /// <returns>An empty Rect.</returns>
        public Rect MakeVisible(Visual visual, Rect rectangle) => default(Rect);

        #endregion // IScrollInfo

        /// <summary>
        /// The items owner is captured once here; a panel that is not the items host of an
        /// ItemsControl keeps a null owner and measures as empty.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            this._itemsControl = ItemsControl.GetItemsOwner(this);
            // Reading Children makes the panel create its item container generator, which the
            // measure pass relies on.
            var _ = this.Children; // Force generate children
        }

        /// <summary>
        /// Sizes every tile to the measured size of one item, realizes only the tiles whose rows
        /// intersect the viewport, and returns its width (0 when unbounded) by one tile height; the
        /// scroll owner supplies the scrolling, so the reported height does not grow with the item
        /// count.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            if (this._itemsControl == null || this._itemsControl.Items.Count == 0 || this.ItemContainerGenerator == null)
            {
                return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width, this._elementSize.Height);
            }

            this.CheckItemSize();

            if (this._elementSize.Width == 0 || this._elementSize.Height == 0)
            {
                return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width, this._elementSize.Height);
            }

            this._hasArranged = false;

            var itemCount = this._itemsControl.Items.Count;

            var elementsPerLine = Math.Max((int)(availableSize.Width / this._elementSize.Width), 1);

            this.UpdateScrollInfo(itemCount, elementsPerLine, availableSize);

            // These two values are row numbers, not item indexes; they become item indexes below
            // by multiplying by the items per row.
            var firstVisibleItemIndex = (int)(this.VerticalOffset / this._elementSize.Height);
            var lastVisibleItemIndex = (int)((this.VerticalOffset + this.ViewportHeight) / this._elementSize.Height);

            var childIndex1 = firstVisibleItemIndex * elementsPerLine;
            // Clamped to the last item so a partly filled final row does not ask the generator for
            // items past the end. Example: 25 items, 4 per row, rows 5 to 7 visible gives 20 to
            // 31, clamped to 20 to 24.
            var childIndex2 = Math.Min(((lastVisibleItemIndex + 1) * elementsPerLine) - 1, itemCount - 1);

            // Offscreen children are removed before the visible range is generated, so the child
            // indexes computed during generation match the trimmed child collection.
            this.VirtualizeOffscreenElements(childIndex1, childIndex2);
            this.MeasureOnscreenElements(childIndex1, childIndex2);

            return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width, this._elementSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            if (this._itemsControl == null || this._itemsControl.Items.Count == 0 || this.ItemContainerGenerator == null)
            {
                return finalSize;
            }

            // Arranges only children recorded by the last measure; children without an entry keep
            // their previous arrangement.
            foreach (var child in this._realizedChildLayout.Keys)
            {
                child.Arrange(this._realizedChildLayout[child]);
            }

            this._hasArranged = true;
            // With no realized children the view is sent back to the top so an offset left over
            // from a larger list does not show blank space.
            if (this.Children.IsEmpty())
            {
                this.ScrollOwner.ScrollToTop();
            }

            return finalSize;
        }

        protected override void OnItemsChanged(object sender, ItemsChangedEventArgs args)
        {
            base.OnItemsChanged(sender, args);

            // Any item change can alter the row count and the visible range, so the layout is
            // redone.
            this.InvalidateMeasure();
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    // Removed or replaced items have their containers dropped here so the child
                    // list stays aligned with the generator positions.
                    this.RemoveInternalChildRange(args.Position.Index, args.ItemUICount);
                    break;

                case NotifyCollectionChangedAction.Move:
                    // For a move the containers sit at the old position; they are dropped and
                    // regenerated at the new place on the next measure.
                    this.RemoveInternalChildRange(args.OldPosition.Index, args.ItemUICount);
                    break;
            }
        }

        private void UpdateScrollInfo(int itemCount, int elementsPerLine, Size viewportSize)
        {
            // Rows are rounded up so a partial last row still adds a full tile height. Example: 10
            // items, 3 per row, 50 tall gives 4 rows and 200.
            var extentHeight = (int)Math.Ceiling((double)itemCount / elementsPerLine) * this._elementSize.Height;

            if (this.ViewportWidth != viewportSize.Width ||
                this.ViewportHeight != viewportSize.Height ||
                this.ExtentWidth != viewportSize.Width ||
                this.ExtentHeight != extentHeight)
            {
                var oldExtentHeight = this.ExtentHeight;
                var oldViewportHeight = this.ViewportHeight;

                this.ViewportWidth = viewportSize.Width;
                // An unbounded height would make the visible range infinite, so one tile height is
                // used instead.
                this.ViewportHeight = double.IsInfinity(viewportSize.Height) ? this._elementSize.Height : viewportSize.Height;
                this.ExtentWidth = viewportSize.Width;
                this.ExtentHeight = extentHeight;

                // If the extent has changed, ensure the content stays visible
                if (oldExtentHeight != extentHeight && oldExtentHeight != 0)
                {
                    // Keeps the same fraction of the content scrolled past when the extent
                    // changes, e.g. offset 300 of 1200 becomes 150 of 600. Skipped when the old
                    // extent is 0 to avoid dividing by zero.
                    var ratio = this.VerticalOffset / oldExtentHeight;
                    this.SetVerticalOffset(extentHeight * ratio);
                }

                // If the viewport has gotten bigger and is offset beyond the end of the scrollable area, adjust the offset accordingly
                if (this.ViewportHeight + this.VerticalOffset > this.ExtentHeight && this.ViewportHeight > oldViewportHeight)
                {
                    // Pulls the offset back by the growth of the viewport so a larger viewport
                    // shows more of the earlier content rather than empty space past the end.
                    this.SetVerticalOffset(this.VerticalOffset - (this.ViewportHeight - oldViewportHeight));
                }

                this.ScrollOwner.InvalidateScrollInfo();
            }
        }

        private void VirtualizeOffscreenElements(int firstVisibleItemIndex, int lastVisibleItemIndex)
        {
            // We need to iterate through the children backwards so that the indexes continue to be correct as we remove elements
            for (var childIndex = this.InternalChildren.Count - 1; childIndex >= 0; childIndex--)
            {
                var childGeneratorPos = new GeneratorPosition(childIndex, 0);
                var itemIndex = this.ItemContainerGenerator.IndexFromGeneratorPosition(childGeneratorPos);

                if (itemIndex < firstVisibleItemIndex || itemIndex > lastVisibleItemIndex)
                {
                    // The container is released from the generator before the visual child is
                    // removed, so the two stay in step.
                    this.ItemContainerGenerator.Remove(childGeneratorPos, 1);
                    this.RemoveInternalChildRange(childIndex, 1);
                }
            }
        }

        private void MeasureOnscreenElements(int firstVisibleItemIndex, int lastVisibleItemIndex)
        {
            var generator = this.ItemContainerGenerator;

            var elementsPerLine = Math.Max((int)(this.ViewportWidth / this._elementSize.Width), 1);

            // Get the generator position of the first visible data item
            var startPos = generator.GeneratorPositionFromIndex(firstVisibleItemIndex);

            // Get index where we'd insert the child for this position. If the item is realized (position.Offset == 0), it's just position.Index,
            // otherwise we have to add one to insert after the corresponding child
            var childIndex = startPos.Index + Math.Sign(startPos.Offset);

            // The layout is rebuilt on every measure, so ArrangeOverride arranges only the
            // children realized in this pass.
            this._realizedChildLayout.Clear();

            using (generator.StartAt(startPos, GeneratorDirection.Forward, true))
            {
                for (var itemIndex = firstVisibleItemIndex; itemIndex <= lastVisibleItemIndex; ++itemIndex, ++childIndex)
                {
                    var line = itemIndex / elementsPerLine;
                    var lineItemIndex = itemIndex % elementsPerLine;

                    var child = this.RealizeChild(generator, childIndex);

                    child.Measure(new Size(this._elementSize.Width, this._elementSize.Height));

                    // Tiles are placed in content coordinates, then moved up by the scroll offset
                    // so the first visible row sits at or above the top edge.
                    var rect = new Rect(lineItemIndex * this._elementSize.Width, (line * this._elementSize.Height) - this.VerticalOffset, this._elementSize.Width, this._elementSize.Height);

                    this._realizedChildLayout.Add(child, rect);
                }
            }
        }

        /// <summary>
        /// Measures one item at unbounded size to learn the tile size; every tile is later measured
        /// and arranged at that size.
        /// </summary>
        private void CheckItemSize()
        {
            var generator = this.ItemContainerGenerator;
            var childIndex = -1;

            // Find the index of one of the realized elements if any exist. If none do, we'll generate just the first one and remove it straight away
            if (this._itemsControl.Items.IsEmpty)
            {
                childIndex = 0; // We don't have any items in the category. Instead, let's use the spacer item index
            }
            else
            {
                // Because the loop does not stop early, the last realized item found wins; if none
                // is realized the index stays -1.
                for (int i = 0; i < this._itemsControl.Items.Count; ++i)
                {
                    // Attempt to find the corresponding child for the ith data item by searching through the container's children
                    if (this.InternalChildren.IndexOf(c => ((ListBoxItem)c).DataContext == this._itemsControl.Items[i]) != -1)
                    {
                        childIndex = i;
                    }
                }
            }

            var startPos = generator.GeneratorPositionFromIndex(childIndex);
            using (generator.StartAt(startPos, GeneratorDirection.Forward, true))
            {
                var child = (UIElement)generator.GenerateNext(out var newlyRealized);
                if (newlyRealized)
                {
                    this.AddInternalChild(child);
                    generator.PrepareItemContainer(child);
                }

                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

                // If an existing child was found, it should be the same size as the item will be
                if (this._hasArranged || (this._elementSize.Width < child.DesiredSize.Width || this._elementSize.Height < child.DesiredSize.Height))
                {
                    this._elementSize = child.DesiredSize;
                }

                // If a child had to be created to check the size of and item, remove it so that we don't interfere with the current layout
                if (newlyRealized)
                {
                    var newlyRealizedChildGeneratorPosition = new GeneratorPosition(0, 0);
                    this.ItemContainerGenerator.Remove(newlyRealizedChildGeneratorPosition, 1);
                    this.RemoveInternalChildRange(this.InternalChildren.Count - 1, 1);
                }
            }
        }

        /// <summary>
        /// Reuses an existing container when the generator reports it realized; only a new one is
        /// inserted at childIndex and prepared.
        /// </summary>
        private UIElement RealizeChild(IItemContainerGenerator generator, int childIndex)
        {
            var child = (UIElement)generator.GenerateNext(out var newlyRealized);

            if (newlyRealized)
            {
                this.InsertInternalChild(childIndex, child);
                generator.PrepareItemContainer(child);
            }

            return child;
        }
    }
}
