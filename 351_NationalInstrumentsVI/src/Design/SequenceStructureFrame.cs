using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
  /// <summary>
  /// Represents a <see cref="NestedDiagram"/> in the GUI, providing the Sequence Structure Frame.
  /// </summary>
  public sealed class SequenceStructureFrame : Grid, INestedDiagramFrame
  {
    public SequenceStructureFrame()
    {
      // The canvas binds its Margin to the data context's Margin, so the view model decides how
      // far the diagram is inset inside the frame.
      DiagramCanvas diagramCanvas = new DiagramCanvas();
      diagramCanvas.Background = StockDiagramUIResources.RootDiagramBackgroundBrush;
      diagramCanvas.SetBinding(FrameworkElement.MarginProperty, new Binding("Margin"));
      Children.Add(diagramCanvas);
    }

    /// <summary>
    /// Gets the <see cref="ElementViewModel"/> representing the Sequence Structure Frame.
    /// </summary>
    public SequenceStructureDiagramViewModel ViewModel => DataContext as SequenceStructureDiagramViewModel;

    /// <summary>
    /// Gets the <see cref="NestedDiagram"/> represented by the Sequence Structure Frame.
    /// </summary>
    public NestedDiagram Diagram => ViewModel?.Element as NestedDiagram;

    /// <summary>
    /// Uniformly resizes the diagram and the structure that it is in based on a new rectangle.
    /// </summary>
    /// <param name="r">The changed bounds of the Sequence Structure diagram.</param>
    public void SetNewRect(Rect r)
    {
      // The deltas are measured against the diagram, but the change is applied to the enclosing
      // structure, so the structure grows and moves by the same amounts as the frame. Example:
      // frame width 200 to 230 gives widthDelta 30, and a 300-wide structure becomes 330.
      var structure = Diagram.Structure;
      double leftDelta = r.Left - Diagram.Left;
      double topDelta = r.Top - Diagram.Top;
      double widthDelta = r.Width - Diagram.Width;
      double heightDelta = r.Height - Diagram.Height;

      var newRect = new SMRect(structure.Left + leftDelta, structure.Top + topDelta, structure.Width + widthDelta, structure.Height + heightDelta);

      // Only the diagram width is changed directly. Its position and height follow from the new
      // structure bounds set next.
      Diagram.Width += (float)widthDelta;
      structure.Bounds = newRect;
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
      // Before a SequenceStructureDiagramViewModel is bound there is nothing to draw.
      if (ViewModel == null)
        return;

        var size = RenderSize;
        foreach (RenderData data in ViewModel.RenderData)
          data.Render(this, drawingContext, size);
    }
  }
}
