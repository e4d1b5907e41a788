using System;

namespace NationalInstruments.LabVIEW.DFIR
{ 
    /// <summary>
    /// A Primitive to represent the Number To Decimal String function.&#xD;&#xA;Decimal digits are added to the string, if needed. Five digits are&#xD;&#xA;inserted into the decimal string if the width is unspecified.    
    /// </summary>
    public class NumberToDecimalStringPrimitive : Primitive
    {
        /// <summary>
        /// Creates a Primitive of type NumberToDecimalStringPrimitive.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        /// <returns>The new primitive.</returns>
        public static NumberToDecimalStringPrimitive Create(Diagram diagram)
        {
            // The only public way to build this node; the constructor is private, so every
            // instance gets the terminal layout set up below.
            return new NumberToDecimalStringPrimitive(diagram);
        }
        /// <summary>
        /// Primitive constructor.
        /// </summary>
        /// <param name="diagram"> The parent diagram for the new primitive.</param>
        private NumberToDecimalStringPrimitive(Diagram diagram)
            : base( diagram)
        {
            // output terminals
            this.CreateTerminal(Direction.Output);

            // input terminals
            this.CreateTerminal(Direction.Input);
            // Terminals are created as one output and then two inputs. This order makes index 0
            // the string output, index 1 width and index 2 number, matching _terminalData and the
            // accessors. Reordering these calls would silently swap which terminal each accessor
            // returns.
            this.CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Primitive copy helper.
        /// </summary>
        /// <param name="newParentDiagram"> The parent diagram for this copy.</param>
        /// <param name="nodeToCopy"> The Primitive to copy.</param>
        /// <param name="copyInfo"> Information that is shared across the entire copy operation..</param>
        private NumberToDecimalStringPrimitive(Diagram  newParentDiagram, NumberToDecimalStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        
        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public const int StaticResourceId = 1180;

        /// <summary>
        /// Resource ID of the Node type name (derived from the icon name).
        /// </summary>
        public override int ResourceId
        {
            // Returns the same constant as StaticResourceId, so code holding only the type and
            // code holding an instance see one id.
            get
            {
                return StaticResourceId;
            }
        }
        
        /// <summary>
        /// Shared by every instance of this node type and set once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// The data must be built in a static constructor and not inline. It reads _terminalData,
        /// which is declared further down. C# runs all static field initializers before the static
        /// constructor body, so _terminalData is already filled when this runs.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static NumberToDecimalStringPrimitive()
        {
            // The counts 3, 2 and 1 agree with the three terminals, two inputs and one output
            // created in the instance constructor. Keep them in step if a terminal is added or
            // removed.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 72, "Number To Decimal String", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Type-specific static data about the primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                // Static so callers can inspect the node type without building a node on a
                // diagram.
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
                // Every instance reports the shared static data; nothing here varies per node.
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
            // The upper bound 3 must equal the number of entries in _terminalData. Any index from
            // 3 upward, or below 0, is rejected here rather than reaching the list.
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
            // Delegates to the static lookup, so the same range check applies to instance calls.
            return GetStaticTypeSpecificTerminalData(index);
        }
        
        /// <summary>
        /// Each entry's second argument is its terminal index and must match both the creation
        /// order in the constructor and the accessor below. Only the output, entry 0, passes true
        /// in the fifth argument, and only "number" passes true in the sixth.
        /// </summary>
        private static System.Collections.Generic.List<TypeSpecificTerminalData> _terminalData = new System.Collections.Generic.List<TypeSpecificTerminalData>()
        { 
                  new TypeSpecificTerminalData("decimal integer string", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String),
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
            // The copy constructor adds no state of its own. Everything copied comes from the base
            // constructor, and the terminal data stays shared through the static fields.
            NumberToDecimalStringPrimitive copy = new NumberToDecimalStringPrimitive((Diagram)newParentNode,this, copyInfo);
            
            // Returned as the base Node type; the caller is expected to attach it under
            // newParentNode, which must be a Diagram or the cast above throws.
            return copy;
        }
        
        /// <summary>
        /// Public accessor for the decimal integer string terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 0 for this NumberToDecimalStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal DecimalIntegerStringTerminal
        { 
            get
            { 
                // Index 0 is the output, because the output terminal is created first.
                return this.Terminals[0];
            } 
        }
        
        /// <summary>
        /// Public accessor for the width (-) terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 1 for this NumberToDecimalStringPrimitive node.</returns> 
        /// <remarks> 
        /// Terminal names are not guaranteed to be unique. Accessors are verbosely named to 
        /// avoid name conflicts, both within vi.lib's  set of nodes and also with the 
        /// rest of the LabVIEW.DFIR project. 
        /// </remarks> 
        public Terminal WidthTerminal
        { 
            get
            { 
                // Index 1 is the Int16 width input described by the second terminal-data entry.
                return this.Terminals[1];
            } 
        }
        
        /// <summary>
        /// Public accessor for the number terminal.
        /// </summary>
        /// <returns>The instance of Terminal at terminal index 2 for this NumberToDecimalStringPrimitive node.</returns> 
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
