using System;

namespace NationalInstruments.LabVIEW.DFIR
{ 
    /// <summary>
    /// A Primitive to represent the Number To Engineering String function.&#xD;&#xA;Floating-point zeros are added to the string, if needed. Either ",",&#xD;&#xA;or "." will be used for the decimal point depending on the boolean input.&#xD;&#xA;Five floating-point zeros are inserted into the number of the width is&#xD;&#xA;unspecified.    
    /// </summary>
    public class NumberToEngineeringStringPrimitive : Primitive
    {
        /// <summary>
        /// Creates a Primitive of type NumberToEngineeringStringPrimitive.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        /// <returns>The new primitive.</returns>
        public static NumberToEngineeringStringPrimitive Create(Diagram diagram)
        {
            // The only public factory; the constructor is private, so every instance has the
            // five-terminal layout below.
            return new NumberToEngineeringStringPrimitive(diagram);
        }
        /// <summary>
        /// Primitive constructor.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        private NumberToEngineeringStringPrimitive(Diagram diagram)
            : base( diagram)
        {
            // output terminals
            this.CreateTerminal(Direction.Output);

            // input terminals
            this.CreateTerminal(Direction.Input);
            // One output and then four inputs: index 0 is the string output, and indexes 1 to 4
            // are decimal-point flag, precision, width and number. This order must match
            // _terminalData and the accessors; reordering would remap them silently.
            this.CreateTerminal(Direction.Input);
            this.CreateTerminal(Direction.Input);
            // The last input created becomes index 4, the Double number that the accessor
            // NumberTerminal reads.
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Primitive copy helper.
        /// </summary>
        /// <param name="newParentDiagram"> The parent diagram for this copy.</param>
        /// <param name="nodeToCopy"> The Primitive to copy.</param>
        /// <param name="copyInfo"> Information that is shared across the entire copy operation..</param>
        private NumberToEngineeringStringPrimitive(Diagram  newParentDiagram, NumberToEngineeringStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public const int StaticResourceId = 1183;

        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public override int ResourceId
        {
            // Returns the constant StaticResourceId, so type-level and instance-level lookups
            // agree.
            get
            {
                return StaticResourceId;
            }
        }
        
        /// <summary>
        /// One shared instance per node type, assigned once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Kept in a static constructor because the data reads _terminalData, which is declared
        /// later. Static field initializers run before this body, so the list is already populated.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static NumberToEngineeringStringPrimitive()
        {
            // The counts 5, 4 and 1 agree with five terminals, four inputs and one output built in
            // the instance constructor. Change them together with the terminal list.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 77, "Number To Engineering String", StaticResourceId, 5, 4, 1, 4831, 31, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Type-specific static data about the primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                // Static access lets callers query the node type without creating a node.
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
                // Instances share the static data; nothing is per node.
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
            // The bound 5 must equal the number of _terminalData entries. Indexes outside 0 to 4
            // are rejected before the list is read.
            Verifier.Verify<int>(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }
        /// <summary>
        /// Available data about this primitive's terminals.
        /// </summary>
        /// <param name="index">The index of the terminal data to retrieve.</param>
        /// <returns>Type-specific data about the primitive's terminal.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            // Same range check as the static lookup.
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <summary>
        /// The second argument of each entry is its terminal index and must match the constructor
        /// order and the accessors. The output at index 0 is a String; precision and width are
        /// Int16; number is Double.
        /// </summary>
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>()
        { 
                  new TypeSpecificTerminalData("Engineering string", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String),
                  new TypeSpecificTerminalData("use system decimal point (T)", 1, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Boolean),
                  new TypeSpecificTerminalData("precision (6)", 2, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int16),
                  new TypeSpecificTerminalData("width (-)", 3, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int16),
                  new TypeSpecificTerminalData("number", 4, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double)
        };

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode"> The parent diagram for the new primitive.</param>
        /// <param name="copyInfo">Information that is shared across the entire copy operation. It should be used in the compilation of a node's source into its containing node.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // No per-instance fields exist, so the base copy constructor carries everything.
            // newParentNode must be a Diagram or the cast throws.
            NumberToEngineeringStringPrimitive copy = new NumberToEngineeringStringPrimitive((Diagram)newParentNode,this, copyInfo);
            
            // The caller places the returned node; this method only constructs it.
            return copy;
        }
        
        /// <summary>
        /// Public accessor for the Engineering string terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 0 for this NumberToEngineeringStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal EngineeringStringTerminal
        { 
            get
            { 
                // The output is index 0 because it is created first.
                return this.Terminals[0];
            } 
        }
        
        /// <summary>
        /// Public accessor for the use system decimal point (T) terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 1 for this NumberToEngineeringStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal UseSystemDecimalPointTerminal
        { 
            get
            { 
                // Index 1 is the Boolean decimal-point input.
                return this.Terminals[1];
            } 
        }
        
        /// <summary>
        /// Public accessor for the precision (6) terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 2 for this NumberToEngineeringStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal PrecisionTerminal
        { 
            get
            { 
                // Index 2 is the Int16 precision input.
                return this.Terminals[2];
            } 
        }
        
        /// <summary>
        /// Public accessor for the width (-) terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 3 for this NumberToEngineeringStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal WidthTerminal
        { 
            get
            { 
                // Index 3 is the Int16 width input.
                return this.Terminals[3];
            } 
        }
        
        /// <summary>
        /// Public accessor for the number terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 4 for this NumberToEngineeringStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal NumberTerminal
        { 
            get
            { 
                // Index 4 is the Double number input, the last one created.
                return this.Terminals[4];
            } 
        }
    }
}
