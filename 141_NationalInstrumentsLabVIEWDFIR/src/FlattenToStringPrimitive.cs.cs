/*
 * Describes the flatten-to-string node: seven shared terminal descriptions plus one primitive
 * description, built once in the static constructor, along with three per-node Boolean options
 * exposed through the implemented interfaces. A new node sets all three options to false and
 * creates three outputs followed by four inputs, in list order. A copy takes the three options
 * from the source node. The Terminals index of each property equals its description's position in
 * the list, counting 0 to 6.
 */
using System.Collections.Generic;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.CoreRuntime;

namespace NationalInstruments.LabVIEW.DFIR
{
    public class FlattenToStringPrimitive : Primitive
        , IHasConvert40Property
        , IHasLV7xStyleProperty
        , IHasExposeTypedefProperty
    {
        public const int StaticResourceId = 1164;

        /// <summary>
        /// Shared by all instances and set only by the static constructor.
        /// </summary>
        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Holds seven entries: three outputs, then four inputs.
        /// </summary>
        static List<TypeSpecificTerminalData> _terminalData;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static FlattenToStringPrimitive()
        {
            _terminalData = new List<TypeSpecificTerminalData>();
            // The second number passed to each description is not its list position; for example,
            // "data string" is passed 3 but sits at position 2, and DataStringTerminal reads
            // Terminals[2].
            _terminalData.Add(new TypeSpecificTerminalData("error out", 0, 3, false, true, false, false, false, false, false, BuiltinDataType.FromType(typeof(Error))));
            _terminalData.Add(new TypeSpecificTerminalData("type string (7.x only)", 2, -1, false, true, false, false, false, false, false, BuiltinDataType.Int16Array1D));
            _terminalData.Add(new TypeSpecificTerminalData("data string", 3, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
            _terminalData.Add(new TypeSpecificTerminalData("error in (no error)", 8, -1, true, true, false, false, false, true, false, BuiltinDataType.FromType(typeof(Error))));
            _terminalData.Add(new TypeSpecificTerminalData("byte order (0:big-endian, network order)", 9, -1, true, true, false, false, false, false, false, BuiltinDataType.Void));
            _terminalData.Add(new TypeSpecificTerminalData("prepend array or string size? (T)", 10, -1, true, true, false, false, false, false, false, BuiltinDataType.Boolean));
            _terminalData.Add(new TypeSpecificTerminalData("anything", 11, -1, true, false, true, false, false, false, false, BuiltinDataType.Void));
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.String,
                95,
                "Flatten To String",
                StaticResourceId,
                7,
                4,
                3,
                4815,
                15,
                0,
                false,
                _terminalData,
                true,
                false,
                false);
        }

        FlattenToStringPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Each option is set explicitly for a new node, so a fresh node always starts with all
            // three false.
            Convert40 = false;

            LV7xStyle = false;

            ExposeTypedef = false;

            // Three outputs, then four inputs, matching the description order; for example,
            // ErrorInTerminal reads Terminals[3], the first input.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals itself; it only carries over the three options.
        /// </summary>
        FlattenToStringPrimitive(Diagram newParentDiagram, FlattenToStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // nodeToCopy must not be null here, because each option is read from it.
            Convert40 = nodeToCopy.Convert40;
            LV7xStyle = nodeToCopy.LV7xStyle;
            ExposeTypedef = nodeToCopy.ExposeTypedef;
        }

        public static FlattenToStringPrimitive Create(Diagram diagram)
        {
            return new FlattenToStringPrimitive(diagram);
        }

        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Accepts 0 to 6, one per description; 7 fails verification.
            Verifier.Verify(index, ((index < 7) && (index >= 0)), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast requires newParentNode to be a Diagram; this method adds nothing beyond the
            // copy constructor.
            FlattenToStringPrimitive newFlattenToStringPrimitive = new FlattenToStringPrimitive((Diagram)newParentNode, this, copyInfo);

            return newFlattenToStringPrimitive;
        }

        /// <summary>
        /// Flatten Data to legacy (LV 4.0) string format.
        /// </summary>
        public bool Convert40 { get; set; }

        /// <summary>
        /// Flatten in the LV 7.x format.
        /// </summary>
        public bool LV7xStyle { get; set; }

        /// <summary>
        /// Expose the typedef.
        /// </summary>
        public bool ExposeTypedef { get; set; }

        public Terminal ErrorOutTerminal
        {
            get { return Terminals[0]; }
        }

        public Terminal TypeStringTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// The third output, which pairs with the "data string" description at list position 2.
        /// </summary>
        public Terminal DataStringTerminal
        {
            get { return Terminals[2]; }
        }

        public Terminal ErrorInTerminal
        {
            get { return Terminals[3]; }
        }

        public Terminal ByteOrderTerminal
        {
            get { return Terminals[4]; }
        }

        public Terminal IsPrependArrayOrStringSizeTerminal
        {
            get { return Terminals[5]; }
        }

        public Terminal AnythingTerminal
        {
            // The last input, at list position 6, paired with the "anything" description.
            get { return Terminals[6]; }
        }
    }
}
