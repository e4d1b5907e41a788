namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DataFlow Intermediate Representation (DFIR) of the Split Number primitive.
    /// </summary>
    public class SplitNumberPrimitive : Primitive
    {
        /// <summary>
        /// The resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1170;
    
        private static TypeSpecificPrimitiveData _primitiveData;
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static SplitNumberPrimitive()
        {
            System.Collections.Generic.List<TypeSpecificTerminalData> terminals = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // A UInt32 input splits into two UInt16 outputs, so their combined width equals the
            // input width: 16 + 16 = 32 bits.
            terminals.Add(new TypeSpecificTerminalData("x", 0, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.UInt32));
            terminals.Add(new TypeSpecificTerminalData("hi(x)", 1, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.UInt16));
            terminals.Add(new TypeSpecificTerminalData("lo(x)", 2, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.UInt16));
            _terminalData = terminals;

            // Shared, type-level data for every Split Number node: 3 terminals, 1 input and 2
            // outputs. Unlike the trig and square primitives, the last flag is false.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnaryMathAndLogic,
                86,
                "Split Number",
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
                false
                );
        }
        
        private SplitNumberPrimitive(Diagram diagram)
            : base(diagram)
        {
            // The input is created first, then hi(x) and lo(x), matching indices 0, 1 and 2 in the
            // terminal data.
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base constructor copies terminals and
        /// state.
        /// </summary>
        private SplitNumberPrimitive(Diagram newParentDiagram, SplitNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SplitNumberPrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to add the primitive to.</param>
        /// <returns>The newly created primitive.</returns>
        public static SplitNumberPrimitive Create(Diagram diagram)
        {
            return new SplitNumberPrimitive(diagram);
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
            // The bound 3 must equal the number of registered terminals.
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
            // The cast requires the new parent to be a Diagram; any other node type throws
            // InvalidCastException.
            var newNode = new SplitNumberPrimitive((Diagram)newParentNode, this, copyInfo);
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
        /// Gets the 'hi(x)' terminal for this primitive.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Hi", Justification = "TODO")]
        public Terminal HiOfXTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        
        /// <summary>
        /// Gets the 'lo(x)' terminal for this primitive.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Lo", Justification = "TODO")]
        public Terminal LoOfXTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
    }
}
