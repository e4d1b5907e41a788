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
    /// Node for the two-input arctangent primitive. It has one Double output and two Double inputs,
    /// x and y, in that index order.
    /// </summary>
    public class InverseTangent2InputPrimitive : Primitive
    {
        public const int StaticResourceId = 1228;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static InverseTangent2InputPrimitive()
        {
            // The list order sets the terminal indices: 0 is the output, 1 is x and 2 is y. The
            // label names y first, but x still takes the lower index.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("atan2(y,x)", (int) 0, (int) -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", (int) 1, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("y", (int) 2, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The list is shared with the index lookup. The counts given are 3 terminals in total:
            // 2 inputs and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, (int) 16, "Inverse Tangent (2 Input)", StaticResourceId, (int) 3, (int) 2, (int) 1, (int) 4802, (int) 2, (int) 0, false, _terminalData, true, false, true);
        }

        private InverseTangent2InputPrimitive(Diagram diagram) : base(diagram)
        {
            // The creation order must match the static terminal data: the output, then x, then y.
            // Swapping the two input calls would swap the meaning of the XTerminal and YTerminal
            // accessors.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Terminals come from the base copy constructor. This class copies no extra state.
        /// </summary>
        private InverseTangent2InputPrimitive(Diagram newParentDiagram, InverseTangent2InputPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a InverseTangent2InputPrimitive object.
        /// </summary>
        public static InverseTangent2InputPrimitive Create(Diagram diagram)
        {
            InverseTangent2InputPrimitive instance = new InverseTangent2InputPrimitive(diagram);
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
            // Valid indices are 0 to 2, one for each entry in the static list.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
            InverseTangent2InputPrimitive newNode = new InverseTangent2InputPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        
        public Terminal Atan2Terminal
        {
            get { return Terminals[0]; }
        }
        
        public Terminal XTerminal
        {
            // Index 1 is x, even though y comes first in the atan2(y,x) label.
            get { return Terminals[1]; }
        }
        
        public Terminal YTerminal
        {
            // Index 2 is y, the input created last.
            get { return Terminals[2]; }
        }
        
    }
}
#pragma warning restore 642, 1591, 6056
