using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
  /// <summary>
  /// PolyBezierAdorner .
  /// </summary>
  public class PolyBezierAdorner : Adorner, IDesignerToolAdorner, IWeakEventListener
  {
    private IActiveTransaction ActiveTransaction { get; set; }

    internal VisualCollection Thumbs { get; set; }

    /// <summary> The model element for the adorned element. </summary>
    private XamlElement _modelElement;

    private PathGeometry _cachedGeometry;
    private Point _thumbOffset = new Point();

    private AdornerManager _adornerManager;

    internal List<BezierControlGroup> BezierControls { get; set; }

    private PathPointAdder _pathPointAdder;
    private PathPointDeleter _pathPointDeleter;

    private static Color _controlThumbFillColor = Color.FromArgb(255, 171, 171, 0);
    private static Color _controlThumbStrokeColor = Color.FromArgb(255, 124, 124, 124);
    private static double _thumbWidth = 10;
    private static double _thumbOpacity = .6;

    private SelectionTool _selectionTool;

    private Path _adornedPath;

    /// <summary>
    /// Initializes a new instance of the <see cref="PolyBezierAdorner" /> class.
    /// </summary>
    /// <param name="adornedElement">The element to be adorned.</param>
    /// <exception cref="System.ArgumentException">Unknown segment type</exception>
    public PolyBezierAdorner(Path adornedElement)
      : base(adornedElement)
    {
      // Thumbs is created before the argument check because the visual collection is owned by this
      // adorner and the control groups and the point deleter add to it.
      Thumbs = new VisualCollection(this);

      Verifier.VerifyArgumentIsNotNull(adornedElement, "adornedElement");
      _adornedPath = adornedElement;

      _modelElement = (XamlElement)adornedElement.GetModelForVisual();
      PropertyChangedEventManager.AddListener(_modelElement, this, "Data");
      _selectionTool = SelectionTool.GetSelectionTool(AdornedElement as FrameworkElement);

      if (!PolyBezierAdornerFactory.IsPathPolyBezier(((Path)AdornedElement).Data as PathGeometry))
      {
        throw new ArgumentException("Unknown segment type");
      }

      BezierControls = new List<BezierControlGroup>();

      bool showThumbs = ((bool)adornedElement.GetValue(DesignerNodeProperties.UseAdornerThumbsProperty));
      if (showThumbs)
      {
        Rect element = ((FrameworkElement)AdornedElement).GetElementRect();
        PathGeometry pg = GetPathGeometry();

        PathFigureCollection pfc = pg.Figures;
        if (pg.Figures.Count == 0)
        {
          throw new ArgumentException("Empty polybezier cannot be adorned");
        }

        for (int i = 0; i < pg.Figures.Count; ++i)
        {
          PathFigure pf = pfc[i];

          if (pf.Segments.Count > 0)
          {
            // The first group has no incoming segment; its pivot is the figure's start point and
            // it has only an outgoing control thumb.
            BezierControls.Add(new BezierControlGroup(null, 0, this, i));
          }
          for (int j = 0; j < pf.Segments.Count; j++)
          {
            // Each inner group sits at the end of segment j and owns the second control of j and
            // the first control of j+1; the last group has no outgoing segment, so it has no
            // second control thumb.
            if (j < pf.Segments.Count - 1)
            {
              BezierControls.Add(new BezierControlGroup(j, j + 1, this, i));
            }
            else
            {
              BezierControls.Add(new BezierControlGroup(j, null, this, i));
            }

          }
        }

        _pathPointAdder = new PathPointAdder(AdornedElement as Path, this);
        _pathPointAdder.PointAdded += PointAdded;
        // The adder is held in a separate collection here, and GetVisualChild serves it as child
        // 0.
        VisualCollection vh = new VisualCollection(this) { _pathPointAdder };
        _pathPointDeleter = new PathPointDeleter(adornedElement, this, Thumbs);
      }

    }

    private void RefreshPoints(PathGeometry pg)
    {
      // Both lists are cleared together because every group adds its thumbs and connector canvases
      // to Thumbs; clearing only one would leave stale handles.
      BezierControls.Clear();
      Thumbs.Clear();

      PathFigureCollection pfc = pg.Figures;
      if (pg.Figures.Count == 0)
      {
        throw new ArgumentException("Empty polybezier cannot be adorned");
      }

      for (int i = 0; i < pg.Figures.Count; ++i)
      {
        PathFigure pf = pfc[i];

        if (pf.Segments.Count > 0)
        {
          BezierControls.Add(new BezierControlGroup(null, 0, this, i));
        }
        for (int j = 0; j < pf.Segments.Count; j++)
        {
          if (j < pf.Segments.Count - 1)
          {
            BezierControls.Add(new BezierControlGroup(j, j + 1, this, i));
          }
          else
          {
            BezierControls.Add(new BezierControlGroup(j, null, this, i));
          }

        }
      }

      InvalidateArrange();
    }

    /// <summary>
    /// A model element property changed.
    /// </summary>
    /// <param name="sender">The model element.</param>
    /// <param name="e">The property changed event arguments.</param>
    private void ModelElementPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Data")
      {
        PathGeometry pg = (PathGeometry)((sender as XamlElement).GetValueProperty(new PropertyIdentifier("Data")));
        int bezierCount = 0;

        bool doRefresh = pg != null
          && pg.Figures != null
          && pg.Figures.Count > 0
        ;

        // Update the view if the geometry changes between an editable
        // and a non-editable state (i.e. a segment is added/removed)
        if (pg != null)
        {
          for (int i = 0; i < pg.Figures.Count; ++i)
          {
            bezierCount += pg.Figures[i].Segments.Count;
          }
        }

        // Each figure with segments gets one extra group for its start point, so groups minus
        // figures equals the segment count while every figure has segments. Example: two figures
        // with 3 and 2 segments give 7 groups, 7 - 2 = 5 = 3 + 2, so no rebuild. A mismatch means
        // a segment was added or removed and the thumbs must be rebuilt.
        if (doRefresh && bezierCount != BezierControls.Count - pg.Figures.Count)
        {
          RefreshPoints(pg);

          // After the rebuild this adorner stops listening, and the selection is reset on the next
          // dispatcher turn so that a new adorner is built for the changed shape.
          PropertyChangedEventManager.RemoveListener(_modelElement, this, "Data");
          Dispatcher.BeginInvoke(new Action(() =>
          {
            RefreshAdorner();
          }));
        }
        else if (pg != null)
        {
          // Point moves keep the same number of groups, so only a re-layout of the existing thumbs
          // is queued.
          Dispatcher.BeginInvoke(new Action(() => { InvalidateArrange(); }));
        }
      }
    }
    /// <summary>
    /// Executed when a thumb drag operation is initiated
    /// </summary>
    private void StartModifyPathGeometry()
    {
      // This transaction stays open until FinishModifyPathGeometry commits it, so all edits of one
      // gesture form one undo step.
      ActiveTransaction = ((Element)_modelElement).TransactionManager.BeginTransaction("Polybezier move point", TransactionPurpose.User);

    }

    /// <summary>
    /// Updates the path geometry
    /// </summary>
    private void FinishModifyPathGeometry(PathGeometry pg)
    {
      // The geometry is written in its own inner transaction before the outer one is committed.
      using (IActiveTransaction t = ((Element)_modelElement).TransactionManager.BeginTransaction("update path", TransactionPurpose.User))
      {
        _modelElement.SetValueProperty(new PropertyIdentifier("Data"), pg);
        t.Commit();
      }
      if (ActiveTransaction != null)
      {
        ActiveTransaction.Commit();
        ActiveTransaction = null;
      }
    }

    /// <summary>
    /// Returns a copy of the model element's PathGeometry, read anew on every call.
    /// </summary>
    /// <returns> a new PathGeometry if any.</returns>
    private PathGeometry GetPathGeometry()
    {
      // The geometry is read from the model on every call, so later edits to the model Data are
      // seen here through this method.
      _cachedGeometry = null;
      if (_cachedGeometry == null)
      {
        PathGeometry pathGeometry = null;

        Geometry geom = (Geometry)_modelElement.GetValueProperty(new PropertyIdentifier("Data"));
        if (geom is PathGeometry)
        {
          pathGeometry = (PathGeometry)geom;
        }
        else if (geom is GeometryGroup)
        {
          GeometryGroup group = (GeometryGroup)geom;
          //Pick the first path geometry, assume that no other kind of geometry is in the group
          return (PathGeometry)group.Children.FirstOrDefault(o => o is PathGeometry);
        }
        _cachedGeometry = ShapeBuilderBase.CopyPathGeometry(pathGeometry);
      }
      return _cachedGeometry;
    }

    /// <summary>
    /// Get position where the mouse is.
    /// </summary>
    /// <returns>@Point, current position of the pivot</returns>
    public Point GetCurrentPosition()
    {
      Panel panel = AdornedElement.GetParentPanel();
      UIPosition position = new UIPosition(panel);
      Point p = DesignerSurfaceProperties.GetAsModelPosition(position, this);
      // The result is shifted so the thumb keeps the offset at which it was grabbed; the 5 is half
      // the 10-unit thumb width.
      p.X += 5 - _thumbOffset.X;
      p.Y += 5 - _thumbOffset.Y;
      GeneralTransform transform = this.GetAdornerTransform(AdornedElement);

      // The adorner transform maps path space to adorner space, so its inverse maps the mouse
      // point back into the path's own coordinates.
      Point mappedPoint = transform.Inverse.Transform(p);

      return mappedPoint;
    }

    /// <summary>
    /// Set the thumb's offset
    /// </summary>
    /// <param name="thumb">The offset thumb</param>
    /// <param name="thumbPos">The position of the thumb</param>
    public void SetThumbOffset(FrameworkElement thumb, Point thumbPos)
    {
      Panel panel = AdornedElement.GetParentPanel();
      UIPosition position = new UIPosition(panel);
      // Records where inside the thumb the press happened; thumbPos is not used.
      _thumbOffset = DesignerSurfaceProperties.GetAsModelPosition(position, thumb);
    }

    public void DeletePoint(MoveThumb thumb)
    {
      PathGeometry pg = GetPathGeometry();
      // If the thumb matches no group the point is (double.MaxValue, double.MinValue), which
      // matches no vertex, so nothing is deleted.
      Point p = ConvertThumbToPoint(thumb, pg);

      PathFigureCollection pfc = pg.Figures;
      if (pg.Figures.Count == 0)
      {
        throw new ArgumentException("Empty polyline cannot be adorned");
      }

      for (int i = 0; i < pg.Figures.Count; ++i)
      {
        PathFigure pf = pfc[i];
        //no sense deleting points if the figure is nothing but a start point. Also, a figure of one segment must remain.
        if (pf.Segments.Count > 1)
        {
          PathSegment pfToDelete = null;
          // Deleting the start point makes the end of the first segment the new start and removes
          // that segment.
          if (p.Equals(pf.StartPoint))
          {
            pf.StartPoint = pf.Segments[0].GetEndOfSegment();
            pfToDelete = pf.Segments[0];
          }
          else
          {
            foreach (PathSegment pfs in pf.Segments)
            {
              if (p.Equals(pfs.GetEndOfSegment()))
              {
                pfToDelete = pfs;
                break;
              }
            }
          }

          if (pfToDelete != null)
          {
            this.StartModifyPathGeometry();

            pf.Segments.Remove(pfToDelete);

            // Shifting the start point by +1 and back by -1 leaves the value unchanged but sets
            // the property twice.
            pf.StartPoint = new Point(pf.StartPoint.X + 1, pf.StartPoint.Y);
            pf.StartPoint = new Point(pf.StartPoint.X - 1, pf.StartPoint.Y);

            Panel parentPanel = AdornedElement.GetParentPanel();
            // The bounds are computed from the edited geometry and written before the Data itself,
            // each in its own transaction.
            Rect newRect = PathEditingUtilities.ComputePathBoundingBox(this._adornedPath, pg, parentPanel);

            using (IActiveTransaction t = ((Element)_modelElement).TransactionManager.BeginTransaction("update path", TransactionPurpose.User))
            {
              PathEditingUtilities.UpdatePathBounds((PathModelElement)_modelElement, newRect);
              t.Commit();
            }

            this.FinishModifyPathGeometry(pg);
          }
        }
      }
    }

    /// <summary>
    /// Convert the given thumb to its corresponding point
    /// </summary>
    /// <param name="thumb">The thumb</param>
    /// <param name="geometry">The geometry</param>
    /// <returns>The point</returns>
    private Point ConvertThumbToPoint(MoveThumb thumb, PathGeometry geometry)
    {
      Point p;

      // The search stops at the first group that owns the thumb; control thumbs map to the control
      // point and pivots to the anchor.
      foreach (BezierControlGroup bez in BezierControls)
      {
        if (thumb.Equals(bez.GetControl1Thumb()))
        {
          p = (bez.GetBezier1(geometry)).Point2;
          return p;
        }
        else if (thumb.Equals(bez.GetControl2Thumb()))
        {
          p = (bez.GetBezier2(geometry)).Point1;
          return p;
        }
        else if (thumb.Equals(bez.GetPivotThumb()))
        {
          p = bez.GetPivot(geometry);
          return p;
        }
      }

      //This will only be reached if the thumb didn't match any other thumbs.
      //It's an unlikely but legal output, just in case.
      return new Point(double.MaxValue, double.MinValue);
    }

    #region Overridden Methods

    /// <summary>
    /// Gets the number of visual child elements within this element.
    /// </summary>
    protected override int VisualChildrenCount => Thumbs.Count + 1;

    protected override Visual GetVisualChild(int index)
    {
      if (index >= 1 && index < VisualChildrenCount)
      {
        return Thumbs[index - 1];
      }
      else if (index == 0)
      {
        return _pathPointAdder;
      }
      return null;
    }

    /// <summary> Initialize the designer tool adorner.</summary>
    /// <param name="tool">The designer tool.</param>
    public void Initialize(IDesignerTool tool)
    {
      Verifier.VerifyArgumentIsNotNull(tool, "tool");

      _adornerManager = (DesignerEditControl.GetDesigner((DependencyObject)tool)).AdornerManager;
    }

    #region Overridden Methods

    /// <summary>
    /// When overridden in a derived class, positions child elements and determines a size for a
    /// <see cref="T:System.Windows.FrameworkElement"/> derived class.
    /// </summary>
    /// <param name="finalSize">The final area within the parent that this object should use to
    /// arrange itself and its children.</param>
    /// <returns>The actual size that is used after the element is arranged in layout.</returns>
    protected override Size ArrangeOverride(Size finalSize)
    {
      if (AdornedElement.GetDesigner() == null)
        return finalSize;

      // The returned rectangle is not used.
      AdornedElement.GetVisualRect(this);

      GeneralTransform adornerTransform = this.GetAdornerTransform(AdornedElement);

      foreach (var cg in BezierControls)
      {
        cg.Arrange(adornerTransform);
      }
      // The point adder exists only when UseAdornerThumbs is set.
      _pathPointAdder?.UpdatePaths();
      return finalSize;
    }

    /// <summary>
    /// Returns a transform that can be used to transform the adorner from adorned element space
    /// into the space of the adorner's parent.
    /// </summary>
    /// <param name="transform">The current transform to use.</param>
    /// <returns>A transform that can be used to transform the adorner relative to its parent.</returns>
    public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
    {
      // Return an identity transform because we are providing our own arrange that handles
      // scaling and skewing
      return new TranslateTransform();
    }

    #endregion

    #endregion
    /// <summary>Callback for when the pointadder is clicked.</summary>
    private void PointAdded(object adder, PointAddedEventArgs args)
    {
      Path p = AdornedElement as Path;
      // The adorned view is put back to the old geometry so that the new one enters only through
      // the model inside the undoable transaction.
      p.Data = (Geometry)args.OldPathGeometry;
      using (IActiveTransaction t = ((Element)_modelElement).TransactionManager.BeginTransaction("Add polyline vertex", TransactionPurpose.User))
      {
        Panel parentPanel = AdornedElement.GetParentPanel();
        Rect newRect = PathEditingUtilities.ComputePathBoundingBox(_adornedPath, args.NewPathGeometry, parentPanel);

        // Bounds are updated before Data in the same transaction, so one undo restores both.
        PathEditingUtilities.UpdatePathBounds((PathModelElement)_modelElement, newRect);

        _modelElement.SetValueProperty(new PropertyIdentifier("Data"), args.NewPathGeometry);
        t.Commit();
      }
    }
    /// <summary>
    /// Deselecting and reselecting the element makes the designer build a fresh adorner that
    /// matches the current geometry.
    /// </summary>
    void RefreshAdorner()
    {
      // refresh the adorner
      _selectionTool.DeselectAll();
      _selectionTool.SelectItem(AdornedElement as FrameworkElement, false);
    }

    /// <summary>
    /// Receives events from the centralized event manager.
    /// </summary>
    /// <param name="managerType">The type of
    /// the <see cref="T:System.Windows.WeakEventManager"/>
    /// calling this method.</param>
    /// <param name="sender">Object that originated the event.</param>
    /// <param name="e">Event data.</param>
    /// <returns>
    /// true if the listener handled the event. It is considered an error by the
    /// <see cref="T:System.Windows.WeakEventManager"/> handling in WPF to register a listener for
    /// an event that the listener does not handle. Regardless, the method should return
    /// false if it receives an event that it does not recognize or handle.
    /// </returns>
    public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
    {
      // Only PropertyChangedEventManager is handled; returning false for others follows the
      // weak-event contract.
      if (managerType == typeof(PropertyChangedEventManager))
      {
        ModelElementPropertyChanged(sender, (PropertyChangedEventArgs)e);
        return true;
      }

      return false;
    }

    #region BezierControlGroup class

    /// <summary>
    /// One group stands for one anchor of a figure: the pivot thumb, and control thumbs for the
    /// segments before (index 1) and after (index 2) it. A null index means there is no segment on
    /// that side.
    /// </summary>
    internal class BezierControlGroup
    {
      /* Represents the different Thumbs in the adorner.
* Bezier1 is the segment formed by the (startpoint, control1, control2) points
* Bezier2 is the segment formed by (control2, control3, endpoint) points
* Control1,2 - The control points associated with the respective segments
* pivotThumb - the middle point between the two beziers.
*/

      #region Properties
      private int? _bezier1Index { get; set; }

      private int? _bezier2Index { get; set; }

      private int _figureIndex { get; set; }
      #endregion

      private MoveThumb _control1Thumb;
      private MoveThumb _pivotThumb;
      private MoveThumb _control2Thumb; // This thumb is not always needed, as subshapes may not have two thumbs
      private PolyBezierAdorner _fromAdorner;

      private Canvas _connecterCanvas1;
      private Line _controlConnecterLine1;

      private Canvas _connecterCanvas2;
      private Line _controlConnecterLine2;

      private Point _initPoint;

      #region Constructors
      public BezierControlGroup(int? b1, int? b2, PolyBezierAdorner adorner, int figureIndex)
      {
        _bezier1Index = b1;
        _bezier2Index = b2;
        _figureIndex = figureIndex;
        _fromAdorner = adorner;
        InitPivot();
        if (b1 != null)
        {
          InitControl1();
        }
        if (b2 != null)
        {
          InitControl2();
        }
      }

      private void InitControl1()
      {

        _control1Thumb = BuildControlAdorner();

        _fromAdorner.Thumbs.Add(_control1Thumb);
        _control1Thumb.DragDelta += Control1DragDelta;
        _control1Thumb.DragStarted += DragStarted;
        _control1Thumb.DragCompleted += DragCompleted;

        _connecterCanvas1 = new Canvas();
        _connecterCanvas1.IsHitTestVisible = false;
        _controlConnecterLine1 = new Line();
        _controlConnecterLine1.Stroke = new SolidColorBrush(Colors.Black);
        _controlConnecterLine1.StrokeThickness = .5;
        _connecterCanvas1.Children.Add(_controlConnecterLine1);
        // Connector canvases are put at the front of Thumbs so they are drawn under the thumbs.
        _fromAdorner.Thumbs.Insert(0, _connecterCanvas1);
      }

      private void InitControl2()
      {
        _control2Thumb = BuildControlAdorner();
        _fromAdorner.Thumbs.Add(_control2Thumb);
        _control2Thumb.DragDelta += Control2DragDelta;
        _control2Thumb.DragStarted += DragStarted;
        _control2Thumb.DragCompleted += DragCompleted;

        _connecterCanvas2 = new Canvas();
        _connecterCanvas2.IsHitTestVisible = false;
        _controlConnecterLine2 = new Line();
        _controlConnecterLine2.Stroke = new SolidColorBrush(Colors.Black);
        _controlConnecterLine2.StrokeThickness = .5;
        _connecterCanvas2.Children.Add(_controlConnecterLine2);
        _fromAdorner.Thumbs.Insert(0, _connecterCanvas2);
      }

      private void InitPivot()
      {
        _pivotThumb = BuildPivotAdorner();
        _fromAdorner.Thumbs.Add(_pivotThumb);
        _pivotThumb.DragDelta += PivotDragDelta;
        _pivotThumb.DragStarted += DragStarted;
        _pivotThumb.DragCompleted += DragCompleted;
      }
      #endregion


      #region Getters
      public BezierSegment GetBezier1(PathGeometry geometry)
      {
        if (_bezier1Index != null)
          return geometry.Figures[_figureIndex].Segments[(int)_bezier1Index] as BezierSegment;
        return null;
      }

      public BezierSegment GetBezier2(PathGeometry geometry)
      {
        if (_bezier2Index != null)
          return geometry.Figures[_figureIndex].Segments[(int)_bezier2Index] as BezierSegment;
        return null;
      }

      public MoveThumb GetControl1Thumb()
      {
        return _control1Thumb;
      }

      public MoveThumb GetControl2Thumb()
      {
        return _control2Thumb;
      }

      public MoveThumb GetPivotThumb()
      {
        return _pivotThumb;
      }
      #endregion

      /// <summary>
      /// Build a thumb for the control of Bezier.
      /// </summary>
      private static MoveThumb BuildControlAdorner()
      {
        Cursor customizedCursor = Cursors.Hand;
        Verifier.VerifyArgumentIsNotNull(customizedCursor, "customizedCursor");
        MoveThumb adorner = new MoveThumb(_controlThumbFillColor, _controlThumbStrokeColor);
        adorner.HardSelected = true;
        adorner.Cursor = customizedCursor;
        adorner.Height = adorner.Width = _thumbWidth;
        adorner.Opacity = _thumbOpacity;

        return adorner;
      }

      /// <summary>
      /// Build a thumb for the pivot of Bezier.
      /// </summary>
      private static MoveThumb BuildPivotAdorner()
      {
        Cursor customizedCursor = Cursors.Hand;
        Verifier.VerifyArgumentIsNotNull(customizedCursor, "customizedCursor");
        MoveThumb adorner = new MoveThumb(_controlThumbFillColor, _controlThumbStrokeColor);
        adorner.HardSelected = true;
        adorner.Cursor = customizedCursor;
        // Pivot thumbs keep full opacity, unlike control thumbs, to tell them apart.
        adorner.Height = adorner.Width = 10;

        return adorner;
      }

      #region Drag operations
      private void DragStarted(object sender, DragStartedEventArgs e) { HandleDragStarted(sender as MoveThumb); }

      internal void HandleDragStarted(MoveThumb thumb)
      {
        // This begins the transaction for the whole drag; each delta then commits nested "update
        // data" steps, and DragCompleted commits this one.
        _fromAdorner.ActiveTransaction = ((Element)(_fromAdorner._modelElement)).TransactionManager.BeginTransaction("Polybezier move point", TransactionPurpose.User);
        _fromAdorner._adornerManager.HideAllAdorners(_fromAdorner, _fromAdorner);
        _fromAdorner.InvalidateVisual();

        // Capturing the mouse keeps drag events on this thumb while the pointer leaves it.
        thumb.CaptureMouse();

        Point thumbPos;
        if (thumb == _control1Thumb)
        {
          thumbPos = GetBezier1((PathGeometry)_fromAdorner._adornedPath.Data).Point2;
        }
        else if (thumb == _control2Thumb)
        {
          thumbPos = GetBezier2((PathGeometry)_fromAdorner._adornedPath.Data).Point1;
        }
        else
        {
          thumbPos = GetPivot((PathGeometry)_fromAdorner._adornedPath.Data);
        }
        _fromAdorner.SetThumbOffset(thumb, thumbPos);
        // The path is switched to no-stretch for the drag so that geometry coordinates map
        // directly to the panel; DragCompleted switches it back to Fill.
        PathEditingUtilities.ConvertPathToNoStretch(_fromAdorner._adornedPath);
        Rect r = (_fromAdorner.GetPathGeometry()).Bounds;
        r = _fromAdorner._adornedPath.GeometryTransform.TransformBounds(r);
        r = _fromAdorner._adornedPath.TransformToVisual((Panel)_fromAdorner._adornedPath.Parent).TransformBounds(r);
        // The starting top-left of the path's bounds in panel space; each delta passes it to the
        // bounds update and keeps the returned value.
        _initPoint = MathUtilities.TopLeft(r);
      }

      private void DragCompleted(object sender, DragCompletedEventArgs e) { HandleDragCompleted(sender as MoveThumb); }
      internal void HandleDragCompleted(MoveThumb thumb)
      {
        _fromAdorner._adornerManager.RestoreHiddenAdorners(_fromAdorner);
        _fromAdorner.InvalidateVisual();

        thumb.ReleaseMouseCapture();

        // The stretch is restored before the drag transaction is committed, so the change is part
        // of the same undo step.
        PathEditingUtilities.ConvertPathToStretch(_fromAdorner._adornedPath, Stretch.Fill);

        if (_fromAdorner.ActiveTransaction != null)
        {
          _fromAdorner.ActiveTransaction.Commit();
          _fromAdorner.ActiveTransaction = null;
        }

        // Joining runs after the drag commit, so a join or close is its own undo step.
        PossiblyJoinShapes();
      }
      private void PossiblyJoinShapes()
      {
        var al = AdornerLayer.GetAdornerLayer(_fromAdorner.AdornedElement);

        Point p1;
        Point p2 = new Point(0, 0);
        PathGeometry pg = _fromAdorner.GetPathGeometry();
        PathFigureCollection pfc = pg.Figures;

        // Index 0 is read before the empty check below, so an empty figure collection throws here.
        PathFigure pf = pfc[0];
        p1 = pf.StartPoint;

        if (pfc.Count == 0)
          return;

        PathFigure pfLast = pfc[pfc.Count - 1];

        if (pfLast.Segments.Count == 0 || pfLast.IsClosed)
          return; // doesn't work on closed figures or empty figures.

        PathSegment psLast = pfLast.Segments[pfLast.Segments.Count - 1];

        // p2 is the end point of the last segment, and stays (0,0) if that segment is not a Bezier.
        BezierSegment p = psLast as BezierSegment;
        if (p != null)
        {
          p2 = p.Point3;
        }

        UIElementModel modelElem = (UIElementModel)_fromAdorner.AdornedElement.GetModelForVisual();
        Element parentElement = modelElem.Parent;
        Panel parent = (Panel)DesignerEditControl.GetDesigner(_fromAdorner.AdornedElement).TryGetVisualForModel(parentElement);
        SelectionTool st = SelectionTool.GetSelectionTool(_fromAdorner.AdornedElement);

        // convert the points respectively r.e. to the offset as borders are used heavily.
        p1 = _fromAdorner._adornedPath.GeometryTransform.Transform(p1);
        p1 = _fromAdorner._adornedPath.TransformToAncestor(parent).Transform(p1);

        p2 = _fromAdorner._adornedPath.GeometryTransform.Transform(p2);
        p2 = _fromAdorner._adornedPath.TransformToAncestor(parent).Transform(p2);

        XamlElement closer = ShapeJoinerHelper.PossiblyJoinShapes(modelElem, parent, p1, p2);
        // If the joiner returned this same shape, it is closed and reselected and this adorner is
        // removed from its layer.
        if (ShapeJoinerHelper.CompareShapes(modelElem, closer))
        {
          using (IActiveTransaction t = _fromAdorner._modelElement.TransactionManager.BeginTransaction("closing shape", TransactionPurpose.User))
          {
            ShapeJoinerHelper.PossiblyCloseShape(parent, closer);
            t.Commit();
          }
          al.Remove(_fromAdorner);
          st.DeselectAll();
          st.SelectItem((FrameworkElement)closer.ProxiedObject, true);

          return;
        }
        //One or more shapes were not selected to be joined. Make sure that this shape is closed if applicable.
        PolyCurveShapeBuilder.PossiblyCloseShape(parent, _fromAdorner.GetPathGeometry(), false);
      }

      private void Control1DragDelta(object sender, DragDeltaEventArgs args) { HandleControl1DragDelta(); }

      internal void HandleControl1DragDelta()
      {
        PathGeometry pg = _fromAdorner._adornedPath.Data as PathGeometry;
        // Each delta works on a copy so the model receives a new geometry value and the change
        // notification fires.
        pg = PathEditingUtilities.CopyPathGeometry(pg);
        BezierSegment b = GetBezier1(pg);
        BezierSegment b2 = GetBezier2(pg);
        var todrag = GetPivot(pg);

        var oldpos = b.Point2;

        // GetBezier1 is not null here, since a control-1 thumb exists only when the group has an
        // incoming segment.
        b.Point2 = _fromAdorner.GetCurrentPosition();

        //Move the other control by the expected offset if option is pressed
        if (KeyboardHelpers.IsOptionKeyDown() && GetBezier2(pg) != null)
        {
          var newPolarVector = PathHelpers.CartesianToPolar(b.Point2, todrag);
          var checkPoint = PathHelpers.CartesianToPolar(oldpos, todrag);
          var otherPoint = PathHelpers.CartesianToPolar(b2.Point1, todrag);
          //Ensure that the control points are at the same angle for correct smooth continuation
          var adjustedOtherPointY = otherPoint.Y + (newPolarVector.Y - checkPoint.Y);
          var adjustedOtherPointX = otherPoint.X + (newPolarVector.X - checkPoint.X);
          b2.Point1 = PathHelpers.PolarToCartesian(adjustedOtherPointX, adjustedOtherPointY, todrag);
        }

        // Bounds are updated from the edited copy before the Data is written, and the returned
        // top-left is carried to the next delta.
        _initPoint = PathEditingUtilities.CommonPathDragBoundsUpdate((PathModelElement)_fromAdorner._modelElement, pg, (Panel)_fromAdorner._adornedPath.Parent, _initPoint);

        using (IActiveTransaction atrans = _fromAdorner._modelElement.TransactionManager.BeginTransaction("update data", TransactionPurpose.User))
        {
          _fromAdorner._modelElement.SetValueProperty(new PropertyIdentifier("Data"), pg);
          atrans.Commit();
        }

        // The thumbs are placed at once instead of waiting for a layout pass, so they follow the
        // mouse during the drag.
        _fromAdorner.ArrangeOverride(new Size(_fromAdorner.ActualWidth, _fromAdorner.ActualHeight));
      }

      private void Control2DragDelta(object sender, DragDeltaEventArgs args) { HandleControl2DragDelta(); }

      internal void HandleControl2DragDelta()
      {
        PathGeometry pg = _fromAdorner._adornedPath.Data as PathGeometry;
        pg = PathEditingUtilities.CopyPathGeometry(pg);

        BezierSegment b = GetBezier1(pg);
        BezierSegment b2 = GetBezier2(pg);
        var oldpos = b2.Point1;
        b2.Point1 = _fromAdorner.GetCurrentPosition();
        var todrag = GetPivot(pg);

        //Move the other control by the expected offset if option is pressed
        if (KeyboardHelpers.IsOptionKeyDown() && b != null)
        {
          var newPolarVector = PathHelpers.CartesianToPolar(b2.Point1, todrag);
          var checkPoint = PathHelpers.CartesianToPolar(oldpos, todrag);
          var otherPoint = PathHelpers.CartesianToPolar(b.Point2, todrag);
          //Ensure that the control points are at the same angle for correct smooth continuation
          var adjustedOtherPointY = otherPoint.Y + (newPolarVector.Y - checkPoint.Y);
          var adjustedOtherPointX = otherPoint.X + (newPolarVector.X - checkPoint.X);
          b.Point2 = PathHelpers.PolarToCartesian(adjustedOtherPointX, adjustedOtherPointY, todrag);
        }

        _initPoint = PathEditingUtilities.CommonPathDragBoundsUpdate((PathModelElement)_fromAdorner._modelElement, pg, (Panel)_fromAdorner._adornedPath.Parent, _initPoint);

        using (IActiveTransaction atrans = _fromAdorner._modelElement.TransactionManager.BeginTransaction("update data", TransactionPurpose.User))
        {
          _fromAdorner._modelElement.SetValueProperty(new PropertyIdentifier("Data"), pg);
          atrans.Commit();
        }

        _fromAdorner.ArrangeOverride(new Size(_fromAdorner.ActualWidth, _fromAdorner.ActualHeight));
      }

      private void PivotDragDelta(object sender, DragDeltaEventArgs args) { HandlePivotDragDelta(); }

      internal void HandlePivotDragDelta()
      {
        PathGeometry pg = _fromAdorner._adornedPath.Data as PathGeometry;
        pg = PathEditingUtilities.CopyPathGeometry(pg);

        BezierSegment b = GetBezier1(pg);
        BezierSegment b2 = GetBezier2(pg);
        var currentPos = _fromAdorner.GetCurrentPosition();
        var oldPos = GetPivot(pg);
        SetPivot(currentPos, pg);


        //Move control points in respect to movement offset if any are present
        if (KeyboardHelpers.IsOptionKeyDown())
        {
          // With the option key down, both controls move by the same offset as the anchor, so the
          // curve keeps its shape at that point.
          double dx = currentPos.X - oldPos.X, dy = currentPos.Y - oldPos.Y;
          if (b != null)
          {
            var newPoint = (new Point(dx + b.Point2.X, dy + b.Point2.Y));
            b.Point2 = newPoint;
          }
          if (b2 != null)
          {
            var newPoint = (new Point(dx + b2.Point1.X, dy + b2.Point1.Y));
            b2.Point1 = newPoint;
          }
        }

        _initPoint = PathEditingUtilities.CommonPathDragBoundsUpdate((PathModelElement)_fromAdorner._modelElement, pg, (Panel)_fromAdorner._adornedPath.Parent, _initPoint);

        using (IActiveTransaction t = _fromAdorner._modelElement.TransactionManager.BeginTransaction("update data", TransactionPurpose.User))
        {
          _fromAdorner._modelElement.SetValueProperty(new PropertyIdentifier("Data"), pg);
          t.Commit();
        }
        // Unlike the control handlers, the pivot handler waits for the next layout pass to place
        // the thumbs.
        _fromAdorner.InvalidateArrange();
      }

      #region Arrange
      internal void Arrange(GeneralTransform adornerTransform)
      {
        Point p;
        PathGeometry pg = (PathGeometry)_fromAdorner._adornedPath.Data;

        p = GetPivot(pg);

        p = _fromAdorner._adornedPath.GeometryTransform.Transform(p);
        Point newPositionP = adornerTransform.Transform(p);
        // Each thumb is centred on its point: with a width of 10, a point at (50, 40) gives the
        // rectangle (45, 35, 10, 10).
        _pivotThumb.Arrange(new Rect(newPositionP.X - (_thumbWidth / 2), newPositionP.Y - (_thumbWidth / 2), _thumbWidth, _thumbWidth)); ;

        BezierSegment b1 = GetBezier1(pg);
        BezierSegment b2 = GetBezier2(pg);
        if (_control1Thumb != null)
        {
          p = _fromAdorner._adornedPath.GeometryTransform.Transform(b1.Point2);
          p = adornerTransform.Transform(p);
          _control1Thumb.Arrange(new Rect(p.X - (_thumbWidth / 2), p.Y - (_thumbWidth / 2), _thumbWidth, _thumbWidth));
          // The canvas spans the rectangle between the anchor and the control; the line inside it
          // is drawn relative to that rectangle's top-left.
          _connecterCanvas1.Arrange(new Rect(newPositionP, p));
          UpdateConnecter1(newPositionP, p);
        }

        if (_control2Thumb != null)
        {
          p = _fromAdorner._adornedPath.GeometryTransform.Transform(b2.Point1);
          p = adornerTransform.Transform(p);
          _control2Thumb.Arrange(new Rect(p.X - (_thumbWidth / 2), p.Y - (_thumbWidth / 2), _thumbWidth, _thumbWidth));
          _connecterCanvas2.Arrange(new Rect(newPositionP, p));
          UpdateConnecter2(newPositionP, p);
        }
      }

      private void UpdateConnecter1(Point p1, Point p2)
      {
        //x or y swapped in editor
        if (p1.X < p2.X)
        {
          _controlConnecterLine1.X1 = 0;
          _controlConnecterLine1.X2 = p2.X - p1.X;
        }
        else
        {
          _controlConnecterLine1.X1 = p1.X - p2.X;
          _controlConnecterLine1.X2 = 0;
        }

        if (p1.Y < p2.Y)
        {
          _controlConnecterLine1.Y1 = 0;
          _controlConnecterLine1.Y2 = p2.Y - p1.Y;
        }
        else
        {
          _controlConnecterLine1.Y1 = p1.Y - p2.Y;
          _controlConnecterLine1.Y2 = 0;
        }
      }

      private void UpdateConnecter2(Point p1, Point p2)
      {
        //x or y swapped in editor
        if (p1.X < p2.X)
        {
          _controlConnecterLine2.X1 = 0;
          _controlConnecterLine2.X2 = p2.X - p1.X;
        }
        else
        {
          _controlConnecterLine2.X1 = p1.X - p2.X;
          _controlConnecterLine2.X2 = 0;
        }

        if (p1.Y < p2.Y)
        {
          _controlConnecterLine2.Y1 = 0;
          _controlConnecterLine2.Y2 = p2.Y - p1.Y;
        }
        else
        {
          _controlConnecterLine2.Y1 = p1.Y - p2.Y;
          _controlConnecterLine2.Y2 = 0;
        }
      }
      #endregion

      #endregion

      #region set/get/move pivot methods

      /// <summary>
      /// returns the pivot point of the path.
      /// </summary>
      /// <param name="geometry">Passed pathgeometry</param>
      /// <returns>Point, coordinates of the pivot point</returns>
      public Point GetPivot(PathGeometry geometry)
      {
        // Without an incoming segment, the anchor is the figure's start point; otherwise it is the
        // end point (Point3) of the incoming Bezier.
        if (GetBezier1(geometry) == null)
        {
          PathFigureCollection pfc = geometry.Figures;
          PathFigure pf = pfc[_figureIndex];
          return pf.StartPoint;
        }
        return GetBezier1(geometry).Point3;
      }

      /// <summary>
      /// Moves the central pivot
      /// </summary>
      /// <param name="p">As-is sense,coordinates of the new pivot point </param>
      /// <param name="geometry">Passed pathgeometry</param>
      private void SetPivot(Point p, PathGeometry geometry)
      {
        // This writes to the same place GetPivot reads from, so the two always stay in step.
        if (GetBezier1(geometry) == null)
        {
          PathFigureCollection pfc = geometry.Figures;
          PathFigure pf = pfc[_figureIndex];
          pf.StartPoint = p;
        }
        else
        {
          GetBezier1(geometry).Point3 = p;
        }
      }
      #endregion
    }
    #endregion
  }
}
