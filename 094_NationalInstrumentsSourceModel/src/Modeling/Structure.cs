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
		Vertical,
		// The names the VI model's flat structures (050) give their frames side by side.
		Flat = Horizontal, FlattenedView = Horizontal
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
		/// Registers a nested diagram inserted into the structure with the diagram above the structure, which gives it
		/// a unique identifier (the VI model's generator (050) writes it as the nested diagram's id).
		/// </summary>
		protected internal override void OnChildInserted(Element child)
		{
			base.OnChildInserted(child);
			var diagram = child as NestedDiagram;
			if (diagram != null && AncestorDiagram != null)
			{
				AncestorDiagram.AddDiagramDescendant(diagram);
			}
		}

		/// <summary>Unregisters a nested diagram taken out of the structure.</summary>
		protected internal override void OnChildRemoved(Element child, int index)
		{
			base.OnChildRemoved(child, index);
			var diagram = child as NestedDiagram;
			if (diagram != null && AncestorDiagram != null)
			{
				AncestorDiagram.RemoveDiagramDescendant(diagram);
			}
		}

		/// <summary>Moves the registration of the structure's nested diagrams along with the structure.</summary>
		protected internal override void OnParentChanged(Element oldParent)
		{
			base.OnParentChanged(oldParent);
			Diagram oldAncestorDiagram = GetAncestorDiagram(oldParent);
			if (oldAncestorDiagram != AncestorDiagram)
			{
				foreach (NestedDiagram diagram in NestedDiagrams)
				{
					if (oldAncestorDiagram != null)
					{
						oldAncestorDiagram.RemoveDiagramDescendant(diagram);
					}
					if (AncestorDiagram != null)
					{
						AncestorDiagram.AddDiagramDescendant(diagram);
					}
				}
			}
		}

		/// <summary>Gets the diagrams the structure's border nodes can join: the diagram it stands on, then its nested diagrams.</summary>
		public IEnumerable<Diagram> RelatedDiagrams
		{
			get
			{
				if (Diagram != null)
				{
					yield return Diagram;
				}
				foreach (NestedDiagram diagram in NestedDiagrams)
				{
					yield return diagram;
				}
			}
		}

		/// <summary>Gets whether <paramref name="diagram"/> is the structure's first nested diagram.</summary>
		public bool IsFirstNestedDiagram(NestedDiagram diagram)
		{
			return diagram != null && NestedDiagrams.IndexOf(diagram) == 0;
		}

		/// <summary>Gets whether <paramref name="diagram"/> is the structure's last nested diagram.</summary>
		public bool IsLastNestedDiagram(NestedDiagram diagram)
		{
			return diagram != null && NestedDiagrams.Count > 0 && NestedDiagrams.IndexOf(diagram) == NestedDiagrams.Count - 1;
		}

		/// <summary>
		/// Gets the nested diagram after <paramref name="diagram"/>; after the last one, the first when
		/// <paramref name="wrap"/> is set, else <c>null</c>.
		/// </summary>
		public NestedDiagram GetNextNestedDiagram(NestedDiagram diagram, bool wrap)
		{
			int index = NestedDiagrams.IndexOf(diagram);
			if (index < 0)
			{
				return null;
			}
			if (index + 1 < NestedDiagrams.Count)
			{
				return NestedDiagrams[index + 1];
			}
			return wrap ? NestedDiagrams[0] : null;
		}

		/// <summary>
		/// Gets the nested diagram before <paramref name="diagram"/>; before the first one, the last when
		/// <paramref name="wrap"/> is set, else <c>null</c>.
		/// </summary>
		public NestedDiagram GetPreviousNestedDiagram(NestedDiagram diagram, bool wrap)
		{
			int index = NestedDiagrams.IndexOf(diagram);
			if (index < 0)
			{
				return null;
			}
			if (index > 0)
			{
				return NestedDiagrams[index - 1];
			}
			return wrap ? NestedDiagrams[NestedDiagrams.Count - 1] : null;
		}

		/// <summary>
		/// Makes a tunnel of type <typeparamref name="T"/> on this structure joining <paramref name="diagrams"/>: an outer
		/// terminal on the diagram the structure stands on, and on each of its nested diagrams an inner terminal (when the
		/// outer diagram is joined too) or a sibling terminal (a tunnel from one nested diagram to another).
		/// </summary>
		public T MakeTunnel<T>(params Diagram[] diagrams) where T : Tunnel, new()
		{
			return MakeTunnel<T>((IEnumerable<Diagram>)diagrams);
		}

		/// <summary>
		/// Makes a tunnel of type <typeparamref name="T"/> on this structure joining <paramref name="diagrams"/> (see the
		/// other overload). A tunnel type that sets no relationship or multiplicity of its own gets the one its terminals make.
		/// </summary>
		public T MakeTunnel<T>(IEnumerable<Diagram> diagrams) where T : Tunnel, new()
		{
			var tunnel = new T();
			BorderNodes.Add(tunnel);
			List<Diagram> joined = diagrams.Where(d => d != null).Distinct().ToList();
			bool outer = Diagram != null && joined.Contains(Diagram);
			List<NestedDiagram> nested = joined.OfType<NestedDiagram>().Where(d => d.Structure == this).ToList();
			if (outer)
			{
				tunnel.MakePrimaryOuterTerminal(this);
			}
			foreach (NestedDiagram diagram in nested)
			{
				if (outer)
				{
					tunnel.MakePrimaryInnerTerminal(diagram);
				}
				else
				{
					tunnel.MakePrimarySiblingTerminal(diagram);
				}
			}
			if (tunnel.Relationship == BorderNodeRelationship.Unknown)
			{
				tunnel.Relationship = outer ? BorderNodeRelationship.AncestorToDescendant : BorderNodeRelationship.SiblingToSibling;
			}
			if (tunnel.Multiplicity == BorderNodeMultiplicity.Unknown)
			{
				tunnel.Multiplicity = !outer || nested.Count <= 1 ? BorderNodeMultiplicity.OneToOne : BorderNodeMultiplicity.OneToMany;
			}
			return tunnel;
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
