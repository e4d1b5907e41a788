using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Describes the topology of a wire that one can connect to wiring terminals by name.
	/// </summary>
	public class WireDescription : Content   
	{
		#region Private Data

		readonly List<WireDescriptionOperation> _operations;
		readonly Wire _wire; 
		#endregion
		#region Constructor, Factory Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="WireDescription"/> class.
		/// </summary>
		/// <param name="wire">The wire.</param>
		/// <param name="operations">The operations.</param>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public WireDescription(Wire wire, List<WireDescriptionOperation> operations)
		{
			_wire = wire;
			_operations = operations;
		}

		/// <summary>
		/// Gets a value indicating whether this instance can create context.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance can create context; otherwise, <c>false</c>.
		/// </value>
		public bool CanCreateContext
		{
			// The type test alone already rejects a null parent.
			get { return _wire.Parent != null && _wire.Parent is Diagram; }
		}

		/// <summary>
		/// Creates the context.
		/// </summary>
		public IWireDescriptionContext CreateContext()
		{
			return new DiagramWireDescriptionContext(_wire.Diagram);
		} 

		#endregion
		#region Properties

		/// <summary>
		/// Gets the wire.
		/// </summary>
		/// <value>The wire.</value>
		public Wire Wire
		{
			get { return _wire; }
		}

		/// <summary>
		/// Gets the wire contents of the wire in a symbolic form that can be used
		/// to recreate that wire, modulo terminal connections.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public List<WireDescriptionOperation> Operations
		{
			get { return _operations; } 
		}
		#endregion
		#region Methods

		/// <summary>
		/// Determines whether all wireable terminals being connected to have all non-zero, finite dimensions.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns><c>true</c> if all terminals have positive, finite area; otherwise, false.</returns>
		public bool VerifyAllTerminatingTerminalsValidlySized(IWireDescriptionContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			// An empty description counts as invalid, so nothing is connected.
			if (_operations.Count == 0)
				return false;

			foreach (WireDescriptionOperation op in _operations.Where(j => j.Code == WireDescriptionOpcode.Terminate))
			{
				// verify all described terminals exist
				WireableTerminal terminal;
				if (!context.TryGetWireableTerminal(op.WireableId, op.TerminalId, out terminal))
					return false;
				// Both a missing terminal and a zero or negative area make the whole description
				// fail.
				double area = terminal.Width * terminal.Height;
				// verify terminal has positive, finite area
				if(!(area > 0 && area < double.PositiveInfinity))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Verifies the terminating nodes all exist, canceling the layout if they do not.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns>
		/// 	<c>true</c> if all terminating nodes exist; otherwise, <c>false</c>.
		/// </returns>
		public bool VerifyAllTerminatingNodesExist(IWireDescriptionContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			if (_operations.Count == 0)
				return false;

			foreach (WireDescriptionOperation op in _operations.Where(j => j.Code == WireDescriptionOpcode.Terminate))
			{
				WireableTerminal terminal;
				if (!context.TryGetWireableTerminal(op.WireableId, op.TerminalId, out terminal))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Tries to connect wire and layout wire if all wireable terminals
		/// being connected to have the correct size (non-zero and finite)
		/// </summary>
		/// <param name="context">The context.</param>
		public bool TryConnectAndLayoutWire(IWireDescriptionContext context)
		{
			//Verify all terminals are currently valid
			if (VerifyAllTerminatingTerminalsValidlySized(context))
			{
				// Connecting must come first. The Terminate step in the layout reads each
				// terminal's ConnectedWireTerminal, which is created here.
				ConnectWireWithoutLayout(context);
				LayoutWireJoints(context);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Lays out wire joints based on this wire description.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <returns>Layout result</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
		public LayoutWireJointsResult LayoutWireJoints(IWireDescriptionContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			WireJoint currentJoint = null;
			Terminal lastWireable = null;
			LayoutWireJointsResult layoutResult = LayoutWireJointsResult.WireIsGood;
			bool shouldShape = false;
			foreach (WireDescriptionOperation op in _operations)
			{
				switch (op.Code)
				{
					case WireDescriptionOpcode.RelativeMove:
						WireJoint newJoint = null;
						// Relative moves need a current joint, so a description must begin with an
						// absolute move or a Terminate.
						Point relativeDest = new Point(currentJoint.X + op.RelativeX, currentJoint.Y + op.RelativeY);
						if (!context.ValidateSegment(currentJoint.Point,
							relativeDest,
							currentJoint.WiringBehavior))
						{
							// When the segment is not allowed, the joint is placed on the current
							// point instead, and shaping is requested to reroute the wire after
							// all steps.
							newJoint = _wire.Joints.AddNew(currentJoint.Point, currentJoint);
							shouldShape = true;
						}
						else
						{
							newJoint = _wire.Joints.AddNew(relativeDest, currentJoint);
						}
						currentJoint = newJoint;
						break;

					case WireDescriptionOpcode.AbsoluteMove:
						Point absDest = new Point(op.AbsoluteX, op.AbsoluteY);
						WireJoint newAbsoluteJoint = null;
						if (currentJoint != null)
						{
							if (!context.ValidateSegment(currentJoint.Point,
								new Point(op.AbsoluteX, op.AbsoluteY), 
								currentJoint.WiringBehavior))
							{
								// These joints are added without a predecessor and then linked
								// explicitly to the current joint.
								newAbsoluteJoint = _wire.Joints.AddNew(currentJoint.Point);
								shouldShape = true;
							}
							else
							{
								newAbsoluteJoint = _wire.Joints.AddNew(absDest);
							}
							newAbsoluteJoint.Connect(currentJoint);
						}
						else
						{
							newAbsoluteJoint = _wire.Joints.AddNew(absDest);
						}
						currentJoint = newAbsoluteJoint;
						break;
					case WireDescriptionOpcode.RelativeHorizontalMove:
						Point relHorizDest = new Point(currentJoint.X + op.RelativeX, currentJoint.Y);
						WireJoint newHorizJoint = null;
						if (!context.ValidateSegment(currentJoint.Point, relHorizDest, currentJoint.WiringBehavior))
						{
							newHorizJoint = _wire.Joints.AddNew(currentJoint.Point, currentJoint);
							shouldShape = true;
						}
						else
						{
							newHorizJoint = _wire.Joints.AddNew(relHorizDest, currentJoint);
						}
						currentJoint = newHorizJoint;
						break;
					case WireDescriptionOpcode.AbsoluteHorizontalMove:
						Point absHorizDest = new Point(op.AbsoluteX, currentJoint.Y);
						WireJoint newHorAbsJoint = null;
						if (!context.ValidateSegment(currentJoint.Point, absHorizDest, currentJoint.WiringBehavior))
						{
							newHorAbsJoint = _wire.Joints.AddNew(currentJoint.Point, currentJoint);
							shouldShape = true;
						}
						else
						{
							newHorAbsJoint = _wire.Joints.AddNew(absHorizDest, currentJoint);
						}					
						currentJoint = newHorAbsJoint;
						break;
					case WireDescriptionOpcode.RelativeVerticalMove:
						Point relVertDest = new Point(currentJoint.X, currentJoint.Y + op.RelativeY);
						WireJoint newVertJoint = null;
						if (!context.ValidateSegment(currentJoint.Point, relVertDest, currentJoint.WiringBehavior))
						{
							newVertJoint = _wire.Joints.AddNew(currentJoint.Point, currentJoint);
							shouldShape = true;
						}
						else
						{
							newVertJoint = _wire.Joints.AddNew(relVertDest, currentJoint);
						}
						currentJoint = newVertJoint;
						break;
					case WireDescriptionOpcode.AbsoluteVerticalMove:
						Point absVertDest = new Point(currentJoint.X, op.AbsoluteY);
						WireJoint newAbsVertJoint = null;
						if (!context.ValidateSegment(currentJoint.Point, absVertDest, currentJoint.WiringBehavior))
						{
							newAbsVertJoint = _wire.Joints.AddNew(currentJoint.Point, currentJoint);
							shouldShape = true;
						}
						else
						{
							newAbsVertJoint = _wire.Joints.AddNew(absVertDest, currentJoint);
						}						
						currentJoint = newAbsVertJoint;
						break;
					case WireDescriptionOpcode.Terminate:
						WireableTerminal wireable = context.GetWireableTerminal(op.WireableId, op.TerminalId);
						Point hotspot = wireable.TransformActualHotspot(wireable.Diagram);

						WireJoint newTermJoint = null;
						// The first terminal sits exactly on its hotspot with no check. Later
						// terminals are checked against the segment from the current joint.
						if (lastWireable == null)
						{
							lastWireable = wireable;
							newTermJoint = _wire.Joints.AddNew(hotspot);
							if (currentJoint != null)
							{
								newTermJoint.Connect(currentJoint);
							}
						}
						else
						{
							Point dest = new Point();
							if (context.ValidateSegment(currentJoint.Point, hotspot, currentJoint.WiringBehavior))
							{
								dest = hotspot;
							}
							else
							{
								// If the direct segment is not allowed, the end snaps along the
								// smaller difference. For example, current (0, 0) and hotspot (3,
								// 10) give diffX 3 < diffY 10, so the end is (0, 10).
								double diffX = Math.Abs(hotspot.X - currentJoint.Point.X);
								double diffY = Math.Abs(hotspot.Y - currentJoint.Point.Y);
								if (diffX < diffY)
								{
									dest.X = currentJoint.Point.X;
									dest.Y = hotspot.Y;
								}
								else
								{
									dest.X = hotspot.X;
									dest.Y = currentJoint.Point.Y;
								}
								layoutResult = LayoutWireJointsResult.WireNeedsStretching;
							}
							newTermJoint = _wire.Joints.AddNew(dest);
							currentJoint.Connect(newTermJoint);
						}
	
						// This needs ConnectWireWithoutLayout to have run first. Otherwise the
						// terminal has no wire terminal to assign the joint to.
						wireable.ConnectedWireTerminal.Joint = newTermJoint;
						currentJoint = newTermJoint;
						break;
					
					case WireDescriptionOpcode.Branch:
						// Later operations continue from an existing joint picked by its index in
						// Joints.
						currentJoint = _wire.Joints[op.Branch];
						break;
					
					default:
						break;
				}
			}
			// Any rejected segment forces a full reshape. Otherwise the wire is simplified, and a
			// stretched end counts as good only if ShapeWire reports success.
			if (shouldShape)
			{
				context.ShapeWire(_wire);
			}
			else
			{
				context.SimplifyWire(_wire);
				if (layoutResult == LayoutWireJointsResult.WireNeedsStretching && context.ShapeWire(_wire))
					layoutResult = LayoutWireJointsResult.WireIsGood;
			}
			return layoutResult;
		}

		/// <summary>
		/// Creates terminating nodes and connects the wire without laying it out.
		/// </summary>
		/// <param name="context">The context.</param>
		public void ConnectWireWithoutLayout(IWireDescriptionContext context)
		{
			if (context == null)
				throw new ArgumentNullException("context");

			// create the terminals that terminate the wire
			// this leaves the wire in an invalid state, that, once layed out, will be valid
			foreach (WireDescriptionOperation op in _operations.Where(j => j.Code == WireDescriptionOpcode.Terminate))
			{
				WireableTerminal terminal;
				if (context.TryGetWireableTerminal(op.WireableId, op.TerminalId, out terminal))
				{
					// One wire terminal is added for each Terminate, in description order. Callers
					// should verify the terminals first, since a missing one throws partway
					// through, after earlier terminals were already added.
					WireTerminal wireTerminal = _wire.WireTerminals.AddNew();
					wireTerminal.ConnectedWireableTerminal = terminal;
				}
				else
				{
					throw new InvalidOperationException("Unexpectedly failed to find terminating node's terminal for wire parsing");
				}
			}
		}

		/// <summary>
		/// Gets the terminals that are non-zero size terminating terminals.
		/// </summary>
		/// <param name="context">The wire description context.</param>
		/// <returns>An enumeration of the described terminals.</returns>
		public IEnumerable<WireableTerminal> GetValidTerminals(IWireDescriptionContext context)
		{
			// This is evaluated lazily. Missing terminals and those with no positive, finite area
			// are skipped.
			foreach (WireDescriptionOperation action in _operations.Where(a => a.Code == WireDescriptionOpcode.Terminate))
			{
				WireableTerminal terminal;
				if (context.TryGetWireableTerminal(action.WireableId, action.TerminalId, out terminal))
				{
					double area = terminal.Width * terminal.Height;
					if (area > 0 && area < double.PositiveInfinity)
						yield return terminal;
				}
			}
		}

		/// <summary>
		/// Gets the existing terminals described by this wire that are referenced, regardless of invalid size.
		/// </summary>
		/// <param name="context">The wire description context.</param>
		/// <returns>An enumeration of the described terminals.</returns>
		public IEnumerable<Terminal> GetExistingTerminals(IWireDescriptionContext context)
		{
			// Only missing terminals are skipped. Size is not checked here.
			foreach (WireDescriptionOperation action in _operations.Where(a => a.Code == WireDescriptionOpcode.Terminate))
			{
				WireableTerminal terminal;
				if (context.TryGetWireableTerminal(action.WireableId, action.TerminalId, out terminal))
				{
					yield return terminal;
				}
			}
		} 
		#endregion
	}
}
