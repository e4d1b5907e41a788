namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DataFlow Intermediate Representation (DFIR) of the Sort 1D Array primitive.
    /// </summary>
    public class Sort1DArrayPrimitive : Primitive
    {
        /// <summary>
        /// The resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1120;
    
        private static TypeSpecificPrimitiveData _primitiveData;
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static Sort1DArrayPrimitive()
        {
            System.Collections.Generic.List<TypeSpecificTerminalData> terminals = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // Unlike the input, this output entry passes 1 rather than -1 as its third argument,
            // the index of the array input.
            terminals.Add(new TypeSpecificTerminalData("sorted array", 0, 1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.DoubleArray1D));
            // This input is the only entry whose eighth flag is true; the sorted output entry
            // leaves it false.
            terminals.Add(new TypeSpecificTerminalData("array", 1, -1, true, false, true, false, false, true, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.DoubleArray1D));
            _terminalData = terminals;

            // Shared, type-level data for every Sort 1D Array node, built once on first use of the
            // type.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.Array,
                12,
                "Sort 1D Array",
                StaticResourceId,
                2,
                1,
                1,
                4801,
                1,
                0,
                false,
                _terminalData,
                true,
                false,
                false
                );
        }
        
        private Sort1DArrayPrimitive(Diagram diagram)
            : base(diagram)
        {
            // The output is created first and the input second, matching indices 0 and 1 in the
            // terminal data list.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the terminals are copied by the base
        /// constructor.
        /// </summary>
        private Sort1DArrayPrimitive(Diagram newParentDiagram, Sort1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="Sort1DArrayPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to add the primitive to.</param>
        /// <returns>The newly created primitive.</returns>
        public static Sort1DArrayPrimitive Create(Diagram diagram)
        {
            return new Sort1DArrayPrimitive(diagram);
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
            // The upper bound 2 must stay equal to the number of entries added in the static
            // constructor.
            Verifier.Verify(index, (index < 2) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");            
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
            var newNode = new Sort1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        /// <summary>
        /// Gets the 'sorted array' terminal for this primitive.
        /// </summary>
        public Terminal SortedArrayTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Gets the 'array' terminal for this primitive.
        /// </summary>
        public Terminal ArrayTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
    }
}
