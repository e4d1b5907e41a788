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
    /// DFIR node for String Subset.
    /// </summary>
    public class StringSubsetPrimitive : Primitive
    {
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1503;
        /// <summary>
        /// Shared by every instance; set once in the static constructor and only read afterwards.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static StringSubsetPrimitive()
        {
            List<TypeSpecificTerminalData> primTermData = new List<TypeSpecificTerminalData>();
            // Entry 0 is the String substring output, matching the first terminal created.
            primTermData.Add(new TypeSpecificTerminalData("substring", 0, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
            // Length and offset carry defaults in their names (rest and 0); they are inputs
            // flagged differently from the string input.
            primTermData.Add(new TypeSpecificTerminalData("length (rest)", 1, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
            primTermData.Add(new TypeSpecificTerminalData("offset (0)", 2, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
            // The string source is the last entry, index 3, matching the fourth terminal created.
            primTermData.Add(new TypeSpecificTerminalData("string", 3, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
            _terminalData = primTermData;
            // The counts 4, 3 and 1 give four terminals, three inputs and one output, and must
            // match the list above.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 24, "String Subset", StaticResourceId, 4, 3, 1, 4804, 4, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref = "StringSubsetPrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        private StringSubsetPrimitive(Diagram diagram)
            : base(diagram)
        {
            // One output then three inputs; this order fixes indices 0 to 3 used by the terminal
            // properties below.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Constructor that provides an explicit copy constructor.
        /// </summary>
        private StringSubsetPrimitive(Diagram newParentDiagram, StringSubsetPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create method for this primitive.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        /// <returns>The newly created <see cref="StringSubsetPrimitive"/>.</returns>
        public static StringSubsetPrimitive Create(Diagram diagram)
        {
            return new StringSubsetPrimitive(diagram);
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
            // The valid range is 0 to 3; other values are reported as an argument out of range.
            Verifier.Verify(index, index < 4 && !(index < 0), ExceptionGenerator.ArgumentOutOfRange, "index");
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
            StringSubsetPrimitive result = new StringSubsetPrimitive((Diagram)newParentNode, this, copyInfo);
            return result;
        }

        /// <summary>
        /// Gets the Substring terminal instance.
        /// </summary>
        public Terminal SubstringTerminal { get { return Terminals[0]; } }
        /// <summary>
        /// Gets the Length (rest) terminal instance.
        /// </summary>
        public Terminal LengthTerminal { get { return Terminals[1]; } }
        /// <summary>
        /// Gets the Offset (0) terminal instance.
        /// </summary>
        public Terminal OffsetTerminal { get { return Terminals[2]; } }
        /// <summary>
        /// Gets the String terminal instance.
        /// </summary>
        public Terminal StringTerminal { get { return Terminals[3]; } }
    }
}
