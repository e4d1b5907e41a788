using System;

namespace NationalInstruments.LabVIEW.DFIR
{ 
    /// <summary>
    /// A Primitive to represent the Number To Fractional String function.&#xD;&#xA;Floating-point zeros are added to the string, if needed. Either ",",&#xD;&#xA;or "." will be used for the decimal point depending on the boolean input.&#xD;&#xA;Five floating-point zeros are inserted into the number of the width is&#xD;&#xA;unspecified.    
    /// </summary>
    public class NumberToFractionalStringPrimitive : Primitive
    {
        /// <summary>
        /// Creates a Primitive of type NumberToFractionalStringPrimitive.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        /// <returns>The new primitive.</returns>
        public static NumberToFractionalStringPrimitive Create(Diagram diagram)
        {
            // The only public factory; the private constructor sets up the five terminals.
            return new NumberToFractionalStringPrimitive(diagram);
        }
        /// <summary>
        /// Primitive constructor.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        private NumberToFractionalStringPrimitive(Diagram diagram)
            : base( diagram)
        {
            // output terminals
            this.CreateTerminal(Direction.Output);

            // input terminals
            this.CreateTerminal(Direction.Input);
            // One output and then four inputs in the order string, decimal-point flag, precision,
            // width, number, giving indexes 0 to 4. This order must stay aligned with
            // _terminalData and the accessors.
            this.CreateTerminal(Direction.Input);
            this.CreateTerminal(Direction.Input);
            // The last created input is index 4, the Double number.
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Primitive copy helper.
        /// </summary>
        /// <param name="newParentDiagram"> The parent diagram for this copy.</param>
        /// <param name="nodeToCopy"> The Primitive to copy.</param>
        /// <param name="copyInfo"> Information that is shared across the entire copy operation..</param>
        private NumberToFractionalStringPrimitive(Diagram  newParentDiagram, NumberToFractionalStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public const int StaticResourceId = 1506;

        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public override int ResourceId
        {
            // Returns the constant, keeping static and instance ids identical.
            get
            {
                return StaticResourceId;
            }
        }
        
        /// <summary>
        /// Shared per type and set once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Must be a static constructor because the data reads _terminalData, declared later.
        /// Static initializers run first, so the list exists here.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static NumberToFractionalStringPrimitive()
        {
            // The counts 5, 4 and 1 agree with five terminals, four inputs and one output. Keep
            // them consistent with the constructor and the terminal list.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 76, "Number To Fractional String", StaticResourceId, 5, 4, 1, 4831, 31, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Type-specific static data about the primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                // Queryable without a node instance.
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
                // No per-instance data; every node returns the shared object.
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
            // The bound 5 must track the list length. Indexes outside 0 to 4 are refused.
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
            // Same checked path as the static lookup.
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <summary>
        /// The index argument of each entry must match creation order and the accessors. The output
        /// is a String and number is Double.
        /// </summary>
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>()
        { 
                  new TypeSpecificTerminalData("F-format string", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String),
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
            // The base constructor copies everything; no subclass state exists. newParentNode must
            // be a Diagram.
            NumberToFractionalStringPrimitive copy = new NumberToFractionalStringPrimitive((Diagram)newParentNode,this, copyInfo);
            
            // Placement of the copy is left to the caller.
            return copy;
        }
        
        /// <summary>
        /// Public accessor for the F-format string terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 0 for this NumberToFractionalStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal FMinusFormatStringTerminal
        { 
            get
            { 
                // The output is index 0.
                return this.Terminals[0];
            } 
        }
        
        /// <summary>
        /// Public accessor for the use system decimal point (T) terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 1 for this NumberToFractionalStringPrimitive node.</returns> 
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
        /// <returns>The instance of Terminal at terminal index 2 for this NumberToFractionalStringPrimitive node.</returns> 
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
        /// <returns>The instance of Terminal at terminal index 3 for this NumberToFractionalStringPrimitive node.</returns> 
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
        /// <returns>The instance of Terminal at terminal index 4 for this NumberToFractionalStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal NumberTerminal
        { 
            get
            { 
                // Index 4 is the Double number input.
                return this.Terminals[4];
            } 
        }
    }
}
