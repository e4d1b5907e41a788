using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Represents an orthogonal wire segment.
	/// </summary>
	[DebuggerDisplay("WireSegment")]
	public class WireSegment : Content, IWiringStart, IWiringEnd, IWireChild, IWireShapingElement
	{
		/// <summary>
		/// Both joints stay null for a segment built with the parameterless constructor; bounds are
		/// only computed once both are set.
		/// </summary>
		private WireJoint _firstJoint;
		private WireJoint _secondJoint;
		private Rect _bounds;

		/// <summary>
		/// Gets the orientation of the facing of the segment defined by these joints.
		/// </summary>
		public static SpatialOrientation GetOrientation(WireJoint joint1, WireJoint joint2)
		{
			return GetOrientation(joint1.Point, joint2.Point);
		}

		/// <summary>
		/// Gets the orientation of the facing of the segment defined by these points.
		/// </summary>
		public static SpatialOrientation GetOrientation(Point point1, Point point2)
		{
			// Order matters: a zero-length segment is None before the X test, which would
			// otherwise call it Vertical.
			if (WireJoint.ArePointsEqual(point1, point2))
			{
				return SpatialOrientation.None;
			}
			// Equal X means a vertical run; the Y test below is reached only when X differs.
			if (WireJoint.JointEqual(point1.X, point2.X))
			{
				return SpatialOrientation.Vertical;
			}
			if (WireJoint.JointEqual(point1.Y, point2.Y))
			{
				return SpatialOrientation.Horizontal;
			}
			// Neither coordinate matches, so the joints are not axis-aligned.
			return SpatialOrientation.Diagonal;
		}

		/// <summary>
		/// Creates a new wire segment without any endpoints.
		/// </summary>
		public WireSegment()
			: this(null, null)
		{
		}

		/// <summary>
		/// Creates a new wire segment with the given endpoints.
		/// </summary>
		/// <param name="firstJoint">Joint to connect to the first endpoint.</param>
		/// <param name="secondJoint">Joint to connect to the second endpoint.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="TODO")]
		internal WireSegment(WireJoint firstJoint, WireJoint secondJoint)
		{
			// Each update recomputes bounds, but UpdateBoundsFromJoints skips the work until both
			// joints are non-null.
			CanHaveChildren = false;
			UpdateFirstJoint(firstJoint);
			UpdateSecondJoint(secondJoint);
		}

		/// <summary>
		/// Gets the Wire that the segment belongs to.
		/// </summary>
		public Wire Wire
		{
			get
			{
				if (Parent != null)
				{
					// A hard cast, so a parent that is not a Wire throws here instead of returning
					// null.
					return (Wire)Parent;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets the first joint for this segment.
		/// </summary>
		public WireJoint FirstJoint
		{
			get
			{
				return _firstJoint;
			}
		}

		/// <summary>
		/// Gets the second joint for this segment.
		/// </summary>
		public WireJoint SecondJoint
		{
			get
			{
				return _secondJoint;
			}
		}

		/// <summary>
		/// Gets the joint that is on the left side of the segment.
		/// </summary>
		/// <exception cref="InvalidOperationException">The two joints of this segment have the same X coordinate.</exception>
		public WireJoint LeftJoint
		{
			get
			{
				// Exact equality, unlike the tolerant JointEqual used by GetOrientation, so nearly
				// equal X values pass and one joint is still returned.
				if (Equals(_firstJoint.X, _secondJoint.X))
				{
					throw new InvalidOperationException("Both joints have the same X coordinate");
				}
				if (_firstJoint.X < _secondJoint.X)
				{
					return _firstJoint;
				}
				return _secondJoint;
			}
		}

		/// <summary>
		/// Gets the joint that is on the right side of the segment.
		/// </summary>
		/// <exception cref="InvalidOperationException">The two joints of this segment have the same X coordinate.</exception>
		public WireJoint RightJoint
		{
			get
			{
				if (Equals(_firstJoint.X, _secondJoint.X))
				{
					throw new InvalidOperationException("Both joints have the same X coordinate");
				}
				if (_firstJoint.X < _secondJoint.X)
				{
					return _secondJoint;
				}
				return _firstJoint;
			}
		}

		/// <summary>
		/// Gets the joint that is on the top of this segment.
		/// </summary>
		/// <exception cref="InvalidOperationException">The two joints of this segment have the same Y coordinate.</exception>
		public WireJoint TopJoint
		{
			get
			{
				// Exact comparison as in LeftJoint; a horizontal segment throws here.
				if (Equals(_firstJoint.Y, _secondJoint.Y))
				{
					throw new InvalidOperationException("Both joints have the same Y coordinate");
				}
				if (_firstJoint.Y < _secondJoint.Y)
				{
					return _firstJoint;
				}
				return _secondJoint;
			}
		}

		/// <summary>
		/// Gets the joint that is on the bottom of this segment.
		/// </summary>
		/// <exception cref="InvalidOperationException">The two joints of this segment have the same Y coordinate.</exception>
		public WireJoint BottomJoint
		{
			get
			{
				if (Equals(_firstJoint.Y, _secondJoint.Y))
				{
					throw new InvalidOperationException("Both joints have the same X coordinate");
				}
				if (_firstJoint.Y < _secondJoint.Y)
				{
					return _secondJoint;
				}
				return _firstJoint;
			}
		}

		/// <summary>
		/// Gets the length, in diagram coordinates, of the segment.
		/// </summary>
		public double Length
		{
			get
			{
				return _firstJoint.GetDistance(_secondJoint);
			}
		}

		/// <summary>
		/// Gets and sets the bounds of the segment.
		/// </summary>
		/// <remarks>These bounds should only be Horizontal or Vertical orientations, not Diagonal.</remarks>
		public Rect Bounds
		{
			get
			{
				return _bounds;
			}
			set
			{
				// Only a real change is recorded, so repeated identical updates add no undo
				// entries.
				if (_bounds != value)
				{
					Rect oldValue = _bounds;
					_bounds = value;
					// The undo callback writes the field directly, so reverting does not enlist a
					// second transaction item.
					TransactionRecruiter.EnlistPropertyItem(this, "Bounds", oldValue, _bounds, (v, r) => _bounds = v, TransactionHints.Visual);
				}
			}
		}

		/// <summary>
		/// Gets or sets the Y location of the segment, which is the minimum of its two joints' Y positions.
		/// </summary>
		/// <remarks>Setting the Top will result in the bounds rectangle height changing, which leads to the shape of the wire (or wires if T-Branched) changing.</remarks>
		public double Top
		{
			get
			{
				// The getter derives from the joints while the setter writes only the stored
				// bounds, so setting Top does not move the joints and the getter ignores the set
				// value.
				return Math.Min(_firstJoint.Y, _secondJoint.Y);
			}
			set
			{
				// A change within the joint tolerance is ignored and not recorded.
				if (!WireJoint.JointEqual(_bounds.Y, value))
				{
					Rect oldValue = _bounds;
					_bounds.Y = value;
					// Undo restores only Y from the saved rectangle, leaving any later change to X
					// or size in place.
					TransactionRecruiter.EnlistPropertyItem(this, "Bounds", oldValue, _bounds, (v, r) => _bounds.Y = v.Y, TransactionHints.Visual);
				}
			}
		}

		/// <summary>
		/// Gets and sets the X location of the segment, which is the minimum of its two joints' X positions.
		/// <see cref="WireSegment.Top"/>
		/// </summary>
		public double Left
		{
			get
			{
				return Math.Min(_firstJoint.X, _secondJoint.X);
			}
			set
			{
				if (!WireJoint.JointEqual(_bounds.X, value))
				{
					Rect oldValue = _bounds;
					_bounds.X = value;
					// Undo restores only X from the saved rectangle.
					TransactionRecruiter.EnlistPropertyItem(this, "Bounds", oldValue, _bounds, (v, r) => _bounds.X = v.X, TransactionHints.Visual);
				}
			}
		}

		/// <summary>
		/// Gets the bottom, or maximum, Y location of the segment.
		/// </summary>
		public double Bottom
		{
			get
			{
				// Height is measured from the joints, so Bottom is the larger joint Y, e.g. joints
				// at Y 10 and 40 give 10 + 30 = 40.
				return Top + Height;
			}
		}

		/// <summary>
		/// Gets the right, or maximum, X location of the segment.
		/// </summary>
		public double Right
		{
			get
			{
				return Left + Width;
			}
		}

		/// <summary>
		/// Gets the width of the rect.
		/// </summary>
		public double Width
		{
			get
			{
				// Always non-negative whatever the joint order, e.g. X 50 and 20 give 30.
				return Math.Max(_firstJoint.X, _secondJoint.X) - Math.Min(_firstJoint.X, _secondJoint.X);
			}
		}

		/// <summary>
		/// Gets the height of the rect.
		/// </summary>
		public double Height
		{
			get
			{
				return Math.Max(_firstJoint.Y, _secondJoint.Y) - Math.Min(_firstJoint.Y, _secondJoint.Y);
			}
		}

		/// <summary>
		/// Gets the joints.
		/// </summary>
		public IEnumerable<WireJoint> Joints
		{
			get
			{
				// Yields the second joint before the first; EffectedJoints uses the opposite
				// order.
				yield return SecondJoint;

				yield return FirstJoint;
			}
		}

		/// <summary>
		/// Gets the orientation of the shape the facing and leading edge of the shape defined by these joints occupies.
		/// </summary>
		public SpatialOrientation Orientation
		{
			get
			{
				return GetOrientation(_firstJoint.Point, _secondJoint.Point);
			}
		}

		/// <summary>
		/// Gets whether this segment has the same exact endpoint joints as another segment.
		/// </summary>
		public bool HasSameJoints(WireJoint joint1, WireJoint joint2)
		{
			// Compares by reference in either order; joints at the same point but distinct objects
			// do not match.
			return ((_firstJoint == joint1 && _secondJoint == joint2) ||
					(_firstJoint == joint2 && _secondJoint == joint1));
		}

		/// <summary>
		///  Gets whether this segment has the same exact endpoint joints as another segment.
		/// </summary>
		public bool HasSameJoints(WireSegment otherSegment)
		{
			return HasSameJoints(otherSegment.FirstJoint, otherSegment.SecondJoint);
		}

		/// <summary>
		/// Gets whether this segment has joints with the same points as the passed joints.
		/// </summary>
		public bool HasSameJointPoints(WireJoint joint1, WireJoint joint2)
		{
			// Point comparison in either order, so separate joints at the same location count as
			// equal.
			return (_firstJoint.HasSamePoint(joint1) && _secondJoint.HasSamePoint(joint2) ||
					(_firstJoint.HasSamePoint(joint2) && _secondJoint.HasSamePoint(joint1)));
		}

		/// <summary>
		/// Gets whether this segment has joints with the same points as another segment's joints.
		/// </summary>
		public bool HasSameJointPoints(WireSegment otherSegment)
		{
			return HasSameJointPoints(otherSegment.FirstJoint, otherSegment.SecondJoint);
		}

		/// <summary>
		/// Gets whether this shares a joint with another segment.
		/// </summary>
		public bool IsAdjacent(WireSegment otherSegment)
		{
			// Reference comparison: segments touching at different joint objects in the same place
			// are not adjacent.
			return _firstJoint == otherSegment.FirstJoint ||
				_firstJoint == otherSegment.SecondJoint ||
				_secondJoint == otherSegment.FirstJoint ||
				_secondJoint == otherSegment.SecondJoint;
		}

		/// <summary>
		/// Returns true if either joint of the segment is connected to a terminal.
		/// </summary>
		public bool IsEitherJointConnectedToTerminal()
		{
			if (_firstJoint.Terminal == null && _secondJoint.Terminal == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the joint opposite the given joint.
		/// </summary>
		public WireJoint GetOtherJoint(WireJoint joint)
		{
			if (joint == _firstJoint)
			{
				return _secondJoint;
			}
			if (joint == _secondJoint)
			{
				return _firstJoint;
			}
			// The joint must be one of this segment's own joint objects; a different joint at the
			// same point throws.
			throw new ArgumentException("WireJoint passed into wire segment is not one of the segment's two jointsAdded");
		}

		private void UpdateSecondJoint(WireJoint newJoint)
		{
			_secondJoint = newJoint;
			UpdateBoundsFromJoints();
		}

		private void UpdateFirstJoint(WireJoint newJoint)
		{
			_firstJoint = newJoint;
			UpdateBoundsFromJoints();
		}

		/// <inheritdoc />
		public override bool CheckModel(ValidationContext context)
		{
			context.Assert(Parent == null || Parent is Wire, "invalid parent");

			context.Assert(Children.Count == 0, "invalid children, no children allowed");

			if (Parent != null)
			{
				context.Assert(_firstJoint != null);
				context.Assert(_secondJoint != null);

				// Under a wire parent, the two joints must be adjacent to each other.
				context.Assert(_firstJoint.IsAdjacent(_secondJoint));

				// Bounds may lag the joints mid-transaction, so the sync check runs only after
				// commit.
				if (context.State == ValidationState.PostCommit)
				{
					var minX = Math.Min(_firstJoint.X, _secondJoint.X);
					var minY = Math.Min(_firstJoint.Y, _secondJoint.Y);
					var maxX = Math.Max(_firstJoint.X, _secondJoint.X);
					var maxY = Math.Max(_firstJoint.Y, _secondJoint.Y);

					// The stored bounds must be the min/max box of the joints within joint
					// tolerance.
					context.Assert(WireJoint.JointEqual(_bounds.Top, minY) && WireJoint.JointEqual(_bounds.Left, minX) && WireJoint.JointEqual(_bounds.Right, maxX) && WireJoint.JointEqual(_bounds.Bottom, maxY), "segment out of sync with joints");
				}

				if (Model != null)
				{
					// Model non-null is required before asking the wire for its wiring behavior.
					context.Assert(Wire.GetWiringBehavior().ValidateSegmentPoints(_firstJoint.DiagramPoint, _secondJoint.DiagramPoint),
					               "The segments joint position do not make a valid segment for the wiring behavior");
				}
			}
			return base.CheckModel(context);
		}

		/// <summary>
		/// Replaces the provided joint, either the first or second joint, with the new joint passed in.
		/// </summary>
		internal void ReplaceJoint(WireJoint existingJoint, WireJoint newJoint)
		{
			if (existingJoint == null)
			{
				throw new ArgumentNullException("existingJoint");
			}
			if (newJoint == null)
			{
				throw new ArgumentNullException("newJoint");
			}

			// Bounds are recomputed before the swap is enlisted; undo resets only the joint field,
			// not the bounds.
			if (_firstJoint == existingJoint)
			{
				UpdateFirstJoint(newJoint);

				// The undo callback writes the field directly so reverting does not recompute or
				// re-enlist.
				TransactionRecruiter.EnlistPropertyItem(this,
					"FirstJoint",
					existingJoint,
					newJoint,
					(j, _) => _firstJoint = j);
			}
			else if (_secondJoint == existingJoint)
			{
				UpdateSecondJoint(newJoint);

				TransactionRecruiter.EnlistPropertyItem(this,
					"SecondJoint",
					existingJoint,
					newJoint,
					(j, _) => _secondJoint = j);
			}
			else
			{
				// Reference match only; a joint merely at the same point is rejected.
				throw new ArgumentException("The oldJoint is not the FirstJoint or SecondJoint", "existingJoint");
			}
		}

		/// <inheritdoc />
		protected override void OnDeleting()
		{
			base.OnDeleting();
		}

		/// <summary>
		/// Gets the wiring behavior.
		/// </summary>
		public virtual IWiringBehavior WiringBehavior
		{
			get
			{
				if (Wire != null)
				{
					return Wire.GetWiringBehavior();
				}
				return null;
			}
		}

		/// <summary>
		/// Starts wiring from this segment.
		/// </summary>
		/// <param name="scope">Defines how far wiring may extend.</param>
		/// <param name="danglingEndHandling">Defines what to do with any wire end that does not connect.</param>
		/// <returns>The new wiring context.</returns>
		public WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling)
		{
			// The start point is the origin of the wire's diagram, not a point taken from the
			// segment.
			var p = new DiagramPoint(Wire.Diagram, new Point());
			return StartWiring(scope, danglingEndHandling, p);
		}

		/// <summary>
		/// Starts wiring from this segment.
		/// </summary>
		/// <param name="scope">Defines how far wiring may extend.</param>
		/// <param name="danglingEndHandling">Defines what to do with any wire end that does not connect.</param>
		/// <param name="p">The point the preview wiring started from.</param> 
		/// <returns>The new wiring context.</returns>
		public WiringContext StartWiring(WiringScope scope, WireDanglingEndHandling danglingEndHandling, DiagramPoint p)
		{
			// Both the parent check and the behavior check run before any wiring context is
			// created.
			if (Parent == null || !(Parent is Wire))
			{
				throw new InvalidOperationException("Segment must be a child of a Wire");
			}
			if (WiringBehavior == null)
			{
				throw new InvalidOperationException("Wire must have a wiring behavior");
			}
			var context = new WiringContext(WiringBehavior, scope, danglingEndHandling);
			context.StartFromSegment(this, p);
			return context;
		}

		/// <summary>
		/// Ends a wiring operation on this wire segment, but only sees what the wire will look like and is not actually performed.
		/// </summary>
		public WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
		{
			return wiringContext.PreviewEndWiringOnSegment(userHint, this, p);
		}

		/// <summary>
		/// Ends a wiring operation on this wire segment.
		/// </summary>
		public WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
		{
			return context.EndOnSegment(userHint, this, p);
		}

		/// <summary>
		/// Ends a wiring operation on this wire segment.
		/// </summary>
		public WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
		{
			//Creates a DiagramPoint with an invalid diagram, since none was provided.
			var p = new DiagramPoint((Diagram)null, new Point());
			return context.EndOnSegment(userHint, this, p);
		}

		/// <summary>
		/// Gets the nearest point on this wire segment to the provided point.
		/// </summary>
		/// <param name="p">Diagram Point to return a point closest to the segment for.</param>
		/// <returns>DiagramPoint closest to the wire.</returns>
		public DiagramPoint GetNearestBranchPoint(DiagramPoint p)
		{
			if (Parent == null || !(Parent is Wire))
			{
				throw new InvalidOperationException("Segment must be a child of a wire");
			}
			// The model is checked before WiringBehavior, which requires the wire to have one.
			if (Wire.Model == null || WiringBehavior == null)
			{
				throw new InvalidOperationException("Segment's wire must have a model with a wiring behavior");
			}
			// The nearest point is mapped into the wire's diagram coordinates.
			return WiringBehavior.GetNearestPointOnSegment(this, p).TransformTo(Wire.Diagram);
		}

		/// <summary>
		/// Accepts a visitor.
		/// </summary>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// BaseCalling decides if the base visit runs before or after this type's own visit;
			// other values skip the base.
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitWireSegment(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>
		/// Moves the bounds pf this segment.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="wireJoint", Justification="TODO")]
		internal void UpdateSegmentPoint(WireJoint wireJoint)
		{
			// The joint argument is unused; bounds are always rebuilt from both joints.
			UpdateBoundsFromJoints();
		}

		/// <summary>
		/// Updates the bounds from the joint points.
		/// </summary>
		internal void UpdateBoundsFromJoints()
		{
			// With either joint missing, the previous bounds are left unchanged.
			if (_firstJoint != null && _secondJoint != null)
			{
				Rect boundsRect = new Rect();
				double right = Math.Max(_firstJoint.X, _secondJoint.X);
				double bottom = Math.Max(_firstJoint.Y, _secondJoint.Y);
				boundsRect.X = Math.Min(_firstJoint.X, _secondJoint.X);
				boundsRect.Y = Math.Min(_firstJoint.Y, _secondJoint.Y);
				// Width and height come from max minus min, e.g. joints (10,5) and (40,5) give X
				// 10, Y 5, width 30, height 0.
				boundsRect.Width = right - boundsRect.Left;
				boundsRect.Height = bottom - boundsRect.Top;
				// Goes through the Bounds setter so the change is recorded for undo only when it
				// differs.
				Bounds = boundsRect;
			}
		}

		/// <summary>
		/// Returns the part of the wire effected by the wire shaping operation.
		/// </summary>
		public WireShapingWirePart EffectedWirePart
		{
			get
			{
				return WireShapingWirePart.Branch;
			}
		}

		/// <summary>
		/// Gets an enumerable of joints that a user can drag to shape the wire
		/// </summary>
		public IEnumerable<WireJoint> EffectedJoints
		{
			get
			{
				yield return _firstJoint;

				yield return _secondJoint;
			}
		}
		/// <summary>
		/// Get the Wire Joint Offset from the WireSegment's bounds rect.
		/// </summary>
		/// <param name="wireJoint">JOint to get the offset for.</param>
		/// <returns>Offset of a joint from a segment.</returns>
		public Point GetJointOffset(WireJoint wireJoint)
		{
			// Offsets are from stored bounds, so they are non-zero only when the bounds are out of
			// sync with the joints.
			Point boundingBoxTopLeft = new Point(_bounds.Left, _bounds.Top);
			Point boundingBoxBottomRight = new Point(_bounds.Right, _bounds.Bottom);
			// A diagonal segment finds no case and throws below.
			switch (Orientation)
			{
				case SpatialOrientation.Horizontal:
					if (wireJoint == LeftJoint)
					{
						return new Point(boundingBoxTopLeft.X - wireJoint.X, boundingBoxTopLeft.Y - wireJoint.Y);
					}
					if (wireJoint == RightJoint)
					{
						return new Point(boundingBoxBottomRight.X - wireJoint.X, boundingBoxBottomRight.Y - wireJoint.Y);
					}
					break;
				case SpatialOrientation.Vertical:
					if (wireJoint == TopJoint)
					{
						return new Point(boundingBoxTopLeft.X - wireJoint.X, boundingBoxTopLeft.Y - wireJoint.Y);
					}
					if (wireJoint == BottomJoint)
					{
						return new Point(boundingBoxBottomRight.X - wireJoint.X, boundingBoxBottomRight.Y - wireJoint.Y);
					}
					break;
				case SpatialOrientation.None:
					// A zero-length segment has both joints at one point, so the top-left offset
					// serves either joint.
					return new Point(boundingBoxTopLeft.X - wireJoint.X, boundingBoxTopLeft.Y - wireJoint.Y);

			}
			throw new ArgumentException("Not a joint in the segment", "wireJoint");
		}
	}

	/// <summary>
	/// Represents a joint of the wire that is attached to one of the model's terminals.
	/// </summary>
	public class WireTerminal : Terminal
	{
		private WireableTerminal _connectedTerminal;
		private WireJoint _joint;

		/// <summary>
		/// Creates a new WireTerminal.
		/// </summary>
		public WireTerminal()
		{
		}

		/// <summary>
		/// Gets the Wire that this WireTerminal is a part of.
		/// </summary>
		public Wire Wire
		{
			get
			{
				if (Parent != null)
				{
					return (Wire)Parent;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets or sets the WireJoint that this WireTerminal is attached to.
		/// </summary>
		public WireJoint Joint
		{
			get
			{
				return _joint;
			}
			set
			{
				if (_joint != value)
				{
					WireJoint oldValue = _joint;
					_joint = value;
					// Undo sets the field directly, skipping the equality check and re-enlisting.
					TransactionRecruiter.EnlistPropertyItem(this, "Joint", oldValue, value, (j, _) => _joint = j);
				}
			}
		}

		/// <summary>
		/// Gets or sets the terminal that this WireTerminal is connected to.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification="TODO")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId="WireableTerminal", Justification="TODO")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId="WireTerminal", Justification="TODO")]
		public override Terminal ConnectedTerminal
		{
			get
			{
				return ConnectedWireableTerminal;
			}
			set
			{
				if (value != null && !(value is WireableTerminal))
				{
					throw new InvalidOperationException("Must connect a WireableTerminal to a WireTerminal");
				}
				//This is the only valid type of terminal to be connected.
				ConnectedWireableTerminal = (WireableTerminal)value;

			}
		}

		/// <summary>
		/// Gets or sets the terminal that this wire is connected to.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Wireable", Justification="TODO")]
		public WireableTerminal ConnectedWireableTerminal
		{
			get
			{
				return _connectedTerminal;
			}
			set
			{
				if (_connectedTerminal != value)
				{
					if (_connectedTerminal != null)
					{
						// The old partner is told to clear its side before the link is replaced.
						_connectedTerminal.ClearConnectedTerminal();
					}

					WireableTerminal oldValue = _connectedTerminal;
					_connectedTerminal = value;

					if (_connectedTerminal != null)
					{
						// Setting the partner's side links both ends; the change check above keeps
						// the call from looping.
						_connectedTerminal.ConnectedTerminal = this;
					}

					// Undo restores only this side's field; the partner's link is not reset by
					// this callback.
					TransactionRecruiter.EnlistPropertyItem(this, "ConnectedTerminal", oldValue, value, (v, _) => _connectedTerminal = v, TransactionHints.Semantic);
				}
			}
		}

		/// <summary>
		/// Gets the diagram.
		/// </summary>
		public override Diagram Diagram
		{
			get
			{
				if (Parent != null)
				{
					return Wire.Diagram;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets whether this is aliased or not.
		/// </summary>
		public override bool IsAliased
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the connectable parent of this terminal or null if this terminal is not aliased.
		/// </summary>
		public override Connectable AliasParent
		{
			get
			{
				return null;
			}
		}

		/// <inheritdoc />
		public override string Identifier
		{
			get
			{
				if (Connected)
				{
					return ConnectedTerminal.Identifier;
				}
				return String.Empty;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets or sets the name of the terminal.
		/// </summary>
		public override string Name
		{
			get
			{
				if (Connected)
				{
					return ConnectedTerminal.Name;
				}
				//non-connected Terminals really don't have a name.
				return String.Empty;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets or sets the data type of this terminal.
		/// </summary>
		public override NationalInstruments.SourceModel.DataTypes.IDataType DataType
		{
			get
			{
				if (Connected)
				{
					return ConnectedTerminal.DataType;
				}
				return null;
			}
			set
			{
				//Do nothing
			}
		}

		/// <summary>
		/// Gets or sets the usage of the terminal.
		/// </summary>
		public override TerminalUsage Usage
		{
			get
			{
				if (Connected)
				{
					return ConnectedTerminal.Usage;
				}
				return TerminalUsage.None;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Gets or sets the direction of the terminal.
		/// </summary>
		public override Direction Direction
		{
			get
			{
				if (Connected)
				{
					// A wire end faces its connected terminal, so it reports the opposite
					// direction.
					return GetOppositeDirection(ConnectedTerminal.Direction);
				}
				return Modeling.Direction.Unknown;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Check the model.
		/// </summary>
		/// <param name="context">Where to store the validation result.</param>
		/// <returns>Whether or not the element can be valid and if not valid messages will be created.</returns>
		[SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId="HardTerminals", Justification="TODO")]
		public override bool CheckModel(ValidationContext context)
		{
			context.Assert(Parent == null || Parent is Wire, "invalid parent");

			if (Connected)
			{
				context.Assert(ConnectedTerminal is WireableTerminal,
				               "invalid connected terminal; wire terminals are only connected to HardTerminals");
			}
			return base.CheckModel(context);
		}

		/// <summary>
		/// Clears the terminal that this WireTerminal is connected to and, if valid, deletes this WireTerminal.
		/// </summary>
		/// <remarks>If you always want the WireTerminal to be deleted, call Delete() instead.</remarks>
		public override void ClearConnectedTerminal()
		{
			var oldValue = _connectedTerminal;
			// The field is cleared directly, without notifying the partner, so a partner calling
			// this method does not call back.
			_connectedTerminal = null;
			TransactionRecruiter.EnlistPropertyItem(this, "ConnectedTerminal", oldValue, _connectedTerminal, (v, _) => _connectedTerminal = v,
			                                        TransactionHints.Semantic);
			// Deletes only while still under a wire; a detached terminal keeps existing.
			if (Parent is Wire)
			{
				Delete();
			}
		}

		/// <inheritdoc />
		public override void OnPropertyChanged(string propertyName)
		{
			//If data type, direction, or connectedtermainlmaybe changed send a data type to the wire 
			//to allow the wire to do any neccessary disconnection.
			if (propertyName.Equals("DataType") || propertyName.Equals("Direction") || propertyName.Equals("ConnectedTerminal"))
			{
				if (Parent is Wire)
				{
					// All three changes are forwarded to the wire as DataType, which lets the wire
					// disconnect when needed.
					Wire.OnPropertyChanged("DataType");
				}
			}
			if (propertyName.Equals("ConnectedTerminal"))
			{
				// Connected derives from ConnectedTerminal, so it is raised alongside it.
				base.OnPropertyChanged("Connected");
			}
			base.OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Accepts a visitor.
		/// </summary>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if(visitor.BaseCalling ==ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitWireTerminal(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
