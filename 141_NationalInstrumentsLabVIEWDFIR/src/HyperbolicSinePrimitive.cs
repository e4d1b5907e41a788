/*
 * Describes a node with one Double input and one Double output, whose output is labelled sinh(x).
 * A static constructor builds one terminal-descriptor list and one primitive descriptor, and every
 * instance returns those same objects through its static and override accessors. Nodes come from
 * Create, which adds the output terminal first and the input second, or from CopyNodeInto when a
 * node is copied into a diagram. SinhOfXTerminal and XTerminal read those two fixed positions.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    public class HyperbolicSinePrimitive : Primitive
    {
        public const int StaticResourceId = 0x4BE;
        static TypeSpecificPrimitiveData _primitiveData;
        static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Runs once, before the type is first used, so both static fields are set before any
        /// accessor reads them. The list order, output at 0 and x at 1, must match the order in
        /// which the instance constructor calls CreateTerminal.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static HyperbolicSinePrimitive()
        {
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("sinh(x)", 0, -1, false,
                                                          true, false, false, false, false, false, BuiltinDataType.Double)); 
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Double)); 
            _terminalData = terminalData;
            _primitiveData =
                new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 16, "Hyperbolic Sine",
                                              StaticResourceId, 2, 1, 1, 0x12C1, 1, 0,
                                              false, _terminalData, true, false, true);
        }

        /// <summary>
        /// The output is created before the input, so Terminals[0] is the output and Terminals[1]
        /// is x, matching descriptor indices 0 and 1.
        /// </summary>
        private HyperbolicSinePrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals and sets no state of its own; the copy holds only what the base
        /// copy constructor gives it.
        /// </summary>
        private HyperbolicSinePrimitive(Diagram newParentDiagram, HyperbolicSinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static HyperbolicSinePrimitive Create(Diagram diagram)
        {
            return new HyperbolicSinePrimitive(diagram);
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
            // Checks 0 <= index < 2 before the list is read, so index 2 or -1 fails through
            // ExceptionGenerator.ArgumentOutOfRange instead of indexing past the list.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }


        /// <summary>
        /// The cast means the new parent must be a Diagram; any other Node type throws
        /// InvalidCastException.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            HyperbolicSinePrimitive newInst = new HyperbolicSinePrimitive((Diagram)newParentNode, this, copyInfo);
            return newInst;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Sinh",
            Justification = "TODO")]
        public Terminal SinhOfXTerminal
        {
            get { return Terminals[0]; }
        }


        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }

    }
}
