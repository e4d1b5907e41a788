namespace NationalInstruments.LabVIEW.VI.Modeling
{
	using NationalInstruments.LabVIEW.VI.SourceModel;
	using NationalInstruments.SourceModel.DataTypes;
	using NationalInstruments.SourceModel.Modeling;

	/// <summary>
	/// Join Numbers node-element.
	/// </summary>
	public class JoinNumbers : Node
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="JoinNumbers"/> class.
		/// </summary>
		public JoinNumbers()
		{
			Width = 28;
			Height = 28;

            // The terminal order is fixed: output x at index 0, low word at 1, high word at 2. The
            // accessors below depend on this order.
            Terminals.Insert(0, new NodeTerminal(Direction.Output, BuiltinDataType.UInt32, "x", PrimitiveGeometries.Output1TerminalGeometry));
            // The two 16-bit inputs form one 32-bit output: high 0x0001 and low 0x0002 give
            // 0x00010002.
            Terminals.Insert(1, new NodeTerminal(Direction.Input, BuiltinDataType.UInt16, "low(x)", PrimitiveGeometries.Input2TerminalGeometry));
            Terminals.Insert(2, new NodeTerminal(Direction.Input, BuiltinDataType.UInt16, "high(x)", PrimitiveGeometries.Input1TerminalGeometry));
		}

        /// <summary>
        /// Gets the low word of x node-terminal.
        /// </summary>
        /// <value>
        /// The low word of x node-terminal.
        /// </value>
        public Terminal LowOfXTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the high word of x node-terminal.
        /// </summary>
        /// <value>
        /// The high word of x node-terminal.
        /// </value>
        public Terminal HighOfXTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        /// <summary>
        /// Gets the x node-terminal.
        /// </summary>
        /// <value>
        /// The x node-terminal.
        /// </value>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[0];
            }
        }

		/// <summary>
		/// Accept a visitor.
		/// </summary>
		/// <param name="visitor">The visitor to accept.</param>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			var instrumentVisitor = visitor as IVirtualInstrumentVisitor;
			if (instrumentVisitor != null)
			{
				// BaseCalling decides whether the base visit runs before or after
				// VisitJoinNumbers, or not at all.
				if (instrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeOwnVisit)
					base.AcceptVisitor(visitor);

				instrumentVisitor.VisitJoinNumbers(this);

				if (instrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterOwnVisit)
					base.AcceptVisitor(visitor);
			}
			else
			{
				// Use base implementation.
				base.AcceptVisitor(visitor);
			}
		}
	}
}
