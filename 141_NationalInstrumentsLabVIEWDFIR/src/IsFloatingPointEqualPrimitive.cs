using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.DFIR;

#pragma warning disable 642, 1591, 6056
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node for the Floating Point Equal? primitive. It has a Boolean output and three Double
    /// inputs: y, tolerance and x, in that index order.
    /// </summary>
    public class IsFloatingPointEqualPrimitive : Primitive
    {
        public const int StaticResourceId = 23064;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static IsFloatingPointEqualPrimitive()
        {
            // Index order is 0 for the output, 1 for y, 2 for tolerance and 3 for x. The accessors
            // below hard-code these positions.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("x ~ y?", (int) 0, (int) -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("y", (int) 1, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            // Unlike y and x, this entry has its fifth argument set to true and its sixth set to
            // false, the same pattern the output entries use.
            terminalData.Add(new TypeSpecificTerminalData("tolerance", (int) 2, (int) -1, true, true, false, false, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", (int) 3, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The counts given are 4 terminals in total: 3 inputs and 1 output. The list is shared
            // with the index lookup.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, (int) 32, "Floating Point Equal?", StaticResourceId, (int) 4, (int) 3, (int) 1, (int) 4804, (int) 4, (int) 0, false, _terminalData, true, false, false);
        }

        private IsFloatingPointEqualPrimitive(Diagram diagram) : base(diagram)
        {
            // Four terminals are created in static-list order: the output, then y, tolerance and
            // x. Reordering the input calls would remap the accessors.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Terminals come from the base copy constructor. There is no additional state.
        /// </summary>
        private IsFloatingPointEqualPrimitive(Diagram newParentDiagram, IsFloatingPointEqualPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a IsFloatingPointEqualPrimitive object.
        /// </summary>
        public static IsFloatingPointEqualPrimitive Create(Diagram diagram)
        {
            IsFloatingPointEqualPrimitive instance = new IsFloatingPointEqualPrimitive(diagram);
            return instance;
        }

        /// <summary>
        /// DFIR resource ID of this node.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Type-specific primitive data for this class.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// Type-specific primitive data for this node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        private static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Get the type-specific terminal data for the given terminal index and current object state
        /// </summary>
        /// <param name="index">Terminal index</param>
        /// <returns>Type-specific terminal data for the given terminal index</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Valid indices are 0 to 3, one for each of the four static entries.
            Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Get the type-specific terminal data for the given terminal index and current object state
        /// </summary>
        /// <param name="index">Terminal index</param>
        /// <returns>Type-specific terminal data for the given terminal index</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Makes a copy of the node into a new node
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, or the cast throws.
            IsFloatingPointEqualPrimitive newNode = new IsFloatingPointEqualPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        
        public Terminal IsXFloatingPointEqualsYTerminal
        {
            get { return Terminals[0]; }
        }
        
        public Terminal YTerminal
        {
            get { return Terminals[1]; }
        }
        
        public Terminal ToleranceTerminal
        {
            // Index 2 is tolerance, the middle input.
            get { return Terminals[2]; }
        }
        
        public Terminal XTerminal
        {
            // Index 3 is x, the last terminal created.
            get { return Terminals[3]; }
        }
        
    }
}
#pragma warning restore 642, 1591, 6056
