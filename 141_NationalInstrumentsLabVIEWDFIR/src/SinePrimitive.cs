namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DataFlow Intermediate Representation (DFIR) of the Sine primitive.
    /// </summary>
    public class SinePrimitive : Primitive
    {
        /// <summary>
        /// The resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1200;
    
        private static TypeSpecificPrimitiveData _primitiveData;
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static SinePrimitive()
        {
            System.Collections.Generic.List<TypeSpecificTerminalData> terminals = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // The output is listed first, at index 0, and the input x second, at index 1. The
            // instance constructor and accessors follow this order.
            terminals.Add(new TypeSpecificTerminalData("sin(x)", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminals.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            _terminalData = terminals;

            // Shared, type-level data for every Sine node, created once when the type is first
            // used.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnaryMathAndLogic,
                10,
                "Sine",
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
                true
                );
        }
        
        private SinePrimitive(Diagram diagram)
            : base(diagram)
        {
            // The output is created before the input so that Terminals[0] is sin(x) and
            // Terminals[1] is x, matching the terminal data list.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; the base constructor carries over the copied
        /// node's state.
        /// </summary>
        private SinePrimitive(Diagram newParentDiagram, SinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SinePrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to add the primitive to.</param>
        /// <returns>The newly created primitive.</returns>
        public static SinePrimitive Create(Diagram diagram)
        {
            return new SinePrimitive(diagram);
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
            // The bound 2 equals the number of entries in _terminalData; out-of-range indices fail
            // here instead of in the list indexer.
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
            var newNode = new SinePrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        /// <summary>
        /// Gets the 'sin(x)' terminal for this primitive.
        /// </summary>
        public Terminal SinOfXTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        
        /// <summary>
        /// Gets the 'x' terminal for this primitive.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
    }
}
