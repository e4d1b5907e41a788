/*
 * Defines a node with one Double input x and one Double output labelled arccsc(x). A static
 * constructor builds one two-entry terminal list and one primitive descriptor, shared by every
 * instance through the static and override accessors. Create lays out the output at index 0 and
 * the input at index 1. CopyNodeInto produces a copy under another diagram. ArccscOfXTerminal and
 * XTerminal read those fixed positions.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    public class InverseCosecantPrimitive : Primitive
    {
        public const int StaticResourceId = 0x5A0A;
        static TypeSpecificPrimitiveData _primitiveData;
        static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Runs once, before first use of the type, so both static fields exist before any accessor
        /// runs. The list order (arccsc(x) at 0, x at 1) must match the order of terminal creation.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static InverseCosecantPrimitive()
        {
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("arccsc(x)", 0, -1, false,
                                                          true, false, false, false, false, false, BuiltinDataType.Double)); 
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Double)); 
            _terminalData = terminalData;
            _primitiveData =
                new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 95, "Inverse Cosecant",
                                              StaticResourceId, 2, 1, 1, 0x12C1, 1, 0,
                                              false, _terminalData, true, false, true);
        }

        /// <summary>
        /// Output first, then input; this is what makes Terminals[0] the result and Terminals[1] x.
        /// </summary>
        private InverseCosecantPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals or state; everything on the copy comes from the base copy constructor.
        /// </summary>
        private InverseCosecantPrimitive(Diagram newParentDiagram, InverseCosecantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static InverseCosecantPrimitive Create(Diagram diagram)
        {
            return new InverseCosecantPrimitive(diagram);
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
            // Accepts 0 and 1 only; for example, index 2 fails the check instead of reading past
            // the two-entry list.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }


        /// <summary>
        /// newParentNode must be a Diagram, or the cast throws InvalidCastException.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            InverseCosecantPrimitive newInst = new InverseCosecantPrimitive((Diagram)newParentNode, this, copyInfo);
            return newInst;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Arccsc",
            Justification = "TODO")]
        public Terminal ArccscOfXTerminal
        {
            get { return Terminals[0]; }
        }


        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }

    }
}
