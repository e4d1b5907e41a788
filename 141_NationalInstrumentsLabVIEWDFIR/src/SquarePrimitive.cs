namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DataFlow Intermediate Representation (DFIR) of the Square primitive.
    /// </summary>
    public class SquarePrimitive : Primitive
    {
        /// <summary>
        /// The resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 23059;
    
        private static TypeSpecificPrimitiveData _primitiveData;
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static SquarePrimitive()
        {
            System.Collections.Generic.List<TypeSpecificTerminalData> terminals = new System.Collections.Generic.List<TypeSpecificTerminalData>();
            // The output entry sets the seventh flag, as the Square Root output does, unlike the
            // outputs of the other primitives in this namespace.
            terminals.Add(new TypeSpecificTerminalData("x^2", 0, -1, false, true, false, true, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminals.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            _terminalData = terminals;

            // Shared, type-level data for every Square node, created once when the type is first
            // used.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnaryMathAndLogic,
                104,
                "Square",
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
        
        private SquarePrimitive(Diagram diagram)
            : base(diagram)
        {
            // The output is created first and the input second, matching x^2 at index 0 and x at
            // index 1.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor used only by CopyNodeInto; state comes from the base copy.
        /// </summary>
        private SquarePrimitive(Diagram newParentDiagram, SquarePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, (Primitive)nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SquarePrimitive"/>.
        /// </summary>
        /// <param name="diagram">The diagram to add the primitive to.</param>
        /// <returns>The newly created primitive.</returns>
        public static SquarePrimitive Create(Diagram diagram)
        {
            return new SquarePrimitive(diagram);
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
            // The bound 2 must equal the number of registered terminals.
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
            var newNode = new SquarePrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        /// <summary>
        /// Gets the 'x^2' terminal for this primitive.
        /// </summary>
        public Terminal XSquaredTerminal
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
