namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DataFlow Intermediate Representation (DFIR) of the Spreadsheet String To Array primitive.
    /// </summary>
    public class SpreadsheetStringToArrayPrimitive : Primitive
    {
        /// <summary>
        /// The resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1539;
    
        private static TypeSpecificPrimitiveData _primitiveData;
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static SpreadsheetStringToArrayPrimitive()
        {
            System.Collections.Generic.List<TypeSpecificTerminalData> terminals = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // The output type is a 2D array of Double, built with MakeArrayDataType(2) rather than
            // taken from a named built-in array type.
            terminals.Add(new TypeSpecificTerminalData("array", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double.MakeArrayDataType(2)));
            // Unlike the spreadsheet string and format string inputs, the delimiter passes false
            // for the sixth flag.
            terminals.Add(new TypeSpecificTerminalData("delimiter (Tab)", 1, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
            // This entry is the only one in this file with both of its first two flags true, and
            // its type matches the 2D Double output.
            terminals.Add(new TypeSpecificTerminalData("array type (2D Dbl)", 2, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double.MakeArrayDataType(2)));
            terminals.Add(new TypeSpecificTerminalData("spreadsheet string", 3, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
            terminals.Add(new TypeSpecificTerminalData("format string", 4, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
            _terminalData = terminals;

            // Shared, type-level data for every Spreadsheet String To Array node: 5 terminals, 4
            // inputs and 1 output, matching the list above.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.String,
                33,
                "Spreadsheet String To Array",
                StaticResourceId,
                5,
                4,
                1,
                4831,
                31,
                0,
                false,
                _terminalData,
                true,
                false,
                false
                );
        }
        
        private SpreadsheetStringToArrayPrimitive(Diagram diagram)
            : base(diagram)
        {
            // One output followed by four inputs; the order must match indices 0 to 4 of the
            // terminal data and the accessors.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the terminals are copied by the base
        /// constructor.
        /// </summary>
        private SpreadsheetStringToArrayPrimitive(Diagram newParentDiagram, SpreadsheetStringToArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SpreadsheetStringToArrayPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to add the primitive to.</param>
        /// <returns>The newly created primitive.</returns>
        public static SpreadsheetStringToArrayPrimitive Create(Diagram diagram)
        {
            return new SpreadsheetStringToArrayPrimitive(diagram);
        }

        /// <summary>
        /// Gets the resource ID for this primitive.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the static type-specific primitive data.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }
        
        /// <summary>
        /// Gets the type-specific primitive data.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Returns static type specific terminal data for a given terminal index.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        /// <returns>The type specific data for the specified terminal.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The upper bound 5 is the terminal count and must be kept in sync with the static
            // constructor.
            Verifier.Verify(index, (index < 5) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");            
            return _terminalData[index];
        }

        /// <summary>
        /// Returns type specific terminal data for a given terminal index.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        /// <returns>The type specific data for the specified terminal.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode">The new node that is the parent of the copy.</param>
        /// <param name="copyInfo">Information about what is being copied.</param>
        /// <returns>The new node that is a copy of this node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {            
            // The cast assumes the new parent is a Diagram; any other node type throws
            // InvalidCastException.
            var newNode = new SpreadsheetStringToArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        /// <summary>
        /// Gets the 'array' terminal for this primitive.
        /// </summary>
        public Terminal ArrayTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Gets the 'delimiter (Tab)' terminal for this primitive.
        /// </summary>
        public Terminal DelimiterTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Gets the 'array type (2D Dbl)' terminal for this primitive.
        /// </summary>
        public Terminal ArrayTypeTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        
        /// <summary>
        /// Gets the 'spreadsheet string' terminal for this primitive.
        /// </summary>
        public Terminal SpreadsheetStringTerminal
        {
            get
            {
                return Terminals[3];
            }
        }
        
        /// <summary>
        /// Gets the 'format string' terminal for this primitive.
        /// </summary>
        public Terminal FormatStringTerminal
        {
            get
            {
                return Terminals[4];
            }
        }
    }
}
