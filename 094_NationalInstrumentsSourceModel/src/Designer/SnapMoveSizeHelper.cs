using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Core.Restricted;
using NationalInstruments.SourceModel.Modeling;
using ToolKitPanel = System.Windows.Controls.Panel;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Helper object to handle and re-use algorithms which resize and move items
    /// </summary>
    public class SnapMoveSizeHelper
    {
        private const double SnapFieldSize = 5;
        private AdornerLayer _adornerLayer;
        private ArrangementLines _horizArrangeLines;
        private AlignmentLines _horizSnapLines;
        private Point _initialPoint;
        private SnapLinesAdorner _snapAdorner;
        private Dictionary<FrameworkElement, Point> _startOffset;
        private Dictionary<FrameworkElement, UIPosition> _startSizesAnchorPoint;
        private Dictionary<FrameworkElement, Rect> _startSizesBounds;
        private ArrangementLines _vertArrangeLines;
        private AlignmentLines _vertSnapLines;

        /// <summary>
        /// Gets the start offsets of the snapped elements.
        /// </summary>
        /// <value>The start offset.</value>
        public Dictionary<FrameworkElement, Point> StartOffset
        {
            get { return _startOffset; }
        }

        /// <summary>
        /// Begins moving or sizing the item by recording the current rect of the element
        /// </summary>
        /// <param name="sizedElement">Element to record its rect</param>
        public void BeginMoveSize(FrameworkElement sizedElement)
        {
            // BeginMoveSize must run before SnapMaintainAspectRatio, which reads _initialPoint.
            var child = DesignerNodeHelpers.GetSelectableElement(sizedElement) ?? sizedElement;
            var rect = DesignerNodeHelpers.GetElementRect(child);
            _initialPoint = new Point(rect.Left, rect.Top);
        }

        /// <summary>
        /// Begins moving elements snapped by recording the offsets the elements where clicked
        /// </summary>
        /// <param name="current">The current position of the mouse.</param>
        /// <param name="elementsToMove">Elements to record</param>
        /// <param name="forceOffset">Instead of computing the drag offset from the mouse position to the first element,
        /// use this value</param>
        public void BeginSnapMoveElements(
            UIPosition current,
            IEnumerable<FrameworkElement> elementsToMove,
            Point? forceOffset)
        {
            _startOffset = new Dictionary<FrameworkElement, Point>();
            foreach (var element in elementsToMove)
            {
                // Null elements and repeated elements are skipped, so each element keeps the first
                // offset recorded for it.
                if (element != null && !_startOffset.ContainsKey(element))
                {
                    if (forceOffset == null)
                    {
                        // Invert the _startOffset computation used in MoveBehavior.SetElements
                        // so that the first element is at the same location as the mouse, and
                        // the other elements keep their relative offsets.
                        var viewElement = element.GetViewElement();
                        var parent = element.GetParent().Visual as ToolKitPanel;
                        if (viewElement != null && parent != null)
                        {
                            // The offset is the mouse position in the model minus the element's
                            // model position. Subtracting it later puts the element back where it
                            // was relative to the pointer.
                            var modelPosition = current.GetAsModelPosition(parent);
                            var point = new Point(
                                modelPosition.X - viewElement.Left,
                                modelPosition.Y - viewElement.Top);
                            _startOffset.Add(element, point);
                        }
                        else
                        {
                            // Fallback to the behavior pre 1.0.1 release
                            _startOffset.Add(element, current.GetPosition(element));
                        }
                    }
                    else
                    {
                        // A forced offset is used unchanged for every element. All of them are
                        // then placed relative to the pointer by that same amount.
                        _startOffset.Add(element, forceOffset.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Begins sizing elements snapped by recording the anchor points the elements where clicked
        /// </summary>
        /// <param name="current">Where the user clicked on the surface</param>
        /// <param name="elementsToSize">Elements to snap</param>
        public void BeginSnapSizeElements(UIPosition current, IEnumerable<FrameworkElement> elementsToSize)
        {
            _startSizesAnchorPoint = new Dictionary<FrameworkElement, UIPosition>();
            _startSizesBounds = new Dictionary<FrameworkElement, Rect>();
            foreach (var element in elementsToSize)
            {
                // Every element shares the same anchor: the click point. Its model bounds are
                // captured now, and sizing deltas are later measured against these starting
                // values.
                _startSizesAnchorPoint.Add(element, current);
                // The element's model is expected to be an IViewElement. Otherwise Bounds is read
                // from null.
                var viewElement = DesignerNodeHelpers.GetModelForVisual(element) as IViewElement;
                var bounds = viewElement.Bounds;
                _startSizesBounds.Add(element, bounds);
            }
        }

        /// <summary>
        /// Clears the resources used by an instance of <c>SnapMoveSizeHelper</c> and removes the snap lines.
        /// </summary>
        public void Clear()
        {
            Clear(true);
        }

        /// <summary>
        /// Ends the snapping of the elements and removes all snap lines and snap information from this
        /// instance.
        /// </summary>
        public void EndSnapping()
        {
            // This also empties the recorded start data, so a new Begin call is needed before the
            // next snap operation.
            Clear(true);
            if (_startOffset != null)
            {
                _startOffset.Clear();
            }

            if (_startSizesAnchorPoint != null)
            {
                _startSizesAnchorPoint.Clear();
            }

            if (_startSizesBounds != null)
            {
                _startSizesBounds.Clear();
            }
        }

        /// <summary>
        /// Call this to maintain the aspect ratio of the original size.
        /// </summary>
        /// <param name="origElementRect">the rect of the original element.</param>
        /// <param name="currentPoint">the current point of the moving element.</param>
        /// <param name="type">the type of movement.</param>
        /// <param name="allowNegative">Represents if size can be negative or not.</param>
        /// <param name="originalSize">the originalSize of the element being moved.</param>
        /// <returns>the maintained aspect ratio.</returns>
        [SuppressMessage(
            "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "orig",
            Justification = "TODO")]
        public Rect SnapMaintainAspectRatio(
            Rect origElementRect, Point currentPoint, SizeMoveTypes type, bool allowNegative, Size originalSize)
        {
            // The width and height run from the original top-left to the pointer. For the left or
            // top handles, they are measured back from the right or bottom edge instead, so the
            // opposite edge stays fixed.
            double width = currentPoint.X - origElementRect.Left;
            double height = currentPoint.Y - origElementRect.Top;
            // top carries the X start and left carries the Y start recorded by BeginMoveSize, and
            // the result below uses them in that same way.
            double top = _initialPoint.X;
            double left = _initialPoint.Y;
            Rect result = new Rect();

            if ((type & SizeMoveTypes.SizeLeft) != 0)
            {
                width = origElementRect.Right - currentPoint.X;
            }

            if ((type & SizeMoveTypes.SizeTop) != 0)
            {
                height = origElementRect.Bottom - currentPoint.Y;
            }

            SizeToAspectRatio(allowNegative, originalSize.Width, originalSize.Height, ref width, ref height);

            if ((type & SizeMoveTypes.SizeLeft) != 0)
            {
                top = origElementRect.Right - width;
            }

            if ((type & SizeMoveTypes.SizeTop) != 0)
            {
                left = origElementRect.Bottom - height;
            }

            // A negative size after the ratio fit means the drag crossed the anchor. The rect is
            // then shifted by that amount and given a positive size.
            result.X = width < 0 ? (top + width) : top;
            result.Width = Math.Abs(width);
            result.Y = height < 0 ? (left + height) : left;
            result.Height = Math.Abs(height);
            return result;
        }

        /// <summary>
        /// Snaps the moving elements.
        /// </summary>
        /// <param name="current">The current position of the mouse.</param>
        /// <param name="parent">The panel.</param>
        /// <param name="elementsToMove">The elements to move.</param>
        /// <param name="direction">The direction of movement.</param>
        public void SnapMoveElements(
            UIPosition current,
            ToolKitPanel parent,
            System.Collections.ObjectModel.Collection<FrameworkElement> elementsToMove,
            MovementDirection direction)
        {
            if (elementsToMove == null || elementsToMove.Count == 0 || parent == null)
            {
                return;
            }

            // The element that drives snapping is the first one that is both moveable and
            // snap-enabled. If there is none, it is the first element in the list, even if that
            // one cannot move.
            var firstElement = elementsToMove.Where(element => element.GetMoveable() && element.GetSnapTo()).FirstOrDefault();
            if (firstElement == null)
            {
                firstElement = elementsToMove[0];
            }

            ResetSnapAdorner(parent, firstElement);
            Point delta = new Point();
            var mousePositionInModel = current.GetAsModelPosition(parent);
            // _startOffset must already hold firstElement from BeginSnapMoveElements. A missing
            // key throws here.
            mousePositionInModel.X -= _startOffset[firstElement].X;
            mousePositionInModel.Y -= _startOffset[firstElement].Y;
            var firstElementRect = firstElement.GetElementRect();
            // The delta is the distance from the first element's current rect to where the mouse,
            // less its recorded grab offset, wants that rect's top-left to be. Every other
            // moveable element gets the same delta, so the selection moves as a block.
            delta = new Point(mousePositionInModel.X - firstElementRect.Left, mousePositionInModel.Y - firstElementRect.Y);
            var finalOffset = SnapMoveSize(SizeMoveTypes.Move, parent, firstElement, delta, elementsToMove);
            // The snapped delta replaces the raw delta unless both of its coordinates are NaN. If
            // only one is NaN, that NaN is carried into the positions set below.
            if (!double.IsNaN(finalOffset.X) || !double.IsNaN(finalOffset.Y))
            {
                delta = finalOffset;
            }

            if (delta.X != 0 || delta.Y != 0)
            {
                foreach (var element in elementsToMove)
                {
                    if (element.GetMoveable())
                    {
                        // Update all of the other element rects based on the adjusted delta offset.
                        Rect rect = element.GetElementRect();

                        if (!rect.IsInvalidBoundingRect())
                        {
                            if (direction == MovementDirection.Any)
                            {
                                element.SetElementPosition(new Point(rect.Left + delta.X, rect.Top + delta.Y));
                            }
                            else if (direction == MovementDirection.Horizontal)
                            {
                                element.SetElementPosition(new Point(rect.Left + delta.X, rect.Top));
                            }
                            else if (direction == MovementDirection.Vertical)
                            {
                                element.SetElementPosition(new Point(rect.Left, rect.Top + delta.Y));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Snaps a size/position delta of an element to the sizes and
        /// positions of other elements.
        /// </summary>
        /// <param name="type">The type of the move (sizing or positioning, or both).</param>
        /// <param name="sizedElement">The element to be sized or repositioned.</param>
        /// <param name="delta">The offset between sizedElement's current and requested size / position.</param>
        /// <param name="selectedItems">The list of items currently selected.</param>
        /// <returns>A point containing the new delta that will move or size the element to a
        /// snap-compliant location.</returns>
        public Point SnapMoveSize(SizeMoveTypes type, FrameworkElement sizedElement, Point delta)
        {
            return SnapMoveSize(type, sizedElement, delta, null);
        }

        /// <summary>
        /// Snaps a size/position delta of an element to the sizes and positions of other elements, the element's
        /// panel being its parent panel.
        /// </summary>
        public Point SnapMoveSize(
            SizeMoveTypes type,
            FrameworkElement sizedElement,
            Point delta,
            System.Collections.ObjectModel.Collection<FrameworkElement> selectedItems)
        {
            return SnapMoveSize(type, sizedElement.GetParentPanel(), sizedElement, delta, selectedItems);
        }


        /// <summary>
        /// Snaps a size/position delta of an element to the sizes and
        /// positions of other elements.
        /// </summary>
        /// <param name="type">The type of the move (sizing or positioning, or both).</param>
        /// <param name="parent">The panel containing sizedElement</param>
        /// <param name="sizedElement">The element to be sized or repositioned.</param>
        /// <param name="delta">The offset between sizedElement's current and requested size / position.</param>
        /// <param name="selectedItems">The list of items currently selected.</param>
        /// <returns>A point containing the new delta that will move or size the element to a
        /// snap-compliant location.</returns>
        public Point SnapMoveSize(
            SizeMoveTypes type,
            ToolKitPanel parent,
            FrameworkElement sizedElement,
            Point delta,
            System.Collections.ObjectModel.Collection<FrameworkElement> selectedItems)
        {
            ResetSnapAdorner(parent, sizedElement);

            // Snapping options are set by the selectable element, which is used to select the item in the
            // visual tree.
            var child = DesignerNodeHelpers.GetSelectableElement(sizedElement) ?? sizedElement;

            // Grab reference to children
            System.Windows.Controls.UIElementCollection siblings = null;
            if (parent != null)
            {
                siblings = parent.Children;
            }

            // Min width and height are set by the design surface
            var minWidth = DesignerSurfaceProperties.GetMinElementSize(parent);
            var minHeight = DesignerSurfaceProperties.GetMinElementSize(parent);
            var resizable = sizedElement.GetNonInheritedInterface<IResizableItem>();

            // Get item-set minimums, if any are set
            if (resizable != null)
            {
                minWidth = Math.Max(minWidth, resizable.MinWidth);
                minHeight = Math.Max(minHeight, resizable.MinHeight);
            }

            // Store the grid
            var grid = DesignerSurfaceProperties.GetSnapToGridSize(child);

            // Gather all of the rects.
            var origElementRect = child.GetElementRect();
            Rect movedElementRect;

            // Based off the delta, compose what the element's position and size would be after moving and sizing.
            UpdateMovedElementRect(origElementRect, type, delta, minWidth, minHeight, out movedElementRect);

            // Clear out any old snap lines.
            Clear(false);

            // holding down the shift key temps disables all snapping.
            bool shiftDown = !KeyboardHelpers.IsShiftKeyDown();
            bool snapToGrid = false;
            bool snapToObjects = false;

            // Start our snapping.
            if (shiftDown)
            {
                snapToGrid = child.GetSnapToGrid();
                snapToObjects = child.GetSnapToObjects();

                // Snap to grid overrides all other snapping
                if (snapToGrid)
                {
                    // Snap the rect
                    SnapMovedElementRect(ref movedElementRect, type, child, grid);
                }
                else if (snapToObjects)
                {
                    // Create a collection containing the item to snap, and check if the item is selected,
                    // and should be removed from the selectedItems list.
                    if (selectedItems == null)
                    {
                        selectedItems = new System.Collections.ObjectModel.Collection<FrameworkElement>();
                    }

                    // The dragged element is added to the exclusion list, so it never snaps to
                    // itself. This adds to the caller's collection.
                    if (!selectedItems.Contains(child))
                    {
                        selectedItems.Add(child);
                    }

                    // Get the rects and any data we need, of the sibling objects
                    var rectList = GetSiblingElementRects(siblings, selectedItems);

                    // We calcluate snapping differently for horizontal lines and vertical lines,
                    // so we need to have different information, so we create DirectionalSnapInfo.
                    DirectionalSnapInfo vertSnapInfo = new DirectionalSnapInfo();
                    vertSnapInfo.SnapScore = double.PositiveInfinity;
                    vertSnapInfo.SnapRect = new Rect();

                    // Vert is top, but if we are doing sizing, then this would be bottom.
                    vertSnapInfo.SnapValue = movedElementRect.Top;
                    // When sizing from the bottom, the bottom edge is the value that snaps.
                    if ((type & SizeMoveTypes.SizeBottom) != 0)
                    {
                        vertSnapInfo.SnapValue = movedElementRect.Bottom;
                    }

                    // The snap snapping for top and bottom aren't mutually exclusive, but the snapping for left and right. because you
                    // cannot sizeright and sizeleft at the same time. So we do the two vertical snap cases first.
                    UpdateVerticalSnapLines(rectList, type, movedElementRect, vertSnapInfo, parent, minHeight);
                    DirectionalSnapInfo horizSnapInfo = new DirectionalSnapInfo();
                    horizSnapInfo.SnapScore = double.PositiveInfinity;
                    horizSnapInfo.SnapRect = new Rect();

                    // Horiz is left, but if we are doing sizing, then this would be right.
                    horizSnapInfo.SnapValue = movedElementRect.Left;
                    if ((type & SizeMoveTypes.SizeRight) != 0)
                    {
                        horizSnapInfo.SnapValue = movedElementRect.Right;
                    }

                    // Do the horizontal snapping.
                    UpdateHorizontalSnapLines(rectList, type, movedElementRect, horizSnapInfo, parent, minWidth);

                    // Based on the snapping information, adjust the rect
                    UpdateBasedOnSnapValue(ref movedElementRect, type, horizSnapInfo, vertSnapInfo);

                    // Other snapping, like arranging. Only check to add these lines if we actually are moving.
                    if ((type & SizeMoveTypes.Move) != 0)
                    {
                        // We know that if the snap score is less than Infinity that we were able to snap to
                        // another objects location. We only want to apply arrange lines if we haven't snapped
                        // to another object.
                        if (vertSnapInfo.SnapScore < double.PositiveInfinity && horizSnapInfo.SnapScore == double.PositiveInfinity)
                        {
                            // Equal-spacing lines are tried only when exactly one axis found an
                            // edge to align to. The aligned axis supplies the neighbour, SnapRect,
                            // whose gap the other axis tries to match.
                            DoHorizontalArrangeSnap(movedElementRect, vertSnapInfo, horizSnapInfo, rectList, parent);
                        }

                        if (horizSnapInfo.SnapScore < double.PositiveInfinity && vertSnapInfo.SnapScore == double.PositiveInfinity)
                        {
                            DoVerticanArrangeSnap(movedElementRect, vertSnapInfo, horizSnapInfo, rectList, parent);
                        }

                        // On a move, the position always comes from the snap values. An axis that
                        // found no snap still holds its starting value, which came from
                        // movedElementRect, so that axis does not change.
                        movedElementRect.X = horizSnapInfo.SnapValue;
                        movedElementRect.Y = vertSnapInfo.SnapValue;
                    }
                }
            }

            // Now return the deltas based in the new snapped position.
            double snappedDeltaX = movedElementRect.X - origElementRect.X;

            // Example: the original width is 100 and the snapped width is 120, so SizeRight
            // returns 20 for X whatever the X position is.
            if ((type & SizeMoveTypes.SizeRight) != 0)
            {
                snappedDeltaX = movedElementRect.Width - origElementRect.Width;
            }

            double snappedDeltaY = movedElementRect.Y - origElementRect.Y;

            if ((type & SizeMoveTypes.SizeBottom) != 0)
            {
                snappedDeltaY = movedElementRect.Height - origElementRect.Height;
            }

            // Show the lines, we still do it, because we use these rects for getting the lines positions
            ShowSnapLines(sizedElement);

            return new Point(snappedDeltaX, snappedDeltaY);
        }

        private void DoVerticanArrangeSnap(
            Rect movedElementRect,
            DirectionalSnapInfo vertSnapInfo,
            DirectionalSnapInfo horizSnapInfo,
            List<Rect> rectList,
            ToolKitPanel parent)
        {
            // Right vertical, we will check if there are any horizontal elements that we can arrange to
            double distance = VerticalDistanceBetweenRects(movedElementRect, horizSnapInfo.SnapRect);
            if (distance != 0)
            {
                // Now we see if there are any objects that are vertically
                // overlapping with vertSnapInfo.SnapRect
                foreach (var otherRect in rectList)
                {
                    if (HorizontalDistanceBetweenRects(horizSnapInfo.SnapRect, otherRect) == 0)
                    {
                        // Found an object we can snap with, the otherRect is to
                        // the right of vertSnapInfo.SnapRect
                        var otherDist = VerticalDistanceBetweenRects(horizSnapInfo.SnapRect, otherRect);
                        // This is the vertical counterpart of the equal-gap test in
                        // DoHorizontalArrangeSnap. Gaps are measured along Y between rects that
                        // overlap horizontally.
                        double snapScore = otherDist - distance;
                        if (otherDist != 0 && Math.Abs(snapScore) < SnapFieldSize && snapScore < vertSnapInfo.SnapScore)
                        {
                            vertSnapInfo.SnapScore = snapScore;
                            vertSnapInfo.SnapValue = movedElementRect.Top - snapScore;
                            var rect = new Rect(movedElementRect.Left, vertSnapInfo.SnapValue, movedElementRect.Width, movedElementRect.Height);
                            _vertArrangeLines = new ArrangementLines(rect, parent, horizSnapInfo.SnapRect, otherRect, ArrangeType.Vertical);
                        }
                        else
                        {
                            otherDist = VerticalDistanceBetweenRects(otherRect, movedElementRect);
                            snapScore = otherDist - distance;
                            if (otherDist != 0 && Math.Abs(snapScore) < SnapFieldSize && snapScore < vertSnapInfo.SnapScore)
                            {
                                vertSnapInfo.SnapScore = snapScore;
                                // This is half of the score, which centres the moved rect between
                                // the aligned neighbour and otherRect.
                                vertSnapInfo.SnapValue = movedElementRect.Top - (snapScore / 2);
                                var rect = new Rect(movedElementRect.Left, vertSnapInfo.SnapValue, movedElementRect.Width, movedElementRect.Height);
                                _vertArrangeLines = new ArrangementLines(
                                    rect, parent, horizSnapInfo.SnapRect, otherRect, ArrangeType.VerticalCentered);
                            }
                        }
                    }
                }
            }
        }

        private void DoHorizontalArrangeSnap(
            Rect movedElementRect,
            DirectionalSnapInfo vertSnapInfo,
            DirectionalSnapInfo horizSnapInfo,
            List<Rect> rectList,
            ToolKitPanel parent)
        {
            // Right horizontal, we will check if there are any vertical elements that we can arrange to
            double distance = HorizontalDistanceBetweenRects(movedElementRect, vertSnapInfo.SnapRect);
            if (distance != 0)
            {
                // Now we see if there are any objects that are horizontally
                // overlapping with vertSnapInfo.SnapRect
                foreach (var otherRect in rectList)
                {
                    if (VerticalDistanceBetweenRects(vertSnapInfo.SnapRect, otherRect) == 0)
                    {
                        // Found an object we can snap with, the otherRect is below
                        // the vertSnapInfo.SnapRect
                        var otherDist = HorizontalDistanceBetweenRects(vertSnapInfo.SnapRect, otherRect);
                        // snapScore is how far the gap from the neighbour to otherRect differs
                        // from the moved rect's gap. Example: the moved rect's right edge is at
                        // 100 and the neighbour's left edge is at 112, so distance is 12. The
                        // neighbour's right edge is at 150 and otherRect's left edge is at 160, so
                        // otherDist is 10 and snapScore is -2. The rect then moves 2 to the right,
                        // which makes both gaps 10.
                        double snapScore = otherDist - distance;
                        // The score must stay inside the 5-unit field and beat the best score so
                        // far. Because the comparison is signed, a more negative score counts as
                        // better.
                        if (otherDist != 0 && Math.Abs(snapScore) < SnapFieldSize && snapScore < horizSnapInfo.SnapScore)
                        {
                            horizSnapInfo.SnapScore = snapScore;
                            horizSnapInfo.SnapValue = movedElementRect.Left - snapScore;
                            var rect = new Rect(horizSnapInfo.SnapValue, movedElementRect.Top, movedElementRect.Width, movedElementRect.Height);
                            _horizArrangeLines = new ArrangementLines(rect, parent, vertSnapInfo.SnapRect, otherRect, ArrangeType.Horizontal);
                        }
                        else
                        {
                            // Otherwise this tries centring. It compares the gap from otherRect to
                            // the moved rect and shifts by half the difference, because centring
                            // between two rects splits the correction between both sides.
                            otherDist = HorizontalDistanceBetweenRects(otherRect, movedElementRect);
                            snapScore = otherDist - distance;
                            if (otherDist != 0 && Math.Abs(snapScore) < SnapFieldSize && snapScore < horizSnapInfo.SnapScore)
                            {
                                horizSnapInfo.SnapScore = snapScore;
                                horizSnapInfo.SnapValue = movedElementRect.Left - (snapScore / 2);
                                var rect = new Rect(horizSnapInfo.SnapValue, movedElementRect.Top, movedElementRect.Width, movedElementRect.Height);
                                _horizArrangeLines = new ArrangementLines(
                                    rect, parent, vertSnapInfo.SnapRect, otherRect, ArrangeType.HorizontalCentered);
                            }
                        }
                    }
                }
            }
        }

        [SuppressMessage(
            "Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void UpdateBasedOnSnapValue(
            ref Rect movedElementRect, SizeMoveTypes type, DirectionalSnapInfo horizSnapInfo, DirectionalSnapInfo vertSnapInfo)
        {
            // When sizing right, the snap value is a right edge and becomes a width. Otherwise it
            // is a left position. Bottom and Y work the same way.
            if ((type & SizeMoveTypes.SizeRight) != 0)
            {
                movedElementRect.Width = horizSnapInfo.SnapValue - movedElementRect.Left;
            }
            else
            {
                movedElementRect.X = horizSnapInfo.SnapValue;
            }

            if ((type & SizeMoveTypes.SizeBottom) != 0)
            {
                movedElementRect.Height = vertSnapInfo.SnapValue - movedElementRect.Top;
            }
            else
            {
                movedElementRect.Y = vertSnapInfo.SnapValue;
            }
        }

        private void UpdateHorizontalSnapLines(
            List<Rect> rectList,
            SizeMoveTypes type,
            Rect movedElementRect,
            DirectionalSnapInfo horizSnapInfo,
            ToolKitPanel parent,
            double minWidth)
        {
            // Left to left, left to right, right to right, right to left
            foreach (var rect in rectList)
            {
                if ((type & SizeMoveTypes.Move) != 0 || (type & SizeMoveTypes.SizeLeft) != 0)
                {
                    // An edge within 5 units of a sibling's edge qualifies. Among the qualifying
                    // siblings, the one that is nearest along the other axis wins, so an element
                    // snaps to the left edge of the block directly above it rather than one far
                    // away.
                    if (Math.Abs(rect.Left - movedElementRect.Left) <= SnapFieldSize)
                    {
                        // Since the widths are different, we want to be the closest horizontally, arbitrary lines
                        // x = 0 and x = 10, the element below will always snap to the first rect.
                        var vertSnapScore = Math.Abs(VerticalDistanceBetweenRects(movedElementRect, rect));
                        if (vertSnapScore < horizSnapInfo.SnapScore)
                        {
                            horizSnapInfo.SnapScore = vertSnapScore;
                            horizSnapInfo.SnapRect = rect;
                            horizSnapInfo.SnapValue = rect.X;
                            var lineElementRect = movedElementRect;
                            lineElementRect.X = horizSnapInfo.SnapValue;
                            _horizSnapLines = new AlignmentLines(parent, lineElementRect, rect, AlignType.Left);
                        }
                    }
                }

                if ((type & SizeMoveTypes.Move) != 0 || (type & SizeMoveTypes.SizeRight) != 0)
                {
                    if (Math.Abs(rect.Right - movedElementRect.Right) <= SnapFieldSize)
                    {
                        var vertSnapScore = Math.Abs(VerticalDistanceBetweenRects(movedElementRect, rect));
                        // Snapping right edges is skipped if it would leave the element no wider
                        // than the minimum width, measured from the moved rect's left edge.
                        if (vertSnapScore < horizSnapInfo.SnapScore && rect.Right - movedElementRect.Left > minWidth)
                        {
                            horizSnapInfo.SnapScore = vertSnapScore;
                            horizSnapInfo.SnapRect = rect;
                            Rect lineElementRect = movedElementRect;
                            if ((type & SizeMoveTypes.SizeRight) != 0)
                            {
                                horizSnapInfo.SnapValue = rect.Right;

                                // Adjust the width
                                lineElementRect.Width = Math.Max(0, horizSnapInfo.SnapValue - lineElementRect.Left);
                            }
                            else
                            {
                                // When moving, aligning the right edges means shifting X by the
                                // width. When sizing right, the right edge itself becomes the snap
                                // value.
                                horizSnapInfo.SnapValue = rect.Right - movedElementRect.Width;
                                lineElementRect.X = horizSnapInfo.SnapValue;
                            }

                            _horizSnapLines = new AlignmentLines(parent, lineElementRect, rect, AlignType.Right);
                        }
                    }
                }
            }
        }

        private void UpdateVerticalSnapLines(
            List<Rect> rectList,
            SizeMoveTypes type,
            Rect movedElementRect,
            DirectionalSnapInfo vertSnapInfo,
            ToolKitPanel parent,
            double minHeight)
        {
            // Llop through all the rects, top to top, top to bottom, bottom to bottom, bottom to top
            foreach (var rect in rectList)
            {
                if ((type & SizeMoveTypes.Move) != 0 || (type & SizeMoveTypes.SizeTop) != 0)
                {
                    if (Math.Abs(rect.Top - movedElementRect.Top) <= SnapFieldSize)
                    {
                        var snapScore = HorizontalDistanceBetweenRects(movedElementRect, rect);

                        // For top edges, the score is the absolute horizontal gap, so the sibling
                        // that is nearest sideways wins among those whose tops are within 5 units.
                        if (Math.Abs(snapScore) < vertSnapInfo.SnapScore)
                        {
                            vertSnapInfo.SnapScore = Math.Abs(snapScore);
                            vertSnapInfo.SnapRect = rect;
                            vertSnapInfo.SnapValue = rect.Top;
                            var lineElementRect = movedElementRect;
                            lineElementRect.Y = vertSnapInfo.SnapValue;
                            _vertSnapLines = new AlignmentLines(parent, lineElementRect, rect, AlignType.Top);
                        }
                    }
                }

                if ((type & SizeMoveTypes.Move) != 0 || (type & SizeMoveTypes.SizeBottom) != 0)
                {
                    if (Math.Abs(rect.Bottom - movedElementRect.Bottom) <= SnapFieldSize)
                    {
                        var snapScore = HorizontalDistanceBetweenRects(movedElementRect, rect);

                        // Bottom snapping is refused if the resulting height would not exceed the
                        // minimum height.
                        if (Math.Abs(snapScore) < vertSnapInfo.SnapScore && rect.Bottom - movedElementRect.Top > minHeight)
                        {
                            vertSnapInfo.SnapScore = Math.Abs(snapScore);
                            vertSnapInfo.SnapRect = rect;
                            if ((type & SizeMoveTypes.SizeBottom) != 0)
                            {
                                vertSnapInfo.SnapValue = rect.Bottom;
                            }
                            else
                            {
                                // When moving, the bottom edges line up by placing Top at the
                                // sibling's bottom minus the element's height.
                                vertSnapInfo.SnapValue = rect.Bottom - movedElementRect.Height;
                            }

                            // Adjust the height
                            Rect lineElementRect = movedElementRect;
                            lineElementRect.Height = Math.Max(0, rect.Bottom - lineElementRect.Top);
                            _vertSnapLines = new AlignmentLines(parent, lineElementRect, rect, AlignType.Bottom);
                        }
                    }
                }
            }
        }

        [SuppressMessage(
            "Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private List<Rect> GetSiblingElementRects(
            System.Windows.Controls.UIElementCollection siblings,
            System.Collections.ObjectModel.Collection<FrameworkElement> selectedItems)
        {
            List<Rect> rectList = new List<Rect>();

            if (siblings != null)
            {
                foreach (UIElement uiElement in siblings)
                {
                    // We also check against selected items, should start by checking
                    // the root element, since by default we assume moving the root element
                    var fe = uiElement as FrameworkElement;
                    if (uiElement != null)
                    {
                        // We need to get the actual element to get the setting, since the
                        // setting may not be on the root element.
                        var selectableElement = DesignerNodeHelpers.GetSelectableElement(fe);
                        // A sibling is excluded if it is selected or has snapping turned off. The
                        // setting is read from its selectable element, but the rect used is the
                        // sibling's own.
                        if (selectableElement != null && !selectedItems.Contains(selectableElement) && selectableElement.GetSnapTo())
                        {
                            // We grab the LargestElement in order to perform snapping, but
                            // this may not be the root element.
                            rectList.Add(fe.GetElementRect());
                        }
                    }
                }
            }

            return rectList;
        }

        [SuppressMessage(
            "Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private void SnapMovedElementRect(ref Rect movedElementRect, SizeMoveTypes type, FrameworkElement element, Size gridSize)
        {
            var snapOffset = element.GetSnapToGridOffset();
            // The grid offset is reduced modulo the grid, so an offset of 23 on a 10-unit grid
            // acts as 3.
            snapOffset.X %= gridSize.Width;
            snapOffset.Y %= gridSize.Height;

            if ((type & SizeMoveTypes.Move) != 0)
            {
                // Example: with a grid of 10 and an offset of 3, a left edge of 27 becomes 10 ×
                // round(2.4) + 3 = 23. The offset is removed before rounding and added back after,
                // as in the SizeLeft branch below.
                movedElementRect.X = gridSize.Width * Math.Round((movedElementRect.Left - snapOffset.X) / gridSize.Width) + snapOffset.X;
                movedElementRect.Y = gridSize.Height * Math.Round((movedElementRect.Top - snapOffset.Y) / gridSize.Height) + snapOffset.Y;
            }

            if ((type & SizeMoveTypes.SizeRight) != 0)
            {
                // For right and bottom sizing, only the size is rounded to whole grid cells, and
                // the offset is not applied. A zero grid size divides by zero here and yields NaN
                // or infinity.
                movedElementRect.Width = gridSize.Width * Math.Round(movedElementRect.Width / gridSize.Width);
            }
            else if ((type & SizeMoveTypes.SizeLeft) != 0)
            {
                var origX = movedElementRect.X;
                movedElementRect.X = gridSize.Width * Math.Round((movedElementRect.X - snapOffset.X) / gridSize.Width) + snapOffset.X;
                // When the left edge snaps, the width is grown by the same amount so that the
                // right edge stays where it was.
                movedElementRect.Width += origX - movedElementRect.X;
            }

            if ((type & SizeMoveTypes.SizeBottom) != 0)
            {
                movedElementRect.Height = gridSize.Height * Math.Round(movedElementRect.Height / gridSize.Height);
            }
            else if ((type & SizeMoveTypes.SizeTop) != 0)
            {
                var origY = movedElementRect.Y;
                movedElementRect.Y = gridSize.Height * Math.Round((movedElementRect.Y - snapOffset.Y) / gridSize.Height) + snapOffset.Y;
                movedElementRect.Height += origY - movedElementRect.Y;
            }
        }

        /// <summary>
        /// Updates the movedElementRect with the new size based on the type of operation, and clamps the value
        /// to the min values.
        /// </summary>
        /// <param name="origElementRect">Orig element rect</param>
        /// <param name="type">The type</param>
        /// <param name="delta">The operation delta, including things like snap to grid moves.</param>
        /// <param name="minWidth">The minimum width.</param>
        /// <param name="minHeight">The minimum height.</param>
        /// <param name="movedElementRect">The new size rect.</param>
        [SuppressMessage(
            "Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        [SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries", "LRM004:UseReturnValueInsteadOfSingleOutParameter",
            Justification = "TODO")]
        private void UpdateMovedElementRect(Rect origElementRect, SizeMoveTypes type, Point delta, double minWidth, double minHeight, out Rect movedElementRect)
        {
            movedElementRect = origElementRect;

            // A move shifts the rect without resizing it. Sizing flags are ignored when Move is
            // set.
            if ((type & SizeMoveTypes.Move) != 0)
            {
                movedElementRect.X += delta.X;
                movedElementRect.Y += delta.Y;
            }
            else
            {
                // Minimum size, changing this will require changes in various places.
                // Not sure if the user should be able to modify these yet.
                if ((type & SizeMoveTypes.SizeLeft) != 0)
                {
                    // The edge moves only if the new size would stay above the minimum. Otherwise
                    // the size is set to the minimum and the position stays unchanged.
                    if (movedElementRect.Width - delta.X > minWidth)
                    {
                        movedElementRect.Width -= delta.X;
                        movedElementRect.X += delta.X;
                    }
                    else
                    {
                        movedElementRect.Width = minWidth;
                    }
                }
                else if ((type & SizeMoveTypes.SizeRight) != 0)
                {
                    if (movedElementRect.Width + delta.X > minWidth)
                    {
                        movedElementRect.Width += delta.X;
                    }
                    else
                    {
                        movedElementRect.Width = minWidth;
                    }
                }

                if ((type & SizeMoveTypes.SizeTop) != 0)
                {
                    if (movedElementRect.Height - delta.Y > minHeight)
                    {
                        movedElementRect.Height -= delta.Y;
                        movedElementRect.Y += delta.Y;
                    }
                    else
                    {
                        movedElementRect.Height = minHeight;
                    }
                }
                else if ((type & SizeMoveTypes.SizeBottom) != 0)
                {
                    if (movedElementRect.Height + delta.Y > minHeight)
                    {
                        movedElementRect.Height += delta.Y;
                    }
                    else
                    {
                        movedElementRect.Height = minHeight;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the delta score for snapping.
        /// </summary>
        /// <param name="point0">Delta 0.</param>
        /// <param name="point1">Delta 1.</param>
        /// <returns>The delta score for snapping.</returns>
        public static double SnapScore(Point point0, Point point1)
        {
            var deltaX = point0.X - point1.X;
            var deltaY = point0.Y - point1.Y;
            // This is the squared distance, with no square root. Example: (0,0) and (3,4) give 25.
            // It is only good for comparing scores.
            return (deltaX * deltaX) + (deltaY * deltaY);
        }

        /// <summary>
        /// Snap the elements being sized.
        /// </summary>
        /// <param name="current">where the mouse is at currently.</param>
        /// <param name="parent">the parent panel.</param>
        /// <param name="elementsToSize">the collection of elements to be sized.</param>
        /// <param name="allowFlipping">if true will allow flipping.</param>
        public void SnapSizeElements(
            UIPosition current, ToolKitPanel parent, System.Collections.ObjectModel.Collection<FrameworkElement> elementsToSize, bool allowFlipping)
        {
            if (elementsToSize == null || elementsToSize.Count == 0)
            {
                return;
            }

            ResetSnapAdorner(parent, elementsToSize[0]);
            foreach (var item in elementsToSize)
            {
                if (parent != null)
                {
                    // The start bounds, not the current bounds, are used. This makes each resize
                    // absolute from where the drag began, so small errors do not build up between
                    // mouse moves.
                    Rect sizeRect = _startSizesBounds[item];
                    if (!sizeRect.IsInvalidBoundingRect())
                    {
                        // Compute the delta change based on the mouse move.
                        var currentModelPos = current.GetAsModelPosition(parent);
                        var startModelPos = _startSizesAnchorPoint[item].GetAsModelPosition(parent);
                        Point delta = new Point(currentModelPos.X - startModelPos.X, currentModelPos.Y - startModelPos.Y);

                        // When resizing, currently just do a simple right/bottom resize method.
                        // I'm pretty sure this is what windows does when holding control down.
                        if (elementsToSize.Count == 1)
                        {
                            var type = SizeMoveTypes.SizeRight;
                            type |= SizeMoveTypes.SizeBottom;
                            delta = SnapMoveSize(type, parent, item, delta, elementsToSize);

                            // Update the current size rect, this will allow the caller to apply the resize.
                            // Changing the types affects the calc for the deltas, so after the calc, we update.
                            sizeRect.Width = Math.Max(0, sizeRect.Width + delta.X);
                            sizeRect.Height = Math.Max(0, sizeRect.Height + delta.Y);
                            // type is only ever SizeRight | SizeBottom here, so these position
                            // adjustments do not run.
                            if ((type & SizeMoveTypes.SizeLeft) != 0)
                            {
                                sizeRect.X -= delta.X;
                            }

                            if ((type & SizeMoveTypes.SizeTop) != 0)
                            {
                                sizeRect.Y -= delta.Y;
                            }

                            // The size and position are written only when flipping is allowed.
                            // Otherwise this call changes nothing on the element.
                            if (allowFlipping)
                            {
                                // This auto_flips
                                item.SetElementSize(sizeRect.Size());
                                item.SetElementPosition(sizeRect.TopLeft());
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Assume the element being sized is a TabControl header
        /// </summary>
        /// <param name="current">where the mouse is at currently</param>
        /// <param name="parent">The parent panel.</param>
        /// <param name="elementsToSize">the collection of elements to be sized.</param>
        [SuppressMessage(
            "Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters",
            Justification = "It should always be a panel and we want to be explicit")]
        public void SnapSizeMakeSpaceElements(UIPosition current, ToolKitPanel parent, System.Collections.ObjectModel.Collection<FrameworkElement> elementsToSize)
        {
            foreach (var item in elementsToSize)
            {
                if (parent != null)
                {
                    Rect sizeRect = item.GetElementRect();
                    var viewElement = DesignerNodeHelpers.GetModelForVisual(item) as IViewElement;
                    var modelRect = viewElement.Bounds;
                    // _startSizesBounds must hold the item from BeginSnapSizeElements, or this
                    // lookup throws, even though origRect is not read afterwards.
                    Rect origRect = _startSizesBounds[item];
                    if (!modelRect.IsInvalidBoundingRect())
                    {
                        // Compute the delta change based on the mouse move.
                        var currentModelPos = current.GetAsModelPosition(parent);
                        var startModelPos = _startSizesAnchorPoint[item].GetAsModelPosition(parent);
                        var delta = new Point(currentModelPos.X - startModelPos.X, currentModelPos.Y - startModelPos.Y);

                        // When resizing, currently just do a simple right/bottom resize method.
                        // I'm pretty sure this is what windows does when holding control down.
                        var type = SizeMoveTypes.SizeRight | SizeMoveTypes.SizeBottom;
                        delta = SnapMoveSize(type, item, delta, elementsToSize);

                        // The snapped delta is applied to the element's current rect and clamped
                        // at 0, and the position is never changed.
                        var width = Math.Max(0, sizeRect.Width + delta.X);
                        var height = Math.Max(0, sizeRect.Height + delta.Y);
                        item.SetElementSize(new Size(width, height));
                    }
                }
            }
        }

        /// <summary>
        /// This returns the signed horizontal gap: positive when rect2 lies to the right of rect1,
        /// negative when it lies to the left, and 0 when the rects overlap or touch. Example: rect1
        /// spans 0..10 and rect2 spans 15..20, so the result is 5. With the two swapped, it is -5.
        /// </summary>
        private static double HorizontalDistanceBetweenRects(Rect rect1, Rect rect2)
        {
            double snapScore = 0;
            if (rect1.Right < rect2.Left)
            {
                snapScore = rect2.Left - rect1.Right;
            }

            if (rect2.Right < rect1.Left)
            {
                snapScore = rect2.Right - rect1.Left;
            }

            return snapScore;
        }

        /// <summary>
        /// This returns the signed vertical gap, with the same sign rule as
        /// HorizontalDistanceBetweenRects, using Top and Bottom.
        /// </summary>
        private static double VerticalDistanceBetweenRects(Rect rect1, Rect rect2)
        {
            double snapScore = 0;
            if (rect1.Bottom < rect2.Top)
            {
                snapScore = rect2.Top - rect1.Bottom;
            }

            if (rect2.Bottom < rect1.Top)
            {
                snapScore = rect2.Bottom - rect1.Top;
            }

            return snapScore;
        }

        /// <summary>
        /// Each line set is removed from the drawing surface before it is released. The line
        /// objects are rebuilt on every snap pass.
        /// </summary>
        private void Clear(bool removeAdorner)
        {
            if (_snapAdorner != null)
            {
                if (_vertSnapLines != null)
                {
                    _vertSnapLines.Clear(_snapAdorner.DrawingSurface);
                    _vertSnapLines = null;
                }

                if (_horizSnapLines != null)
                {
                    _horizSnapLines.Clear(_snapAdorner.DrawingSurface);
                    _horizSnapLines = null;
                }

                if (_horizArrangeLines != null)
                {
                    _horizArrangeLines.Clear(_snapAdorner.DrawingSurface);
                    _horizArrangeLines = null;
                }

                if (_vertArrangeLines != null)
                {
                    _vertArrangeLines.Clear(_snapAdorner.DrawingSurface);
                    _vertArrangeLines = null;
                }
            }

            // Removing the adorner also drops the layer reference, so the next ResetSnapAdorner
            // fetches the layer again.
            if (removeAdorner && _snapAdorner != null)
            {
                _adornerLayer.Remove(_snapAdorner);
                _adornerLayer = null;
                _snapAdorner = null;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "root", Justification = "TODO")]
        private void ResetSnapAdorner(ToolKitPanel parent, FrameworkElement root)
        {
            bool removeAdorner = false;
            // The adorner is rebuilt only when the panel changes. For the same panel, just the old
            // lines are cleared.
            if (_snapAdorner != null && _snapAdorner.AdornedElement != parent)
            {
                removeAdorner = true;
            }
            Clear(removeAdorner);

            // The adorner is created only if the panel shows snap lines. Without it, lines are
            // still computed but never drawn.
            if (_snapAdorner == null && parent != null && DesignerSurfaceProperties.GetShowSnaplines(parent))
            {
                _adornerLayer = AdornerLayer.GetAdornerLayer(parent);
                _snapAdorner = new SnapLinesAdorner(parent);
                _adornerLayer.Add(_snapAdorner);
            }
        }

        private void ShowSnapLines(DependencyObject root)
        {
            if (_snapAdorner != null && DesignerSurfaceProperties.GetShowSnaplines(root))
            {
                GeneralTransform transform = _snapAdorner.DrawingTransform;

                if (_vertSnapLines != null)
                {                    
                    _vertSnapLines.AddLines(_snapAdorner.DrawingSurface, transform);
                }

                if (_horizSnapLines != null)
                {
                    _horizSnapLines.AddLines(_snapAdorner.DrawingSurface, transform);
                }

                if (_horizArrangeLines != null)
                {
                    _horizArrangeLines.AddLines(_snapAdorner.DrawingSurface, transform);
                }

                if (_vertArrangeLines != null)
                {
                    _vertArrangeLines.AddLines(_snapAdorner.DrawingSurface, transform);
                }
            }
        }

        /// <summary>
        /// Update the width and height after maintaining aspect ratio, since we resize the width based on
        /// the height, we need to flip the height when the width is adjusted, or flip the width when the
        /// height is adjusted.
        /// </summary>
        /// <param name="allowNegative">if negative allowed.</param>
        /// <param name="originalWidth">original width.</param>
        /// <param name="originalHeight">originalHeight.</param>
        /// <param name="width">the width after being adjusted.</param>
        /// <param name="height">the height after being adjusted.</param>
        [SuppressMessage("Microsoft.Performance","CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void SizeToAspectRatio(bool allowNegative, double originalWidth, double originalHeight, ref double width, ref double height)
        {
            if (!allowNegative)
            {
                // With negatives disallowed, a drag past the anchor collapses the size to 0 rather
                // than flipping it.
                width = (width < 0) ? 0 : width;
                height = (height < 0) ? 0 : height;
            }

            // Example: the original is 200 × 100, giving a ratio of 2. A current size of 50 × 40
            // has a ratio of 1.25, which is smaller, so the width becomes 40 × 2 = 80. When the
            // current ratio is larger, the height follows the width instead. If both width and
            // height are 0, the ratio is NaN, the comparison fails and the height becomes 0.
            var currentAspectRatio = width / height;
            var originalAspectRatio = originalWidth / originalHeight;
            if (currentAspectRatio < originalAspectRatio)
            {
                width = (height * originalAspectRatio);
            }
            else
            {
                height = (width / originalAspectRatio);
            }
        }
    }
}
