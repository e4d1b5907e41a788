namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.DataTypes;
    using NationalInstruments.SourceModel.Modeling;

    /// <summary>
    /// (I32 X I32 X error -> I32 X error )
    /// </summary>
    public class ToMoreSpecificClass : Node
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ToMoreSpecificClass
        /// </summary>
        public ToMoreSpecificClass()
        {
            // Input Terminals
            this.Terminals.Insert(ReferenceInTerminalIndex,
                                       new NodeTerminal(
                                           Direction.Input,
                                           BuiltinDataType.Int32,
                                           ReferenceInTerminalName,
                                           ReferenceInTerminalDesc,
                                           PrimitiveGeometries.Input1TerminalGeometry));
            // Inserting in ascending index order keeps each terminal at the position its constant
            // names; reordering these calls would break the accessors.
            this.Terminals.Insert(TargetClassInTerminalIndex,
                                       new NodeTerminal(
                                           Direction.Input,
                                           BuiltinDataType.Int32,
                                           TargetClassInTerminalName,
                                           TargetClassInTerminalDesc,
                                           PrimitiveGeometries.Input3TerminalGeometry));
            // Error in is typed from the runtime Error class and so accepts only error wires.
            this.Terminals.Insert(ErrorInTerminalIndex,
                                       new NodeTerminal(
                                           Direction.Input,
                                           BuiltinDataType.FromType(typeof(CoreRuntime.Error)),
                                           ErrorInTerminalName,
                                           ErrorInTerminalDesc,
                                           PrimitiveGeometries.Input2TerminalGeometry));

            // Output Terminals
            this.Terminals.Insert(SpecificClassReferenceOutTerminalIndex,
                                       new NodeTerminal(
                                           Direction.Output,
                                           BuiltinDataType.Int32,
                                           SpecificClassReferenceOutTerminalName,
                                           SpecificClassReferenceOutTerminalDesc,
                                           PrimitiveGeometries.Output1TerminalGeometry));
            // Error out is the last terminal at index 4, after the specific class reference
            // output.
            this.Terminals.Insert(ErrorOutTerminalIndex,
                           new NodeTerminal(
                               Direction.Output,
                               BuiltinDataType.FromType(typeof(CoreRuntime.Error)),
                               ErrorOutTerminalName,
                               ErrorOutTerminalDesc,
                               PrimitiveGeometries.Output2TerminalGeometry));

            // The node has a fixed size of 28 by 42.
            Width = 28;
            Height = 42;
        }

        #endregion // Constructors
        #region Terminal Accessors

        /// <summary>
        /// Gets the reference in terminal.
        /// </summary>
        /// <returns>Reference in terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetReferenceInTerminal()
        {
            return this.Terminals[ReferenceInTerminalIndex];
        }

        /// <summary>
        /// Gets the target class in terminal.
        /// </summary>
        /// <returns>Target class in terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetTargetClassInTerminal()
        {
            return this.Terminals[TargetClassInTerminalIndex];
        }

        /// <summary>
        /// Gets the error in terminal.
        /// </summary>
        /// <returns>Error in Terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetErrorInTerminal()
        {
            return this.Terminals[ErrorInTerminalIndex];
        }

        /// <summary>
        /// Gets the specific class reference out terminal.
        /// </summary>
        /// <returns>Specific Class Reference Out Terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetSpecificClassReferenceOutTerminal()
        {
            return this.Terminals[SpecificClassReferenceOutTerminalIndex];
        }

        /// <summary>
        /// Gets the error out terminal.
        /// </summary>
        /// <returns>Error Out Terminal</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public Terminal GetErrorOutTerminal()
        {
            return this.Terminals[ErrorOutTerminalIndex];
        }
        #endregion

        #region Node methods

        /// <summary>
        /// Accept the visitor.
        /// </summary>
        /// <param name="visitor">Visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var nodeVisitor = visitor as IVirtualInstrumentVisitor;
            if (nodeVisitor != null)
            {
                // Base traversal runs before or after VisitToMoreSpecificClass depending on the
                // visitor's setting; other settings skip it.
                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                {
                    base.AcceptVisitor(visitor);
                }

                nodeVisitor.VisitToMoreSpecificClass(this);
                if (nodeVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI visitors still get generic node traversal.
                base.AcceptVisitor(visitor);
            }
        }

        #endregion

        #region Terminal Constants

        /// <summary>
        /// The reference in terminal index.
        /// </summary>
        private const int ReferenceInTerminalIndex = 0;

        /// <summary>
        /// The target class in terminal index.
        /// </summary>
        private const int TargetClassInTerminalIndex = 1;

        /// <summary>
        /// The error in terminal index.
        /// </summary>
        private const int ErrorInTerminalIndex = 2;

        /// <summary>
        /// The specific class reference out terminal index.
        /// </summary>
        private const int SpecificClassReferenceOutTerminalIndex = 3;

        /// <summary>
        /// The error out terminal index.
        /// </summary>
        private const int ErrorOutTerminalIndex = 4;

        /// <summary>
        /// A string for a reference in terminal name.
        /// </summary>
        private const string ReferenceInTerminalName = "ref";

        /// <summary>
        /// A string for a reference in terminal description.
        /// </summary>
        private const string ReferenceInTerminalDesc = "reference";

        /// <summary>
        /// A string for a target class in terminal name.
        /// </summary>
        private const string TargetClassInTerminalName = "classIn";

        /// <summary>
        /// A string for a target class in terminal description.
        /// </summary>
        private const string TargetClassInTerminalDesc = "target class";

        /// <summary>
        /// A string for an error in terminal name.
        /// </summary>
        private const string ErrorInTerminalName = "errIn";

        /// <summary>
        /// A string for an error in terminal description.
        /// </summary>
        private const string ErrorInTerminalDesc = "error in (no error)";

        /// <summary>
        /// A string for a specific class reference out terminal name.
        /// </summary>
        private const string SpecificClassReferenceOutTerminalName = "classOut";

        /// <summary>
        /// A string for a specific class reference out terminal description.
        /// </summary>
        private const string SpecificClassReferenceOutTerminalDesc = "specific class reference";

        /// <summary>
        /// A string for an error out terminal name.
        /// </summary>
        private const string ErrorOutTerminalName = "errOut";

        /// <summary>
        /// A string for an error out terminal description.
        /// </summary>
        private const string ErrorOutTerminalDesc = "error out";

        #endregion
    }
}
