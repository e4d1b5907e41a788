using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.LabVIEW.CoreRuntime;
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
    /// DFIR node for Text To UTF-8.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "UTF", Justification = "TODO")]
    public class TextToUTFMinus8Primitive : Primitive
    {
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 23066;
        /// <summary>
        /// Shared by every instance; set once in the static constructor and only read afterwards.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static TextToUTFMinus8Primitive()
        {
            List<TypeSpecificTerminalData> primTermData = new List<TypeSpecificTerminalData>();
            // The second argument is not 0 to 3 here (0, 3, 8, 11), so it is not the list
            // position; lookups use the position in the list instead.
            primTermData.Add(new TypeSpecificTerminalData("error out", 0, 2, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.FromType(typeof(NationalInstruments.LabVIEW.CoreRuntime.Error))));
            primTermData.Add(new TypeSpecificTerminalData("utf-8 text", 3, -1, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
            // Error in is an input like the text, but flagged like the optional inputs of String
            // Subset rather than like text.
            primTermData.Add(new TypeSpecificTerminalData("error in", 8, -1, true, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.FromType(typeof(NationalInstruments.LabVIEW.CoreRuntime.Error))));
            primTermData.Add(new TypeSpecificTerminalData("text", 11, -1, true, false, true, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.String));
            _terminalData = primTermData;
            // The counts 4, 2 and 2 give two inputs and two outputs; the list order is outputs,
            // then inputs.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.String, 98, "Text to UTF-8", StaticResourceId, 4, 2, 2, 4815, 15, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref = "TextToUTFMinus8Primitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        private TextToUTFMinus8Primitive(Diagram diagram)
            : base(diagram)
        {
            // Two outputs, then two inputs: error out 0, utf-8 text 1, error in 2, text 3.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Constructor that provides an explicit copy constructor.
        /// </summary>
        private TextToUTFMinus8Primitive(Diagram newParentDiagram, TextToUTFMinus8Primitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create method for this primitive.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        /// <returns>The newly created <see cref="TextToUTFMinus8Primitive"/>.</returns>
        public static TextToUTFMinus8Primitive Create(Diagram diagram)
        {
            return new TextToUTFMinus8Primitive(diagram);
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
            // The index is a list position from 0 to 3, not the second argument of the entries
            // above.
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
            TextToUTFMinus8Primitive result = new TextToUTFMinus8Primitive((Diagram)newParentNode, this, copyInfo);
            return result;
        }

        /// <summary>
        /// Gets the error out terminal instance.
        /// </summary>
        public Terminal ErrorOutTerminal { get { return Terminals[0]; } }
        /// <summary>
        /// Gets the utf-8 text terminal instance.
        /// </summary>
        public Terminal UtfMinus8TextTerminal { get { return Terminals[1]; } }
        /// <summary>
        /// Gets the error in terminal instance.
        /// </summary>
        public Terminal ErrorInTerminal { get { return Terminals[2]; } }
        /// <summary>
        /// Gets the text terminal instance.
        /// </summary>
        public Terminal TextTerminal { get { return Terminals[3]; } }
    }
}
