namespace NationalInstruments.LabVIEW.DFIR
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary> Represends the 'Subtract' primitive. </summary> 
    public class SubtractPrimitive : Primitive
    {
        /// <summary>Static Resource Id for this primitive.</summary>
        public const int StaticResourceId = 1051;

        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;
        
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "The terminal data list is built up before it is assigned.")]
        static SubtractPrimitive()
        {
            // Initialize the set of terminals.
            var terminalData = new List<TypeSpecificTerminalData>();
            // Terminal data is indexed by terminal position: 0 is x-y (output), 1 is y and 2 is x
            // (inputs). This order must match the constructor below and the terminal accessors.
            terminalData.Add(new TypeSpecificTerminalData("x-y", 0, -1, false, true, false, true, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
          
            // save the data to the global static data object.
            _terminalData = terminalData;

            // Initialize the primitive as a whole.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 1, "Subtract", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);
        }

        /// <summary>
        /// Creation order sets the indices used by XMinusYTerminal, YTerminal and XTerminal: output
        /// first, then y, then x.
        /// </summary>
        private SubtractPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// The base copy restores the three terminals in the same order, so nothing is reassigned
        /// here.
        /// </summary>
        private SubtractPrimitive(Diagram newParentDiagram, SubtractPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary> Constructor for the Subtract primitive. </summary>
        /// <returns> Created node object.</returns>
        public static SubtractPrimitive Create(Diagram diagram)
        {
            return new SubtractPrimitive(diagram);
        }

        /// <summary>Resource ID of the primitive. (per instance).</summary>
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>Gets the static instance of primitive data information.</summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>Gets the static instance of primitive data information.</summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>Static terminal data for the given terminal index.</summary>
        /// <param name = "index">Terminal index to get the data for.</param>
        /// <returns>Terminal data for the terminal.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Only the indices 0 to 2 are valid, matching the three entries built in the static
            // constructor.
            Verifier.Verify(index, index < 3 && !(index < 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>Static terminal data for the given terminal index.</summary>
        /// <param name = "index">Terminal index to get the data for.</param>
        /// <returns>Terminal data for the terminal.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var result = new SubtractPrimitive((Diagram)newParentNode, this, copyInfo);
            return result;
        }
        
        /// <summary>Gets the 'x-y' terminal on this node.</summary>
        public Terminal XMinusYTerminal
        {
            get
            {
                // These accessors rely on the fixed index order set in the private constructor.
                return Terminals[0];
            }
        }

        /// <summary>Gets the 'y' terminal on this node.</summary>
        public Terminal YTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>Gets the 'x' terminal on this node.</summary>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

    }

}
