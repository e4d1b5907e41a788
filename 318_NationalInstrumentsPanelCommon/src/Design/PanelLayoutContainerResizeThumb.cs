using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
namespace NationalInstruments.PanelCommon.Design
{
  /// <summary>
  /// UI implementation for resizing thumb in PanelLayout app.
  /// </summary>
  public class PanelLayoutContainerResizeThumb : MoveThumb
  {
    private readonly UIElement _parent;
    private readonly SolidColorBrush _solidColorBrush = new SolidColorBrush(Color.FromArgb((byte) byte.MaxValue, (byte) 0, (byte) 116, (byte) 161));
    /// <summary>
    /// True only between the start and the completion of a drag. It gates the mouse-wheel handling.
    /// </summary>
    private bool _dragging;
    public PanelLayoutContainerResizeThumb(UIElement parent)
    {
      // The thumb has no geometry. Its whole appearance comes from OnRender.
      this.Shape = (Geometry) null;
      this._parent = parent;
    }
    public void InvalidateParentArrange()
    {
      this._parent.InvalidateArrange();
    }
    /// <summary>When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.</summary>
    /// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
    protected override void OnRender(DrawingContext drawingContext)
    {
      base.OnRender(drawingContext);
      Pen pen = new Pen((Brush) this._solidColorBrush, 5.0);
      // The line is centred horizontally and spans the full height. With the 5-wide thumb and a
      // 5-thick pen, it fills the thumb.
      double x = this.ActualWidth / 2.0;
      drawingContext.DrawLine(pen, new Point(x, 0.0), new Point(x, this.ActualHeight));
    }
    protected override void OnQueryCursor(QueryCursorEventArgs e)
    {
      base.OnQueryCursor(e);
      e.Cursor = Cursors.SizeWE;
    }
    /// <summary>
    /// Prevent the resize panel from attempting to selected child or ancestor visuals when dragging.
    /// </summary>
    /// <param name="e">The mouse wheel event data.</param>
    protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
    {
      base.OnPreviewMouseWheel(e);
      // The wheel is swallowed only while dragging with the option key held. In every other case
      // it passes through.
      if (!this._dragging || !KeyboardHelpers.IsOptionKeyDown())
        return;
      e.Handled = true;
    }
    protected override void OnDragStarted(float deltaX, float deltaY)
    {
      // The flag is set before the base call and cleared after it, so the base drag handling
      // always sees the thumb as dragging.
      this._dragging = true;
      base.OnDragStarted(deltaX, deltaY);
    }
    protected override void OnDragCompleted(float deltaX, float deltaY, bool canceled)
    {
      base.OnDragCompleted(deltaX, deltaY, canceled);
      this._dragging = false;
    }
  }
}
