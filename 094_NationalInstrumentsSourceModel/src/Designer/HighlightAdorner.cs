using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{
/// <summary>
/// Paints an adorner over an element
/// </summary>
public class HighlightAdorner : Adorner
{
    private readonly VisualCollection _visualChildren;
    private Brush _highlightBrush;
    private Rectangle _highlightRect;
    private Rect _boundingRect;
    private bool _useCustomRect;
    
    /// <summary>
    /// Instantiate a new adorner
    /// </summary>
    /// <param name="adornedElement">The element to adorn</param>
    /// <param name="highlightBrush">The brush to use</param>
    /// <param name="customRect">The custom rect to make the adorner</param>
    public HighlightAdorner(UIElement adornedElement, Brush highlightBrush,
        Rect customRect)
        : this(adornedElement, highlightBrush)
    {
        // A custom rect is used exactly as given. MeasureOverride never recomputes it.
        _boundingRect = customRect;
        _useCustomRect = true;
    }
    
    /// <summary>
    /// Instantiate a new adorner
    /// </summary>
    /// <param name="adornedElement">The element to adorn</param>
    /// <param name="highlightBrush">The brush to use</param>
    public HighlightAdorner(UIElement adornedElement, Brush highlightBrush)
        : base(adornedElement)
    {
        _visualChildren = new VisualCollection(this);
        _highlightBrush = highlightBrush;
        // Hit testing is off, so the overlay does not take mouse input meant for the adorned
        // element.
        IsHitTestVisible = false;
        PlatformInit();
    }
    
    /// <summary>
    /// The highlight brush
    /// </summary>
    public Brush HighlightBrush
    {
        get { return _highlightBrush; }
        set
        {
            _highlightBrush = value;
            if (_highlightRect != null)
            {
                _highlightRect.Stroke = _highlightBrush;
            }
        }
    }

    /// <summary>
    /// Initialize the adorner.
    /// </summary>
    void PlatformInit()
    {
        _highlightRect = new Rectangle();
        _highlightRect.Stroke = _highlightBrush;
        _highlightRect.StrokeThickness = 2;
        // This is a 1x1 placeholder until the first measure sizes it.
        _highlightRect.Width = 1;
        _highlightRect.Height = 1;
        _highlightRect.IsHitTestVisible = false;
        _visualChildren.Add(_highlightRect);
    }
    
    /// <summary>
    /// Handles measuring the adorner
    /// </summary>
    /// <param name="constraint">Available size</param>
    /// <returns>The space that the adorner should take up</returns>
    [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", 
     MessageId = "0#", Justification = "TODO")]
    protected override Size MeasureOverride(Size constraint)
    {
        if (!_useCustomRect)
        {
            // For a ScrollViewer, only the visible viewport is outlined. Its two corners are
            // transformed into adorner coordinates.
            if (AdornedElement is ScrollViewer)
            {
                var scroll = AdornedElement as ScrollViewer;
                GeneralTransform transform = AdornedElement.TransformToVisual(this);
                var transformPoint1 = new Point(0,0);
                var transformPoint2 = new Point(scroll.ViewportWidth, scroll.ViewportHeight);
                transformPoint1 = transform.Transform(transformPoint1);
                transformPoint2 = transform.Transform(transformPoint2);
                _boundingRect = new Rect(transformPoint1, transformPoint2);
            }
            else
            {
                _boundingRect = DesignerNodeHelpers.GetUIElementRect(AdornedElement, this);
            }
        }
        // A size of 32000 or more skips resizing, so the rectangle keeps its previous size.
        // Arrange still uses _boundingRect.
        if (_highlightRect != null && _boundingRect.Width < 32000 && _boundingRect.Height < 32000)
        {
            _highlightRect.Width = _boundingRect.Width;
            _highlightRect.Height = _boundingRect.Height;
            _highlightRect.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        }
        // The desired size is reported as zero. Placement happens in ArrangeOverride at
        // _boundingRect.
        return new Size();
    }
    
    /// <summary>
    /// Arrange the adorner
    /// </summary>
    /// <param name="finalSize">The available size</param>
    /// <returns>The space the adorner has taken</returns>
    protected override Size ArrangeOverride(Size finalSize)
    {
        if (_highlightRect != null)
        {
            _highlightRect.Arrange(_boundingRect);
        }
        return finalSize;
    }
    
    /// <summary>
    /// Get the desired transform
    /// </summary>
    /// <param name="transform">A transform to work with</param>
    /// <returns>The resulting transform</returns>
    public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
    {
        // The incoming transform is always ignored in favour of an identity translation.
        return new TranslateTransform();
    }

    /// <summary>
    /// The number of visual children
    /// </summary>
    protected override int VisualChildrenCount
    {
        get { return _visualChildren.Count; }
    }

    /// <summary>
    /// Get a child visual
    /// </summary>
    /// <param name="index">The index to get the visual from</param>
    /// <returns>The child visual found</returns>
    protected override Visual GetVisualChild(int index)
    {
        return _visualChildren[index];
    }
}
}
