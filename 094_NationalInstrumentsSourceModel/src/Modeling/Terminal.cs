using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A connection point of a connectable element (a node's, a border node's or a wire's end).
	/// Written new: declared in no part; the members are the ones its subclasses
	/// (<see cref="WireableTerminal"/>, <see cref="WireTerminal"/>) override and its callers read.
	/// </summary>
	public abstract class Terminal : Content
	{
		/// <summary>Gets or sets the terminal this one is connected to, or null.</summary>
		public abstract Terminal ConnectedTerminal { get; set; }

		/// <summary>Gets whether this terminal is connected.</summary>
		public bool Connected
		{
			get { return ConnectedTerminal != null; }
		}

		/// <summary>Gets the diagram the terminal is on.</summary>
		public abstract Diagram Diagram { get; }

		/// <summary>Gets whether the terminal stands on its owner through an alias.</summary>
		public abstract bool IsAliased { get; }

		/// <summary>Gets the connectable the terminal is aliased onto, or null.</summary>
		public abstract Connectable AliasParent { get; }

		/// <summary>Gets the connectable the terminal belongs to (its parent).</summary>
		public Connectable Connectable
		{
			get { return Parent as Connectable; }
		}

		/// <summary>Gets the position of the terminal among its connectable's terminals.</summary>
		public int Index
		{
			get { return Connectable != null ? Connectable.Terminals.IndexOf(this) : -1; }
		}

		/// <summary>Gets the connectable that owns the terminal (its alias parent when aliased).</summary>
		public Connectable Owner
		{
			get { return IsAliased ? AliasParent : Parent as Connectable; }
		}

		/// <summary>Gets or sets the identifier of the terminal, unique on its owner.</summary>
		public abstract string Identifier { get; set; }

		/// <summary>Gets or sets the name of the terminal.</summary>
		public abstract string Name { get; set; }

		/// <summary>Gets or sets the data type of the terminal.</summary>
		public abstract IDataType DataType { get; set; }

		/// <summary>Gets or sets what the terminal needs to be wired.</summary>
		public abstract TerminalUsage Usage { get; set; }

		/// <summary>Gets or sets the direction data flows through the terminal.</summary>
		public abstract Direction Direction { get; set; }

		/// <summary>Clears this side of the connection without telling the other side.</summary>
		public abstract void ClearConnectedTerminal();

		/// <summary>Tells whether another terminal stands for the same connection point when terminals are updated.</summary>
		public virtual bool IsEquivalentForUpdateTerminals(Terminal other)
		{
			return other != null && other.GetType() == GetType() && other.Identifier == Identifier;
		}

		/// <summary>Copies what another terminal holds into this one when terminals are updated.</summary>
		public virtual void CopyOtherIntoThisForUpdateTerminals(Terminal other)
		{
		}

		/// <summary>Gets the direction opposite to the given one (input for output and back).</summary>
		public static Direction GetOppositeDirection(Direction direction)
		{
			switch (direction)
			{
				case Direction.Input:
					return Direction.Output;
				case Direction.Output:
					return Direction.Input;
				default:
					return direction;
			}
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitTerminal(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
