using System;

namespace NationalInstruments.LabVIEW.DFIR
{ 
    /// <summary>
    /// A Primitive to represent the Or Array Elements function.&#xD;&#xA;-&#xD;&#xA;-@s interp [many to one | array to single value]    
    /// </summary>
    public class OrArrayElementsPrimitive : Primitive
    {
        /// <summary>
        /// Creates a Primitive of type OrArrayElementsPrimitive.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        /// <returns>The new primitive.</returns>
        public static OrArrayElementsPrimitive Create(Diagram diagram)
        {
            // The only public factory; the private constructor creates exactly two terminals.
            return new OrArrayElementsPrimitive(diagram);
        }
        /// <summary>
        /// Primitive constructor.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        private OrArrayElementsPrimitive(Diagram diagram)
            : base( diagram)
        {
            // output terminals
            this.CreateTerminal(Direction.Output);

            // input terminals
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Primitive copy helper.
        /// </summary>
        /// <param name="newParentDiagram"> The parent diagram for this copy.</param>
        /// <param name="nodeToCopy"> The Primitive to copy.</param>
        /// <param name="copyInfo"> Information that is shared across the entire copy operation..</param>
        private OrArrayElementsPrimitive(Diagram  newParentDiagram, OrArrayElementsPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public const int StaticResourceId = 1910;

        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public override int ResourceId
        {
            get
            {
                // Returns the constant, keeping type and instance ids identical.
                return StaticResourceId;
            }
        }
        
        /// <summary>
        /// Shared per type and set once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Kept in a static constructor because it reads _terminalData, declared later. Field
        /// initializers run before this body, so the list is set.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static OrArrayElementsPrimitive()
        {
            // Unlike the other nodes, this one uses PrimitiveProc.Array. The counts 2, 1 and 1
            // agree with two terminals, one input and one output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 7, "Or Array Elements", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Type-specific static data about the primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                // Queryable without an instance.
                return _primitiveData;
            }
        }

        /// <summary>
        /// The type-specific data about the primitive.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                // Instances return the shared static data.
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Available data about this primitive's terminals.
        /// </summary>
        /// <param name="index">The index of the terminal data to retrieve.</param>
        /// <returns>Type-specific data about the primitive's terminal.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The bound 2 equals the list length, so only indexes 0 and 1 are accepted.
            Verifier.Verify<int>(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }
        /// <summary>
        /// Available data about this primitive's terminals.
        /// </summary>
        /// <param name="index">The index of the terminal data to retrieve.</param>
        /// <returns>Type-specific data about the primitive's terminal.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            // Goes through the checked static lookup.
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <summary>
        /// Index 0 is the Boolean output and index 1 the one-dimensional Boolean array input,
        /// matching the constructor, which creates the output first.
        /// </summary>
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>()
        { 
                  new TypeSpecificTerminalData("logical OR", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Boolean),
                  new TypeSpecificTerminalData("Boolean array", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.BooleanArray1D)
        };

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode"> The parent diagram for the new primitive.</param>
        /// <param name="copyInfo">Information that is shared across the entire copy operation. It should be used in the compilation of a node's source into its containing node.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Only base state is copied. The cast requires newParentNode to be a Diagram.
            OrArrayElementsPrimitive copy = new OrArrayElementsPrimitive((Diagram)newParentNode,this, copyInfo);
            
            // The caller places the returned copy.
            return copy;
        }
        
        /// <summary>
        /// Public accessor for the logical OR terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 0 for this OrArrayElementsPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal LogicalORTerminal
        { 
            get
            { 
                // The output is index 0 because it is created first.
                return this.Terminals[0];
            } 
        }
        
        /// <summary>
        /// Public accessor for the Boolean array terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 1 for this OrArrayElementsPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal BooleanArrayTerminal
        { 
            get
            { 
                // Index 1 is the single input, the Boolean array.
                return this.Terminals[1];
            } 
        }
    }
}
