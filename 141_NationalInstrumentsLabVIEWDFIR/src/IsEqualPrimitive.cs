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
    /// Node for the Equal? primitive. It has a Boolean output and inputs y and x, and it also
    /// carries the CompareAggregates setting.
    /// </summary>
    public class IsEqualPrimitive : Primitive, IHasCompareAggregatesProperty
    {
        public const int StaticResourceId = 1102;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static IsEqualPrimitive()
        {
            // Index order is 0 for the output, 1 for y and 2 for x. y comes before x in both this
            // list and the accessors.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("x = y?", (int) 0, (int) -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("y", (int) 1, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", (int) 2, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The counts given are 3 terminals in total: 2 inputs and 1 output. The list is shared
            // with the index lookup.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, (int) 20, "Equal?", StaticResourceId, (int) 3, (int) 2, (int) 1, (int) 4802, (int) 2, (int) 0, false, _terminalData, true, false, true);
        }

        private IsEqualPrimitive(Diagram diagram) : base(diagram)
        {
            // New nodes start with CompareAggregates set to false.
            CompareAggregates = false;
            // The creation order must match the static list: the output, then y, then x.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        private IsEqualPrimitive(Diagram newParentDiagram, IsEqualPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // CompareAggregates is copied explicitly, because it is a field of this class rather
            // than of the base node. Without this line, a copied node would fall back to false.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// Creates a IsEqualPrimitive object.
        /// </summary>
        public static IsEqualPrimitive Create(Diagram diagram)
        {
            IsEqualPrimitive instance = new IsEqualPrimitive(diagram);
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
            // Valid indices are 0 to 2.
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
            // The new parent must be a Diagram. CompareAggregates is carried over through the copy
            // constructor.
            IsEqualPrimitive newNode = new IsEqualPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        /// <summary>
        /// This is per-instance state, unlike the static terminal data. It is set when the node is
        /// created and when it is copied.
        /// </summary>
        public bool CompareAggregates { get; set; }
        
        public Terminal IsXEqualToYTerminal
        {
            get { return Terminals[0]; }
        }
        
        public Terminal YTerminal
        {
            // Index 1 is y, created before x.
            get { return Terminals[1]; }
        }
        
        public Terminal XTerminal
        {
            get { return Terminals[2]; }
        }
        
    }
}
#pragma warning restore 642, 1591, 6056
