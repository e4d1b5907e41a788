namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DataFlow Intermediate Representation (DFIR) of the Split 1D Array primitive.
    /// </summary>
    public class Split1DArrayPrimitive : Primitive
    {
        /// <summary>
        /// The resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1908;
    
        private static TypeSpecificPrimitiveData _primitiveData;
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static Split1DArrayPrimitive()
        {
            System.Collections.Generic.List<TypeSpecificTerminalData> terminals = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // Both outputs come before the inputs, and the second subarray comes before the first.
            // This reversed order must match the CreateTerminal calls and the accessors.
            terminals.Add(new TypeSpecificTerminalData("second subarray", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.DoubleArray1D));
            terminals.Add(new TypeSpecificTerminalData("first subarray", 1, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.DoubleArray1D));
            // The split position is an Int32, while the array and both halves are DoubleArray1D.
            terminals.Add(new TypeSpecificTerminalData("index", 2, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
            terminals.Add(new TypeSpecificTerminalData("array", 3, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.DoubleArray1D));
            _terminalData = terminals;

            // Shared, type-level data for every Split 1D Array node: 4 terminals, 2 inputs and 2
            // outputs, matching the list above.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.Array,
                2,
                "Split 1D Array",
                StaticResourceId,
                4,
                2,
                2,
                4805,
                5,
                0,
                false,
                _terminalData,
                true,
                false,
                false
                );
        }
        
        private Split1DArrayPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Creation order is output, output, input, input, giving indices 0 to 3 as listed in
            // the terminal data.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; terminals come from the base copy.
        /// </summary>
        private Split1DArrayPrimitive(Diagram newParentDiagram, Split1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="Split1DArrayPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to add the primitive to.</param>
        /// <returns>The newly created primitive.</returns>
        public static Split1DArrayPrimitive Create(Diagram diagram)
        {
            return new Split1DArrayPrimitive(diagram);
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
            // The upper bound 4 is the terminal count and must change if terminals are added or
            // removed.
            Verifier.Verify(index, (index < 4) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");            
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
            var newNode = new Split1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        /// <summary>
        /// Gets the 'second subarray' terminal for this primitive.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Subarray", Justification = "TODO")]
        public Terminal SecondSubarrayTerminal
        {
            get
            {
                // Index 0 holds the second subarray, not the first, because of the output order
                // above.
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Gets the 'first subarray' terminal for this primitive.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Subarray", Justification = "TODO")]
        public Terminal FirstSubarrayTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Gets the 'index' terminal for this primitive.
        /// </summary>
        public Terminal IndexTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        
        /// <summary>
        /// Gets the 'array' terminal for this primitive.
        /// </summary>
        public Terminal ArrayTerminal
        {
            get
            {
                return Terminals[3];
            }
        }
    }
}
