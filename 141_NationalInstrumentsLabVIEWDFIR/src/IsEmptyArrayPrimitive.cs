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
    /// Node for the Empty Array? primitive. It takes a one-dimensional Double array input and
    /// produces a Boolean output.
    /// </summary>
    public class IsEmptyArrayPrimitive : Primitive
    {
        public const int StaticResourceId = 23063;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static IsEmptyArrayPrimitive()
        {
            // Entry order gives the output index 0 and the array input index 1.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("empty?", (int) 0, (int) -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("array", (int) 1, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.DoubleArray1D));
            _terminalData = terminalData;
            // The list is shared with the index lookup. The counts given are 2 terminals in total:
            // 1 input and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, (int) 14, "Empty Array?", StaticResourceId, (int) 2, (int) 1, (int) 1, (int) 4801, (int) 1, (int) 0, false, _terminalData, true, false, false);
        }

        private IsEmptyArrayPrimitive(Diagram diagram) : base(diagram)
        {
            // The creation order must follow the static list: the output, then the input.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Terminals come from the base copy constructor. There is no added state.
        /// </summary>
        private IsEmptyArrayPrimitive(Diagram newParentDiagram, IsEmptyArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a IsEmptyArrayPrimitive object.
        /// </summary>
        public static IsEmptyArrayPrimitive Create(Diagram diagram)
        {
            IsEmptyArrayPrimitive instance = new IsEmptyArrayPrimitive(diagram);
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
            // Only indices 0 and 1 are valid, matching the two static entries.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
            IsEmptyArrayPrimitive newNode = new IsEmptyArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        
        public Terminal IsEmptyTerminal
        {
            get { return Terminals[0]; }
        }
        
        public Terminal ArrayTerminal
        {
            // Index 1 is the array input.
            get { return Terminals[1]; }
        }
        
    }
}
#pragma warning restore 642, 1591, 6056
