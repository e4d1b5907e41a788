using System;

namespace NationalInstruments.LabVIEW.DFIR
{ 
    /// <summary>
    /// A Primitive to represent the Number To Hexadecimal String function.&#xD;&#xA;Zeros are added to the string, if needed. Two digits per byte are inserted&#xD;&#xA;into the string if the width is unspecified.    
    /// </summary>
    public class NumberToHexadecimalStringPrimitive : Primitive
    {
        /// <summary>
        /// Creates a Primitive of type NumberToHexadecimalStringPrimitive.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        /// <returns>The new primitive.</returns>
        public static NumberToHexadecimalStringPrimitive Create(Diagram diagram)
        {
            // The only public factory; the private constructor fixes three terminals.
            return new NumberToHexadecimalStringPrimitive(diagram);
        }
        /// <summary>
        /// Primitive constructor.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        private NumberToHexadecimalStringPrimitive(Diagram diagram)
            : base( diagram)
        {
            // output terminals
            this.CreateTerminal(Direction.Output);

            // input terminals
            this.CreateTerminal(Direction.Input);
            // One output and then two inputs: index 0 is the string, index 1 width and index 2
            // number. Reordering these calls would desynchronise _terminalData and the accessors.
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Primitive copy helper.
        /// </summary>
        /// <param name="newParentDiagram"> The parent diagram for this copy.</param>
        /// <param name="nodeToCopy"> The Primitive to copy.</param>
        /// <param name="copyInfo"> Information that is shared across the entire copy operation..</param>
        private NumberToHexadecimalStringPrimitive(Diagram  newParentDiagram, NumberToHexadecimalStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public const int StaticResourceId = 1181;

        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public override int ResourceId
        {
            get
            {
                // Returns the constant so static and instance ids agree.
                return StaticResourceId;
            }
        }
        
        /// <summary>
        /// Shared per type and assigned once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Kept in a static constructor because it reads _terminalData, declared below. Field
        /// initializers have already run when this body executes.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static NumberToHexadecimalStringPrimitive()
        {
            // The counts 3, 2 and 1 agree with three terminals, two inputs and one output. Update
            // them with any terminal change.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 73, "Number To Hexadecimal String", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Type-specific static data about the primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                // Available without an instance.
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
            // The bound 3 equals the length of _terminalData. Indexes outside 0 to 2 are rejected.
            Verifier.Verify<int>(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
        /// Index arguments must match the constructor order and the accessors. Width is Int16 and
        /// number is Int32.
        /// </summary>
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>()
        { 
                  new TypeSpecificTerminalData("hex integer string", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String),
                  new TypeSpecificTerminalData("width (-)", 1, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int16),
                  new TypeSpecificTerminalData("number", 2, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32)
        };

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode"> The parent diagram for the new primitive.</param>
        /// <param name="copyInfo">Information that is shared across the entire copy operation. It should be used in the compilation of a node's source into its containing node.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Only base state is copied. The cast requires newParentNode to be a Diagram.
            NumberToHexadecimalStringPrimitive copy = new NumberToHexadecimalStringPrimitive((Diagram)newParentNode,this, copyInfo);
            
            // The caller attaches the copy.
            return copy;
        }
        
        /// <summary>
        /// Public accessor for the hex integer string terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 0 for this NumberToHexadecimalStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal HexIntegerStringTerminal
        { 
            get
            { 
                // The output is index 0.
                return this.Terminals[0];
            } 
        }
        
        /// <summary>
        /// Public accessor for the width (-) terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 1 for this NumberToHexadecimalStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal WidthTerminal
        { 
            get
            { 
                // Index 1 is the Int16 width input.
                return this.Terminals[1];
            } 
        }
        
        /// <summary>
        /// Public accessor for the number terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 2 for this NumberToHexadecimalStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal NumberTerminal
        { 
            get
            { 
                // Index 2 is the Int32 number input.
                return this.Terminals[2];
            } 
        }
    }
}
