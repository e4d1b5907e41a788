/*
 * Describes the flatten-to-XML node as one shared primitive description and two terminal
 * descriptions, built once by the static constructor. Each new node creates its string output and
 * then its input, so XmlStringTerminal reads Terminals[0] and AnythingTerminal reads Terminals[1],
 * in the same order as the list. Create builds nodes, and CopyNodeInto copies them under another
 * diagram.
 */
using System.Collections.Generic;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "XML", Justification = "TODO")]
    public class FlattenToXMLPrimitive : Primitive
    {
        public const int StaticResourceId = 8400;

        /// <summary>
        /// Returned unchanged by both TypeSpecificData properties, so every instance shares it.
        /// </summary>
        static TypeSpecificPrimitiveData _primitiveData;
        static List<TypeSpecificTerminalData> _terminalData;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static FlattenToXMLPrimitive()
        {
            _terminalData = new List<TypeSpecificTerminalData>();
            // The second numbers passed here, 2 and 6, are not list positions; this entry is at
            // position 0, and the next is at position 1.
            _terminalData.Add(new TypeSpecificTerminalData("xml string", 2, -1, false, true, false, false, false, false, false, BuiltinDataType.String));
            _terminalData.Add(new TypeSpecificTerminalData("anything", 6, -1, true, false, true, false, false, false, false, BuiltinDataType.Void));
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.Miscellaneous,
                85,
                "Flatten To XML",
                StaticResourceId,
                2,
                1,
                1,
                4812,
                12,
                0,
                false,
                _terminalData,
                true,
                false,
                false);
        }

        FlattenToXMLPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Output first, then input, to keep the Terminals indices in line with the list
            // positions.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Unlike the diagram constructor, this one creates no terminals.
        /// </summary>
        FlattenToXMLPrimitive(Diagram newParentDiagram, FlattenToXMLPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static FlattenToXMLPrimitive Create(Diagram diagram)
        {
            return new FlattenToXMLPrimitive(diagram);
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
            // Only 0 and 1 pass, because there are exactly two descriptions.
            Verifier.Verify(index, ((index < 2) && (index >= 0)), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws if newParentNode is not a Diagram.
            FlattenToXMLPrimitive newFlattenToXMLPrimitive = new FlattenToXMLPrimitive((Diagram)newParentNode, this, copyInfo);

            return newFlattenToXMLPrimitive;
        }

        public Terminal XmlStringTerminal
        {
            get { return Terminals[0]; }
        }

        public Terminal AnythingTerminal
        {
            get { return Terminals[1]; }
        }
    }
}
