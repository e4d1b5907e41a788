/*
 * Describes the exp(x) node as one primitive description and two Double terminal descriptions,
 * built once by the static constructor and shared by every instance. Each new node creates its
 * output and then its input, so Terminals[0] is the result and Terminals[1] is x, in the same
 * order as the descriptions. Create builds a new node, and CopyNodeInto builds a copy under
 * another diagram through the copy constructor.
 */
using System.Collections.Generic;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    public class ExponentialPrimitive : Primitive
    {
        public const int StaticResourceId = 1211;

        /// <summary>
        /// Built once and returned unchanged by both TypeSpecificData properties, so every node
        /// shares one object.
        /// </summary>
        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// List position is the index callers pass to GetStaticTypeSpecificTerminalData.
        /// </summary>
        static List<TypeSpecificTerminalData> _terminalData;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ExponentialPrimitive()
        {
            _terminalData = new List<TypeSpecificTerminalData>();
            // Added before the input description so that index 0 describes the output terminal the
            // constructor creates first.
            _terminalData.Add(new TypeSpecificTerminalData("exp(x)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            _terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnaryMathAndLogic,
                30,
                "Exponential",
                StaticResourceId,
                2,
                1,
                1,
                4801,
                1,
                0,
                false,
                _terminalData,
                true,
                false,
                true);
        }

        ExponentialPrimitive(Diagram diagram)
            : base(diagram)
        {
            // The two calls must stay in this order to keep Terminals[0] as the output and
            // Terminals[1] as the input.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Makes no terminals of its own, unlike the constructor that takes only a diagram.
        /// </summary>
        ExponentialPrimitive(Diagram newParentDiagram, ExponentialPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ExponentialPrimitive Create(Diagram diagram)
        {
            return new ExponentialPrimitive(diagram);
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
            // Anything outside 0 to 1 fails verification with ArgumentOutOfRange.
            Verifier.Verify(index, ((index < 2) && (index >= 0)), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the new parent is not a Diagram.
            ExponentialPrimitive newExponentialPrimitive = new ExponentialPrimitive((Diagram)newParentNode, this, copyInfo);

            return newExponentialPrimitive;
        }

        public Terminal ExpOfXTerminal
        {
            get { return Terminals[0]; }
        }

        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }
    }
}
