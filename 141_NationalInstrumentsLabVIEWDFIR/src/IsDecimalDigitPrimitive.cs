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
    /// Node for the Decimal Digit? primitive. It takes a String input and produces a Boolean
    /// output.
    /// </summary>
    public class IsDecimalDigitPrimitive : Primitive
    {
        public const int StaticResourceId = 1119;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static IsDecimalDigitPrimitive()
        {
            // The list order fixes the terminal indices: 0 is the Boolean output and 1 is the
            // String input.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("digit?", (int) 0, (int) -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("char", (int) 1, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.String));
            _terminalData = terminalData;
            // The final flag here is false, whereas the math primitives pass true. The counts
            // given are 2 terminals in total: 1 input and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, (int) 62, "Decimal Digit?", StaticResourceId, (int) 2, (int) 1, (int) 1, (int) 4801, (int) 1, (int) 0, false, _terminalData, true, false, false);
        }

        private IsDecimalDigitPrimitive(Diagram diagram) : base(diagram)
        {
            // The output must be created before the input, to stay aligned with the static
            // terminal list.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// The base copy constructor copies the terminals. This class holds no extra fields.
        /// </summary>
        private IsDecimalDigitPrimitive(Diagram newParentDiagram, IsDecimalDigitPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a IsDecimalDigitPrimitive object.
        /// </summary>
        public static IsDecimalDigitPrimitive Create(Diagram diagram)
        {
            IsDecimalDigitPrimitive instance = new IsDecimalDigitPrimitive(diagram);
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
            // Only indices 0 and 1 are accepted, one for each entry in the static list.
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
            // The cast to Diagram throws if the new parent is some other kind of Node.
            IsDecimalDigitPrimitive newNode = new IsDecimalDigitPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        
        public Terminal IsDigitTerminal
        {
            get { return Terminals[0]; }
        }
        
        public Terminal CharTerminal
        {
            // Index 1 is the String input, the one named "char".
            get { return Terminals[1]; }
        }
        
    }
}
#pragma warning restore 642, 1591, 6056
