/*
 * Describes the exclusive-or node as one shared primitive description plus three Boolean terminal
 * descriptions, all built once by the static constructor and returned to every instance. The
 * instance constructor creates one output and two inputs in the same order as those descriptions,
 * so Terminals[0] is the result, Terminals[1] is y and Terminals[2] is x. New nodes come from
 * Create, and copies come from CopyNodeInto through the copy constructor.
 */
using System.Collections.Generic;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    public class ExclusiveOrPrimitive : Primitive
    {
        public const int StaticResourceId = 1063;

        /// <summary>
        /// Shared by every instance; set once by the static constructor and returned unchanged by
        /// both TypeSpecificData properties.
        /// </summary>
        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// A description's position in this list is the index that
        /// GetStaticTypeSpecificTerminalData takes and the index the terminal properties use.
        /// </summary>
        static List<TypeSpecificTerminalData> _terminalData;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ExclusiveOrPrimitive()
        {
            _terminalData = new List<TypeSpecificTerminalData>();
            // Entries go in output-then-inputs order to line up with the CreateTerminal calls in
            // the instance constructor; reordering one side without the other pairs each terminal
            // with the wrong description.
            _terminalData.Add(new TypeSpecificTerminalData("x .xor. y?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            _terminalData.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean));
            _terminalData.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean));
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.NaryMathAndLogic,
                9,
                "Exclusive Or",
                StaticResourceId,
                3,
                2,
                1,
                4802,
                2,
                0,
                false,
                _terminalData,
                true,
                false,
                true);
        }

         ExclusiveOrPrimitive(Diagram diagram)
            : base(diagram)
        {
            // This call order fixes the Terminals indices: the output is at 0 and the two inputs
            // are at 1 and 2.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

         /// <summary>
         /// Unlike the diagram constructor, this one creates no terminals of its own.
         /// </summary>
         ExclusiveOrPrimitive(Diagram newParentDiagram, ExclusiveOrPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ExclusiveOrPrimitive Create(Diagram diagram)
        {
            return new ExclusiveOrPrimitive(diagram);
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
            // Only 0, 1 or 2 pass, one per list entry; for example 3 or -1 fails verification
            // before the list is read.
            Verifier.Verify(index, ((index < 3) && (index >= 0)), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when newParentNode is not a Diagram.
            ExclusiveOrPrimitive newExclusiveOrPrimitive = new ExclusiveOrPrimitive((Diagram)newParentNode, this, copyInfo);

            return newExclusiveOrPrimitive;
        }

        /// <summary>
        /// Logical result of XoringIn the probe values
        /// </summary>
        public Terminal IsXXorYTerminal
        {
            get { return Terminals[0]; }
        }

        public Terminal YTerminal
        {
            get { return Terminals[1]; }
        }

        public Terminal XTerminal
        {
            get { return Terminals[2]; }
        }
    }
}
