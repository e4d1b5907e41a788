using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A connectable element whose terminals are wired on a diagram (nodes, diagrams, border nodes).
	/// Written new: declared in no part; the members are the ones its subclasses override and its callers use.
	/// </summary>
	public abstract class Wireable : Connectable
	{
		private TypeFilteredCollection<WireableTerminal, Element> _wireableTerminals;

		/// <summary>Gets the terminals wires connect to.</summary>
		public IParentChildCollection<WireableTerminal> WireableTerminals
		{
			get
			{
				if (_wireableTerminals == null)
				{
					_wireableTerminals = new TypeFilteredCollection<WireableTerminal, Element>(Children);
				}
				return _wireableTerminals;
			}
		}

		/// <summary>Gets whether any terminal is wired.</summary>
		public bool Connected
		{
			get { return Terminals.Any(t => t.Connected); }
		}

		/// <summary>Finds the wireable terminal with the given identifier.</summary>
		/// <returns>Whether it was found.</returns>
		public bool TryGetWireableTerminal(string identifier, out WireableTerminal terminal)
		{
			terminal = WireableTerminals.FirstOrDefault(t => t.Identifier == identifier);
			return terminal != null;
		}

		/// <summary>Gets the wireable terminal with the given identifier, or null.</summary>
		public WireableTerminal GetWireableTerminal(string identifier)
		{
			WireableTerminal terminal;
			TryGetWireableTerminal(identifier, out terminal);
			return terminal;
		}

		/// <summary>Gets whether the element aggregates the terminals of its children.</summary>
		public virtual bool Aggregrate
		{
			get { return false; }
		}

		/// <summary>Gets the value a terminal has when nothing is wired to it.</summary>
		public virtual object GetDefaultValueForTerminal(WireableTerminal terminal)
		{
			return null;
		}

		/// <summary>Gets the value a terminal has now.</summary>
		public virtual object GetCurrentValueForTerminal(WireableTerminal terminal)
		{
			return GetDefaultValueForTerminal(terminal);
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitWireable(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
