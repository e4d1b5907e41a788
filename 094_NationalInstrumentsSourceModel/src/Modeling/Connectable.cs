using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// An element that holds terminals and can be connected through them (nodes, diagrams, border nodes, wires).
	/// Written new: declared in no part; the members are the ones its subclasses override and its callers use.
	/// </summary>
	public abstract class Connectable : Content
	{
		private TypeFilteredCollection<Terminal, Element> _terminals;
		private string _identifier = string.Empty;

		/// <summary>Gets the terminals among the children.</summary>
		public IParentChildCollection<Terminal> Terminals
		{
			get
			{
				if (_terminals == null)
				{
					_terminals = new TypeFilteredCollection<Terminal, Element>(Children);
				}
				return _terminals;
			}
		}

		/// <summary>Gets the terminals data flows in through.</summary>
		public IEnumerable<Terminal> InputTerminals
		{
			get { return Terminals.Where(t => t.Direction == Direction.Input); }
		}

		/// <summary>Gets the terminals data flows out through.</summary>
		public IEnumerable<Terminal> OutputTerminals
		{
			get { return Terminals.Where(t => t.Direction == Direction.Output); }
		}

		/// <summary>Gets or sets the identifier of the element, unique among the descendants of its diagram.</summary>
		public string Identifier
		{
			get { return _identifier; }
			set
			{
				value = value ?? string.Empty;
				if (_identifier != value && OnIdentifierChanging(value))
				{
					string oldValue = _identifier;
					_identifier = value;
					TransactionRecruiter.EnlistPropertyItem(this, "Identifier", oldValue, value, (v, _) => _identifier = v, TransactionHints.Semantic);
				}
			}
		}

		/// <summary>Called before the identifier changes; returns false to refuse the new identifier.</summary>
		/// <summary>
		/// Gets the identifiers of the connectable and the connectables it stands in, from the root diagram down,
		/// joined by ':' (the path <see cref="Diagram.GetConnectableWithPath(string)"/> reads).
		/// </summary>
		public string IdentifierPath
		{
			get
			{
				var identifiers = new List<string>();
				for (Element element = this; element != null && !(element is RootDiagram); element = element.Parent)
				{
					var connectable = element as Connectable;
					if (connectable != null)
					{
						identifiers.Insert(0, connectable.Identifier);
					}
				}
				return string.Join(":", identifiers);
			}
		}

		protected virtual bool OnIdentifierChanging(string newIdentifier)
		{
			return true;
		}

		/// <summary>Creates a terminal of the kind this element holds.</summary>
		public abstract Terminal CreateTerminal(string identifier);

		/// <summary>
		/// Enumerates this element and the elements its wiring reaches, breadth first: each through its terminals'
		/// connections (a node reaches its wires, a wire the nodes at its ends), each element once.
		/// </summary>
		public IEnumerable<Connectable> EnumerateBreadthFirstGraph()
		{
			var visited = new HashSet<Connectable> { this };
			var queue = new Queue<Connectable>();
			queue.Enqueue(this);
			while (queue.Count > 0)
			{
				Connectable connectable = queue.Dequeue();
				yield return connectable;
				foreach (Terminal terminal in connectable.Terminals.ToList())
				{
					Connectable other = terminal.ConnectedTerminal != null ? terminal.ConnectedTerminal.Connectable : null;
					if (other != null && visited.Add(other))
					{
						queue.Enqueue(other);
					}
				}
			}
		}

		/// <summary>Finds the terminal with the given identifier, or null.</summary>
		public Terminal FindTerminal(string identifier)
		{
			return Terminals.FirstOrDefault(t => t.Identifier == identifier);
		}

		/// <summary>Gets the nearest diagram at or above the given element (null for null).</summary>
		public static Diagram GetAncestorDiagram(Element element)
		{
			return element == null ? null : element.GetFirstSelfAndAncestorOfType<Diagram>();
		}

		/// <summary>Moves the connections of another connectable's terminals onto the terminals of this one with the same identifiers.</summary>
		public virtual void SwapConnections(Connectable connectable)
		{
			foreach (Terminal other in connectable.Terminals.ToList())
			{
				Terminal mine = FindTerminal(other.Identifier);
				Terminal connected = other.ConnectedTerminal;
				if (mine != null && connected != null)
				{
					other.ConnectedTerminal = null;
					mine.ConnectedTerminal = connected;
				}
			}
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitConnectable(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
