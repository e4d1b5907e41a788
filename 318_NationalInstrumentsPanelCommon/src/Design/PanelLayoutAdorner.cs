/*
 * Draws the design-time overlay for the panel layout tool: a drag insertion line, a width resize
 * thumb and one selection rectangle for each selected element. Every visual it shows is kept in
 * one VisualCollection that WPF reads through VisualChildrenCount and GetVisualChild. The public
 * methods change visibility or the selection list and then call InvalidateArrange, so positions
 * are worked out only in ArrangeOverride. That pass measures bounds against the adorner decorator
 * found on Loaded and divides them by the editor zoom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;
namespace NationalInstruments.PanelCommon.Design
{
  /// <summary>
  /// Provides UI for <see cref="PanelLayoutToolViewModel"/>.
  /// </summary>
  public class PanelLayoutAdorner : Adorner
  {
    private readonly Line _containerGenerationLine;
    /// <summary>
    /// Static, so every adorner instance shares this one insertion line brush.
    /// </summary>
    private static PlatformBrush _insertionLineBrush = PlatformBrush.CreateSolidColorBrush(PlatformColor.FromArgb((byte) byte.MaxValue, (byte) 0, (byte) 173, (byte) 239));
    /// <summary>
    /// Reference visual for all bounding rectangle math in ArrangeOverride. It is set only when
    /// Loaded fires, so it has to be set before the line, thumb or selections are arranged.
    /// </summary>
    private PlatformVisual _elementForSelectedTransform;
    private readonly PanelLayoutToolViewModel _tool;
    /// <summary>
    /// Parallel to the selection rectangles in _visualCollection: SelectItem and DeselectItem
    /// always change both together, so each entry here has its rectangle in the visual tree.
    /// </summary>
    private readonly List<PanelLayoutSelectionInfo> _selectedElements;
    private readonly VisualCollection _visualCollection;
    /// <summary>Creates an instance of the PanelLayoutAdorner.</summary>
    /// <param name="tool">The panel layout tool the adorner will be placed on.</param>
    public PanelLayoutAdorner(PanelLayoutToolViewModel tool)
      : base((UIElement) tool.PanelLayoutTool)
    {
      // The collection parents its visuals to this adorner; the thumb and line are added first, so
      // selection rectangles always follow them by index.
      this._visualCollection = new VisualCollection((Visual) this);
      this._selectedElements = new List<PanelLayoutSelectionInfo>();
      this.ResizeThumb = new PanelLayoutContainerResizeThumb(this)
      {
        Visibility = Visibility.Collapsed,
        Width = 5.0
      };
      // The thumb stays collapsed until something outside this class makes it visible;
      // ArrangeOverride lays it out only while it is visible.
      this._visualCollection.Add((Visual) this.ResizeThumb);
      Line line = new Line();
      line.Stroke = (Brush) PanelLayoutAdorner._insertionLineBrush;
      line.StrokeThickness = 5.0;
      line.Visibility = Visibility.Collapsed;
      this._containerGenerationLine = line;
      this._visualCollection.Add((Visual) this._containerGenerationLine);
      this.IsHitTestVisible = true;
      this._tool = tool;
      this.Loaded += new RoutedEventHandler(this.OnLoaded);
    }
    /// <summary>
    /// A resize thumb for changing the width of the panel layout container currently being dragged atop.
    /// </summary>
    public PanelLayoutContainerResizeThumb ResizeThumb { get; }
    protected override int VisualChildrenCount
    {
      get
      {
        // Counts the thumb, the insertion line and one rectangle per selected element, in the
        // order they were added.
        return this._visualCollection.Count;
      }
    }
    protected override Visual GetVisualChild(int index)
    {
      return this._visualCollection[index];
    }
    /// <summary>
    /// Draw an insertion line where a proposed container should be added.
    /// </summary>
    /// <param name="startPoint">The starting point of the insertion visual.</param>
    /// <param name="endPoint">The ending point of the insertion visual.</param>
    public void DrawInsertionLine(Point startPoint, Point endPoint)
    {
      // The endpoints are in the line's own coordinate space; ArrangeOverride gives the line a box
      // the size of the decorator so these points map directly onto it.
      this._containerGenerationLine.X1 = startPoint.X;
      this._containerGenerationLine.Y1 = startPoint.Y;
      this._containerGenerationLine.X2 = endPoint.X;
      this._containerGenerationLine.Y2 = endPoint.Y;
      this._containerGenerationLine.Visibility = Visibility.Visible;
      this.InvalidateArrange();
    }
    /// <summary>
    /// Adds the given elements to the set of selected visuals.
    /// </summary>
    /// <param name="selectionInfos">The selection information of the elements to select.</param>
    public void AddElementsToSelection(
      IEnumerable<PanelLayoutSelectionInfo> selectionInfos)
    {
      foreach (PanelLayoutSelectionInfo selectionInfo in selectionInfos)
      {
        // True for a hard selection; only a hard selection may replace an existing entry for the
        // same view model.
        bool flag = !selectionInfo.IsSoftSelected;
        // FirstOrDefault on a struct list returns a default instance with a null ViewModel when
        // nothing matches, which the next test uses as "not yet selected".
        PanelLayoutSelectionInfo selectedVisualInfo = this._selectedElements.FirstOrDefault<PanelLayoutSelectionInfo>((Func<PanelLayoutSelectionInfo, bool>) (x => x.ViewModel == selectionInfo.ViewModel));
        if (selectedVisualInfo.ViewModel == null)
          this.SelectItem(selectionInfo);
        else if (selectedVisualInfo.IsSoftSelected != selectionInfo.IsSoftSelected && flag)
        {
          this.DeselectItem(selectedVisualInfo);
          this.SelectItem(selectionInfo);
        }
      }
      this.InvalidateArrange();
    }
    /// <summary>
    /// Clears a selected container in the panel layout tool.
    /// </summary>
    /// <param name="selectedViewModel">The panelLayoutContainer to clear.</param>
    public void ClearSelectedElement(PanelLayoutSelectionInfo selectedViewModel)
    {
      // IndexOf uses PanelLayoutSelectionInfo equality, so it matches only an entry with the same
      // view model, the same rectangle instance and the same soft flag; any other value does
      // nothing.
      int num = this._selectedElements.IndexOf(selectedViewModel);
      if (num == -1)
        return;
      this.DeselectItem(this._selectedElements[num]);
    }
    public void ClearInsertionLine()
    {
      this._containerGenerationLine.Visibility = Visibility.Collapsed;
      this.InvalidateArrange();
    }
    /// <inheritdoc />
    protected override System.Windows.Size ArrangeOverride(System.Windows.Size finalSize)
    {
      System.Windows.Size size = base.ArrangeOverride(finalSize);
      double controlZoomValue = this._tool.Designer.EditControl.ControlZoomValue;
      if (this._containerGenerationLine.Visibility == Visibility.Visible)
      {
        // The decorator size is divided by the zoom so the line's box stays the same size as the
        // decorator once the zoom is applied.
        double width = this._elementForSelectedTransform.AsFrameworkElement.ActualWidth / controlZoomValue;
        double height = this._elementForSelectedTransform.AsFrameworkElement.ActualHeight / controlZoomValue;
        this._containerGenerationLine.Arrange(new Rect(0.0, 0.0, width, height));
      }
      foreach (PanelLayoutSelectionInfo selectedElement in this._selectedElements)
        this.ArrangeChildCore(selectedElement.ViewModel.View.AsFrameworkElement, selectedElement.SelectionRect, controlZoomValue);
      if (this.ResizeThumb.Visibility == Visibility.Visible)
      {
        Rect boundingRect = UIHelpers.GetVisualBoundingRect((PlatformVisual) this.ResizeThumb, this._elementForSelectedTransform);
        // x holds the Canvas top and y holds the Canvas left, so the Rect below places the thumb
        // at left y and top x, both divided by the zoom.
        double x = Canvas.GetTop((UIElement) this.ResizeThumb) / controlZoomValue;
        double y = Canvas.GetLeft((UIElement) this.ResizeThumb) / controlZoomValue;
        boundingRect.Width /= controlZoomValue;
        boundingRect.Height /= controlZoomValue;
        this.ResizeThumb.Arrange(new Rect(y, x, boundingRect.Width, boundingRect.Height));
      }
      return size;
    }
    private void ArrangeChildCore(
      FrameworkElement containerView,
      FrameworkElement selectedVisual,
      double zoomValue)
    {
      // Bounds come in decorator coordinates and are padded by 4 on every side, then scaled down
      // by the zoom. Example: a view at (10,20) sized 100x50 becomes (6,16) sized 108x58, which at
      // zoom 2 becomes (3,8) sized 54x29.
      Rect boundingRect = UIHelpers.GetVisualBoundingRect((PlatformVisual) containerView, this._elementForSelectedTransform);
      boundingRect.Inflate(4.0, 4.0);
      boundingRect.X /= zoomValue;
      boundingRect.Y /= zoomValue;
      boundingRect.Width /= zoomValue;
      boundingRect.Height /= zoomValue;
      selectedVisual.Arrange(boundingRect);
    }
    private void SelectItem(PanelLayoutSelectionInfo itemToSelect)
    {
      this._visualCollection.Add((Visual) itemToSelect.SelectionRect);
      this._selectedElements.Add(itemToSelect);
      // Subscribing to SizeChanged makes the selection rectangle follow the element when its size
      // changes; DeselectItem removes the same handler.
      itemToSelect.ViewModel.View.AsFrameworkElement.SizeChanged += new SizeChangedEventHandler(this.OnSelectedViewSizeChanged);
    }
    private void DeselectItem(PanelLayoutSelectionInfo itemToDeselect)
    {
      // Both removals rely on struct equality, so the argument must match the stored entry in all
      // fields.
      this._visualCollection.Remove((Visual) itemToDeselect.SelectionRect);
      this._selectedElements.Remove(itemToDeselect);
      itemToDeselect.ViewModel.View.AsFrameworkElement.SizeChanged -= new SizeChangedEventHandler(this.OnSelectedViewSizeChanged);
    }
    private void OnSelectedViewSizeChanged(object sender, SizeChangedEventArgs e)
    {
      this.InvalidateArrange();
    }
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // The decorator is the reference visual for all bounds math in ArrangeOverride.
      this._elementForSelectedTransform = (PlatformVisual) AdornerHelper.GetDecorator((Adorner) this);
    }
  }
}
