using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// Class representing any wire (visible or invisible).
	/// </summary>
	public class WireViewModel : ElementPositionViewModel
	{
		#region Fields

		/// <summary>
		/// Set when joint changes arrive during a user modification or when the bounds move, and
		/// cleared only by NotifyJointsChanged; transaction completion rebuilds the path only while
		/// this is set.
		/// </summary>
		private bool _jointsMayHaveChanged;
		/// <summary>
		/// Starts true in the constructor so the first RecomputeBounds reads Wire.Bounds. Otherwise
		/// it is set only by joint changes, so moving the whole wire does not recompute bounds.
		/// </summary>
		private bool _boundsMayHaveChanged;

		/// <summary>
		/// Top-left of the wire bounds. Every path point is stored relative to it: a joint at
		/// (120,80) with an offset of (100,50) is drawn at (20,30).
		/// </summary>
		private Point _lastOffset;
        private Rect _bounds;
        // Keep track of the last wire data type in its current view.
        private IDataType _lastDataType;
        private WireSegment _mouseOverSegment;
        private WireSegment _selectedSegment;
        private ObservableCollection<WireSegment> _selectedSegments = new ObservableCollection<WireSegment>();
        private WireSelectionMode _selectionMode;
        private bool _delayUpdateSelection;
	    /// <summary>
	    /// The sign flips on every SilverlightHackNudge call, so successive calls return -0.0001,
	    /// 0.0001, -0.0001 and repeated nudges cancel out instead of piling up.
	    /// </summary>
	    private double _silverlightHackNudgeAmount = .0001; // Keep this so that the nudge goes back and forth when we are trying to reset PropertyChanged

		private PathGeometry _outerPathData;
		private PathGeometry _innerPathData;

		#endregion

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="element">The wire element.</param>
		[SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO" )]
		public WireViewModel( Element element )
			: base( element )
		{
			// Each geometry gets its own figure collection. Outer and inner geometries are rebuilt
			// in step, figure for figure and segment for segment.
			_outerPathData = CreatePathData();
			_innerPathData = CreatePathData();

			_jointsMayHaveChanged = false;
			_boundsMayHaveChanged = true;

			// Bounds must come before the path data because UpdatePathData subtracts _lastOffset
			// from every joint. With the default offset, every point would be drawn off by the
			// wire's position.
			RecomputeBounds();

			// Finalizing is true here, so the first geometry is set directly and never animated.
			UpdatePathData( true );

			// Recorded after construction so the first NotifyTypeChanged only fires if the type
			// really changes afterwards.
			_lastDataType = Wire.DataType;

			// Subscribed last, so nothing done during construction reaches the hard-selection
			// handler.
			_selectedSegments.CollectionChanged += HandleSelectedSegmentsChanged;
		}

		/// <summary>
		/// Gets the left extent of the view element.
		/// </summary>
		/// <value>The required double value.</value>
		public override double Left
		{
			get { return _lastOffset.X; }
		}

		/// <summary>
		/// Gets the top extent of the view element.
		/// </summary>
		/// <value>The required double value.</value>
		public override double Top
		{
			get { return _lastOffset.Y; }
		}

		/// <summary>
		/// Gets the wire model element for this wire view model.
		/// </summary>
		/// <value>The required wire model element.</value>
		public Wire Wire
		{
			get { return (Wire)Element; }
		}

		/// <summary>
		/// Gets the data type of the wire model element.
		/// </summary>
		/// <value>The required IDataType value.</value>
		public IDataType DataType
		{
			get { return Wire.DataType; }
		}

		/// <summary>
		/// Gets a list of joints for the wire model element.
		/// </summary>
		/// <value>The required IList value.</value>
		public IList<WireJoint> Joints
		{
			get { return Wire.Joints; }
		}

		/// <summary>
		/// Gets the outer path geometry data.
		/// </summary>
		/// <value>The required PathGeometry value.</value>
		public PathGeometry OuterPathData
		{
			get { return _outerPathData; }
		}

		/// <summary>
		/// Gets the inner path geometry data.
		/// </summary>
		/// <value>The required PathGeometry value.</value>
		public PathGeometry InnerPathData
		{
			get { return _innerPathData; }
		}

		/// <summary>
		/// Gets the offset.
		/// </summary>
		/// <value>The required Point value.</value>
		public Point Offset
		{
			get { return _lastOffset; }
		}

		/// <summary>
		/// Gets the bounds so designers can displace all the path data.
		/// </summary>
		/// <value>The required Rect value.</value>
		public Rect Bounds
		{
			get { return _bounds; }
		}
		/// <summary>
		/// The segment that is currently selected. Gets or sets the selected segment.
		/// </summary>
		/// <value>The selected segment.</value>
		public WireSegment SelectedSegment
		{
			get { return _selectedSegment; }
			set
			{
                // Reassigning the same segment does nothing, so it raises no notifications.
                if (!ReferenceEquals(_selectedSegment, value))
                {
                    // HardSelected depends only on whether a segment is set, so it changes only
                    // when going from null to a segment or back. Switching between two segments
                    // leaves it unchanged.
                    var notifyHardSelectChange = (_selectedSegment == null || value == null);
                    _selectedSegment = value;
                    // Null is ignored by AddToSelection, so clearing the hard selection never
                    // clears the selected set. The Add raised here reaches
                    // HandleSelectedSegmentsChanged, which reassigns only when SelectedSegment is
                    // null, so there is no recursion.
                    AddToSelection(_selectedSegment);
                    NotifyPropertyChanged("SelectedSegment");
                    if (notifyHardSelectChange)
                    {
                        NotifyPropertyChanged("HardSelected");
                    }
                }
			}
		}

		/// <summary>
		/// The segment that the mouse is currently over. Gets or sets the mouse over segment.
		/// </summary>
		/// <value>The mouse over segment.</value>
		public WireSegment MouseOverSegment
		{
			get { return _mouseOverSegment; }
			set
            {
				if( !ReferenceEquals(_mouseOverSegment, value))
                {
					_mouseOverSegment = value;
					NotifyPropertyChanged( "MouseOverSegment" );
				}
			}
		}

        public WireSelectionMode SelectionMode
        {
            get { return _selectionMode; }
            private set
            {
                if (_selectionMode != value)
                {
                    _selectionMode = value;
                    NotifyPropertyChanged("SelectionMode");
                }
            }
        }

		/// <summary>
		/// Gets whether the wire is currently selected.
		/// </summary>
		/// <value>The required Boolean value.</value>
		public bool HardSelected
		{
			// True whenever a hard-selected segment exists, even if the set holds other segments
			// too.
			get { return !(SelectedSegment == null); }
		}

		public IEnumerable<WireSegment> SelectedSegments
		{
			get { return _selectedSegments; }
		}

		public IEnumerable<WireSegment> ValidSelectedSegments
		{
			// The selected set can keep segments that now belong to another wire, for example
			// after the model splits or merges wires. This filters to segments owned by this wire.
			get { return _selectedSegments.Where( segment => segment.Wire == Wire ); }
		}

        #region Methods

        /// <summary>
		/// Removes the specified WireSegment from the list of selected segments.
		/// </summary>
		/// <param name="segment">The WireSegment that should be removed.</param>
        public void DeselectSegment(WireSegment segment)
        {
			// Removing a segment raises Remove, and the handler already clears SelectedSegment if
			// that segment was the hard selection.
			var wasHardSelected = ReferenceEquals(SelectedSegment, segment);
			_selectedSegments.Remove(segment);
            if (wasHardSelected)
            {
				SelectedSegment = _selectedSegments.FirstOrDefault();
            }
        }

        /// <summary>
        /// Processes a mouse down gesture on a WireSegment.
        /// Updates the context sensitive selection state of the wire.
        /// --Clear -> Segment -> Branch -> Wire -> Clear -->
        /// Selection is cleared by clicking on empty canvas.
        /// Click a segment to select it in segment mode.
        /// Click a selected segment to switch to branch mode.
        /// Click a selected branch to select entire wire.
        /// Click a selected wire to clear selection.
        /// </summary>
        /// <param name="segment">WireSegment that was clicked on.</param>
        public void ClickOnSegment( WireSegment segment )
        {
            // With the extend or shift key, the segment joins the selection and becomes the hard
            // selection. The selection mode is left unchanged and does not rotate.
            if (KeyboardHelpers.IsJustExtendKeyDown() || KeyboardHelpers.IsJustShiftKeyDown())
            {
                // The user is trying to add to the current selection
                SelectedSegment = segment;
                return;
            }

            // A click on an already selected segment moves the hard selection to it and advances
            // Segment to Branch to Wire to Segment.
            if (IsSelected(segment))
            {
                SelectedSegment = segment;
                RotateSelectionMode();
            }
            else
            {
                // User clicked on an unselected segment.
                ClearSelection();
                // Clearing first means the clicked segment becomes the only member of the set.
                SelectedSegment = segment;
                SelectionMode = WireSelectionMode.SelectSegment;
            }
        }

        /// <summary>
        /// Clears the current wire selection.
        /// </summary>
        public void ClearSelection()
        {
            // The hard selection must be cleared before Clear. Clear raises Reset, which
            // HandleSelectedSegmentsChanged ignores, so otherwise SelectedSegment would point at a
            // segment that is no longer in the set.
            SelectedSegment = null;
            _selectedSegments.Clear();
            SelectionMode = WireSelectionMode.SelectSegment;
        }

		/// <summary>
		/// Adds the specified wire segment to the selection.
		/// </summary>
		/// <param name="segment">The wire segment to add to the selection.</param>
		public void AddToSelection( WireSegment segment )
		{
			// Null is ignored, which lets the SelectedSegment setter pass null straight through.
			if( segment == null )
			{
				return;
			}

			// Duplicates are skipped, so each segment appears in the set at most once.
			if( !SelectedSegments.Contains( segment ) )
			{
                _selectedSegments.Add(segment);
			}
		}

		/// <summary>
		/// Adds the specified collection of wire segments to the selection.
		/// </summary>
		/// <param name="segments">The wire segments to add to the selection.</param>
		public void AddToSelection( IEnumerable<WireSegment> segments )
		{
			if( segments == null )
			{
				return;
			}

			foreach( var segment in segments )
			{
				AddToSelection( segment );
			}
		}
		/// <summary>
		/// Switches to SegmentifySelected mode and selects the currently hard selected segment.
		/// </summary>
		public void SelectSegment()
		{
			// The hard segment must still be parented by a Wire. Otherwise the selection and the
			// mode are left as they are.
			if( SelectedSegmentIsValid() )
			{
				// Clear raises Reset, which leaves the hard selection untouched, so the same
				// segment can be added back right away.
				_selectedSegments.Clear();
				_selectedSegments.Add( _selectedSegment );
				SelectionMode = WireSelectionMode.SelectSegment;
			}
		}

        /// <summary>
        /// Switches to SelectBranch mode and selects all the segments in the current branch.
        /// </summary>
        public void SelectBranch()
        {
            if (SelectedSegmentIsValid())
            {
                _selectedSegments.Clear();
                // Only the branch that contains the hard segment is selected. The hard segment
                // itself stays the hard selection.
                _selectedSegments.AddRange(Wire.GetBranchWithSegment(_selectedSegment));
                SelectionMode = WireSelectionMode.SelectBranch;
            }
        }

        /// <summary>
        /// Switches to SelectWire mode and selects all the segments of the wire.
        /// </summary>
        public void SelectWire()
        {
            // Unlike segment and branch mode, no valid hard segment is needed here, because every
            // segment of the wire is selected.
            _selectedSegments.Clear();
            _selectedSegments.AddRange(Wire.Segments);
            SelectionMode = WireSelectionMode.SelectWire;
        }

        /// <summary>
        /// Selects segments based on current selection mode.
        /// This is the public method that fits the selection logic for use from a mouse click or double click.
        /// </summary>
        public void RotateSelectionMode()
        {
            // The third branch covers SelectWire and any other value, which returns the selection
            // to a single segment.
            if (SelectionMode == WireSelectionMode.SelectSegment)
            {
                SelectBranch();
            }
            else if (SelectionMode == WireSelectionMode.SelectBranch)
            {
                SelectWire();
            }
            else // there is a selected segment with selection mode SelectWire
            {
                SelectSegment();
            }
        }

        public bool IsSelected( WireSegment segment )
        {
            // Null is never reported as selected.
            return segment != null && SelectedSegments.Contains( segment );
        }

		/// <summary>
		/// Compute wire specific connectivity.
		/// </summary>
		/// <param name="oldElement">The old element.</param>
		/// <param name="newElement">The new element.</param>
		protected override void Rebind( Element oldElement, Element newElement )
		{
			// The base class rebinds first, so Wire already refers to the new element when the
			// geometry is rebuilt below.
			base.Rebind( oldElement, newElement );

			//Elements that come out of pastes will be marked as dirty if we find out the hard way
            NotifyJointsChanged( true );
			// A pasted or rebound wire may carry a different type than the one last recorded.
			NotifyTypeChanged(); //Don't wait for the next update if the type changes
		}

		/// <summary>
		/// Finalize changes when an atomic animation completes.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">Event arguments sent with the event.</param>
		protected override void AtomicAnimationComplete( object sender, EventArgs e )
		{
			//Recompute the bounds.
			RecomputeBounds();

			// Need to change the joints in case a new one was added/removed during the animation
			NotifyJointsChanged( true );

			//Do not skip the outermost transaction completion
			base.AtomicAnimationComplete( sender, e );
		}
		/// <summary>
		/// Called when a transaction that has not been aborted ends in a non-nested context, transactions are complete .
		/// </summary>
		protected override void OutermostTransactionComplete()
		{
			// While property changes animate, AtomicAnimationComplete does this work when the
			// animation ends. Doing it here too would snap the geometry before the animation
			// finishes.
			if( !IsAnimatingPropertyChanges )
			{
				//Only notify changes of bounds and joints if not animating property changes
				RecomputeBounds();

				// Rebuilt with finalizing true, so the final geometry is set directly, with no
				// animation.
				if( _jointsMayHaveChanged )
				{
					NotifyJointsChanged( true );
				}

			    // Segment collection changes during a user modification were held back until now,
			    // so the selection is rebuilt once against the finished wire.
			    if (_delayUpdateSelection)
			    {
			        UpdateSelectionFromWire();
			    }
			}

			// The base call comes last so anything it triggers sees the updated bounds, geometry
			// and selection.
			base.OutermostTransactionComplete();
		}

		/// <summary>
		/// Notifies that a modification transaction is complete.
		/// </summary>
		protected override void UserModificationComplete()
		{
			// Changes held back during the modification are handled after the base call.
			// Finalizing is false here, so the geometry may animate when AnimatePropertyChanges is
			// on.
			base.UserModificationComplete();

			if( _jointsMayHaveChanged )
			{
				NotifyJointsChanged( false );
			}

			NotifyTypeChanged();
		}

		/// <summary>
		/// Notifies that an element property has changed.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="propertyName">The changed property.</param>
		protected override void ViewElementPropertyChanged( object sender, string propertyName )
		{
			base.ViewElementPropertyChanged( sender, propertyName );

            // The bounds recompute only when this flag is set first, so the flag must be set
            // before RecomputeBounds runs.
            if (propertyName == "Joints")
            {
				_boundsMayHaveChanged = true;
				_jointsMayHaveChanged = true;

                // During a user modification the work is deferred to UserModificationComplete so
                // that several joint edits cause only one geometry rebuild.
                if (InUserModification)
                {
                    NeedUserModificationComplete();
                }
                else
                {
					RecomputeBounds();
                    NotifyJointsChanged( false );
                }
			}
            else if ("DataType" == propertyName)
            {
                if (InUserModification)
                {
                    NeedUserModificationComplete();
                }
                else
                {
                    NotifyTypeChanged();
                }
			}
		}

		/// <summary>
        /// Notifies that a collection property on an element has changed.
        /// </summary>
        /// <param name="sender">The object raising the event.</param>
        /// <param name="e">Event arguments sent with the event.</param>
		protected override void ViewElementCollectionChanged( object sender, NotifyCollectionChangedEventArgs e )
		{
			//If neither the new or old items of the collection are joints, ignore the event.
			//Otherwise, notify about changes and update.

            if ((e.NewItems != null && e.NewItems.OfType<WireJoint>().Any()) ||
				(e.OldItems != null && e.OldItems.OfType<WireJoint>().Any()))
            {
				// Joint items may arrive through either NewItems or OldItems, so additions,
				// removals and replacements are all handled.
				_jointsMayHaveChanged = true;
				_boundsMayHaveChanged = true;

                if (InUserModification)
                {
                    NeedUserModificationComplete();
                }
                else
                {
					RecomputeBounds();
                    NotifyJointsChanged( false );
                }
			}
			// This check is separate from the joint check: one event can change both joints and
			// segments, and both need handling.
			if ((e.NewItems != null && e.NewItems.OfType<WireSegment>().Any()) ||
				(e.OldItems != null && e.OldItems.OfType<WireSegment>().Any()))
			{
			    if (InUserModification)
			    {
			        // Handled in OutermostTransactionComplete, so the selection is only rebuilt
			        // once the wire has reached its final shape.
			        _delayUpdateSelection = true;
			    }
			    else
			    {
			        UpdateSelectionFromWire();
			    }
			}

			base.ViewElementCollectionChanged( sender, e );
		}

        #region Selection change handlers

        /// <summary>
        /// Only Add and Remove are handled. Reset, raised by Clear, never touches the hard
        /// selection, so callers that clear the set must manage SelectedSegment themselves.
        /// </summary>
        private void HandleSelectedSegmentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // If nothing hard-selected yet, use the first item of this set as the hard-selection.
                if (SelectedSegment == null)
                {
                    // The first segment in the set becomes the hard selection. This also applies
                    // when AddRange adds many segments at once.
                    SelectedSegment = SelectedSegments.FirstOrDefault();
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // If the hard-selected item is removed from the collection, reset the hard-selection state.
                if (SelectedSegment != null && e.OldItems.Contains(SelectedSegment))
                {
                    // The hard selection is dropped rather than moved, and DeselectSegment then
                    // picks a replacement.
                    SelectedSegment = null;
                }
            }
        }

		/// <summary>
		/// If in branch/full-wire selection mode, add new segments that may have been added to the selection if the wire changed during the transaction, removing stale ones.
		/// </summary>
		private void UpdateSelectionFromWire()
		{
			// Cleared first so that the rebuild below is not repeated at the next outermost
			// completion.
			_delayUpdateSelection = false;

            // Stays null in SelectSegment mode, or when no valid hard segment is left in branch
            // mode, and then the selection is left as it is.
            IEnumerable<WireSegment> wireFromCurrentMode = null;
            if (SelectionMode == WireSelectionMode.SelectWire)
			{
                wireFromCurrentMode = Wire.Segments;
			}
			else if (SelectionMode == WireSelectionMode.SelectBranch)
			{
				// The branch is anchored on the first selected segment still owned by this wire,
				// because the hard segment may have moved to another wire.
				var hardSegment = ValidSelectedSegments.FirstOrDefault();
				if (hardSegment != null)
				{
					wireFromCurrentMode = Wire.GetBranchWithSegment( hardSegment );
				}
			}

            if (wireFromCurrentMode != null)
            {
                var bothElemsOnly = SelectedSegments.Intersect(wireFromCurrentMode);

                // Wire items that are not yet selected.
            	var newSelectedSegments = (from s in wireFromCurrentMode
            	                                     where !bothElemsOnly.Contains(s)
            	                                     select s);

				// Selected items that are no longer in the wire.
				var deadSegments = _selectedSegments.Where(s => !bothElemsOnly.Contains(s)).ToList();

				// Give invalid items one last chance to stay in the selection if they are the hard selection member.
				deadSegments.Remove(SelectedSegment);

				deadSegments.ForEach(old => _selectedSegments.Remove(old));

				_selectedSegments.AddRange(newSelectedSegments);
     
            }
        }

        #endregion

        #region Path data management

        /// <summary>
		/// Creates the default path data.
		/// </summary>
		/// <returns>The created path data.</returns>
		[SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO" )]
		protected PathGeometry CreatePathData()
		{
			var pathGeometry = new PathGeometry();
			var pathFigureCollection = new PathFigureCollection();
			pathGeometry.Figures = pathFigureCollection;
			return pathGeometry;
		}

		/// <summary>
		/// Updates the wire bounds.
		/// </summary>
        private bool RecomputeBounds()
		{
      	    // Joints are stored relative to the wire, so a move changes neither them nor these
      	    // bounds, and the recompute is skipped.
      	    if( !_boundsMayHaveChanged )
			{
				// An example where bounds don't change is a move operation since joints are relative
				return false;
			}

			// Cleared before reading, so a failed or empty read still waits for the next joint
			// change.
			_boundsMayHaveChanged = false;

			// A wire with no joints keeps its previous bounds and offset.
			if( Wire.Joints.Any() )
			{
				Rect newBounds = Wire.Bounds;
				if( _bounds != newBounds )
				{
					// Path points are relative to the offset, so a change in bounds can move every
					// drawn point and the geometry must be rebuilt.
					_jointsMayHaveChanged = true;
					_bounds = newBounds;

					Point topLeft = _bounds.TopLeft();
					if (topLeft != Offset)
					{
						_lastOffset = topLeft;
						NotifyPropertyChanged( "Offset" );
						NotifyLeftChanged(true); //Differentiate wire updating from UI so we don't send too many messages
						NotifyTopChanged(true); // Differentiate wire updating from UI so we don't send too many messages
					}

					NotifyPropertyChanged( "Bounds" );
					// True only when the bounds changed. False when they were unchanged, skipped,
					// or the wire has no joints.
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Animates the disappearance of a single wire.
		/// </summary>
		protected void AnimateDeleteWithCollapse()
		{
			// The collapse happens in three steps. PrepareForAnimation moves any newly added
			// figures and segments onto existing points, then the animated clear calls pull every
			// segment onto its figure's start point. The figures are removed later by a
			// non-animated rebuild.
			var innerFigures = _innerPathData.Figures;
			PathFigure innerFigure = null;
			int nextInnerFigure = 0;
			int nextInnerSegment = 0;

			var outerFigures = _outerPathData.Figures;
			PathFigure outerFigure = null;
			int nextOuterFigure = 0;
			int nextOuterSegment = 0;

			PrepareForAnimation();

			// We still need to call ClearExtraFigures to set the count back to where it should be for the future
			// Subsequent complete(d) transactions will add/remove the right number of figures that we still need.
			var wireOrigin = innerFigures[0].StartPoint;
			// innerFigure is still null here, so this call only resets the segment counter.
			ClearExtraSegments( innerFigure, ref nextInnerSegment, true, wireOrigin );
			// With the counter at 0, every figure is cleared. Each one collapses onto its own
			// start point.
			ClearExtraFigures( innerFigures, ref nextInnerFigure, true );
			ClearExtraSegments( outerFigure, ref nextOuterSegment, true, wireOrigin );
			ClearExtraFigures( outerFigures, ref nextOuterFigure, true );
		}

        /// <summary>
        /// Animates the deletion of a connector or parameter, gradually deleting the view elements associated with the model element from the existing content.
        /// </summary>
        /// <param name="multiDelete">Whether there is a group delete.</param>
        /// <returns>True if the animation starts, false otherwise. If the animation doesn't start, the element will be deleted without a call to <see cref="ViewElement.AnimateComplete"/>.</returns>
        public override bool AnimateDelete(bool multiDelete)
        {
            // In a group delete the base class animates the wire along with the other elements,
            // and only a single delete collapses the wire onto itself.
            if (multiDelete)
            {
                return base.AnimateDelete(multiDelete);
            }
            else
            {
                AnimateDeleteWithCollapse();
                // Always reported as started, so completion comes from the animation and not from
                // an immediate delete.
                return true;
            }
        }

		/// <summary>
		/// Prepares for animation.
		/// </summary>
		protected void PrepareForAnimation()
		{
			// A copy of the offset, so every point in this pass uses the same origin even if the
			// bounds change during animation setup.
			var lastOffset = _lastOffset;

			var innerFigures = _innerPathData.Figures;
			QuadraticBezierSegment innerSegment = null;
			PathFigure innerFigure = null;
			int nextInnerFigure = 0;
			int nextInnerSegment = 0;

			var outerFigures = _outerPathData.Figures;
			QuadraticBezierSegment outerSegment = null;
			PathFigure outerFigure = null;
			int nextOuterFigure = 0;
			int nextOuterSegment = 0;
			// find next figures

			var lastSetInnerFigureStart = new Point( 0, 0 );
			var lastSetOuterFigureStart = new Point( 0, 0 );

			var joints = Wire.WalkJoints();
			var firstJoint = true;
			foreach( var jointPair in joints )
			{
				if( !jointPair.IsStart )
				{
					Point wireLocation;
					// A new figure starts at the first joint and at each branch, so a wire with
					// two branches uses at least two figures.
					if( firstJoint || jointPair.IsBranch )
					{
						firstJoint = false;

						wireLocation = new Point( jointPair.Previous.X - lastOffset.X, jointPair.Previous.Y - lastOffset.Y );
						// animate next innerFigure and outerFigure start locations to last start locations, or to the point if it's the first
						GetNextFigure( innerFigures, ref innerFigure, ref nextInnerFigure, ref nextInnerSegment, false, true, wireLocation );
						// A figure that is new, in outer and therefore in inner as well, starts at
						// the last existing start point, so its animation grows out of the
						// existing wire. An existing figure records its start point for the next
						// new one.
						if( GetNextFigure( outerFigures, ref outerFigure, ref nextOuterFigure, ref nextOuterSegment, false, true, wireLocation ) )
						{
							innerFigure.StartPoint = lastSetInnerFigureStart;
							outerFigure.StartPoint = lastSetInnerFigureStart;
						}
						else
						{
							lastSetInnerFigureStart = innerFigure.StartPoint;
							lastSetOuterFigureStart = lastSetInnerFigureStart;
						}
					}
					if( jointPair.Previous != null )
					{
						wireLocation = new Point( jointPair.Current.X - lastOffset.X, jointPair.Current.Y - lastOffset.Y );

						// animate next innerSegment and outerSegment to last set location
						// or to the wire location if it's the first one
						GetNextSegment( innerFigure, ref innerSegment, ref nextInnerSegment );
						// New segments start as a zero-length curve at the last known point,
						// because both of their points are the same. Existing segments only move
						// that point forward.
						if( GetNextSegment( outerFigure, ref outerSegment, ref nextOuterSegment ) )
						{
							innerSegment.Point1 = lastSetOuterFigureStart;
							outerSegment.Point1 = lastSetOuterFigureStart;
							innerSegment.Point2 = lastSetOuterFigureStart;
							outerSegment.Point2 = lastSetOuterFigureStart;
						}
						else
						{
							lastSetOuterFigureStart = innerSegment.Point2;
						}
					}
					// With joint curves each joint uses two segments, a straight run and a corner
					// curve, so the second one needs the same setup.
					if( GetUseJointCurves() )
					{
						GetNextSegment( innerFigure, ref innerSegment, ref nextInnerSegment );
                        if (GetNextSegment(outerFigure, ref outerSegment, ref nextOuterSegment))
                        {
							innerSegment.Point1 = lastSetOuterFigureStart;
							outerSegment.Point1 = lastSetOuterFigureStart;
							innerSegment.Point2 = lastSetOuterFigureStart;
							outerSegment.Point2 = lastSetOuterFigureStart;
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the Align to joint operation is supported.
		/// </summary>
		/// <remarks>
		/// Clients should override this method to return true if their Wire will align 
		/// the wire to its joints as part of its geometry.
		/// 
		/// Currently only the AnimationEngineDesigner sample does any work in this method.
		/// </remarks>
		[SuppressMessage( "Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO" )]
		protected virtual bool GetUseJointCurves()
		{
			// False means one segment per joint and no rounded corners.
			return false;
		}

		/// <summary>
		/// Gets the joint curve offset distances for joints where there is a change in direction.
		/// </summary>
		/// <remarks>
		/// Clients should override this method to return a Tuple containing the offset distances for the preceeding and following joint curves.
		/// Returning 0,0 is the same as passing in null.
		/// The offset values are used to create the rounded off joints.
		/// 
		/// Currently only AnimationEngnineDesigner sample does any work in this method.
		/// </remarks>
		/// <param name="lastWireDelta">Vector of the delta from the joint before the joint point we are adding joint curves around.</param>
		/// <param name="currentWireDelta">Vector of the delta of the joint at the joint point we are adding joint curves around.</param>
		/// <returns>Tuple (how many points to offset before the joint point, how many points to offset after the joint point).</returns>
		protected virtual Tuple<double, double> GetJointCurveSize( Vector lastWireDelta, Vector currentWireDelta )
		{
			return null;
		}

		/// <summary>
		/// Update the outer and inner path data.
		/// </summary>
		/// <param name="finalizing">A value indicating whether the update is finalizing.</param>
		protected virtual void UpdatePathData( bool finalizing )
		{
			var lastOffset = _lastOffset;
			// Finalizing updates always set values directly, and only intermediate updates
			// animate, and only when AnimatePropertyChanges is on.
			var animate = AnimatePropertyChanges && !finalizing;

			// figures have start point, segments have endpoint.
			var innerFigures = _innerPathData.Figures;
			QuadraticBezierSegment innerSegment = null;
			QuadraticBezierSegment lastInnerSegment = null;
			PathFigure innerFigure = null;
			int nextInnerFigure = 0;
			int nextInnerSegment = 0;

			var outerFigures = _outerPathData.Figures;
			QuadraticBezierSegment outerSegment = null;
			QuadraticBezierSegment lastOuterSegment = null;
			PathFigure outerFigure = null;
			int nextOuterFigure = 0;
			int nextOuterSegment = 0;
			// find next figures
			if( animate )
			{
				// Done before any target is set, so newly created figures and segments have start
				// values to animate from.
				PrepareForAnimation();
			}

			// start with origin as first
			Point lastEndpoint = new Point();
			Vector oldWireDelta = new Vector();

		    var joints = Wire.WalkJoints();
            var firstJoint = true;
			foreach (AdjacentOrderedPair<WireJoint> jointPair in joints)
            {
                if (!jointPair.IsStart)
                {
                    Vector newWireDelta = new Vector(jointPair.Current.X - jointPair.Previous.X,
                        jointPair.Current.Y - jointPair.Previous.Y);

                    // Each branch starts a new figure whose start point is the branch's previous
                    // joint. The previous figure's extra segments are cleared at that point.
                    if (firstJoint || jointPair.IsBranch)
                    {
                        firstJoint = false;

                        var pt = new Point(jointPair.Previous.X - lastOffset.X, jointPair.Previous.Y - lastOffset.Y);
                        GetNextFigure(innerFigures, ref innerFigure, ref nextInnerFigure, ref nextInnerSegment, true,
                            animate, lastEndpoint);
                        SetStartPoint(animate, innerFigure, pt);

                        GetNextFigure(outerFigures, ref outerFigure, ref nextOuterFigure, ref nextOuterSegment, true,
                            animate, lastEndpoint);
                        SetStartPoint(animate, outerFigure, pt);

                        lastEndpoint = pt;
                    }
                    // A corner is rounded only between two segments of the same run. No corner is
                    // added at the first segment or at a branch start.
                    if (GetUseJointCurves() && (lastInnerSegment != null) && !(jointPair.IsBranch))
                    {
                        Tuple<double, double> jointOffSet = GetJointCurveSize(oldWireDelta, newWireDelta) ?? Tuple.Create(0.0, 0.0);
						double lastWireDeltaLength = oldWireDelta.Length;
						double newWireDeltaLength = newWireDelta.Length;

						// The previous straight segment is pulled back from the corner by Item1
						// along its own direction. With oldWireDelta (0,40) and Item1 5, the
						// vector is (0,-5), so the segment ends 5 units short of the joint.
						Vector newWireVector = oldWireDelta * (-1 * (jointOffSet.Item1 / lastWireDeltaLength));
                        Point jointPoint = new Point(jointPair.Previous.X - lastOffset.X, jointPair.Previous.Y - lastOffset.Y);

						SetSegmentData(animate, innerSegment, (jointPoint + newWireVector));
                        SetSegmentData(animate, outerSegment, (jointPoint + newWireVector));
                        SetSegmentControlPoint(animate, innerSegment, (jointPoint + newWireVector));
                        SetSegmentControlPoint(animate, outerSegment, (jointPoint + newWireVector));

                        // The corner curve ends Item2 along the new direction. With newWireDelta
                        // (30,0) and Item2 5, it ends at the joint plus (5,0), and the joint
                        // itself is the control point.
                        Vector currentWireVector = newWireDelta * (jointOffSet.Item2 / newWireDeltaLength);						
						Point currentWirePoint = jointPoint + currentWireVector;

						SetSegmentData(animate, lastInnerSegment, currentWirePoint);
                        SetSegmentData(animate, lastOuterSegment, currentWirePoint);
                        SetSegmentControlPoint(animate, lastInnerSegment, jointPoint);
                        SetSegmentControlPoint(animate, lastOuterSegment, jointPoint);
                    }

                    var newEndpoint = new Point(jointPair.Current.X - lastOffset.X, jointPair.Current.Y - lastOffset.Y);
                    GetNextSegment(innerFigure, ref lastInnerSegment, ref nextInnerSegment);
                    GetNextSegment(outerFigure, ref lastOuterSegment, ref nextOuterSegment);

                    // With Point1 equal to Point2 the quadratic segment draws a straight line to
                    // the joint. With joint curves this is only done at the end, because other
                    // joints are moved back when the next corner is shaped.
                    if (!GetUseJointCurves() || jointPair.IsEnd)
                    {
                        SetSegmentData(animate, lastInnerSegment, newEndpoint);
                        SetSegmentData(animate, lastOuterSegment, newEndpoint);
                        SetSegmentControlPoint(animate, lastInnerSegment, newEndpoint);
                        SetSegmentControlPoint(animate, lastOuterSegment, newEndpoint);
                    }

                    lastEndpoint = newEndpoint;
                    if (GetUseJointCurves())
                    {
                        // Remembered so the next joint can pull this straight segment back from
                        // its corner.
                        innerSegment = lastInnerSegment;
                        outerSegment = lastOuterSegment;
                        GetNextSegment(innerFigure, ref lastInnerSegment, ref nextInnerSegment);
                        GetNextSegment(outerFigure, ref lastOuterSegment, ref nextOuterSegment);

                        // At the end the spare corner segment becomes a zero-length point at the
                        // endpoint.
                        if (jointPair.IsEnd)
                        {
                            SetSegmentData(animate, lastInnerSegment, newEndpoint);
                            SetSegmentData(animate, lastOuterSegment, newEndpoint);
                            SetSegmentControlPoint(animate, lastInnerSegment, newEndpoint);
                            SetSegmentControlPoint(animate, lastOuterSegment, newEndpoint);
                        }
                    }
                    oldWireDelta = newWireDelta;
            	}
            }

			// clear any extra figures (should be at most 1)
			ClearExtraSegments( innerFigure, ref nextInnerSegment, animate, lastEndpoint );
			// Non-animated updates remove unused figures. Animated ones collapse them and leave
			// them in place until the next finalizing update removes them.
			ClearExtraFigures( innerFigures, ref nextInnerFigure, animate );
			ClearExtraSegments( outerFigure, ref nextOuterSegment, animate, lastEndpoint );
			ClearExtraFigures( outerFigures, ref nextOuterFigure, animate );
		}

		/// <summary>
		/// Sets the StartPoint of a figure.
		/// </summary>
		/// <param name="animate">Whether the change should be animated.</param>
		/// <param name="figure">The figure being changed.</param>
		/// <param name="value">The desired StartPoint value.</param>
		protected void SetStartPoint( bool animate, PathFigure figure, Point value )
		{
			if( animate )
			{
				// The animation runs from the current value, so a change made mid-animation
				// continues from wherever the point is.
				var animation = DocumentEditor.CreatePointAnimation( this, figure, new PropertyPath( PathFigure.StartPointProperty ), figure.StartPoint, value );
				AddToAtomicAnimation( animation );
			}
			else
			{
				figure.StartPoint = value;
			}
		}

		/// <summary>
		/// Sets the controlpoint of a bezier segment.
		/// </summary>
		/// <param name="animate">Whether the change should be animated.</param>
		/// <param name="segment">The segment being changed.</param>
		/// <param name="value">The desired controlpoint value.</param>
		protected void SetSegmentControlPoint( bool animate, QuadraticBezierSegment segment, Point value )
		{
			if( animate )
			{
				var animation = DocumentEditor.CreatePointAnimation( this, segment, new PropertyPath( QuadraticBezierSegment.Point1Property ), segment.Point1, value );
				AddToAtomicAnimation( animation );
			}
			else
			{
				segment.Point1 = value;
			}
		}

		/// <summary>
		/// Sets the datapoint of a bezier segment.
		/// </summary>
		/// <param name="animate">Whether the change should be animated.</param>
		/// <param name="segment">The segment being changed.</param>
		/// <param name="value">The desired datapoint value.</param>
		protected void SetSegmentData( bool animate, QuadraticBezierSegment segment, Point value )
		{
			if( animate )
			{
				var animation = DocumentEditor.CreatePointAnimation( this, segment, new PropertyPath( QuadraticBezierSegment.Point2Property ), segment.Point2, value );
				AddToAtomicAnimation( animation );
			}
			else
			{
				segment.Point2 = value;
			}
		}

		/// <summary>
		/// Gets the next figure to be updated. If more figures are needed, it creates one.
		/// </summary>
		/// <param name="figures">The figure collection being tracked.</param>
		/// <param name="figure">The existing figure (or null if it doesn't exist).</param>
		/// <param name="nextFigure">The index of the figure to get.</param>
		/// <param name="nextSegment">The index of the first segment within the figure to update.</param>
		/// <param name="clearExtraSegments">Flag indicating whether extra segments in the figure should be deleted.</param>
		/// <param name="animating">Flag indicating whether to do an animation for clearing the extra segments.</param>
		/// <param name="animatedEnd">The point at which the figure is animating to (after wire is done collapsing).</param>
		/// <returns>Whether the figure is new.</returns>
		protected bool GetNextFigure( PathFigureCollection figures, ref PathFigure figure, ref int nextFigure, ref int nextSegment, bool clearExtraSegments, bool animating, Point animatedEnd )
		{
			bool thisFigureIsNew = false;
			if( clearExtraSegments )
			{
				ClearExtraSegments( figure, ref nextSegment, animating, animatedEnd );
			}

			// Existing figures are reused in order, and a new one is only created past the end.
			// The returned flag lets callers give new figures start values.
			if( nextFigure < figures.Count )
			{
				figure = figures[nextFigure++];
			}
			else
			{
				//create new figure
				thisFigureIsNew = true;
				figure = new PathFigure();
				figures.Add( figure );
				++nextFigure;
			}
			// Segment indexing always restarts at 0 for the figure that was returned.
			nextSegment = 0; //reset figure segment counter
			return thisFigureIsNew;
		}

		/// <summary>
		/// Gets the next segment to be updated. If more segments are needed, it creates one.
		/// </summary>
		/// <param name="figure">The figure currently being tracked.</param>
		/// <param name="segment">The segment to update.</param>
		/// <param name="nextSegment">The index of the segment to get.</param>
		/// <returns>Whether the segment is new.</returns>
		[SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO" )]
		protected bool GetNextSegment( PathFigure figure, ref QuadraticBezierSegment segment, ref int nextSegment )
		{
			bool thisSegmentIsNew = false;
			// Segments are reused in order and only appended past the end. The cast expects every
			// segment to be a QuadraticBezierSegment, which is the only segment type these methods
			// create.
			if( nextSegment < figure.Segments.Count )
			{
				segment = (QuadraticBezierSegment)figure.Segments[nextSegment++];
			}
			else
			{
				//create new segment
				thisSegmentIsNew = true;
				segment = new QuadraticBezierSegment();
				figure.Segments.Add( segment );
				++nextSegment;
			}
			return thisSegmentIsNew;
		}

        #endregion

		/// <summary>
		/// Deletes extra segments within the figure starting at nextSegment. Animates them if animating is set to true.
		/// </summary>
		/// <param name="figure">The figure in which to delete segments.</param>
		/// <param name="nextSegment">The segment at which to start deleting segments.</param>
		/// <param name="animating">Whether to do an animation for deleting the segments.</param>
		/// <param name="animatedEnd">The point at which to animate to.</param>
		protected void ClearExtraSegments( PathFigure figure, ref int nextSegment, bool animating, Point animatedEnd )
		{
			if( figure != null )
			{
				var animateTo = animatedEnd;
				// While animating, the segments stay in the figure and both of their points
				// collapse onto animatedEnd. The count is reduced only by a later non-animated
				// call.
				if( animating )
				{
					// only clear the segment before deleting
					for( int i = nextSegment; i < figure.Segments.Count; ++i )
					{
						var seg = (QuadraticBezierSegment)figure.Segments[i];
						var animationPoint2 = DocumentEditor.CreatePointAnimation( this, seg, new PropertyPath( QuadraticBezierSegment.Point2Property ), seg.Point2, animateTo );
						AddToAtomicAnimation( animationPoint2 );

						var animationPoint1 = DocumentEditor.CreatePointAnimation( this, seg, new PropertyPath( QuadraticBezierSegment.Point1Property ), seg.Point1, animateTo );
						AddToAtomicAnimation( animationPoint1 );
					}
				}
				else
				{
					// Removed from the end so the indices of the segments that are kept never
					// shift.
					while( figure.Segments.Count > nextSegment )
					{
						figure.Segments.RemoveAt( figure.Segments.Count - 1 );
					}
				}
			}
			// Always reset, even when figure is null, so the caller's counter is ready for the
			// next figure.
			nextSegment = 0;
		}

        /// <summary>
        /// Deletes extra figures within the figures collection starting at nextFigure. Animates them if animating is set to true.
        /// </summary>
        /// <param name="figures">The figure collection in which to delete figures.</param>
        /// <param name="nextFigure">The figure at which to start deleting.</param>
        /// <param name="animating">Whether to do an animation for deleting the figures.</param>
        protected void ClearExtraFigures( PathFigureCollection figures, ref int nextFigure, bool animating )
        {
            if (figures != null)
            {
                if (animating)
                {
                    // only clear the figure before deleting
                    for (int i = nextFigure; i < figures.Count; ++i)
                    {
                        var figure = figures[i];
                        int nextSegment = 0;
                        // Each extra figure collapses onto its own start point.
                        ClearExtraSegments(figure, ref nextSegment, true, figure.StartPoint);
                    }
                }
                else
                {
                    while (figures.Count > nextFigure)
                    {
                    	figures.RemoveAt(figures.Count - 1);
                    }
                }
            }
            // Reset for the next rebuild pass.
            nextFigure = 0;
		}

		/// <summary>
		/// Notifies that joints may have changed.
		/// </summary>
		/// <param name="finalizing">Controls what parameters to use when updating the geometry.</param>
		protected virtual void NotifyJointsChanged( bool finalizing )
		{
			// Cleared before the rebuild so that changes raised while rebuilding set it again
			// rather than being lost.
			_jointsMayHaveChanged = false;
			UpdatePathData( finalizing );
			NotifyPropertyChanged( "Joints" );
		}

        /// <summary>
        /// Notifies that the data type has changed.
        /// </summary>
        private void NotifyTypeChanged()
        {
            // This compares references, so a type change is reported only when the wire holds a
            // different type object.
            if (_lastDataType != DataType)
            {
                _lastDataType = DataType;
                NotifyPropertyChanged("DataType");
            }
        }

		/// <summary>
		/// Generates the nudge amount value.
		/// </summary>
		/// <remarks>
		/// Makes the small nudges to shape points go forward and back so that when we want to check for stacking, it works
		/// </remarks>
		/// <returns>The next response to the nudge amount needed</returns>
		protected override double SilverlightHackNudge()
		{
			_silverlightHackNudgeAmount *= -1;
			return _silverlightHackNudgeAmount;
		}

		private bool SelectedSegmentIsValid()
		{
			// The hard segment counts as valid only while a Wire is its parent. A detached segment
			// cannot anchor a branch or a single-segment selection.
			return SelectedSegment != null && SelectedSegment.Parent is Wire;
		}

		#endregion
	}
}
