using System;

namespace NationalInstruments.LabVIEW.DFIR
{ 
    /// <summary>
    /// A Primitive to represent the Number To Exponential String function.&#xD;&#xA;Floating-point zeros are added to the string, if needed. Either ",",&#xD;&#xA;or "." will be used for the decimal point depending on the boolean input.&#xD;&#xA;Five floating-point zeros and five exponent digits are inserted into the&#xD;&#xA;string if the width is unspecified.    
    /// </summary>
    public class NumberToExponentialStringPrimitive : Primitive
    {
        /// <summary>
        /// Creates a Primitive of type NumberToExponentialStringPrimitive.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        /// <returns>The new primitive.</returns>
        public static NumberToExponentialStringPrimitive Create(Diagram diagram)
        {
            // The only public factory; the private constructor fixes the five-terminal layout.
            return new NumberToExponentialStringPrimitive(diagram);
        }
        /// <summary>
        /// Primitive constructor.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        private NumberToExponentialStringPrimitive(Diagram diagram)
            : base( diagram)
        {
            // output terminals
            this.CreateTerminal(Direction.Output);

            // input terminals
            this.CreateTerminal(Direction.Input);
            // One output and then four inputs, giving string, decimal-point flag, precision, width
            // and number at indexes 0 to 4. The same order is used by _terminalData and the
            // accessors, so reordering these calls remaps them silently.
            this.CreateTerminal(Direction.Input);
            this.CreateTerminal(Direction.Input);
            // The last input created is index 4, the Double number.
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Primitive copy helper.
        /// </summary>
        /// <param name="newParentDiagram"> The parent diagram for this copy.</param>
        /// <param name="nodeToCopy"> The Primitive to copy.</param>
        /// <param name="copyInfo"> Information that is shared across the entire copy operation..</param>
        private NumberToExponentialStringPrimitive(Diagram  newParentDiagram, NumberToExponentialStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public const int StaticResourceId = 1505;

        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public override int ResourceId
        {
            // Returns the constant so type-level and instance-level ids match.
            get
            {
                return StaticResourceId;
            }
        }
        
        /// <summary>
        /// Shared per node type and assigned once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Built here rather than inline because it reads _terminalData, declared below. Field
        /// initializers run before this body, so that list is ready.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static NumberToExponentialStringPrimitive()
        {
            // The counts 5, 4 and 1 agree with the five terminals, four inputs and one output
            // created in the constructor. Edit them together.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 75, "Number To Exponential String", StaticResourceId, 5, 4, 1, 4831, 31, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Type-specific static data about the primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                // Available without creating a node.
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
                // Instances expose the shared static data.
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
            // The bound 5 equals the length of _terminalData. Any index outside 0 to 4 fails here.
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
            // Routes through the static lookup, so the range check applies.
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <summary>
        /// Each entry's index argument must match the constructor order and the accessor index. The
        /// layout and types are the same as the engineering and fractional nodes, and only the
        /// output name differs.
        /// </summary>
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>()
        { 
                  new TypeSpecificTerminalData("E-format string", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String),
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
            // Only base state is copied; terminal data stays shared. The cast requires
            // newParentNode to be a Diagram.
            NumberToExponentialStringPrimitive copy = new NumberToExponentialStringPrimitive((Diagram)newParentNode,this, copyInfo);
            
            // The caller attaches the returned copy.
            return copy;
        }
        
        /// <summary>
        /// Public accessor for the E-format string terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 0 for this NumberToExponentialStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal EMinusFormatStringTerminal
        { 
            get
            { 
                // The output is index 0, created first.
                return this.Terminals[0];
            } 
        }
        
        /// <summary>
        /// Public accessor for the use system decimal point (T) terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 1 for this NumberToExponentialStringPrimitive node.</returns> 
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
        /// <returns>The instance of Terminal at terminal index 2 for this NumberToExponentialStringPrimitive node.</returns> 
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
        /// <returns>The instance of Terminal at terminal index 3 for this NumberToExponentialStringPrimitive node.</returns> 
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
        /// <returns>The instance of Terminal at terminal index 4 for this NumberToExponentialStringPrimitive node.</returns> 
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
