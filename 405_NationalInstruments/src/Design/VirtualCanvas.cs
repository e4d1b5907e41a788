using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Written new (no part holds it; the visual definition edit control reads it when it saves its scroll offset): a
    /// designer's panel that scrolls its elements itself instead of through a scroll viewer, and so tells the model
    /// offset it shows at its origin.
    /// </summary>
    public class VirtualCanvas : Canvas
    {
        private const double LineSize = 16;
        private Point _modelOffset;

        /// <summary>Raised when the part of the model the canvas shows moves (its offsets change).</summary>
        public event EventHandler ScrollChanged;

        /// <summary>Raised when visuals are added to or removed from the canvas.</summary>
        public event EventHandler VisualsChanged;

        /// <summary>Gets or sets the point of the model shown at the canvas's origin; the children are placed less it.</summary>
        public Point ModelOffset
        {
            get { return _modelOffset; }
            set
            {
                if (_modelOffset != value)
                {
                    _modelOffset = value;
                    InvalidateArrange();
                    ScrollChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Gets or sets the margin by which a region is widened before its visuals are ensured (a capture's).</summary>
        public double RecomputeExtentInflateAmount { get; set; } = 100;

        /// <summary>Gets whether the canvas has made its visuals: it makes each child's visual when the child is added, so
        /// once it is loaded.</summary>
        public bool IsDone => IsLoaded;

        /// <summary>Gets the virtual children whose views the canvas shows.</summary>
        public IEnumerable<IVirtualChild> VirtualChildren => Children.OfType<FrameworkElement>().Select(child => child.DataContext).OfType<IVirtualChild>().ToList();

        /// <summary>Gets the model area the canvas can scroll over: its children's bounds and the part it shows.</summary>
        public Rect ScaledExtent
        {
            get
            {
                var extent = ViewRect;
                foreach (var bounds in Children.OfType<FrameworkElement>().Select(GetChildBounds))
                {
                    extent.Union(bounds);
                }
                return extent;
            }
        }

        /// <summary>Gets the width of <see cref="ScaledExtent"/>.</summary>
        public double ExtentWidth => ScaledExtent.Width;

        /// <summary>Gets the height of <see cref="ScaledExtent"/>.</summary>
        public double ExtentHeight => ScaledExtent.Height;

        /// <summary>Gets the width of the part shown.</summary>
        public double ViewportWidth => ActualWidth;

        /// <summary>Gets the height of the part shown.</summary>
        public double ViewportHeight => ActualHeight;

        private Rect ViewRect => new Rect(ModelOffset, new Size(ActualWidth, ActualHeight));

        /// <summary>Shows the part of the extent that starts at the horizontal offset from its left.</summary>
        /// <param name="offset">The offset from <see cref="ScaledExtent"/>'s left.</param>
        public void SetHorizontalOffset(double offset)
        {
            ModelOffset = new Point(ScaledExtent.Left + offset, ModelOffset.Y);
        }

        /// <summary>Shows the part of the extent that starts at the vertical offset from its top.</summary>
        /// <param name="offset">The offset from <see cref="ScaledExtent"/>'s top.</param>
        public void SetVerticalOffset(double offset)
        {
            ModelOffset = new Point(ModelOffset.X, ScaledExtent.Top + offset);
        }

        /// <summary>Scrolls one line up.</summary>
        public void LineUp() => ModelOffset = new Point(ModelOffset.X, ModelOffset.Y - LineSize);

        /// <summary>Scrolls one line down.</summary>
        public void LineDown() => ModelOffset = new Point(ModelOffset.X, ModelOffset.Y + LineSize);

        /// <summary>Scrolls one line to the left.</summary>
        public void LineLeft() => ModelOffset = new Point(ModelOffset.X - LineSize, ModelOffset.Y);

        /// <summary>Scrolls one line to the right.</summary>
        public void LineRight() => ModelOffset = new Point(ModelOffset.X + LineSize, ModelOffset.Y);

        /// <summary>Gets the data (view models) of the children whose bounds meet the part shown.</summary>
        /// <returns>The children's data contexts.</returns>
        public IEnumerable<object> GetChildrenInView()
        {
            var view = ViewRect;
            return Children.OfType<FrameworkElement>().Where(child => GetChildBounds(child).IntersectsWith(view)).Select(child => child.DataContext).ToList();
        }

        /// <summary>Ensures the visuals of a model region are made and laid out (a capture renders them next); this canvas
        /// makes every child's visual when it is added, so it lays them out.</summary>
        /// <param name="bounds">The region, in model coordinates.</param>
        public void EnsureVisualsWithin(Rect bounds)
        {
            UpdateLayout();
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            foreach (var child in Children.OfType<UIElement>())
            {
                var bounds = GetChildBounds(child);
                child.Arrange(new Rect(new Point(bounds.X - ModelOffset.X, bounds.Y - ModelOffset.Y), child.DesiredSize));
            }
            return arrangeSize;
        }

        /// <inheritdoc />
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);
            VisualsChanged?.Invoke(this, EventArgs.Empty);
        }

        private static Rect GetChildBounds(UIElement child)
        {
            var left = GetLeft(child);
            var top = GetTop(child);
            return new Rect(double.IsNaN(left) ? 0 : left, double.IsNaN(top) ? 0 : top, child.DesiredSize.Width, child.DesiredSize.Height);
        }

        /// <summary>Releases the canvas's children when their element leaves (267's and 341's view models call it on
        /// removal): each child made by a virtual child gives its view up, and the canvas is emptied.</summary>
        public void ClearVirtualChildren()
        {
            foreach (var child in Children.OfType<FrameworkElement>().ToList())
            {
                (child.DataContext as IVirtualChild)?.DisposeView();
            }
            Children.Clear();
        }
    }
}
