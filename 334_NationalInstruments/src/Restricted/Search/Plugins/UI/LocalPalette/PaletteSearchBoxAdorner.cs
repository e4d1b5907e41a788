/*
 * Hosts the PaletteSearchBox as the only visual child of an adorner on the palette search button.
 * The box is measured to its own desired size and arranged beside the adorned button, matching the
 * button's height. Example: for a 24 x 24 button the box is placed at x = 22, y = 0, overlapping
 * the button by 2 pixels, with width from the final size and height 24.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
/// <summary>
///     Adorner stack to overlay PaletteSearchBox
/// </summary>
internal class PaletteSearchBoxAdorner : Adorner
{
    private readonly VisualCollection _visuals;
    private readonly PaletteSearchBox _paletteSearchBox;

    
    public PaletteSearchBoxAdorner(FrameworkElement adornedElement, PaletteSearchBox paletteSearchBox)
        : base(adornedElement)
    {
        _paletteSearchBox = paletteSearchBox;

        // Adding the box to a VisualCollection owned by this adorner makes it a visual child,
        // which VisualChildrenCount and GetVisualChild expose to layout and rendering.
        _visuals = new VisualCollection(this) { _paletteSearchBox };
    }

    protected override int VisualChildrenCount => _visuals.Count;

    protected override Visual GetVisualChild(int index)
    {
        return _visuals[index];
    }

    protected override Size MeasureOverride(Size constraint)
    {
        _paletteSearchBox.Measure(constraint);
        return _paletteSearchBox.DesiredSize;
    }

    protected override Size ArrangeOverride(Size finalSize)
    {
        Rect arrangeData = new Rect(AdornedElement.RenderSize.Width - 2, 0, finalSize.Width, AdornedElement.RenderSize.Height);
        _paletteSearchBox.Arrange(arrangeData);

        return _paletteSearchBox.RenderSize;
    }
}
}
