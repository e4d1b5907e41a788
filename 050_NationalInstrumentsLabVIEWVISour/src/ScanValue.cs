namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;
    using NationalInstruments.SourceModel.Modeling;

    /// <summary>
    /// (string X dbl X string -> dbl X string)
    /// </summary>
    public class ScanValue : Node
    {
        #region Constructors

        /// <summary>
        /// Initializes a new ScanValue.
        /// </summary>
        public ScanValue()
            : base()
        {
            // Output Terminals
            this.Terminals.Insert(
                OutputValueTerminalIndex,
                new NodeTerminal(
                Direction.Output,
                BuiltinDataType.Double,
                "value",
                PrimitiveGeometries.Output2TerminalGeometry));

            // ScanValue inserts outputs first; each insertion index equals the current list
            // length, so terminals land at their named positions only in this order.
            this.Terminals.Insert(
                OutputStringTerminalIndex,
                new NodeTerminal(
                Direction.Output,
                BuiltinDataType.String,
                "output string",
                PrimitiveGeometries.Output1TerminalGeometry));

            // Input Terminals
            this.Terminals.Insert(
                DefaultInputTerminalIndex,
                new NodeTerminal(
                Direction.Input,
                BuiltinDataType.Double,
                "default (0 dbl)",
                PrimitiveGeometries.Input3TerminalGeometry));

            // Format string goes to index 3 and uses the second input geometry slot, so list order
            // and screen order differ.
            this.Terminals.Insert(
                FormatStringTerminalIndex,
                new NodeTerminal(
                Direction.Input,
                BuiltinDataType.String,
                "format string",
                PrimitiveGeometries.Input2TerminalGeometry));

            // The input string is inserted last at index 4 although it uses the first input
            // geometry slot.
            this.Terminals.Insert(
                InputStringTerminalIndex,
                new NodeTerminal(
                Direction.Input,
                BuiltinDataType.String,
                "string",
                PrimitiveGeometries.Input1TerminalGeometry));

            // ScanValue has a fixed size of 28 by 42, unlike ScanFromString, which grows
            // vertically.
            Width = 28;
            Height = 42;
        }

        #endregion // Constructors

        #region Node methods

        /// <summary>
        /// Accept the visitor.
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var nodeVisitor = visitor as IVirtualInstrumentVisitor;
            if (nodeVisitor != null)
            {
                // Base traversal runs before or after VisitScanValue depending on the visitor's
                // setting.
                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                {
                    base.AcceptVisitor(visitor);
                }

                nodeVisitor.VisitScanValue(this);
                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI visitors only see the generic node traversal.
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Gets the value output terminal.
        /// </summary>
        /// <returns>value output terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetOutputValueTerminal()
        {
            // Accessors depend on the index constants matching the insertion order in the
            // constructor.
            return Terminals[OutputValueTerminalIndex];
        }

        /// <summary>
        /// Gets the output string terminal.
        /// </summary>
        /// <returns>output string terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetOutputStringTerminal()
        {
            return Terminals[OutputStringTerminalIndex];
        }

        /// <summary>
        /// Gets the default input terminal.
        /// </summary>
        /// <returns>default input terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetDefaultInputTerminal()
        {
            return Terminals[DefaultInputTerminalIndex];
        }

        /// <summary>
        /// Gets the format string terminal.
        /// </summary>
        /// <returns>format string terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetFormatStringTerminal()
        {
            return Terminals[FormatStringTerminalIndex];
        }

        /// <summary>
        /// Gets the input string terminal.
        /// </summary>
        /// <returns>input string terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetInputStringTerminal()
        {
            return Terminals[InputStringTerminalIndex];
        }
        #endregion // Accessors

        #region Terminal Indices

        /// <summary>
        /// The value output terminal index
        /// </summary>
        private const int OutputValueTerminalIndex = 0;

        /// <summary>
        /// The output string terminal index
        /// </summary>
        private const int OutputStringTerminalIndex = 1;

        /// <summary>
        /// The default input terminal index
        /// </summary>
        private const int DefaultInputTerminalIndex = 2;

        /// <summary>
        /// The format string terminal index
        /// </summary>
        private const int FormatStringTerminalIndex = 3;

        /// <summary>
        /// The input string terminal index
        /// </summary>
        private const int InputStringTerminalIndex = 4;

        #endregion
    }
}
