using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// An element on a diagram with terminals that wires connect (a function, a constant, a structure).
	/// Written new: declared in no part. Its view follows BorderNode's and Diagram's (a
	/// ViewElementHelper holds the bounds, a bounds change goes through <see cref="OnBoundsChanged"/>);
	/// like Wire it registers with its ancestor diagram under an identifier unique there; the wiring
	/// rules read it as the wire-shaping element of its terminals' joints.
	/// </summary>
	public abstract class Node : Wireable, IViewNode, IDiagramChild, IDiagramDescendant, IWireShapingElement
	{
		private readonly ViewElementHelper<Node> _viewElement;
		private string _template;
		private TypeFilteredCollection<NodeTerminal, Element> _nodeTerminals;

		/// <summary>Initializes a new instance.</summary>
		protected Node()
		{
			_viewElement = new ViewElementHelper<Node>(this);
		}

		/// <summary>Gets the node's own terminals, in their order among its children (the VI model's nodes lay them out by index).</summary>
		public IParentChildCollection<NodeTerminal> NodeTerminals
		{
			get
			{
				if (_nodeTerminals == null)
				{
					_nodeTerminals = new TypeFilteredCollection<NodeTerminal, Element>(Children);
				}
				return _nodeTerminals;
			}
		}

		/// <summary>Disconnects the node's terminals from the wires they are connected to.</summary>
		public void Disconnect()
		{
			foreach (Terminal terminal in Terminals.Where(t => t.Connected).ToList())
			{
				terminal.ConnectedTerminal = null;
			}
		}

		/// <summary>Gets the diagram the node is on.</summary>
		public Diagram Diagram
		{
			get { return Parent as Diagram; }
		}

		/// <summary>Gets the diagram above the node (its registry of identifiers).</summary>
		public Diagram AncestorDiagram
		{
			get { return GetFirstAncestorOfType<Diagram>(); }
		}

		/// <inheritdoc/>
		public virtual string IdentifierFormat
		{
			get { return "n{0}"; }
		}

		/// <inheritdoc/>
		protected override bool OnIdentifierChanging(string newIdentifier)
		{
			if (AncestorDiagram != null && AncestorDiagram.HasDiagramDescendantIdentitifer(newIdentifier))
			{
				return false;
			}
			return base.OnIdentifierChanging(newIdentifier);
		}

		/// <inheritdoc/>
		protected internal override void OnParentChanged(Element oldParent)
		{
			base.OnParentChanged(oldParent);
			Diagram oldAncestorDiagram = GetAncestorDiagram(oldParent);
			if (oldAncestorDiagram != AncestorDiagram)
			{
				if (oldAncestorDiagram != null)
				{
					oldAncestorDiagram.RemoveDiagramDescendant(this);
				}
				if (AncestorDiagram != null)
				{
					AncestorDiagram.AddDiagramDescendant(this);
				}
			}
		}

		/// <inheritdoc/>
		public override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			_viewElement.OnPropertyChanged(propertyName);
		}

		/// <inheritdoc/>
		protected override void OnParse(ContentState oldState)
		{
			base.OnParse(oldState);
			_viewElement.EnsureMinimumSize();
		}

		#region IViewElement

		/// <inheritdoc/>
		public Element LogicalModel
		{
			get { return this; }
		}

		/// <inheritdoc/>
		public double Left
		{
			get { return _viewElement.Left; }
			set { UpdateBounds(left => _viewElement.Left = left, value); }
		}

		/// <inheritdoc/>
		public double Top
		{
			get { return _viewElement.Top; }
			set { UpdateBounds(top => _viewElement.Top = top, value); }
		}

		/// <inheritdoc/>
		public double Width
		{
			get { return _viewElement.Width; }
			set { UpdateBounds(w => _viewElement.Width = w, value); }
		}

		/// <inheritdoc/>
		public double Height
		{
			get { return _viewElement.Height; }
			set { UpdateBounds(h => _viewElement.Height = h, value); }
		}

		/// <inheritdoc/>
		public Rect Bounds
		{
			get { return _viewElement.Bounds; }
			set { UpdateBounds(b => _viewElement.Bounds = b, value); }
		}

		/// <inheritdoc/>
		public Size MinimumSize
		{
			get { return _viewElement.MinimumSize; }
			set { _viewElement.MinimumSize = value; }
		}

		/// <inheritdoc/>
		public double Angle
		{
			get { return _viewElement.Angle; }
			set { _viewElement.Angle = value; }
		}

		/// <inheritdoc/>
		public double Scale
		{
			get { return _viewElement.Scale; }
			set { _viewElement.Scale = value; }
		}

		/// <inheritdoc/>
		public Transform Transform
		{
			get { return _viewElement.Transform; }
		}

		/// <inheritdoc/>
		public virtual bool Selectable
		{
			get { return true; }
		}

		/// <inheritdoc/>
		public virtual bool FavorChildSelection
		{
			get { return false; }
		}

		/// <inheritdoc/>
		public virtual bool Resizable
		{
			get { return false; }
		}

		/// <inheritdoc/>
		public virtual bool Reparentable
		{
			get { return true; }
		}

		/// <inheritdoc/>
		public virtual bool CheckView(ValidationContext context)
		{
			return _viewElement.CheckView(context);
		}

		/// <inheritdoc/>
		public virtual void EnsureView(ValidationContext context)
		{
			_viewElement.EnsureView(context);
		}

		/// <inheritdoc/>
		public virtual void EnsureView()
		{
			_viewElement.EnsureView();
		}

		/// <inheritdoc/>
		public virtual IEnumerable<IViewElement> HitTest(Rect r)
		{
			return _viewElement.HitTest(r);
		}

		/// <inheritdoc/>
		public string Template
		{
			get { return _template; }
			set
			{
				if (_template != value)
				{
					string old = _template;
					_template = value;
					TransactionRecruiter.EnlistPropertyItem(this, "Template", old, _template, (val, reason) => _template = val, TransactionHints.Visual);
				}
			}
		}

		/// <inheritdoc/>
		public virtual IEnumerable<Terminal> VisibleTerminals
		{
			get { return Terminals; }
		}

		private void UpdateBounds<T>(Action<T> updater, T value)
		{
			Rect oldBounds = _viewElement.Bounds;
			updater(value);
			if (oldBounds != _viewElement.Bounds)
			{
				OnBoundsChanged(oldBounds, _viewElement.Bounds);
			}
		}

		/// <summary>Called after the bounds changed.</summary>
		protected virtual void OnBoundsChanged(Rect oldBounds, Rect newBounds)
		{
		}

		#endregion

		/// <inheritdoc/>
		public override bool Validate(ValidationContext context)
		{
			CheckView(context);
			return base.Validate(context);
		}

		#region IWireShapingElement

		/// <inheritdoc/>
		public WireShapingWirePart EffectedWirePart
		{
			get { return WireShapingWirePart.Terminal; }
		}

		/// <inheritdoc/>
		public IEnumerable<WireJoint> EffectedJoints
		{
			get { return WireableTerminals.Where(t => t.Connected).Select(t => t.ConnectedWireTerminal.Joint); }
		}

		/// <inheritdoc/>
		public Point GetJointOffset(WireJoint wireJoint)
		{
			WireableTerminal terminal = WireableTerminals.FirstOrDefault(t => t.Connected && t.ConnectedWireTerminal.Joint == wireJoint);
			if (terminal != null)
			{
				Point location = terminal.TransformActualHotspot(wireJoint.Wire.Diagram);
				return new Point(location.X - wireJoint.X, location.Y - wireJoint.Y);
			}
			return new Point(0, 0);
		}

		#endregion

		/// <inheritdoc/>
		public override void SwapConnections(Connectable connectable)
		{
			base.SwapConnections(connectable);
			var node = connectable as Node;
			if (node != null)
			{
				Rect bounds = Bounds;
				Bounds = node.Bounds;
				node.Bounds = bounds;
			}
		}

		/// <summary>Gets whether the node's parent is an element a node may stand on (a diagram).</summary>
		protected virtual bool ParentIsAcceptableType
		{
			get { return Parent is Diagram; }
		}

		/// <inheritdoc/>
		public override Terminal CreateTerminal(string identifier)
		{
			return new NodeTerminal { Identifier = identifier };
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitNode(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
