namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DataFlow Intermediate Representation (DFIR) of the Sort Array of String primitive.
    /// </summary>
    public class SortArrayOfStringPrimitive : Primitive
    {
        /// <summary>
        /// The resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 23065;
    
        private static TypeSpecificPrimitiveData _primitiveData;
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static SortArrayOfStringPrimitive()
        {
            System.Collections.Generic.List<TypeSpecificTerminalData> terminals = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // This mirrors Sort 1D Array except for the string element type. The third argument 1
            // points at the array input.
            terminals.Add(new TypeSpecificTerminalData("sorted array", 0, 1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.StringArray1D));
            // The eighth flag is set only on the input, as in the numeric sort primitive.
            terminals.Add(new TypeSpecificTerminalData("array", 1, -1, true, false, true, false, false, true, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.StringArray1D));
            _terminalData = terminals;

            // Shared, type-level data for every Sort Array of String node, created once per type.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.Array,
                15,
                "Sort Array of String",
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
        
        private SortArrayOfStringPrimitive(Diagram diagram)
            : base(diagram)
        {
            // The output is created first and the input second, matching the two indices in the
            // terminal data list.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base constructor copies terminals and
        /// state.
        /// </summary>
        private SortArrayOfStringPrimitive(Diagram newParentDiagram, SortArrayOfStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SortArrayOfStringPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to add the primitive to.</param>
        /// <returns>The newly created primitive.</returns>
        public static SortArrayOfStringPrimitive Create(Diagram diagram)
        {
            return new SortArrayOfStringPrimitive(diagram);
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
            // The bound 2 must track the number of registered terminals.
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
            // The cast requires the new parent to be a Diagram; any other node type throws
            // InvalidCastException.
            var newNode = new SortArrayOfStringPrimitive((Diagram)newParentNode, this, copyInfo);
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
