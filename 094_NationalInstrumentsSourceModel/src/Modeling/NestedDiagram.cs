using System;
using System.Linq;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A diagram inside a structure.
	/// Written new: declared in no part. Its members are the ones the rules (CoreBatchRule) and the
	/// wiring (WiringContext, WiringOperations, Diagram) use.
	/// </summary>
	public abstract class NestedDiagram : Diagram, IDiagramDescendant
	{
		/// <summary>Gets the format of the identifier the diagram above its structure gives it ("d" and a number).</summary>
		public string IdentifierFormat
		{
			get { return "d{0}"; }
		}

		/// <summary>Gets the structure that holds this diagram.</summary>
		public Structure Structure
		{
			get { return Parent as Structure; }
		}

		/// <summary>Gets the position of the diagram among its structure's nested diagrams.</summary>
		public int Index
		{
			get { return Structure != null ? Structure.NestedDiagrams.IndexOf(this) : -1; }
		}

		/// <summary>Gets the nested diagram after this one, or null.</summary>
		public NestedDiagram NextNestedDiagram
		{
			get
			{
				int index = Index;
				return index >= 0 && index + 1 < Structure.NestedDiagrams.Count ? Structure.NestedDiagrams[index + 1] : null;
			}
		}

		/// <summary>Gets the nested diagram before this one, or null.</summary>
		public NestedDiagram PreviousNestedDiagram
		{
			get
			{
				int index = Index;
				return index > 0 ? Structure.NestedDiagrams[index - 1] : null;
			}
		}

		/// <summary>Gets whether this is its structure's first nested diagram.</summary>
		public bool IsFirstNestedDiagram
		{
			get { return Structure != null && Structure.IsFirstNestedDiagram(this); }
		}

		/// <summary>Gets whether this is its structure's last nested diagram.</summary>
		public bool IsLastNestedDiagram
		{
			get { return Structure != null && Structure.IsLastNestedDiagram(this); }
		}

		/// <summary>Gets whether a change of the diagram's width moves what it holds horizontally.</summary>
		public virtual bool ShouldDiagramWidthResizeMoveElement
		{
			get { return true; }
		}

		/// <summary>Gets how far a point (on any diagram) is from the nearest edge of this diagram.</summary>
		public RectOrthogonalDistance GetNearestOrthogonalDistance(DiagramPoint p)
		{
			Point point = Structure != null ? p.TransformTo(this).Point : p.Point;
			// The point is in this diagram's coordinates, so the diagram spans (0, 0) to its size.
			return new Rect(0, 0, Width, Height).GetNearestOrthogonalDistance(point);
		}

		/// <summary>
		/// Grows the structure, when it grows automatically, so that this diagram holds all its
		/// children (called when a transaction changed the bounds of what it holds).
		/// </summary>
		public virtual void AutoGrowOnTransactionEnd()
		{
			Structure structure = Structure;
			if (structure == null || !structure.AutoGrow)
			{
				return;
			}
			// A structure's built-ins (a loop's iteration and condition) sit at its edges and move with them: growing to hold
			// them would grow the structure again on every pass.
			var children = Children.OfType<IViewElement>().Where(c => !(c is Terminal) && !(c is IStructureBuiltIn)).ToList();
			if (children.Count == 0)
			{
				return;
			}
			double right = children.Max(c => c.Bounds.Right);
			double bottom = children.Max(c => c.Bounds.Bottom);
			double growX = Math.Max(0, right - Width);
			double growY = Math.Max(0, bottom - Height);
			if (growX > 0 || growY > 0)
			{
				Width += growX;
				Height += growY;
				structure.Bounds = new Rect(structure.Left, structure.Top, structure.Width + growX, structure.Height + growY);
			}
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitNestedDiagram(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
