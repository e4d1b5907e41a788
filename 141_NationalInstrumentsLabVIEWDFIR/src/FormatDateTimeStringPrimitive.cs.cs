/*
 * Describes the format date/time string node as one primitive description and four terminal
 * descriptions, built once by the static constructor and shared by all instances. Each new node
 * creates one output and then three inputs in list order, so the string result is Terminals[0] and
 * the UTC flag, time stamp and format string are Terminals[1] to Terminals[3]. Create builds
 * nodes, and CopyNodeInto copies them under a new parent diagram.
 */
using System.Collections.Generic;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    public class FormatDateTimeStringPrimitive : Primitive
    {
        public const int StaticResourceId = 8100;

        /// <summary>
        /// Set once and returned by both TypeSpecificData properties.
        /// </summary>
        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Four entries: position 0 is the output, and positions 1 to 3 are the inputs.
        /// </summary>
        static List<TypeSpecificTerminalData> _terminalData;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static FormatDateTimeStringPrimitive()
        {
            _terminalData = new List<TypeSpecificTerminalData>();
            // The output description comes first to pair with the output terminal, which the
            // constructor creates first.
            _terminalData.Add(new TypeSpecificTerminalData("date/time string", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
            _terminalData.Add(new TypeSpecificTerminalData("UTC format", 1, -1, true, true, false, false, false, false, false, BuiltinDataType.Boolean));
            // The time stamp input is described with BuiltinDataType.Void, unlike the String and
            // Boolean entries around it.
            _terminalData.Add(new TypeSpecificTerminalData("time stamp", 2, -1, true, true, false, false, false, false, false, BuiltinDataType.Void));
            _terminalData.Add(new TypeSpecificTerminalData("time format string (%c)", 3, -1, true, true, false, false, false, false, false, BuiltinDataType.String));
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.String,
                47,
                "Format Date/Time String",
                StaticResourceId,
                4,
                3,
                1,
                4804,
                4,
                0,
                false,
                _terminalData,
                true,
                false,
                false);
        }

        FormatDateTimeStringPrimitive(Diagram diagram)
            : base(diagram)
        {
            // One output, then three inputs; changing this order moves every terminal property
            // onto a different terminal.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals of its own, unlike the constructor that takes only a diagram.
        /// </summary>
        FormatDateTimeStringPrimitive(Diagram newParentDiagram, FormatDateTimeStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static FormatDateTimeStringPrimitive Create(Diagram diagram)
        {
            return new FormatDateTimeStringPrimitive(diagram);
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
            // Valid indices are 0 to 3; 4 or any negative value fails verification.
            Verifier.Verify(index, ((index < 4) && (index >= 0)), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, or the cast throws.
            FormatDateTimeStringPrimitive newFormatDateTimeStringPrimitive = new FormatDateTimeStringPrimitive((Diagram)newParentNode, this, copyInfo);

            return newFormatDateTimeStringPrimitive;
        }

        /// <summary>
        /// Reads the only output terminal, created first by the constructor.
        /// </summary>
        public Terminal DateOrTimeStringTerminal
        {
            get { return Terminals[0]; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "UTC", Justification = "TODO")]
        public Terminal UTCFormatTerminal
        {
            get { return Terminals[1]; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "TimeStamp", Justification = "TODO")]
        public Terminal TimeStampTerminal
        {
            // Terminals[2] is the second input, paired with the "time stamp" description.
            get { return Terminals[2]; }
        }

        public Terminal TimeFormatStringTerminal
        {
            get { return Terminals[3]; }
        }
    }
}
