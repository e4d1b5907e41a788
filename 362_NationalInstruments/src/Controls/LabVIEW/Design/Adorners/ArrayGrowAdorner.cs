/*
 * Shows up to eight resize handles around the inner array panel of an array viewer on the design
 * surface, and turns dragging one of them into changes to the viewer model's size, position and
 * orientation. A drag runs through InitializeDrag, then UpdateFromDrag on each move, then EndDrag.
 * InitializeDrag opens an outer transaction that EndDrag commits or cancels, and each step writes
 * its property changes inside its own nested transaction. During a drag the model holds an
 * explicit Width and Height. At the end, the row and column counts of the laid-out viewer are
 * written back, and Width and Height are reset to NaN. Weak listeners on the viewer's size and on
 * the model's properties keep handle visibility and the cached cell size current.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Core.Platform.Restricted;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Adorner that shows grab handles used to grow an array viewer.
    /// </summary>
    public class ArrayGrowAdorner : Adorner, IDesignerToolAdorner, ISoftSelectionAdorder, IWeakEventListener
    {
        /// <summary>
        /// Side length of each square handle. Half of it is also how far inside the panel edge a
        /// handle's center is placed.
        /// </summary>
        private const double GrabHandleSize = 10;
        /// <summary>
        /// Holds the handles as this adorner's visual children. It stays empty when the viewer does
        /// not use adorner thumbs, so the adorner then has no children to arrange or select.
        /// </summary>
        private readonly VisualCollection _visualCollection;
        /// <summary>
        /// Panel the handles are positioned against. PointFromThumbPlacement looks it up again once
        /// it is no longer under the viewer.
        /// </summary>
        private ArrayPanel _arrayPanel;
        private ArrayViewerProxy _arrayModel;
        private Point _startDragPoint;
        /// <summary>
        /// Position at the previous drag step. Each step works from the change since this point,
        /// not since the start, because the sizes below accumulate step by step.
        /// </summary>
        private Point _lastDragPoint;
        /// <summary>
        /// Running array size. It starts at the viewer's actual size in InitializeDrag and adds
        /// every step's size delta, before any clamping.
        /// </summary>
        private double _lastDragWidth;
        private double _lastDragHeight;
        /// <summary>
        /// Running inner panel size, moved by the same deltas as the array size and compared with
        /// the cell size so the panel keeps room for one cell.
        /// </summary>
        private double _lastPanelWidth;
        private double _lastPanelHeight;
        /// <summary>
        /// Desired size of one element measured from the element template. It is empty when there
        /// is no template or the content is not a UIElement.
        /// </summary>
        private Size _arrayPanelCellSize;
        /// <summary>
        /// Outer transaction spanning a whole drag, from InitializeDrag until EndDrag commits or
        /// cancels it.
        /// </summary>
        private IActiveTransaction _activeTransaction;

        /// <summary>
        /// Model property names written through the proxy during and after a drag.
        /// </summary>
        private static readonly PropertyIdentifier _visibleColumnsIdentifer = new PropertyIdentifier("VisibleColumns");
        private static readonly PropertyIdentifier _visibleRowsIdentifer = new PropertyIdentifier("VisibleRows");
        private static readonly PropertyIdentifier _orientationIdentifier = new PropertyIdentifier("Orientation");

        /// <summary>
        /// Identifies the ThumbPlacement attached property.
        /// </summary>
        public static readonly DependencyProperty ThumbPlacementProperty =
            DependencyProperty.RegisterAttached(
                "ThumbPlacement",
                typeof(ThumbPlacement),
                typeof(ArrayGrowAdorner),
                null);

        /// <summary>
        /// Initializes new ArrayGrowAdorner
        /// </summary>
        /// <param name="adornedElement">Element to adorn</param>
        public ArrayGrowAdorner(ArrayViewer adornedElement) : base(adornedElement)
        {
            // Parenting the collection to this adorner makes each handle added to it a visual
            // child of the adorner.
            _visualCollection = new VisualCollection(this);

            // The array dragging may cause the array panel to be replaced, so a dependency
            // property change listener would be too fragile here. Resolve it now.
            _arrayPanel = VisualTreeWalker.FindVisualChild<ArrayPanel>(AdornedArray);
            // UpdateFromDrag needs the cell size to stop the panel shrinking below one cell. It is
            // computed again when the template or cell size properties change.
            ComputeCellSize();

            _arrayModel = DesignerNodeHelpers.GetModelForVisual(AdornedArray) as ArrayViewerProxy;

            // Weak registrations mean these subscriptions do not keep the adorner alive. Both
            // events arrive in ReceiveWeakEvent, and the empty property name subscribes to every
            // property change of the model.
            SizeChangedEventManager.AddListener(AdornedArray, this);
            PropertyChangedEventManager.AddListener(_arrayModel, this, string.Empty);

            // If the array can be grown by the user, then show grab handles.  In any other
            // case, we don't need a growing adorner.  Just let selection happen through the
            // array control.
            bool useAdornerThumbs = (bool)adornedElement.GetValue(DesignerNodeProperties.UseAdornerThumbsProperty);
            if (useAdornerThumbs)
            {
                InitGrabHandles();
                // Handles are created visible, so without this call all eight would show until the
                // first size or property change.
                ShowHideGrabHandles();
            }
        }

        #region Attached Properties
        /// <summary>
        /// Gets the value for the attached ThumbPlacement property.
        /// </summary>
        /// <param name="obj">Object to get value from.</param>
        /// <returns>Value of ThumbPlacement property.</returns>
        public static ThumbPlacement GetThumbPlacement(DependencyObject obj)
        {
            return (ThumbPlacement)obj.GetValue(ThumbPlacementProperty);
        }

        /// <summary>
        /// Sets the value of the attached ThumbPlacement property.
        /// </summary>
        /// <param name="obj">Object to set value on.</param>
        /// <param name="value">Value to set.</param>
        public static void SetThumbPlacement(DependencyObject obj, ThumbPlacement value)
        {
            obj.SetValue(ThumbPlacementProperty, value);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Ends the grow.
        /// </summary>
        /// <param name="commit">if set to <c>true</c> the transaction is committed.</param>
        /// <param name="placement">The final placement.</param>
        /// <param name="currentPosition">The current position.</param>
        internal void EndDrag(bool commit, ThumbPlacement placement, Point currentPosition)
        {
            // On commit the last pointer position is applied first, so the final counts reflect
            // where the drag actually ended.
            if (commit)
            {
                // We've got to finalize the drag based on current information.
                UpdateFromDrag(placement, currentPosition);
                // Forces layout so that ActualColumns and ActualRows reflect the size reached by
                // the drag before they are read.
                AdornedArray.UpdateLayout();

                // Set all the properties to the correct values.
                int newColumns = AdornedArray.ActualColumns;
                int newRows = AdornedArray.ActualRows;
                Orientation orientation = AdornedArray.Orientation;
                // Converts the dragged size into counts. If the viewer now lays out 3 columns and
                // 2 rows, those are stored, and Width and Height go back to NaN so the stored
                // counts, not a fixed size, describe the array.
                using (IActiveTransaction transaction = _arrayModel.TransactionManager.BeginTransaction("final array drag grow", TransactionPurpose.User))
                {
                    _arrayModel.SetValueProperty(_visibleColumnsIdentifer, newColumns);
                    _arrayModel.SetValueProperty(_visibleRowsIdentifer, newRows);
                    _arrayModel.SetValueProperty(PropertyIdentifier.Width, Double.NaN);
                    _arrayModel.SetValueProperty(PropertyIdentifier.Height, Double.NaN);
                    _arrayModel.SetValueProperty(_orientationIdentifier, orientation);
                    transaction.Commit();
                }

                // The nested transaction is committed first, then the outer drag transaction,
                // which closes the whole gesture.
                _activeTransaction.Commit();
            }
            else
            {
                // A cancelled drag cancels the outer transaction opened by InitializeDrag, which
                // also holds every step's nested transaction.
                _activeTransaction.Cancel();
            }
            // Cleared so the next InitializeDrag has no finished transaction to cancel.
            _activeTransaction = null;
        }

        /// <summary>
        /// Updates the grow based on the drag.
        /// </summary>
        /// <param name="placement">Placement of the thumbs.</param>
        /// <param name="currentPosition">The current position.</param>
        internal void UpdateFromDrag(ThumbPlacement placement, Point currentPosition)
        {
            using (IActiveTransaction transaction = _arrayModel.TransactionManager.BeginTransaction("one size, move of array", TransactionPurpose.User))
            {
                // Both deltas come from the pointer movement since the previous step. Handles on
                // the left or top edge also shift the position.
                Point sizeDelta = SizeDeltaFromDragChanges(placement, currentPosition.X - _lastDragPoint.X, currentPosition.Y - _lastDragPoint.Y);
                Point positionAdjustment = PositionDeltaFromDragChanges(placement, currentPosition.X - _lastDragPoint.X, currentPosition.Y - _lastDragPoint.Y);
                _lastDragWidth += sizeDelta.X;
                _lastDragHeight += sizeDelta.Y;
                _lastPanelWidth += sizeDelta.X;
                _lastPanelHeight += sizeDelta.Y;
                // When the running panel size falls below one cell, this is the negative
                // shortfall, and subtracting it adds the amount back to the array size. Example:
                // cell 40, panel 100→20, array 150→70, so widthChange is -20 and newWidth is 90.
                // With an empty cell size the value stays 0 while the panel size is non-negative.
                double widthChange = Math.Min(0, _lastPanelWidth - _arrayPanelCellSize.Width);
                double heightChange = Math.Min(0, _lastPanelHeight - _arrayPanelCellSize.Height);
                double newWidth = _lastDragWidth - widthChange;
                double newHeight = _lastDragHeight - heightChange;
                // Only the value written to the model is limited by the viewer's minimum and
                // maximum; the running totals are left as they are.
                newWidth = MathUtilities.Pin(newWidth, AdornedArray.MinWidth, AdornedArray.MaxWidth);
                newHeight = MathUtilities.Pin(newHeight, AdornedArray.MinHeight, AdornedArray.MaxHeight);
                _arrayModel.SetValueProperty(PropertyIdentifier.Width, newWidth);
                _arrayModel.SetValueProperty(PropertyIdentifier.Height, newHeight);
                // For one-dimensional arrays the dragged edge decides whether the array lays out
                // as a row or a column.
                PossiblyChangeOrientation(placement);
                // Moving a left or top edge shifts the position by the same amount the size
                // changes, so the opposite edge stays put. Example: a NorthWest step of (-5,-3)
                // grows the size by (5,3) and moves Left and Top by (-5,-3).
                MoveArray(positionAdjustment);
                _lastDragPoint = currentPosition;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Initializes the drag.
        /// </summary>
        /// <param name="initialPosition">The initial position.</param>
        internal void InitializeDrag(Point initialPosition)
        {
            // A transaction left over from a drag that never reached EndDrag is cancelled before a
            // new one starts.
            if (_activeTransaction != null)
            {
                _activeTransaction.Cancel();
            }

            _activeTransaction = _arrayModel.TransactionManager.BeginTransaction("array drag growing", TransactionPurpose.User);
            _lastDragPoint = _startDragPoint = initialPosition;
            // Baselines for the running totals are the viewer's and the panel's current laid-out
            // sizes.
            _lastDragWidth = AdornedArray.ActualWidth;
            _lastDragHeight = AdornedArray.ActualHeight;
            _lastPanelWidth = _arrayPanel.ActualWidth;
            _lastPanelHeight = _arrayPanel.ActualHeight;
            // Fixes the current size as an explicit Width and Height and zeroes the visible
            // counts, until EndDrag writes the counts the viewer shows after layout.
            using (IActiveTransaction transaction = _arrayModel.TransactionManager.BeginTransaction("drag grow setup", TransactionPurpose.User))
            {
                _arrayModel.SetValueProperty(PropertyIdentifier.Width, _lastDragWidth);
                _arrayModel.SetValueProperty(PropertyIdentifier.Height, _lastDragHeight);
                _arrayModel.SetValueProperty(_visibleColumnsIdentifer, 0);
                _arrayModel.SetValueProperty(_visibleRowsIdentifer, 0);
                transaction.Commit();
            }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Gets the visual child at the specified index
        /// </summary>
        /// <param name="index">Int containing index of visual to get</param>
        /// <returns>UIElement at that index</returns>
        protected override UIElement GetVisualChild(int index)
        {
            // Indices follow the order in which InitGrabHandles created the handles.
            return _visualCollection[index];
        }

        /// <summary>
        /// Gets the number of visual children
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return _visualCollection.Count; }
        }

        /// <summary>
        /// Gets the transform from this to the adorned element.
        /// </summary>
        /// <param name="transform">Transform object to use</param>
        /// <returns>Transform for this adorner</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // An identity translation replaces the transform the adorner layer supplies;
            // ArrangeOverride positions each handle itself through GetAdornerTransform.
            return new TranslateTransform();
        }
        #endregion

        #region Private Methods
        private ArrayViewer AdornedArray
        {
            // The constructor only accepts an ArrayViewer, so this cast yields the element passed
            // in.
            get { return AdornedElement as ArrayViewer; }
        }

        /// <summary>
        /// Arranges the grab handles.
        /// </summary>
        /// <param name="finalSize">The final size.</param>
        /// <returns>Size of the arrangement.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Handles are arranged only while the viewer sits in a designer; otherwise this pass
            // leaves them unarranged.
            if (DesignerEditControl.GetDesigner(AdornedElement) != null)
            {
                UIHelpers.GetVisualRect(AdornedElement, this);
                // PointFromThumbPlacement returns points in the viewer's coordinates; this
                // transform maps them into the adorner's.
                GeneralTransform transform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
                foreach (UIElement element in _visualCollection)
                {
                    Point position = PointFromThumbPlacement(GetThumbPlacement(element));
                    Point translatedPosition = transform.Transform(position);
                    // Centers a square on the point. A point translated to (95,20) gives the
                    // rectangle (90,15,10,10).
                    Rect arrangement = new Rect(translatedPosition.X - (GrabHandleSize / 2), translatedPosition.Y - (GrabHandleSize / 2), GrabHandleSize, GrabHandleSize);
                    element.Arrange(arrangement);
                }
            }
            return finalSize;
        }

        private Point PointFromThumbPlacement(ThumbPlacement placement)
        {
            // A cached panel that is no longer a descendant of the viewer is stale.
            if (_arrayPanel != null && !PlatformSupport.IsAncestorOf(AdornedArray, _arrayPanel))
            {
                // The array panel may have been replaced, for example when the array enters view after a running VI was stopped.
                _arrayPanel = VisualTreeWalker.FindVisualChild<ArrayPanel>(AdornedArray);
            }

            // Without a panel every handle is placed at the viewer's origin.
            if (_arrayPanel == null)
            {
                return new Point();
            }

            GeneralTransform transform = PlatformSupport.TransformToAncestor(_arrayPanel, AdornedArray);
            Point source = new Point();
            Point normal = new Point();
            Point target;
            // Source is a corner or edge midpoint of the panel in panel coordinates, and normal
            // points inward. A placement not listed leaves both at zero, giving the panel origin.
            switch (placement)
            {
                case (ThumbPlacement.North):
                    source = new Point(_arrayPanel.ActualWidth / 2, 0);
                    normal = new Point(0, 1);
                    break;
                case (ThumbPlacement.South):
                    source = new Point(_arrayPanel.ActualWidth / 2, _arrayPanel.ActualHeight);
                    normal = new Point(0, -1);
                    break;
                case (ThumbPlacement.SouthEast):
                    source = new Point(_arrayPanel.ActualWidth, _arrayPanel.ActualHeight);
                    normal = new Point(-1, -1);
                    break;
                case (ThumbPlacement.SouthWest):
                    source = new Point(0, _arrayPanel.ActualHeight);
                    normal = new Point(1, -1);
                    break;
                case (ThumbPlacement.West):
                    source = new Point(0, _arrayPanel.ActualHeight / 2);
                    normal = new Point(1, 0);
                    break;
                case (ThumbPlacement.East):
                    source = new Point(_arrayPanel.ActualWidth, _arrayPanel.ActualHeight / 2);
                    normal = new Point(-1, 0);
                    break;
                case (ThumbPlacement.NorthEast):
                    source = new Point(_arrayPanel.ActualWidth, 0);
                    normal = new Point(-1, 1);
                    break;
                case (ThumbPlacement.NorthWest):
                    source = new Point(0, 0);
                    normal = new Point(1, 1);
                    break;
            }
            // Example: East on a 100×40 panel gives source (100,20), normal (-1,0) and target
            // (95,20), so the handle lies just inside the edge. SouthEast gives (95,35).
            target = new Point(source.X + (normal.X * GrabHandleSize / 2), source.Y + (normal.Y * GrabHandleSize / 2));
            return transform.Transform(target);
        }

        private void ComputeCellSize()
        {
            // The cell size can only be computed once the element template has been set. If the template is
            // null, the cell size stays empty; otherwise the template content is measured to obtain it.
            _arrayPanelCellSize = new Size();
            if (AdornedArray.ElementTemplate != null)
            {
                UIElement element = AdornedArray.ElementTemplate.LoadContent() as UIElement;
                if (element != null)
                {
                    Size availableSize = new Size(AdornedArray.CellWidth, AdornedArray.CellHeight);
                    element.Measure(availableSize);
                    _arrayPanelCellSize = element.DesiredSize;
                }
            }
        }

        /// <summary>
        /// The placement stored on the handle is the key read by arrange, visibility and drag
        /// handling.
        /// </summary>
        private void CreateGrabHandle(ThumbPlacement placement, Cursor cursor)
        {
            UIElement handle = CreateThumb(cursor);
            _visualCollection.Add(handle);
            SetThumbPlacement(handle, placement);
        }

        private void InitGrabHandles()
        {
            // Each cursor matches the direction in which its handle resizes.
            CreateGrabHandle(ThumbPlacement.NorthEast, Cursors.SizeNESW);
            CreateGrabHandle(ThumbPlacement.SouthEast, Cursors.SizeNWSE);
            CreateGrabHandle(ThumbPlacement.SouthWest, Cursors.SizeNESW);
            CreateGrabHandle(ThumbPlacement.NorthWest, Cursors.SizeNWSE);
            CreateGrabHandle(ThumbPlacement.West, Cursors.SizeWE);
            CreateGrabHandle(ThumbPlacement.East, Cursors.SizeWE);
            CreateGrabHandle(ThumbPlacement.North, Cursors.SizeNS);
            CreateGrabHandle(ThumbPlacement.South, Cursors.SizeNS);
        }

        private void ShowHideGrabHandles()
        {
            // Every handle is hidden first; the loop then reveals only those that fit the array's
            // current shape.
            _visualCollection.Cast<UIElement>().ForEach(element => element.Visibility = Visibility.Collapsed);
            foreach (UIElement element in _visualCollection)
            {
                ThumbPlacement placement = GetThumbPlacement(element);
                // Arrays of rank above 1 grow in both dimensions, so only the corners show.
                if (AdornedArray.ArrayRank > 1)
                {
                    switch (placement)
                    {
                        case ThumbPlacement.NorthEast:
                        case ThumbPlacement.SouthEast:
                        case ThumbPlacement.SouthWest:
                        case ThumbPlacement.NorthWest:
                            element.Visibility = Visibility.Visible;
                            break;
                    }
                    continue;
                }
                // A one-dimensional array with several rows gets North and South, one with several
                // columns gets East and West. A single element gets all four edges, and dragging
                // one then sets the orientation in PossiblyChangeOrientation.
                if (AdornedArray.ActualRows > 1)
                {
                    if (placement == ThumbPlacement.North || placement == ThumbPlacement.South)
                    {
                        element.Visibility = Visibility.Visible;
                    }
                }
                else if (AdornedArray.ActualColumns > 1)
                {
                    if (placement == ThumbPlacement.East || placement == ThumbPlacement.West)
                    {
                        element.Visibility = Visibility.Visible;
                    }
                }
                else
                {
                    switch (placement)
                    {
                        case ThumbPlacement.North:
                        case ThumbPlacement.East:
                        case ThumbPlacement.South:
                        case ThumbPlacement.West:
                            element.Visibility = Visibility.Visible;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Updates to hard selection
        /// </summary>
        public void UpdateToHardSelection()
        {
            // Every child is a MoveThumb made by CreateThumb, so the cast holds. With no handles
            // nothing changes.
            _visualCollection.Cast<MoveThumb>().ForEach(thumb => thumb.HardSelected = true);
        }

        private UIElement CreateThumb(Cursor cursor)
        {
            // All three drag events go to this adorner, which tells the handles apart by their
            // ThumbPlacement.
            MoveThumb thumb = new MoveThumb();
            thumb.DragStarted += OnThumbDragStarted;
            thumb.DragDelta += OnThumbDragDelta;
            thumb.DragCompleted += OnThumbDragCompleted;
            thumb.Cursor = cursor;
            return thumb;
        }

        private void OnThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            MoveThumb thumb = sender as MoveThumb;
            // The position comes from the adorned element's parent panel in model coordinates. The
            // drag event offsets are not used, matching OnThumbDragStarted and HandleDragMove.
            Panel panel = AdornedElement.GetParentPanel();
            UIPosition parentPosition = new UIPosition(panel);
            Point position = parentPosition.GetAsModelPosition(panel);
            // A drag reported as cancelled cancels the transaction instead of committing.
            EndDrag(!e.Canceled, GetThumbPlacement(thumb), position);
        }

        private void PossiblyChangeOrientation(ThumbPlacement placement)
        {
            // Reads the model's orientation so it is only written when it actually changes.
            Orientation orientation = (Orientation)_arrayModel.GetValueProperty(_orientationIdentifier);
            if (AdornedArray.ArrayRank == 1)
            {
                // Example: dragging North on a horizontal one-dimensional array makes it vertical.
                // Corner handles never change orientation.
                if ((placement == ThumbPlacement.North || placement == ThumbPlacement.South) && orientation == Orientation.Horizontal)
                {
                    _arrayModel.SetValueProperty(_orientationIdentifier, Orientation.Vertical);
                }
                else if ((placement == ThumbPlacement.East || placement == ThumbPlacement.West) && orientation == Orientation.Vertical)
                {
                    _arrayModel.SetValueProperty(_orientationIdentifier, Orientation.Horizontal);
                }
            }
        }

        private void HandleDragMove(MoveThumb thumb)
        {
            Panel panel = AdornedElement.GetParentPanel();
            UIPosition parentPosition = new UIPosition(panel);
            Point position = parentPosition.GetAsModelPosition(panel);
            UpdateFromDrag(GetThumbPlacement(thumb), position);
        }

        private void OnThumbDragDelta(object sender, DragDeltaEventArgs e)
        {
            MoveThumb thumb = sender as MoveThumb;
            HandleDragMove(thumb);
        }

        private void MoveArray(Point positionDelta)
        {
            // Runs inside the caller's nested transaction, so it is part of the same step as the
            // size change.
            _arrayModel.Left += positionDelta.X;
            _arrayModel.Top += positionDelta.Y;
        }

        private Point PositionDeltaFromDragChanges(ThumbPlacement placement, double horizontal, double vertical)
        {
            // Only handles on the left or top edge move the origin: NorthWest shifts both, North
            // and NorthEast shift Top, SouthWest and West shift Left.
            switch (placement)
            {
                case ThumbPlacement.NorthWest:
                    return new Point(horizontal, vertical);
                case ThumbPlacement.North:
                case ThumbPlacement.NorthEast:
                    return new Point(0, vertical);
                case ThumbPlacement.SouthWest:
                case ThumbPlacement.West:
                    return new Point(horizontal, 0);
                default:
                    return new Point(0, 0);
            }
        }

        private Point SizeDeltaFromDragChanges(ThumbPlacement placement, double horizontal, double vertical)
        {
            // Dragging away from the center grows the size. Moving the North handle up by 8
            // (vertical -8) adds 8 to the height.
            switch (placement)
            {
                case ThumbPlacement.North:
                    {
                        return new Point(0, -vertical);
                    }
                case ThumbPlacement.South:
                    {
                        return new Point(0, +vertical);
                    }
                case ThumbPlacement.West:
                    {
                        return new Point(-horizontal, 0);
                    }
                case ThumbPlacement.East:
                    {
                        return new Point(+horizontal, 0);
                    }
                case ThumbPlacement.NorthWest:
                    {
                        return new Point(-horizontal, -vertical);
                    }
                case ThumbPlacement.SouthWest:
                    {
                        return new Point(-horizontal, +vertical);
                    }
                case ThumbPlacement.NorthEast:
                    {
                        return new Point(+horizontal, -vertical);
                    }
                case ThumbPlacement.SouthEast:
                    {
                        return new Point(+horizontal, +vertical);
                    }
                default:
                    {
                        return new Point(0, 0);
                    }
            }
        }

        private void OnThumbDragStarted(object sender, DragStartedEventArgs e)
        {
            Panel panel = AdornedElement.GetParentPanel();
            UIPosition parentPosition = new UIPosition(panel);
            Point position = parentPosition.GetAsModelPosition(panel);
            InitializeDrag(position);
        }

        /// <summary>
        /// Initializes the specified designer tool.
        /// </summary>
        /// <param name="tool">The designer tool.</param>
        public void Initialize(IDesignerTool tool)
        {
            // Only the argument is checked; no state is kept from the tool.
            Verifier.VerifyArgumentIsNotNull(tool, "tool");
        }

        private void OnArraySizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A new size can change ActualRows or ActualColumns, which decide which handles show.
            ShowHideGrabHandles();
        }

        private void OnArrayPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Rank and count changes alter which handles apply. The update is queued on the
            // dispatcher instead of running inside this notification.
            if (e.PropertyName == "ArrayRank" || e.PropertyName == "VisibleColumns" || e.PropertyName == "VisibleRows")
            {
                Action showHideGrabHandles = ShowHideGrabHandles;
                Dispatcher.BeginInvoke(showHideGrabHandles);
            }
            else if ((e.PropertyName == "ElementTemplate") || (e.PropertyName == "CellWidth") || (e.PropertyName == "CellHeight"))
            {
                // Any of these properties changes the measured size of one cell.
                ComputeCellSize();
            }
        }

        #region IWeakEventListener Members

        /// <summary>
        /// Receives an event.  This method is necessary due to aggressive garbage collecting
        /// on the element.
        /// </summary>
        /// <param name="managerType">Type of the manager.</param>
        /// <param name="sender">Object that is the event sender.</param>
        /// <param name="e">Event arguments.</param>
        /// <returns>True if event handled.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Routes each event by the manager that delivered it. Events from any other manager
            // are reported as not handled.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                OnArrayPropertyChanged(sender, e as PropertyChangedEventArgs);
                return true;
            }
            if (managerType == typeof(SizeChangedEventManager))
            {
                OnArraySizeChanged(sender, e as SizeChangedEventArgs);
                return true;
            }
            return false;
        }

        #endregion
        #endregion
    }
}
