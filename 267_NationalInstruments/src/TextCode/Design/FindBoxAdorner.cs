using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;
using NationalInstruments.Design;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace NationalInstruments.TextCode.Design
{
  /// <summary>
  /// Class representing an adorner for the placement of the find box (quick search). The adorner is placed on
  /// top of the element specified, in this case the SyntaxEditor.
  /// </summary>
  public class FindBoxAdorner : ContentAdorner
  {
    /// <summary>
    /// Gap added to the transformed height when computing the top position.
    /// </summary>
    private const double FindBoxVerticalOffset = 5.0;

    /// <summary>
    /// Initializes a new instance of the <see cref="FindBoxAdorner"/> class.
    /// </summary>
    /// <param name="adornedElement">The adorned element.</param>
    /// <param name="adornerControl">The adorner control.</param>
    public FindBoxAdorner(PlatformVisual adornedElement, PlatformVisual adornerControl) : base(adornedElement, adornerControl)
    {
      InitializeComponent();
    }

    /// <summary>
    /// Sets the position of the adorner on the SyntaxEditor control.
    /// </summary>
    private void SetLocation()
    {
      // A NaN width or height skips positioning and leaves the previous Position unchanged.
      if (!double.IsNaN(AdornedControl.Width) && !double.IsNaN(AdornedControl.Height))
      {
        var transform = this.GetAdornerTransform(AdornedElement);
        Rect newBounds = transform.TransformBounds(new Rect(new Size(AdornedControl.Width, AdornedControl.Height)));

        // Set the left position.
        double left = (newBounds.Width - ActualWidth) / 2.0;

        // Set the top position.
        double top = newBounds.Height + FindBoxVerticalOffset;

        // Centers the box horizontally over the transformed bounds and puts its top 5 units past
        // their height. For example, bounds of 600x400 with a box 200 wide give (200, 405).
        Position = new SMPoint((float)left, (float)top);
      }
    }

    /// <summary>
    /// The associated adorned control, in this case the SyntaxEditor.
    /// </summary>
    public PlatformVisual AdornedControl
    {
      get { return new PlatformVisual(AdornedElement); }
    }

    /// <summary>
    /// Method when the Find/Replace box is closed.
    /// </summary>
    public void Close()
    {
      // Detaches exactly the handlers attached in InitializeComponent. While they stay attached,
      // the adorned element's SizeChanged keeps a reference to this adorner.
      var adornedFrameworkElement = this.AdornedElement as FrameworkElement;
      if (adornedFrameworkElement != null)
      {
        adornedFrameworkElement.SizeChanged -= OnSizeChanged;
      }
      var adornerFrameworkElement = Child.AsFrameworkElement;
      if (adornerFrameworkElement != null)
      {
        adornerFrameworkElement.SizeChanged -= OnSizeChanged;
        adornerFrameworkElement.IsVisibleChanged -= HandleVisibilityChanged;
      }
    }

    /// <summary>
    /// This method initializes the adorner and listens for changes.
    /// </summary>
    private void InitializeComponent()
    {
      var adornedFrameworkElement = this.AdornedElement as FrameworkElement;
      if (adornedFrameworkElement != null)
      {
        adornedFrameworkElement.SizeChanged += OnSizeChanged;
      }
      var adornerFrameworkElement = Child.AsFrameworkElement;
      if (adornerFrameworkElement != null)
      {
        adornerFrameworkElement.SizeChanged += OnSizeChanged;
        adornerFrameworkElement.IsVisibleChanged += HandleVisibilityChanged;
      }
    }

    /// <summary>
    /// Event handler indicating to update position when the SyntaxEditor (adorned element) changes size.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="SizeChangedEventArgs"/>  representing the event data.</param>
    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
      SetLocation();
    }

    /// <summary>
    /// Event handler indicating to update position when the visibility of the Find dialog changes.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/>  representing the event data.</param>
    private void HandleVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Only a box that becomes visible is repositioned, since hiding needs no new location.
      if (IsVisible)
        SetLocation();
    }

    /// <summary>
    /// Called before the KeyDown event occurs.
    /// </summary>
    /// <param name="e">A <see cref="KeyEventArgs"/>  representing the event data.</param>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      base.OnKeyDown(e);

      switch (e.Key)
      {
        case Key.Left:
        case Key.Up:
        case Key.Right:
        case Key.Down:
          // Arrow keys stop here after the base handler has run, so they do not route on to outer
          // handlers.
          e.Handled = true;
          break;
      }
    }

    /// <summary>
    /// Called to arrange and size the contents in the AdornerDecorator.
    /// </summary>
    /// <param name="finalSize">The final rendered size of the contents.</param>
    protected override Size ArrangeOverride(Size finalSize)
    {
      // Recomputed on every arrange because the centering uses this adorner's ActualWidth, which
      // layout can change.
      SetLocation();
      return base.ArrangeOverride(finalSize);
    }
  }
}
