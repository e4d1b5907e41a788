namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A structure with one nested diagram and simple tunnels.
	/// Written new: declared in no part; the members are the ones its callers use.
	/// </summary>
	public abstract class SimpleStructure : Structure
	{
		/// <summary>
		/// Initializes a new instance with its one nested diagram (written new: the VI model's loops (050) reach their
		/// diagram through <see cref="NestedDiagram"/> from their constructors on).
		/// </summary>
		protected SimpleStructure()
		{
			NestedDiagrams.Add(CreateNestedDiagram());
		}

		/// <summary>Gets the structure's one nested diagram.</summary>
		public NestedDiagram NestedDiagram
		{
			get { return System.Linq.Enumerable.FirstOrDefault(NestedDiagrams); }
		}

		/// <summary>Makes the diagram of a simple structure.</summary>
		public override NestedDiagram CreateNestedDiagram()
		{
			return new SimpleStructureDiagram();
		}

		/// <summary>
		/// Makes a simple tunnel of type <typeparamref name="T"/> on this structure, its outer terminal on the structure
		/// and its inner one on the nested diagram.
		/// </summary>
		public T MakeSimpleTunnel<T>() where T : SimpleTunnel, new()
		{
			var tunnel = new T();
			BorderNodes.Add(tunnel);
			return tunnel;
		}

		/// <summary>Lays the nested diagram out inside the outer border (a parsed loop's diagram has no bounds of its own).</summary>
		public override void EnsureView()
		{
			base.EnsureView();
			System.Windows.Thickness border = OuterBorderThickness;
			NestedDiagram.Bounds = new System.Windows.Rect(border.Left, border.Top,
				System.Math.Max(0, Width - border.Left - border.Right), System.Math.Max(0, Height - border.Top - border.Bottom));
		}

		/// <summary>The one nested diagram of a simple structure.</summary>
		private sealed class SimpleStructureDiagram : NestedDiagram
		{
		}

		/// <summary>
		/// Registers a simple tunnel that was put on the structure: its outer terminal is aliased on
		/// the structure and its inner terminal on the nested diagram.
		/// </summary>
		public void AddSimpleTunnel(SimpleTunnel tunnel)
		{
			BorderNodeTerminal outer = tunnel.PrimaryOuterTerminal;
			if (outer != null && !Terminals.Contains(outer))
			{
				Terminals.AddAlias(outer);
			}
			NestedDiagram diagram = PrimaryNestedDiagram;
			BorderNodeTerminal inner = tunnel.InnerTerminal;
			if (inner != null && diagram != null && !diagram.Terminals.Contains(inner))
			{
				diagram.Terminals.AddAlias(inner);
			}
		}

		/// <summary>
		/// Moves this structure's contents into a sibling structure of another kind (a loop replaced by another
		/// loop): the destination takes the bounds, the nested diagram's nodes and wires, and the built-ins and
		/// border nodes that <see cref="TransferBuiltIn"/> and <see cref="TransferBorderNodes"/> map; each
		/// connection of a mapped terminal moves to its counterpart.
		/// </summary>
		public void TransferToSiblingStructure(SimpleStructure destination)
		{
			if (!TryTransferToSiblingStructure(destination))
			{
				throw new System.InvalidOperationException();
			}
			destination.Bounds = Bounds;
			var mappings = new System.Collections.Generic.List<Mapping<WireableTerminal>>();
			NestedDiagram source = PrimaryNestedDiagram, target = destination.PrimaryNestedDiagram;
			foreach (StructureBuiltIn builtIn in System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<StructureBuiltIn>(source.Nodes)))
			{
				mappings.AddRange(TransferBuiltIn(destination, builtIn));
			}
			mappings.AddRange(TransferBorderNodes(destination, System.Linq.Enumerable.ToList(BorderNodes)));
			foreach (Node node in System.Linq.Enumerable.ToList(source.Nodes))
			{
				if (!(node is StructureBuiltIn))
				{
					source.Nodes.Remove(node);
					target.Nodes.Add(node);
				}
			}
			foreach (Wire wire in System.Linq.Enumerable.ToList(source.Wires))
			{
				source.Wires.Remove(wire);
				target.Wires.Add(wire);
			}
			foreach (Mapping<WireableTerminal> mapping in mappings)
			{
				Terminal connected = mapping.From.ConnectedTerminal;
				if (connected != null)
				{
					mapping.From.ConnectedTerminal = null;
					mapping.To.ConnectedTerminal = connected;
				}
			}
		}

		/// <summary>Whether this structure's contents can move into the given structure (none by default).</summary>
		protected virtual bool TryTransferToSiblingStructure(SimpleStructure destination)
		{
			return false;
		}

		/// <summary>Makes the destination's counterpart of a built-in and maps their terminals (none by default).</summary>
		protected virtual System.Collections.Generic.List<Mapping<WireableTerminal>> TransferBuiltIn(SimpleStructure destination, StructureBuiltIn sourceBuiltin)
		{
			return new System.Collections.Generic.List<Mapping<WireableTerminal>>();
		}

		/// <summary>Makes the destination's counterparts of the border nodes and maps their terminals (none by default).</summary>
		protected virtual System.Collections.Generic.List<Mapping<WireableTerminal>> TransferBorderNodes(SimpleStructure destination, System.Collections.Generic.IList<BorderNode> sourceBorderNodes)
		{
			return new System.Collections.Generic.List<Mapping<WireableTerminal>>();
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitSimpleStructure(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
