using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Tag on the owner to keep track of make space. It is a tag so that we can share it between all makespace operations.
    /// It is ok to use a Tag for this because we do not need to store this on the document model because it serializes/deserializes itself
    /// </summary>
    internal sealed class MakeSpaceHelperTag : ITag
    {
       
        /// <summary>
        /// Tries to make space for an element that is resized. This works with user selecting an element and resizing it. Programmatically
        /// moving elements will not call this.
        /// </summary>
        /// <param name="sizingElement">The element that is resized</param>
        /// <param name="oldBounds">the previous bounds of <paramref name="sizingElement"/></param>
        /// <param name="newBounds">the current bounds of <paramref name="sizingElement"/></param>
        /// <param name="owner">the owner of the tags for global state</param>
        /// <param name="commitLevel">the commit level of the current operation, the same as <paramref name="owner"/>.CommitLevel</param>
        public void MakeSpaceOnResize(IViewElement sizingElement,  SMRect oldBounds, SMRect newBounds,
            ITagCollectionOwner owner, CommitLevel commitLevel)
        {
            var tracker = GetTrackerForElement(sizingElement);
            var visibleBlockDiagramChildren = IViewElementHelper.GetSiblings(sizingElement);
            bool isPlaceResize = CoreBatchRule.IsPlaceResize(owner);
            // An intermediate commit level is what marks the operation as nested. That changes
            // both which siblings are considered and how the Was* checks are evaluated.
            bool isNested = commitLevel == CommitLevel.Intermediate;
            // Get all of the siblings, if the type of model that it is iterating over is a StructureBuiltIn then we are dealing with elements that are in a structure on the blockdiagram 
            // that are stored nested inside that structure. This happens in for loops, frames in sequence, cases in case structures etc. So in order to recursivley call this operation we need to 
            // make sure we are doing it on the Enumerable of all of the same type of objects on the diagram because we want them to move to the right in the hierarchy. If we recursively call make space on the 
            // nested siblings in there children collection then they will move down in the hierarchy.

            var siblings = isPlaceResize && isNested ? visibleBlockDiagramChildren.OfType<StructureBuiltIn>() : visibleBlockDiagramChildren;
            siblings = siblings.Where(sibling => !IgnoredForMakeSpace(sibling));
            tracker.MakeSpaceIfNecessary(siblings, oldBounds, newBounds, isPlaceResize, isNested);
            _trackers[sizingElement] = tracker;
        }
        
        /// <summary>
        /// Checks that the view element should be considered for makespace purposes
        /// </summary>
        /// <param name="viewElement">viewelement to check</param>
        /// <returns>If the view element should be ignored for makespace purposes</returns>
        private static bool IgnoredForMakeSpace(IViewElement viewElement)
        {
            var ignore = viewElement as IAmIgnoredForMakeSpace;
            
            return ignore != null && ignore.IgnoredForMakeSpace;
        }

        /// <summary>
        /// Initializes the sizing element to be ready for make space, this should be called on the start of the drag/resize
        /// </summary>
        /// <param name="sizingElement">The element that is resized</param>
        public void InitializeForSizingElement(IViewElement sizingElement)
        {
            // When we dragging an element around we never call MakeSpaceOnResize() but we can call this to cache the location of the element
            GetTrackerForElement(sizingElement).InitializeSiblings();
        }

        /// <summary>
        /// Gets the tag from the owner, creates one if needed.
        /// </summary>
        /// <param name="owner">Owner who holds the tags</param>
        /// <returns>createes/gets the tag from the owner</returns>
        public static MakeSpaceHelperTag GetTag(ITagCollectionOwner owner)
        {
            // Only one tag exists per owner, so every make-space operation on that owner shares
            // the same trackers.
            var tag = TagCollectionHelpers.GetFirstTag<MakeSpaceHelperTag>(owner);
            if (tag != null)
            {
                return tag;
            }
            tag = new MakeSpaceHelperTag();
            TagCollectionHelpers.AddTag(owner, tag);
            return tag;
        }

        /// <summary>
        /// Gets the MakeSpaceHelperTag.EmptySpaceTracker for the given element. Maintains a dictionary of element to tracker. This helps to track each element's resize history without storing
        /// the history on the element itself.
        /// </summary>
        /// <param name="element">The element that we are concerned with</param>
        /// <returns>the tracker associated with this element and this MakeSpaceHelperTag</returns>
        private EmptySpaceTracker GetTrackerForElement(IViewElement element)
        {
            EmptySpaceTracker tracker;
            // There is one tracker per sizing element, kept for the tag's lifetime. Because
            // EmptySpaceTracker is a struct, it holds its state only through the dictionary copy
            // and its reference-type fields; the diff and old-bounds fields live on whichever copy
            // was changed.
            if (!_trackers.TryGetValue(element, out tracker))
            {
                tracker = new EmptySpaceTracker(element);
                _trackers[element] = tracker;
            }
            return tracker;
        }

        #region ITag implementation

        /// <summary>
        /// Gets the name of the tag
        /// </summary>
        public string TagName
        {
            get { return "NI.PF.MakeSpaceHelperTag"; }
        }

        /// <summary>
        /// Gets whether the tag participates in undo/redo
        /// </summary>
        public bool ParticipatesInUndoRedo
        {
            // The tag is not part of undo or redo, so the cached bounds are not rolled back by an
            // undo.
            get { return false; }
        }
        #endregion

        /// <summary>
        /// Structure to hold that start and end locations of an empty space
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Difference: {ToString()}")]
        private struct Difference
        {
            /// <summary>
            /// The start and end are opposite infinities, so Magnitude is infinite and HasValue is
            /// false. This is the "no overlap in this direction" value.
            /// </summary>
            public static readonly Difference Infinite = new Difference(float.PositiveInfinity, float.NegativeInfinity);
            private readonly float _start;
            private readonly float _end;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="start">Start</param>
            /// <param name="end">End</param>
            public Difference(float start, float end)
            {
                _end = end;
                _start = start;
            }

            /// <summary>
            /// Gets the start of the space
            /// </summary>
            public float Start
            {
                get { return _start; }
            }

            /// <summary>
            /// Gets the end of the space
            /// </summary>
            public float End
            {
                get { return _end; }
            }

            /// <summary>
            /// Gets the magnitude of the Empty space
            /// </summary>
            public float Magnitude
            {
                get { return Math.Abs(_start - _end); }
            }

            /// <summary>
            /// Gets if the struct has been correctly set
            /// </summary>
            public bool HasValue
            {
                // An unset diff has an infinite or NaN magnitude; the NaN comes from the
                // negative-infinity pair, because -inf minus -inf is NaN.
                get { return !(float.IsInfinity(Magnitude) || float.IsNaN(Magnitude)); }
            }

            /// <summary>
            /// Ovverride of ToString
            /// </summary>
            /// <returns>returns the location</returns>
            public override string ToString()
            {
                return HasValue ? string.Format(CultureInfo.InvariantCulture, "Start: {0} End: {1} Magnitude: {2}", Start, End, Magnitude) : "Unset";
            }
            
        }
        private readonly Dictionary<IViewElement, EmptySpaceTracker> _trackers = new Dictionary<IViewElement, EmptySpaceTracker>();
        
        /// <summary>
        /// Holds the regions that need to have whitespace inserted. Extracted from method so we don't have to pass values around.
        /// </summary>
        private struct EmptySpaceTracker
        {
            private MakeSpaceHelper _helper;
            private SMRect _oldBounds;
            private readonly Dictionary<IViewElement, SMRect> _siblingBounds;
            private readonly IViewElement _sizingElement;
            private Difference _topDiff;
            private Difference _leftDiff;
            private Difference _rightDiff;
            private Difference _bottomDiff;

            /// <summary>
            /// Tracks the details for make space as elements that are resized are checked. Elements we iterate over will be missing when resizing, which is why we cache the bounds.
            /// </summary>
            /// <param name="sizingElement">the element that is resized</param>
            public EmptySpaceTracker(IViewElement sizingElement) : this()
            {
                _sizingElement = sizingElement;
                // Top and left start as a negative-infinity pair and right and bottom as a
                // positive-infinity start. The "Start" comparisons in ConsiderSibling and
                // ConsiderParent then accept the first real value in each direction.
                _topDiff = new Difference(float.NegativeInfinity, float.NegativeInfinity);
                _leftDiff = new Difference(float.NegativeInfinity, float.NegativeInfinity);
                _rightDiff = new Difference(float.PositiveInfinity, float.NegativeInfinity);
                _bottomDiff = new Difference(float.PositiveInfinity, float.NegativeInfinity);

                _oldBounds = SMRect.InvalidSMRect;
                _siblingBounds = new Dictionary<IViewElement, SMRect>();
                _helper = new MakeSpaceHelper();

            }

            /// <summary>
            /// For elements that are dragged around we will not get OnResize so we need to pre-populate our tracking dictionary
            /// </summary>
            public void InitializeSiblings()
            {
                // Existing entries are kept, so bounds cached earlier in the gesture are not
                // overwritten by positions after a push.
                foreach (var sibling in IViewElementHelper.GetSiblings(_sizingElement))
                {
                    if (!_siblingBounds.ContainsKey(sibling))
                    {
                        _siblingBounds[sibling] = sibling.Bounds;
                    }
                }
            }

            /// <summary>
            ///  For all of the resized elements update the tag with new diffs
            /// <param name="siblings">Siblings that need to be considering for make space</param>
            /// <param name="oldBounds">Bounds of the resized element when this operation began</param>
            /// <param name="newBounds">Bounds after all updates</param>
            /// <param name="isPlaceResize">Wether the update was a place resize</param>
            /// <param name="isNested">If the element is nested</param>
            /// </summary>
            public void MakeSpaceIfNecessary(IEnumerable<IViewElement> siblings, SMRect oldBounds, SMRect newBounds, bool isPlaceResize, bool isNested)
            {
                // The four diffs are reset on every call, so each pass pushes only for overlaps
                // found in this pass. Only the sibling bounds cache and the previous bounds carry
                // over between calls.
                _topDiff = new Difference(float.NegativeInfinity, float.NegativeInfinity);
                _leftDiff =new Difference(float.NegativeInfinity, float.NegativeInfinity);
                _rightDiff = new Difference(float.PositiveInfinity, float.NegativeInfinity);
                _bottomDiff = new Difference(float.PositiveInfinity, float.NegativeInfinity);
                foreach (var sibling in siblings)
                {
                    ConsiderSibling(sibling, oldBounds, newBounds, isPlaceResize, isNested);
                }
                IViewElement parent = IViewElementHelper.GetParent(_sizingElement);
                ConsiderParent(parent as NestedDiagram, newBounds);
                //Make Space
                if (_leftDiff.HasValue)
                {
                    // All four directions reuse the one helper and are applied one after another
                    // in this order: left, top, right, bottom.
                    MakeSpaceForOverlap(_leftDiff.Start, _leftDiff.End, parent, MovementDirection.LeftRight);
                }
                if (_topDiff.HasValue)
                {
                    MakeSpaceForOverlap(_topDiff.Start, _topDiff.End, parent, MovementDirection.UpDown);
                }
                if (_rightDiff.HasValue)
                {
                    MakeSpaceForOverlap(_rightDiff.Start, _rightDiff.End, parent, MovementDirection.LeftRight);
                }
                if (_bottomDiff.HasValue)
                {
                    MakeSpaceForOverlap(_bottomDiff.Start, _bottomDiff.End, parent, MovementDirection.UpDown);
                }

                // Storing the new bounds and the post-move sibling bounds is what lets the next
                // step of the same gesture see where things were before it, since the tracker
                // lives in the tag across calls.
                _oldBounds = newBounds;
                // Update the current cache of bounds
                foreach (var sibling in siblings)
                {
                    _siblingBounds[sibling] = sibling.Bounds;
                }
            }
            /// <summary>
            /// Here we compute the overlap of the region in all four directions of the full region
            /// Because we overlap the full region the max of the start/ends are used to get the largest region that will then be 
            /// applied universally.
            /// </summary>
            /// <param name="sibling">Element we are checking</param>
            /// <param name="oldBounds">Bounds of the resized element when this operation began</param>
            /// <param name="newBounds">Bounds after all updates</param>
            /// <param name="isPlaceResize">Wether the update was a place resize</param>
            /// <param name="isNested">If the element is nested</param>
            private void ConsiderSibling(IViewElement sibling, SMRect oldBounds, SMRect newBounds, bool isPlaceResize, bool isNested)
            {
                var up = Difference.Infinite;
                var left= Difference.Infinite;
                var right = Difference.Infinite;
                var down= Difference.Infinite;

                // Wires and hidden elements are never pushed.
                if (sibling is Wire || !sibling.Visible)
                {
                    return;
                }
                //If placeResizing make sure that we do not get the initial place causing a full overlap being detected
                var overlapBounds = oldBounds;
                if (isPlaceResize)
                {
                    // On a place-resize the old size is zeroed so that the full overlap at the
                    // moment of placement is not treated as an existing overlap, which would make
                    // the check below skip every sibling.
                    overlapBounds.Height = 0;
                    overlapBounds.Width = 0;
                }
                
                // A sibling counts only if the new bounds reach it and the old bounds did not, so
                // a neighbour that was already overlapped, or was already pushed clear on an
                // earlier step, is not pushed again.
                if (!sibling.Bounds.Overlaps(newBounds) || sibling.Bounds.Overlaps(overlapBounds))
                {
                    return;
                }
                
                // The zeroed place-resize size applies only to the overlap test above; from here
                // on the first call uses the caller's oldBounds, and later calls use the bounds
                // stored at the end of the previous pass, so direction is judged against the
                // previous step of the gesture.
                oldBounds = _oldBounds.IsInvalid ? oldBounds : _oldBounds;
                SMRect siblingBounds;
                //use the cached bounds for the sibling if we have it otherwise use the current
                if (!_siblingBounds.TryGetValue(sibling, out siblingBounds))
                {
                    siblingBounds = sibling.Bounds;
                }
                //are we to the left of the sibling, then a leftward overlap exists
                var wasLeft = WasLeft(siblingBounds, oldBounds, newBounds, isPlaceResize, isNested);
                //are we above the sibling, then a upward overlap exists
                var wasAbove = WasAbove(siblingBounds, oldBounds, newBounds, isPlaceResize, isNested);
                //are we to the right of the sibling, then a rightward overlap exists
                var wasRight = WasRight(siblingBounds, oldBounds, newBounds, isPlaceResize, isNested);
                //are we below the sibling, then a downward overlap exists
                var wasBelow = WasBelow(siblingBounds, oldBounds, newBounds, isPlaceResize, isNested);

                if (wasLeft)
                {
                    //our right
                    if (sibling.Bounds.Right > _leftDiff.Start)
                        left = new Difference(sibling.Bounds.Right, newBounds.Left);
                }
                if (wasRight)
                {
                    //our left
                    if (sibling.Bounds.Left < _rightDiff.Start)
                        right = new Difference(sibling.Bounds.Left, newBounds.Right);

                }
                if (wasAbove)
                {
                    //our bottom
                    if (sibling.Bounds.Bottom > _topDiff.Start)
                        up = new Difference(sibling.Bounds.Bottom, newBounds.Top);
                }
                if (wasBelow)
                {
                    //our top
                    if (sibling.Bounds.Top < _bottomDiff.Start)
                        down = new Difference(sibling.Bounds.Top, newBounds.Bottom);
                }
                ApplyMinDiff(up, left, right, down);
            }

            /// <summary>
            /// In the case that we were to the left of the sibling
            /// </summary>
            /// <param name="siblingBounds">bounds of the sibling</param>
            /// <param name="oldBounds">bounds of the element prior to resizing</param>
            /// <param name="newBounds">bounds of the element after resizing</param>
            /// <param name="isPlaceResize">if the type of resize was place</param>
            /// <param name="isNested">if this operation is nested</param>
            /// <returns>if there is a leftward overlap to note</returns>
            private static bool WasLeft(SMRect siblingBounds, SMRect oldBounds, SMRect newBounds, bool isPlaceResize,
                bool isNested)
            {
                // For a non-nested place-resize, direction is decided by which of the sibling's
                // edge ranges the new edge falls in. In the other cases the sibling's position
                // relative to the previous bounds decides it.
                if (isPlaceResize && isNested == false)
                {
                    return newBounds.Left <= siblingBounds.Right && newBounds.Left >= siblingBounds.Left;
                }
                //logic here is strange, works for the place and normal resize cases
                return siblingBounds.Right <= oldBounds.Left;
            }
            /// <summary>
            /// In the case that we were to the right of the sibling
            /// </summary>
            /// <param name="siblingBounds">bounds of the sibling</param>
            /// <param name="oldBounds">bounds of the element prior to resizing</param>
            /// <param name="newBounds">bounds of the element after resizing</param>
            /// <param name="isPlaceResize">if the type of resize was place</param>
            /// <param name="isNested">if this operation is nested</param>
            /// <returns>if there is a rightward overlap to note</returns>
            private static bool WasRight(SMRect siblingBounds, SMRect oldBounds, SMRect newBounds, bool isPlaceResize,
                bool isNested)
            {
                if (isPlaceResize && isNested == false)
                {
                    return newBounds.Right >= siblingBounds.Left && newBounds.Right <= siblingBounds.Right;
                }
                return siblingBounds.Left >= oldBounds.Right;
            }
            /// <summary>
            /// In the case that we were above the sibling
            /// </summary>
            /// <param name="siblingBounds">bounds of the sibling</param>
            /// <param name="oldBounds">bounds of the element prior to resizing</param>
            /// <param name="newBounds">bounds of the element after resizing</param>
            /// <param name="isPlaceResize">if the type of resize was place</param>
            /// <param name="isNested">if this operation is nested</param>
            /// <returns>if there is an upward overlap to note</returns>
            private static bool WasAbove(SMRect siblingBounds, SMRect oldBounds, SMRect newBounds, bool isPlaceResize,
               bool isNested)
            {
                if (isPlaceResize && isNested == false)
                {
                    return newBounds.Top <= siblingBounds.Bottom && newBounds.Top >= siblingBounds.Top;
                }
                return siblingBounds.Bottom <= oldBounds.Top;
            }
            /// <summary>
            /// In the case that we were below the sibling
            /// </summary>
            /// <param name="siblingBounds">bounds of the sibling</param>
            /// <param name="oldBounds">bounds of the element prior to resizing</param>
            /// <param name="newBounds">bounds of the element after resizing</param>
            /// <param name="isPlaceResize">if the type of resize was place</param>
            /// <param name="isActive">if this operation is nested</param>
            /// <returns>if there is a downward overlap to note</returns>
            private static bool WasBelow(SMRect siblingBounds, SMRect oldBounds, SMRect newBounds, bool isPlaceResize,
                bool isActive)
            {
                if (isPlaceResize && isActive == false)
                {
                    return newBounds.Bottom >= siblingBounds.Top && newBounds.Bottom <= siblingBounds.Bottom;
                }
                return siblingBounds.Top >= oldBounds.Bottom;
            }

            /// <summary>
            /// Applies the minimum diff, so that if we have overlaps in more than one direction the one that is most truncated is the one 
            /// that creates the universal region. This keeps the global bounding box as small as possible
            /// </summary>
            /// <param name="top">Overlap Above</param>
            /// <param name="left">Overlap Left</param>
            /// <param name="right">Overlap Right</param>
            /// <param name="bottom">Overlap Below</param>
            private void ApplyMinDiff(Difference top, Difference left, Difference right, Difference bottom)
            {
                // Each axis is compared with the smaller magnitude of the other axis. An unset
                // direction has an infinite magnitude, so it never blocks the other axis. For
                // example, left 10 against top 30 keeps only the left push.
                var min = Math.Min(top.Magnitude, bottom.Magnitude);
                var min1 = Math.Min(left.Magnitude, right.Magnitude);
                if (left.HasValue || right.HasValue)
                {
                    // The HasValue checks keep an unset Infinite diff from overwriting a value
                    // found earlier. Magnitude alone would not do this, since an Infinite diff
                    // compared with another infinity could pass the test.
                    if (left.Magnitude <= min && left.HasValue)
                    {
                        _leftDiff = left;
                    }
                    if (right.Magnitude <= min && right.HasValue)
                    {
                        _rightDiff = right;
                    }
                }
                if (top.HasValue || bottom.HasValue)
                {
                    // A strict less-than here, against less-or-equal for left and right, means a
                    // tie between axes resolves to a horizontal push only.
                    if(top.Magnitude < min1 && top.HasValue)
                    {
                        _topDiff = top;
                    }
                    if (bottom.Magnitude < min1 &&bottom.HasValue)
                    {
                        _bottomDiff = bottom;
                    }
                }
            }
            /// <summary>
            /// Sets the diffs needed to grow the parent when the element extends past its bounds
            /// </summary>
            /// <param name="parent">parent of the nodes being considered</param>
            /// <param name="newBounds">the new size of the bounds after move</param>
            private void ConsiderParent(NestedDiagram parent, SMRect newBounds)
            {
                if (parent == null)
                    return;
                bool autoGrow = parent.Structure.AutoGrow;

                //top and left are really easy to check because we know that if we are in this method that they are negative, but if it exists normal make space should 
                //have already applied
                if (newBounds.Top < 0 && _topDiff.Start < 0)
                {
                    if (autoGrow || _topDiff.HasValue)
                        _topDiff = new Difference(0, newBounds.Top);
                }
                if (newBounds.Left < 0 && _leftDiff.Start < 0)
                {
                    if (autoGrow || _leftDiff.HasValue)
                        _leftDiff = new Difference(0, newBounds.Left);
                }

                // Width and Height serve as the far edges, again in the parent's own coordinates;
                // for example, width 200 and newBounds.Right 230 give a region from 200 to 230.
                if (parent.Bounds.Width < newBounds.Right)
                {
                    if (parent.Bounds.Width < _rightDiff.Start)
                    {
                        if (autoGrow || _rightDiff.HasValue)
                            _rightDiff = new Difference(parent.Bounds.Width, newBounds.Right);
                    }
                }
                if (parent.Bounds.Height < newBounds.Bottom)
                {
                    if (parent.Bounds.Height < _bottomDiff.Start)
                    {
                        if (autoGrow || _bottomDiff.HasValue)
                            _bottomDiff = new Difference(parent.Bounds.Height, newBounds.Bottom);
                    }
                }
            }
            /// <summary>
            /// Makes space using MakeSpaceHelper
            /// </summary>
            /// <param name="start">Where to begin moving elements</param>
            /// <param name="end">Where to end the element moving</param>
            /// <param name="parent">Parent of all the elements</param>
            /// <param name="direction">The direction of the shift</param>
            private void MakeSpaceForOverlap(float start, float end, IViewElement parent, MovementDirection direction)
            {
                //Keep sameish distance between elements because we are creating more space here
                end = start > end ? end - StockDiagramGeometries.WhiteSpaceBuffer : end + StockDiagramGeometries.WhiteSpaceBuffer;
                SMPoint startPoint = MovementDirectionHelpers.IsLeftRight(direction) ?
                    new SMPoint(start, 0) 
                    : new SMPoint(0, start);
                SMPoint endPoint = MovementDirectionHelpers.IsLeftRight(direction) ?
                    new SMPoint(end, 0) 
                    : new SMPoint(0, end);
                // The helper is given the start and end point along one axis only, with the other
                // coordinate set to zero, so it shifts everything past the start along that axis.
                _helper.InitializeMakeSpace(parent, new ModelPosition(parent, startPoint), _sizingElement);
                _helper.MakeSpaceElements(new ModelPosition(parent, endPoint), direction);

            }
        }


    }

}
