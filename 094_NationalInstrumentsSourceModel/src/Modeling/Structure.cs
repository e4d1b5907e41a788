using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>How a structure lays out its nested diagrams.</summary>
	public enum NestedDiagramLayout
	{
		/// <summary>One diagram shown at a time (stacked).</summary>
		Stacked,
		/// <summary>Side by side.</summary>
		Horizontal,
		/// <summary>One above the other.</summary>
		Vertical
	}

	/// <summary>
	/// A node that holds nested diagrams and the border nodes on its edges (loops, case structures).
	/// Written new: declared in no part. Its members are the ones the rules (CoreBatchRule), the
	/// wiring (WiringContext), the persistence (XmlModelParser/Generator) and its border nodes use;
	/// the default guide keeps a border node on the structure's edge.
	/// </summary>
	public abstract class Structure : Node, IViewStructure, IWiringEnd
	{
		private TypeFilteredCollection<NestedDiagram, Element> _nestedDiagrams;
		private TypeFilteredCollection<BorderNode, Element> _borderNodes;
		private bool _autoGrow = true;
		private Thickness _outerBorderThickness = new Thickness(4);
		private double _innerBorderThickness = 1;

		/// <summary>Gets the nested diagrams.</summary>
		public IParentChildCollection<NestedDiagram> NestedDiagrams
		{
			get
			{
				if (_nestedDiagrams == null)
				{
					_nestedDiagrams = new TypeFilteredCollection<NestedDiagram, Element>(Children);
				}
				return _nestedDiagrams;
			}
		}

		/// <summary>Gets the border nodes.</summary>
		public IParentChildCollection<BorderNode> BorderNodes
		{
			get
			{
				if (_borderNodes == null)
				{
					_borderNodes = new TypeFilteredCollection<BorderNode, Element>(Children);
				}
				return _borderNodes;
			}
		}

		/// <summary>Gets the nested diagrams shown (all of them unless a structure shows one at a time).</summary>
		public virtual IEnumerable<NestedDiagram> VisibleNestedDiagrams
		{
			get { return NestedDiagrams; }
		}

		/// <summary>Gets the first nested diagram shown.</summary>
		public virtual NestedDiagram PrimaryNestedDiagram
		{
			get { return VisibleNestedDiagrams.FirstOrDefault(); }
		}

		/// <summary>Creates a nested diagram of the kind this structure adds (a new case); a structure with fixed diagrams makes none.</summary>
		public virtual NestedDiagram CreateNestedDiagram()
		{
			return null;
		}

		/// <summary>Gets how the nested diagrams are laid out.</summary>
		public virtual NestedDiagramLayout NestedDiagramLayout
		{
			get { return NestedDiagramLayout.Stacked; }
		}

		/// <summary>Gets or sets whether the structure grows to hold what is put in its diagrams.</summary>
		public bool AutoGrow
		{
			get { return _autoGrow; }
			set
			{
				if (_autoGrow != value)
				{
					bool old = _autoGrow;
					_autoGrow = value;
					TransactionRecruiter.EnlistPropertyItem(this, "AutoGrow", old, value, (v, _) => _autoGrow = v, TransactionHints.Visual);
				}
			}
		}

		/// <summary>Gets or sets the thickness of the outer border (where border nodes sit).</summary>
		public Thickness OuterBorderThickness
		{
			get { return _outerBorderThickness; }
			set
			{
				if (_outerBorderThickness != value)
				{
					Thickness old = _outerBorderThickness;
					_outerBorderThickness = value;
					TransactionRecruiter.EnlistPropertyItem(this, "OuterBorderThickness", old, value, (v, _) => _outerBorderThickness = v, TransactionHints.Visual);
				}
			}
		}

		/// <summary>Gets or sets the thickness of the borders between nested diagrams.</summary>
		public double InnerBorderThickness
		{
			get { return _innerBorderThickness; }
			set
			{
				if (_innerBorderThickness != value)
				{
					double old = _innerBorderThickness;
					_innerBorderThickness = value;
					TransactionRecruiter.EnlistPropertyItem(this, "InnerBorderThickness", old, value, (v, _) => _innerBorderThickness = v, TransactionHints.Visual);
				}
			}
		}

		/// <summary>Gets the guide that keeps a border node on the structure's edge.</summary>
		public virtual IBorderNodeGuide GetGuide(BorderNode borderNode)
		{
			return new StructureEdgeGuide(this);
		}

		/// <summary>
		/// Makes the tunnel a wire from <paramref name="outerDiagram"/> into <paramref name="innerDiagram"/>
		/// goes through: a simple tunnel on this structure with its outer terminal on the structure and
		/// its inner one on the nested diagram.
		/// </summary>
		public virtual Tunnel MakeDefaultTunnel(Diagram outerDiagram, Diagram innerDiagram, Wire wire)
		{
			var tunnel = new SimpleTunnel();
			Children.Add(tunnel);
			var nested = (innerDiagram as NestedDiagram) ?? (outerDiagram as NestedDiagram) ?? PrimaryNestedDiagram;
			BorderNodeTerminal outer = tunnel.PrimaryOuterTerminal;
			if (outer != null && !Terminals.Contains(outer))
			{
				Terminals.AddAlias(outer);
			}
			BorderNodeTerminal inner = tunnel.PrimaryInnerTerminals.FirstOrDefault();
			if (inner != null && nested != null && !nested.Terminals.Contains(inner))
			{
				nested.Terminals.AddAlias(inner);
			}
			return tunnel;
		}

		/// <summary>
		/// Gets how far a point (on any diagram) is from the structure's left edge, or from its right
		/// edge when <paramref name="fromRight"/> is set.
		/// </summary>
		public RectOrthogonalDistance GetNearestOrthogonalDistance(DiagramPoint p, bool fromRight = false)
		{
			Point point = Diagram != null ? p.TransformTo(Diagram).Point : p.Point;
			Rect bounds = Bounds;
			double edge = fromRight ? bounds.Right : bounds.Left;
			double perpendicular = point.Y < bounds.Top ? bounds.Top - point.Y : (point.Y > bounds.Bottom ? point.Y - bounds.Bottom : 0);
			return new RectOrthogonalDistance(Math.Abs(point.X - edge),
				fromRight ? RelativePositionOfPointToRectangle.Right : RelativePositionOfPointToRectangle.Left, perpendicular);
		}

		#region IWiringEnd

		/// <inheritdoc/>
		public WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p)
		{
			return wiringContext.PreviewEndOnStructure(userHint, this, p);
		}

		/// <inheritdoc/>
		public WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p)
		{
			return context.EndOnStructure(userHint, this, p);
		}

		/// <inheritdoc/>
		public WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
		{
			return EndWiring(context, userHint, new DiagramPoint(Diagram, new Point(Left, Top)));
		}

		#endregion

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitStructure(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>Keeps a border node on the structure's outer border: docked to the nearest edge, inside the edge's length.</summary>
		private sealed class StructureEdgeGuide : IBorderNodeGuide
		{
			private readonly Structure _structure;

			public StructureEdgeGuide(Structure structure)
			{
				_structure = structure;
			}

			public BorderNodeGeometry ConstrainBounds(BorderNodeGeometry geometry)
			{
				Rect bounds = geometry.Bounds;
				double width = _structure.Width;
				double height = _structure.Height;
				BorderNodeDocking docking = geometry.Docking;
				if (docking == BorderNodeDocking.None)
				{
					// The nearest edge of the structure (border node bounds are relative to the structure).
					double left = Math.Abs(bounds.Left);
					double right = Math.Abs(width - bounds.Right);
					double top = Math.Abs(bounds.Top);
					double bottom = Math.Abs(height - bounds.Bottom);
					double min = Math.Min(Math.Min(left, right), Math.Min(top, bottom));
					docking = min == left ? BorderNodeDocking.Left : min == right ? BorderNodeDocking.Right : min == top ? BorderNodeDocking.Top : BorderNodeDocking.Bottom;
				}
				return new BorderNodeGeometry(EnforceDocking(new BorderNodeGeometry(bounds, docking)), docking);
			}

			public Rect EnforceDocking(BorderNodeGeometry geometry)
			{
				Rect bounds = geometry.Bounds;
				double width = _structure.Width;
				double height = _structure.Height;
				Thickness border = _structure.OuterBorderThickness;
				switch (geometry.Docking)
				{
					case BorderNodeDocking.Left:
						bounds.X = border.Left - bounds.Width;
						bounds.Y = Clamp(bounds.Y, border.Top, height - border.Bottom - bounds.Height);
						break;
					case BorderNodeDocking.Right:
						bounds.X = width - border.Right;
						bounds.Y = Clamp(bounds.Y, border.Top, height - border.Bottom - bounds.Height);
						break;
					case BorderNodeDocking.Top:
						bounds.Y = border.Top - bounds.Height;
						bounds.X = Clamp(bounds.X, border.Left, width - border.Right - bounds.Width);
						break;
					case BorderNodeDocking.Bottom:
						bounds.Y = height - border.Bottom;
						bounds.X = Clamp(bounds.X, border.Left, width - border.Right - bounds.Width);
						break;
				}
				return bounds;
			}

			private static double Clamp(double value, double min, double max)
			{
				return max < min ? min : Math.Max(min, Math.Min(max, value));
			}
		}
	}
}
