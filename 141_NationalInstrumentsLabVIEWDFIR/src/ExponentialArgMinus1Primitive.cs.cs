/*
 * Describes the exp(x) - 1 node as one primitive description and two Double terminal descriptions,
 * built once in the static constructor and shared by all instances. The instance constructor
 * creates an output and then an input, so Terminals[0] is the result and Terminals[1] is x,
 * matching the list order. Create makes new nodes, and CopyNodeInto makes copies under a new
 * parent diagram.
 */
using System.Collections.Generic;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    public class ExponentialArgMinus1Primitive : Primitive
    {
        public const int StaticResourceId = 1222;

        /// <summary>
        /// Set once by the static constructor and returned unchanged through StaticTypeSpecificData
        /// and TypeSpecificData.
        /// </summary>
        static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Indexed by list position; GetStaticTypeSpecificTerminalData reads it directly after
        /// checking the index.
        /// </summary>
        static List<TypeSpecificTerminalData> _terminalData;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ExponentialArgMinus1Primitive()
        {
            _terminalData = new List<TypeSpecificTerminalData>();
            // The result description comes first so that it pairs with the output terminal, which
            // the instance constructor creates first.
            _terminalData.Add(new TypeSpecificTerminalData("exp(x) -1", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            _terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.UnaryMathAndLogic,
                31,
                "Exponential (Arg) -1",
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

         ExponentialArgMinus1Primitive(Diagram diagram)
            : base(diagram)
        {
            // Creation order sets the indices that ExpOfXMinus1Terminal (0) and XTerminal (1)
            // read.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

         /// <summary>
         /// Unlike the diagram constructor, this one makes no CreateTerminal calls.
         /// </summary>
         ExponentialArgMinus1Primitive(Diagram newParentDiagram, ExponentialArgMinus1Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ExponentialArgMinus1Primitive Create(Diagram diagram)
        {
            return new ExponentialArgMinus1Primitive(diagram);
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
            // Valid indices are 0 and 1 only; an index of 2 fails verification instead of reaching
            // the list.
            Verifier.Verify(index, ((index < 2) && (index >= 0)), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram, or the cast throws.
            ExponentialArgMinus1Primitive newExponentialArgMinus1Primitive = new ExponentialArgMinus1Primitive((Diagram)newParentNode, this, copyInfo);

            return newExponentialArgMinus1Primitive;
        }

        public Terminal ExpOfXMinus1Terminal
        {
            get { return Terminals[0]; }
        }

        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }
    }
}
