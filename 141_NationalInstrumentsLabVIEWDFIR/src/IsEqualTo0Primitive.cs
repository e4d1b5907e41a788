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
    /// Node for the Equal To 0? primitive. It has one Double input and one Boolean output.
    /// </summary>
    public class IsEqualTo0Primitive : Primitive
    {
        public const int StaticResourceId = 1113;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static IsEqualTo0Primitive()
        {
            // Entry order gives the output index 0 and x index 1.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("x = 0?", (int) 0, (int) -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("x", (int) 1, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The list is shared with the index lookup. The counts given are 2 terminals in total:
            // 1 input and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, (int) 54, "Equal To 0?", StaticResourceId, (int) 2, (int) 1, (int) 1, (int) 4801, (int) 1, (int) 0, false, _terminalData, true, false, true);
        }

        private IsEqualTo0Primitive(Diagram diagram) : base(diagram)
        {
            // The output is created before the input, to stay aligned with the static list.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// The base copy constructor copies the terminals. There is no extra state.
        /// </summary>
        private IsEqualTo0Primitive(Diagram newParentDiagram, IsEqualTo0Primitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a IsEqualTo0Primitive object.
        /// </summary>
        public static IsEqualTo0Primitive Create(Diagram diagram)
        {
            IsEqualTo0Primitive instance = new IsEqualTo0Primitive(diagram);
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
            // Only indices 0 and 1 are valid.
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
            // The cast throws if the new parent is not a Diagram.
            IsEqualTo0Primitive newNode = new IsEqualTo0Primitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        
        public Terminal IsXEqualTo0Terminal
        {
            get { return Terminals[0]; }
        }
        
        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }
        
    }
}
#pragma warning restore 642, 1591, 6056
