using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Represents a terminal that's on a node
	/// </summary>
	public class NodeTerminal : WireableTerminal
	{
		/// <summary>
		/// Creates a new NodeTerminal
		/// </summary>
		public NodeTerminal()
		{
		}
		
		/// <summary>
		/// Creates a new NodeTerminal
		/// </summary>
		/// <param name="direction">The input/output direction of the terminal</param>
		/// <param name="dataType">The data type of the terminal</param>
		/// <param name="identifier">The identifier of the terminal.</param>
		/// <param name="name">The name of the terminal.</param>
		/// <param name="bounds">The graphical bounds of the terminal</param>
		/// <param name="hotPoint">The connection hot point for wiring</param>
		public NodeTerminal(Direction direction, IDataType dataType, string identifier, string name, Rect bounds, Point hotPoint)
			: base(direction, dataType, identifier, name, bounds, hotPoint)
		{
		}
		
		/// <summary>
		/// Creates a new NodeTerminal
		/// </summary>
		/// <param name="direction">The input/output direction of the terminal</param>
		/// <param name="dataType">The data type of the terminal</param>
		/// <param name="identifier">The identifier of the terminal.</param>
		/// <param name="name">The name of the terminal.</param>
		/// <param name="geometry">The geometry of the terminal</param>
		public NodeTerminal(Direction direction, IDataType dataType, string identifier, string name, TerminalGeometry geometry)
			: base(direction, dataType, identifier, name, geometry)
		{
		}
		
		/// <summary>
		/// Creates a new NodeTerminal
		/// </summary>
		/// <param name="direction">The input/output direction of the terminal</param>
		/// <param name="dataType">The data type of the terminal</param>
		/// <param name="name">The name of the terminal.</param>
		/// <param name="geometry">The geometry of the terminal</param>
		public NodeTerminal(Direction direction, IDataType dataType, string name, TerminalGeometry geometry)
			: base(direction, dataType, name, name, geometry)
		{
		}
		
		/// <summary>
		/// Gets the parent node.
		/// </summary>
		public Node Node
		{
			get
			{
				if (Parent != null)
				{
					// A parent that is not a Node, such as a MergeScript that CheckModel
					// also accepts, yields null.
					return Parent as Node;
				}
				else
				{
					return null;
				}
			}
		}
        
		/// <summary>
		/// Gets whether this is a proxy for another terminal (i.e. included in an alias).
		/// </summary>
		public override bool IsAliased
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// Gets the parent of this terminal when aliased.
		/// </summary>
		public override Connectable AliasParent
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Gets the diagram containing the node.
		/// </summary>
		public override Diagram Diagram
		{
			get
			{
				// Both parent links are checked before Node.Diagram is read, so a terminal on a
				// detached node yields null instead of throwing.
				if ((this.Node != null) && (this.Node.Parent != null))
				{
					return this.Node.Diagram;
				}
				else
				{
					return null;
				}
			}
		}
		
		/// <summary>
		/// Gets the side of the node on which the hotspot is.
		/// </summary>
		public override TerminalSide Side
		{
			get
			{
				TerminalSide result;
				// The hotspot is read in node-local coordinates, with the origin at the node's
				// top-left corner. Top and left distances are taken as given and are not clamped,
				// so a negative coordinate becomes the minimum.
				double top = ActualHotspot.Y;
				// Math.Abs keeps the distance non-negative even when the hotspot lies outside the
				// node, so an overshoot past the bottom edge still counts as nearness to Bottom.
				double bottom = Math.Abs(Node.Height - ActualHotspot.Y);
				double left = ActualHotspot.X;
				double right = Math.Abs(Node.Width - ActualHotspot.X);
				double min = Math.Min(top, Math.Min(bottom, Math.Min(left, right)));
				// Ties resolve in the order Top, Bottom, Left, Right. A hotspot at an exact corner
				// or centre therefore reports the earlier side. For example, on a 20x20 node a
				// hotspot at (0,0) gives top = left = 0, and the result is Top.
				if (min == top)
				{
					result = TerminalSide.Top;
				}
				else if (min == bottom)
				{
					result = TerminalSide.Bottom;
				}
				else if (min == left)
				{
					result = TerminalSide.Left;
				}
				else
				{
					result = TerminalSide.Right;
				}
				return result;
			}
		}
		
		/// <summary>
		/// Transforms the actual hotspot to be relative to a diagram.
		/// </summary>
		/// <param name="diagram">The diagram to which the connector hotspot should be transformed.</param>
		/// <returns>The hotspot transformed to the specified diagram's coordinate space.</returns>
		public override Point TransformActualHotspot(Diagram diagram)
		{
			// Node must be non-null here. An unparented terminal throws instead of returning a
			// point.
			return this.Node.TransformPoint(ActualHotspot, diagram);
		}
		
		/// <summary>
		/// Compares to determine if bounds and relative hotspot are the same.
		/// </summary>
		/// <param name="other">The other terminal to compare to.</param>
		/// <returns>True if they are equivalent for updating.</returns>
		public override bool IsEquivalentForUpdateTerminals(Terminal other)
		{
			if (!base.IsEquivalentForUpdateTerminals(other))
			{
				return false;
			}
			
			// A terminal of another type never counts as equivalent, even when the base comparison
			// passes.
			NodeTerminal otherNodeTerminal = other as NodeTerminal;
			return ((otherNodeTerminal != null) &&
			        (Bounds == otherNodeTerminal.Bounds) &&
			        (RelativeHotspot == otherNodeTerminal.RelativeHotspot));
		}
		
		/// <summary>
		/// Copies bounds and relative hotspot.
		/// </summary>
		/// <param name="other">The other terminal to copy from.</param>
		public override void CopyOtherIntoThisForUpdateTerminals(Terminal other)
		{
			base.CopyOtherIntoThisForUpdateTerminals(other);
			
			// When other is not a NodeTerminal, only the base state is copied and Bounds and
			// RelativeHotspot keep their current values.
			NodeTerminal otherNodeTerminal = other as NodeTerminal;
			if (otherNodeTerminal != null)
			{
				Bounds = otherNodeTerminal.Bounds;
				RelativeHotspot = otherNodeTerminal.RelativeHotspot;
			}
		}
		
		/// <summary>
		/// Checks the model for correctness
		/// </summary>
		/// <param name="context">The validation context</param>
		/// <returns>True if the model checks out, otherwise false.</returns>
		public override bool CheckModel(ValidationContext context)
		{
			// A null parent is allowed so that a terminal can be validated before it is attached.
			context.Assert(Parent == null ||
			               Parent is Node ||
			               Parent is MergeScript,
			               "invalid parent");
			return base.CheckModel(context);
		}
		
		/// <summary>
		/// Accepts an element visitor
		/// </summary>
		/// <param name="visitor">The visitor to accept</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			// BaseCalling decides whether base visiting runs before or after VisitNodeTerminal.
			// Any other value skips base visiting entirely.
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitNodeTerminal(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
