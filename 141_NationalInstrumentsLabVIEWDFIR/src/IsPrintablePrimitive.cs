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
    /// Node to model the IsPrintable primitive VI.
    /// </summary>
    public class IsPrintablePrimitive : Primitive
    {
        /// <summary>
        /// The static resource id for the IsPrintable primitive VI
        /// </summary>
        public const int StaticResourceId = 1124;
        /// <summary>
        /// Shared across instances and set once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static IsPrintablePrimitive()
        {
            // Entry order is the index order and has to match the constructor's CreateTerminal
            // sequence.
            var terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("printable ASCII?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            // A String input holding the character to test.
            terminalData.Add(new TypeSpecificTerminalData("char", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
            _terminalData = terminalData;
            // The last flag is false here, as in the other string-input nodes.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 65, "Printable?", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);        
        }

        private IsPrintablePrimitive(Diagram diagram) : base(diagram)
        {
            // Output is created first so that it gets index 0, as IsPrintableASCIITerminal
            // expects.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// The base constructor covers all copied state.
        /// </summary>
        private IsPrintablePrimitive(Diagram newParentDiagram, IsPrintablePrimitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base (newParentDiagram, nodeToCopy, copyInfo)            
        {
        }

        /// <summary>
        /// Create a new node under the specified diagram.
        /// </summary>
        public static IsPrintablePrimitive Create(Diagram diagram)
        {
            return new IsPrintablePrimitive(diagram);
        }

        /// <summary>
        /// The resource id for the IsPrintable primitive node
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static type-specific data for the IsPrintable primitive VI. 
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The type-specific data for the IsPrintable primitive VI. 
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
            // Valid range is 0..1; anything else throws.
            Verifier.Verify(index,
                            index < IsPrintablePrimitive._terminalData.Count && index >= 0,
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
            // The cast throws if the parent is not a Diagram.
            return new IsPrintablePrimitive((Diagram)newParentNode, this, copyInfo);
        }
        
         /// <summary>
         /// Gets the is printable ASCII output terminal.
         /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ASCII", Justification = "TODO")]
        public Terminal IsPrintableASCIITerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the char input terminal.
        /// </summary>
        public Terminal CharTerminal
        {
            get { return Terminals[1]; }
        }
    }
}
