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
    /// Node to model the IsOctalDigit primitive VI.
    /// </summary>
    public class IsOctalDigitPrimitive : Primitive
    {
        /// <summary>
        /// The static resource id for the IsOctalDigit primitive VI
        /// </summary>
        public const int StaticResourceId = 1129;
        /// <summary>
        /// Static and shared by all instances; filled once by the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static IsOctalDigitPrimitive()
        {
            // The order here fixes the terminal indices: output at 0, char at 1.
            var terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("octal?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            // The input is a String; one character is given as a string value.
            terminalData.Add(new TypeSpecificTerminalData("char", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.String));
            _terminalData = terminalData;
            // Unlike the numeric nodes, the last flag here is false.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 64, "Octal Digit?", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);        
        }

        private IsOctalDigitPrimitive(Diagram diagram) : base(diagram)
        {
            // Must follow the same order as the static table: output, then input.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// There are no fields of its own, so the base copy is complete.
        /// </summary>
        private IsOctalDigitPrimitive(Diagram newParentDiagram, IsOctalDigitPrimitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base (newParentDiagram, nodeToCopy, copyInfo)            
        {
        }

        /// <summary>
        /// Create a new node under the specified diagram.
        /// </summary>
        public static IsOctalDigitPrimitive Create(Diagram diagram)
        {
            return new IsOctalDigitPrimitive(diagram);
        }

        /// <summary>
        /// The resource id for the IsOctalDigit primitive node
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static type-specific data for the IsOctalDigit primitive VI. 
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The type-specific data for the IsOctalDigit primitive VI. 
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
            // Only indices 0 and 1 exist; all others throw ArgumentOutOfRange.
            Verifier.Verify(index,
                            index < IsOctalDigitPrimitive._terminalData.Count && index >= 0,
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
            // The new parent must be a Diagram, otherwise the cast fails.
            return new IsOctalDigitPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        
         /// <summary>
         /// Gets the is octal output terminal.
         /// </summary>
        public Terminal IsOctalTerminal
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
