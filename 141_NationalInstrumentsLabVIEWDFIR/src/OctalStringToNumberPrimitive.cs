using System;

namespace NationalInstruments.LabVIEW.DFIR
{ 
    /// <summary>
    /// A Primitive to represent the Octal String To Number function.&#xD;&#xA;-&#xD;&#xA;-   short output feeds only mouse-over of squished button&#xD;&#xA;-@s interp [fixed number | floating-point number | Boolean | string | whitespace]    
    /// </summary>
    public class OctalStringToNumberPrimitive : Primitive
    {
        /// <summary>
        /// Creates a Primitive of type OctalStringToNumberPrimitive.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        /// <returns>The new primitive.</returns>
        public static OctalStringToNumberPrimitive Create(Diagram diagram)
        {
            // The only public factory; the private constructor sets up five terminals.
            return new OctalStringToNumberPrimitive(diagram);
        }
        /// <summary>
        /// Primitive constructor.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        private OctalStringToNumberPrimitive(Diagram diagram)
            : base( diagram)
        {
            // output terminals
            this.CreateTerminal(Direction.Output);
            // Unlike the number-to-string nodes, this one has two outputs. Both are created before
            // any input, so they take indexes 0 and 1, number and offset past number.
            this.CreateTerminal(Direction.Output);

            // input terminals
            this.CreateTerminal(Direction.Input);
            // Inputs follow the outputs at indexes 2 to 4: default, offset, string. Any reordering
            // must be mirrored in _terminalData and the accessors.
            this.CreateTerminal(Direction.Input);
            // The last created input is index 4, the String being parsed.
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Primitive copy helper.
        /// </summary>
        /// <param name="newParentDiagram"> The parent diagram for this copy.</param>
        /// <param name="nodeToCopy"> The Primitive to copy.</param>
        /// <param name="copyInfo"> Information that is shared across the entire copy operation..</param>
        private OctalStringToNumberPrimitive(Diagram  newParentDiagram, OctalStringToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public const int StaticResourceId = 1186;

        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public override int ResourceId
        {
            get
            {
                // Returns the constant so type and instance ids agree.
                return StaticResourceId;
            }
        }
        
        /// <summary>
        /// Shared per type and assigned once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Must be a static constructor because the data reads _terminalData, declared below.
        /// Static field initializers run first.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static OctalStringToNumberPrimitive()
        {
            // The counts 5, 3 and 2 agree with five terminals, three inputs and two outputs. This
            // differs from the formatting nodes, so do not copy their values.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 80, "Octal String To Number", StaticResourceId, 5, 3, 2, 4807, 7, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Type-specific static data about the primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                // Available without building a node.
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
                // All instances return the shared object.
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
            // The bound 5 equals the list length. Indexes outside 0 to 4 are refused before the
            // list is read.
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
            // Uses the checked static lookup.
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <summary>
        /// Entries 0 and 1 are outputs, but only entry 0 passes true in the fifth argument. Index
        /// arguments must match creation order and the accessors. All numeric terminals are Int32.
        /// </summary>
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>()
        { 
                  new TypeSpecificTerminalData("number", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32),
                  new TypeSpecificTerminalData("offset past number", 1, -1, false, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32),
                  new TypeSpecificTerminalData("default (0 U32)", 2, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32),
                  new TypeSpecificTerminalData("offset", 3, -1, true, false, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32),
                  new TypeSpecificTerminalData("string", 4, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String)
        };

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode"> The parent diagram for the new primitive.</param>
        /// <param name="copyInfo">Information that is shared across the entire copy operation. It should be used in the compilation of a node's source into its containing node.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // No subclass state exists; the base constructor copies the rest. newParentNode must
            // be a Diagram.
            OctalStringToNumberPrimitive copy = new OctalStringToNumberPrimitive((Diagram)newParentNode,this, copyInfo);
            
            // The caller attaches the copy.
            return copy;
        }
        
        /// <summary>
        /// Public accessor for the number terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 0 for this OctalStringToNumberPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal NumberTerminal
        { 
            get
            { 
                // Index 0 is the first output, the parsed number.
                return this.Terminals[0];
            } 
        }
        
        /// <summary>
        /// Public accessor for the offset past number terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 1 for this OctalStringToNumberPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal OffsetPastNumberTerminal
        { 
            get
            { 
                // Index 1 is the second output, created right after the number.
                return this.Terminals[1];
            } 
        }
        
        /// <summary>
        /// Public accessor for the default (0 U32) terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 2 for this OctalStringToNumberPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal DefaultTerminal
        { 
            get
            { 
                // Index 2 is the first input, the Int32 default.
                return this.Terminals[2];
            } 
        }
        
        /// <summary>
        /// Public accessor for the offset terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 3 for this OctalStringToNumberPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal OffsetTerminal
        { 
            get
            { 
                // Index 3 is the Int32 offset input.
                return this.Terminals[3];
            } 
        }
        
        /// <summary>
        /// Public accessor for the string terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 4 for this OctalStringToNumberPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal StringTerminal
        { 
            get
            { 
                // Index 4 is the String input, the last one created.
                return this.Terminals[4];
            } 
        }
    }
}
