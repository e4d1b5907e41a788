using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DFIR node for String To Byte Array (1D).
    /// </summary>
    public class StringToByteArrayPrimitive : Primitive
    {
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1608;
        /// <summary>
        /// Shared by every instance; set once in the static constructor and only read afterwards.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static StringToByteArrayPrimitive()
        {
            List<TypeSpecificTerminalData> primTermData = new List<TypeSpecificTerminalData>();
            // The byte array output names index 1, the string input, unlike the outputs of String
            // Length and String Subset, which use -1.
            primTermData.Add(new TypeSpecificTerminalData("unsigned byte array", 0, 1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.ByteArray1D));
            // The string input at index 1 matches the second terminal created.
            primTermData.Add(new TypeSpecificTerminalData("string", 1, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
            _terminalData = primTermData;
            // The counts 2, 1 and 1 agree with one input and one output in the list above.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 7, "String To Byte Array", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref = "StringToByteArrayPrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        private StringToByteArrayPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Output first, then input; the UnsignedByteArrayTerminal and StringTerminal indices
            // depend on this order.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Constructor that provides an explicit copy constructor.
        /// </summary>
        private StringToByteArrayPrimitive(Diagram newParentDiagram, StringToByteArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create method for this primitive.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        /// <returns>The newly created <see cref="StringToByteArrayPrimitive"/>.</returns>
        public static StringToByteArrayPrimitive Create(Diagram diagram)
        {
            return new StringToByteArrayPrimitive(diagram);
        }

        /// <summary>
        /// The resource refence ID.
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// A collection of static details about the types of each terminal for this primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// A collection of details about the types of each terminal for each primitive.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Gets the type-specific static terminal details for a given terminal index.
        /// </summary>
        /// <param name="index">The terminal index.</param>
        /// <returns>A collection of static details about the data type of a specific primitive terminal.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Only 0 and 1 are accepted; other indices are reported as an argument out of range.
            Verifier.Verify(index, index < 2 && !(index < 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the type-specific terminal details for a given terminal index.
        /// </summary>
        /// <param name="index">The terminal index.</param>
        /// <returns>A collection of details about the data type of a specific primitive terminal.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// This method is used to create a copy of this node during Copy and 
        /// Paste and Duplicate operations.
        /// </summary>
        /// <param name="newParentNode">The new parent diagram for the node to be copied into.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the new node's copy operation.</param>
        /// <returns>The new node.</returns>
        protected override internal Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            StringToByteArrayPrimitive result = new StringToByteArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return result;
        }

        /// <summary>
        /// Gets the Unsigned byte array terminal instance.
        /// </summary>
        public Terminal UnsignedByteArrayTerminal { get { return Terminals[0]; } }
        /// <summary>
        /// Gets the String terminal instance.
        /// </summary>
        public Terminal StringTerminal { get { return Terminals[1]; } }
    }
}
