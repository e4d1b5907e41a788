using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.ColorSelection.Primitives;

/// <summary>Used to arrange and layout the GradientBrushSliderThumb controls to be positioned and spaced along to the minimum stop
/// point to the maximum stop point.</summary>
/// <remarks>This panel is similar to a Canvas except that it places each child along a single axis, using the Offset attached
/// property as a fraction of the panel's length, and aligns the child to the far edge of the other axis.</remarks>
[global::System.ComponentModel.DesignTimeVisible(false)]
public class GradientBrushThumbPanel : Panel
{
    /// <summary>Identifies the Orientation dependency property.</summary>
    public static readonly DependencyProperty OrientationProperty = GradientBrushSlider.OrientationProperty.AddOwner(typeof(GradientBrushThumbPanel),
        new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsArrange));

    /// <summary>Identifies the Offset attached dependency property.</summary>
    public static readonly DependencyProperty OffsetProperty = DependencyProperty.RegisterAttached("Offset", typeof(double), typeof(GradientBrushThumbPanel),
        new FrameworkPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsParentArrange));

    /// <summary>Arranges the content of the <see cref="GradientBrushThumbPanel"/> element.</summary>
    /// <param name="finalSize">The System.Windows.Size the <see cref="GradientBrushThumbPanel"/> element should use to arrange its child elements.</param>
    /// <returns>A System.Windows.Size that represents the arranged size of this <see cref="GradientBrushThumbPanel"/> element and its child elements.</returns>
    protected override Size ArrangeOverride(Size finalSize)
    {
        // Orientation (AffectsArrange) and Offset (AffectsParentArrange) affect arrange only, because measure never
        // reads them.
        var isHorizontal = this.Orientation == Orientation.Horizontal;

        foreach (UIElement child in this.Children)
        {
            if (child != null)
            {
                var childSize = child.DesiredSize;
                var offset = GetOffset(child);
                Rect rect;
                // The thumb is centred on the offset point along the main axis and pushed against
                // the far edge of the cross axis. For example, width 200, offset 0.25 and thumb
                // width 10 give x = 50 - 5 = 45. Offset is not clamped, so values outside 0 to 1
                // place the thumb beyond the panel, and at 0 or 1 half the thumb overhangs the
                // edge.
                if (isHorizontal)
                    rect = new Rect(finalSize.Width * offset - childSize.Width / 2f, finalSize.Height - childSize.Height, childSize.Width, childSize.Height);
                else
                    rect = new Rect(finalSize.Width - childSize.Width, finalSize.Height * offset - childSize.Height / 2f, childSize.Width, childSize.Height);

                child.Arrange(rect);
            }
        }

        // The panel always takes the full final size, whatever the children's extents.
        return finalSize;
    } 

    /// <summary>Returns the value of the attached Offset property for the specified element.</summary>
    /// <param name="element">The element to get the property value from.</param>
    /// <returns>The value of the Offset attached property for the specified element.</returns>
    [AttachedPropertyBrowsableForChildren]
    public static double GetOffset(UIElement element)
    {
        // GetValue on a null element cannot succeed, so the argument is rejected up front.
        if (element == null)
            throw new System.ArgumentNullException(nameof(element));

        return (double)element.GetValue(OffsetProperty);
    }

    /// <summary>Gets or sets which direction child elements are laid out in.</summary>
    /// <value>One of the <see cref="Orientation"/> values. The default is Horizontal.</value>
    public Orientation Orientation
    {
        get => (Orientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    /// <summary>Measures the size of the <see cref="GradientBrushThumbPanel"/> for its child elements.</summary>
    /// <param name="availableSize">The available size that has been given by the parent element</param>
    /// <returns>A System.Windows.Size that represents the size this <see cref="GradientBrushThumbPanel"/> element determines it needs during
    /// layout, based on its calculations of child element sizes.</returns>
    protected override Size MeasureOverride(Size availableSize)
    {
        // Children are measured unconstrained so that DesiredSize reflects their natural size,
        // which arrange uses directly.
        var infiniteSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
        foreach (UIElement child in this.Children)
        {
            if (child != null)
                child.Measure(infiniteSize);
        }

        // Measure may not return infinity, so an unbounded dimension reports 0. Otherwise the
        // panel asks for all finite space offered and never sizes to its children.
        var availableWidth = 0.0;
        if (!double.IsInfinity(availableSize.Width))
            availableWidth = availableSize.Width;

        var availableHeight = 0.0;
        if (!double.IsInfinity(availableSize.Height))
            availableHeight = availableSize.Height;

        return new Size(availableWidth, availableHeight);
    }

    /// <summary>Sets the value of the Offset attached property for the specified element.</summary>
    /// <param name="element">The element to set the value on.</param>
    /// <param name="value">The value to set.</param>
    public static void SetOffset(UIElement element, double value)
    {
        if (element == null)
            throw new System.ArgumentNullException(nameof(element));

        element.SetValue(OffsetProperty, value);
    }
}
