namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DataFlow Intermediate Representation (DFIR) of the Sine and Cosine primitive.
    /// </summary>
    public class SineAndCosinePrimitive : Primitive
    {
        /// <summary>
        /// The resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1220;
    
        private static TypeSpecificPrimitiveData _primitiveData;
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static SineAndCosinePrimitive()
        {
            // The position of each entry in this list is its terminal index, and it must match
            // both the second constructor argument and the order in which the instance constructor
            // creates terminals.
            System.Collections.Generic.List<TypeSpecificTerminalData> terminals = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // The single input comes first here, unlike the single-output primitives in this
            // namespace, which list their output at index zero.
            terminals.Add(new TypeSpecificTerminalData("x", 0, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminals.Add(new TypeSpecificTerminalData("sin(x)", 1, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminals.Add(new TypeSpecificTerminalData("cos(x)", 2, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            _terminalData = terminals;

            // Built once per type and shared by every instance, so nothing here may hold per-node
            // state.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnaryMathAndLogic,
                50,
                "Sine & Cosine",
                StaticResourceId,
                3,
                1,
                2,
                4802,
                2,
                2,
                false,
                _terminalData,
                true,
                false,
                true
                );
        }
        
        private SineAndCosinePrimitive(Diagram diagram)
            : base(diagram)
        {
            // The order of these calls must follow the terminal list: input at 0, then sin(x) at 1
            // and cos(x) at 2. The terminal accessors rely on those indices.
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; terminals come from the base copy rather
        /// than from CreateTerminal calls.
        /// </summary>
        private SineAndCosinePrimitive(Diagram newParentDiagram, SineAndCosinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SineAndCosinePrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to add the primitive to.</param>
        /// <returns>The newly created primitive.</returns>
        public static SineAndCosinePrimitive Create(Diagram diagram)
        {
            return new SineAndCosinePrimitive(diagram);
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
            // The upper bound 3 is the number of terminals registered in the static constructor
            // and must change with it.
            Verifier.Verify(index, (index < 3) && (index >= 0), ExceptionGenerator.ArgumentOutOfRange, "index");            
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
            var newNode = new SineAndCosinePrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        /// <summary>
        /// Gets the 'x' terminal for this primitive.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Gets the 'sin(x)' terminal for this primitive.
        /// </summary>
        public Terminal SinOfXTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Gets the 'cos(x)' terminal for this primitive.
        /// </summary>
        public Terminal CosOfXTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
    }
}
