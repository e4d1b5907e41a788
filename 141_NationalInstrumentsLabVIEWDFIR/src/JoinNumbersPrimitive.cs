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
    /// Node to model the JoinNumbers primitive VI.
    /// </summary>
    public class JoinNumbersPrimitive : Primitive
    {
        /// <summary>
        /// The static resource id for the JoinNumbers primitive VI
        /// </summary>
        public const int StaticResourceId = 1171;
        /// <summary>
        /// Shared across instances and set once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static JoinNumbersPrimitive()
        {
            // The order is output, lo, hi; hi comes last, at index 2.
            var terminalData = new List<TypeSpecificTerminalData>();
            // The 32-bit output holds hi in the upper 16 bits and lo in the lower 16, e.g. hi
            // 0x0001 and lo 0x0002 give 0x00010002.
            terminalData.Add(new TypeSpecificTerminalData("(hi.lo)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.UInt32));
            terminalData.Add(new TypeSpecificTerminalData("lo", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.UInt16));
            // Both inputs default to UInt16, so their combined width equals the UInt32 output's 32
            // bits.
            terminalData.Add(new TypeSpecificTerminalData("hi", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.UInt16));
            _terminalData = terminalData;
            // Handled as an n-ary math operation; the counts 3, 2 and 1 match the terminals above.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 26, "Join Numbers", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, false);        
        }

        private JoinNumbersPrimitive(Diagram diagram) : base(diagram)
        {
            // Output, then lo, then hi, matching the indices in the static table.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// No state of its own to copy.
        /// </summary>
        private JoinNumbersPrimitive(Diagram newParentDiagram, JoinNumbersPrimitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base (newParentDiagram, nodeToCopy, copyInfo)            
        {
        }

        /// <summary>
        /// Create a new node under the specified diagram.
        /// </summary>
        public static JoinNumbersPrimitive Create(Diagram diagram)
        {
            return new JoinNumbersPrimitive(diagram);
        }

        /// <summary>
        /// The resource id for the JoinNumbers primitive node
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static type-specific data for the JoinNumbers primitive VI. 
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The type-specific data for the JoinNumbers primitive VI. 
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
            // Valid indices are 0..2.
            Verifier.Verify(index,
                            index < JoinNumbersPrimitive._terminalData.Count && index >= 0,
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
            // The cast requires the new parent to be a Diagram.
            return new JoinNumbersPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        
         /// <summary>
         /// Gets the (Hi.Lo) output terminal.
         /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Hi", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Lo", Justification = "TODO")]
        public Terminal HiAndLoTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the lo input terminal.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Lo", Justification = "TODO")]
        public Terminal LoTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the hi input terminal.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Hi", Justification = "TODO")]
        public Terminal HiTerminal
        {
            // Index 2 holds hi because it is the last terminal created.
            get { return Terminals[2]; }
        }
    }
}
