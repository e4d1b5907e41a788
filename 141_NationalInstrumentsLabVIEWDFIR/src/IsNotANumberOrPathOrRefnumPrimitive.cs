using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node to model the IsNotANumberOrPathOrRefnum primitive VI.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Refnum", Justification = "TODO")]
    public class IsNotANumberOrPathOrRefnumPrimitive : Primitive
    {
        /// <summary>
        /// The static resource id for the IsNotANumberOrPathOrRefnum primitive VI
        /// </summary>
        public const int StaticResourceId = 1128;
        /// <summary>
        /// Shared by every instance; set once by the static constructor below, before any static
        /// member or instance of this type is used.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static IsNotANumberOrPathOrRefnumPrimitive()
        {
            // Terminal entries are listed by index, and the order here must match the order in
            // which the instance constructor creates terminals.
            var terminalData = new List<TypeSpecificTerminalData>();
            // Index 0 is the Boolean output; its index must stay 0 because
            // IsNaNOrPathOrRefnumTerminal reads Terminals[0].
            terminalData.Add(new TypeSpecificTerminalData("NaN/Path/Refnum?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            // Index 1 is the single input, with a default type of Double.
            terminalData.Add(new TypeSpecificTerminalData("number/path/refnum", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The terminal list built above is passed in here, so this data and
            // GetStaticTypeSpecificTerminalData both describe the same two entries.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 60, "Not A Number/Path/Refnum?", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);        
        }

        private IsNotANumberOrPathOrRefnumPrimitive(Diagram diagram) : base(diagram)
        {
            // Creation order sets the terminal indices: output first as 0, then input as 1,
            // matching the static terminal table.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// The base constructor does the copying; this node has no state of its own to carry over.
        /// </summary>
        private IsNotANumberOrPathOrRefnumPrimitive(Diagram newParentDiagram, IsNotANumberOrPathOrRefnumPrimitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base (newParentDiagram, nodeToCopy, copyInfo)            
        {
        }

        /// <summary>
        /// Create a new node under the specified diagram.
        /// </summary>
        public static IsNotANumberOrPathOrRefnumPrimitive Create(Diagram diagram)
        {
            return new IsNotANumberOrPathOrRefnumPrimitive(diagram);
        }

        /// <summary>
        /// The resource id for the IsNotANumberOrPathOrRefnum primitive node
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static type-specific data for the IsNotANumberOrPathOrRefnum primitive VI. 
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The type-specific data for the IsNotANumberOrPathOrRefnum primitive VI. 
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Retrieves the terminal's type-specific data.
        /// </summary>
        /// <param name="index">The index of the terminal to retrieve the data for.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            // Rejects any index outside 0..Count-1 (0..1 here) before the list is indexed.
            Verifier.Verify(index,
                            index < IsNotANumberOrPathOrRefnumPrimitive._terminalData.Count && index >= 0,
                            ExceptionGenerator.ArgumentOutOfRange,
                            "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Retrieves the terminal's type-specific data.
        /// </summary>
        /// <param name="index">The index of the terminal to retrieve the data for.</param>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(Int32 index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node.
        /// </summary>
        /// <param name="newParentNode">The parent node for the node being copied to.</param>
        /// <param name="copyInfo">NodeCopyInfo class which has the references of the objectmodel items.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, otherwise the cast throws InvalidCastException.
            return new IsNotANumberOrPathOrRefnumPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        
         /// <summary>
         /// Gets the NaN/Path/Refnum output terminal.
         /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "NOr", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Refnum", Justification = "TODO")]
        public Terminal IsNaNOrPathOrRefnumTerminal
        {
            // Depends on the output being created first in the constructor.
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the number/path/refnum input terminal.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Refnum", Justification = "TODO")]
        public Terminal NumberOrPathOrRefnumTerminal
        {
            get { return Terminals[1]; }
        }
    }
}
