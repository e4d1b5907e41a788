using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Core;

// Written new (no part holds it): the adorner the compare views show their outline, change type, group border and popup
// controls in, from its callers (AdornerToggleButton's popups, CompareViewDecorationUtilities' outlines, the cached
// adorners DifferenceViewModelUtilities flashes).
namespace NationalInstruments.Restricted.Comparison.Shell
{
    /// <summary>
    /// An adorner that shows one control (its <see cref="Child"/>) beside or over the element it adorns, where its
    /// <see cref="AdornerPlacement"/> says. While it is on an adorner layer, its modifier changes how the adorned element
    /// looks (e.g. its border fill turned white), and restores it when the adorner leaves the layer.
    /// </summary>
    public class GenericAdorner : Adorner
    {
        private bool _forceMeasureByChildSize;
        private readonly IAdornedElementModifier _adornedElementModifier;
        private UIElement _child;
        private bool _adornedElementModified;

        /// <summary>
        /// Initializes a new instance of the <see cref="GenericAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element adorned.</param>
        /// <param name="child">The control shown.</param>
        /// <param name="forceMeasureByChildSize">Whether the adorner takes the size its control asks for (a popup) rather
        /// than the adorned element's.</param>
        /// <param name="adornerLayer">The layer the adorner is shown on.</param>
        /// <param name="adornedElementModifier">What changes how the adorned element looks while the adorner is shown, or null.</param>
        public GenericAdorner(UIElement adornedElement, UIElement child, bool forceMeasureByChildSize, AdornerLayer adornerLayer, IAdornedElementModifier adornedElementModifier = null)
            : base(adornedElement)
        {
            _forceMeasureByChildSize = forceMeasureByChildSize;
            _adornedElementModifier = adornedElementModifier;
            AdornerLayer = adornerLayer;
            Child = child;
        }

        /// <summary>Gets the layer the adorner is shown on.</summary>
        public AdornerLayer AdornerLayer { get; }

        /// <summary>Gets or sets whether the adorner takes the adorned element's size (not its control's).</summary>
        public bool SizeToAdornedElement
        {
            get => !_forceMeasureByChildSize;
            set
            {
                _forceMeasureByChildSize = !value;
                InvalidateMeasure();
            }
        }

        /// <summary>Gets or sets where the control is placed against the adorned element.</summary>
        public AdornerPlacementType AdornerPlacement { get; set; } = AdornerPlacementType.BottomLeft;

        /// <summary>Gets or sets the offset of the control from its placement (its upper left point, for a custom placement).</summary>
        public SMPoint OffsetPoint { get; set; } = SMPoint.Empty;

        /// <summary>Gets or sets the control shown (null: none).</summary>
        public PlatformVisual Child
        {
            get
            {
                return _child;
            }

            set
            {
                var child = value.AsUIElement;
                if (ReferenceEquals(_child, child))
                {
                    return;
                }
                if (_child != null)
                {
                    RemoveVisualChild(_child);
                }
                _child = child;
                if (_child != null)
                {
                    AddVisualChild(_child);
                }
                InvalidateMeasure();
            }
        }

        /// <inheritdoc />
        protected override int VisualChildrenCount => _child == null ? 0 : 1;

        /// <inheritdoc />
        protected override Visual GetVisualChild(int index)
        {
            if (_child == null || index != 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            return _child;
        }

        /// <inheritdoc />
        protected override Size MeasureOverride(Size constraint)
        {
            if (_child == null)
            {
                return new Size(0, 0);
            }
            _child.Measure(_forceMeasureByChildSize ? new Size(double.PositiveInfinity, double.PositiveInfinity) : constraint);
            return _forceMeasureByChildSize ? _child.DesiredSize : GetChildSize();
        }

        /// <inheritdoc />
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (_child != null)
            {
                var size = _forceMeasureByChildSize ? _child.DesiredSize : GetChildSize();
                _child.Arrange(new Rect(GetChildPosition(size), size));
            }
            return finalSize;
        }

        /// <summary>Gets the size the control is arranged at: the size it asks for.</summary>
        /// <returns>The size.</returns>
        protected virtual Size GetChildSize()
        {
            return _child.DesiredSize;
        }

        /// <summary>
        /// Gets where the control's upper left corner goes, relative to the adorned element: at the corner of its
        /// placement (below or above the element, on its left or right edge), moved by <see cref="OffsetPoint"/>; for a
        /// custom placement, at <see cref="OffsetPoint"/>.
        /// </summary>
        /// <param name="childSize">The size of the control.</param>
        /// <returns>The position.</returns>
        protected virtual Point GetChildPosition(Size childSize)
        {
            var adorned = AdornedElement.RenderSize;
            double x = 0, y = 0;
            switch (AdornerPlacement)
            {
                case AdornerPlacementType.BottomLeft:
                    y = adorned.Height;
                    break;
                case AdornerPlacementType.BottomRight:
                    x = adorned.Width - childSize.Width;
                    y = adorned.Height;
                    break;
                case AdornerPlacementType.UpperLeft:
                    y = -childSize.Height;
                    break;
                case AdornerPlacementType.UpperRight:
                    x = adorned.Width - childSize.Width;
                    y = -childSize.Height;
                    break;
                case AdornerPlacementType.MouseCursor:
                    var mouse = System.Windows.Input.Mouse.GetPosition(AdornedElement);
                    x = mouse.X;
                    y = mouse.Y;
                    break;
                case AdornerPlacementType.TouchingOutsideEdgeBottomLeft:
                    x = -childSize.Width;
                    y = adorned.Height;
                    break;
            }
            return new Point(x + OffsetPoint.X, y + OffsetPoint.Y);
        }

        /// <inheritdoc />
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            if (_adornedElementModifier == null)
            {
                return;
            }
            if (VisualParent != null && !_adornedElementModified)
            {
                _adornedElementModifier.ModifyAdornedElement(AdornedElement);
                _adornedElementModified = true;
            }
            else if (VisualParent == null && _adornedElementModified)
            {
                _adornedElementModifier.RestoreAdornedElement(AdornedElement);
                _adornedElementModified = false;
            }
        }
    }
}
