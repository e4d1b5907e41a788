/*
 * Defines a node with one Double input x and one Double output labelled x+1. A static constructor
 * fills a shared two-entry terminal list and a primitive descriptor once, and every instance
 * returns those same objects. Create lays out the output at index 0 and the input at index 1.
 * CopyNodeInto rebuilds a node under another diagram, and the two terminal properties read those
 * fixed indices.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    public class IncrementPrimitive : Primitive
    {
        public const int StaticResourceId = 0x421;
        static TypeSpecificPrimitiveData _primitiveData;
        static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Sets both static fields once before first use. In the output entry, one Boolean argument
        /// is true where x's entry has false, so the two descriptors are not interchangeable.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static IncrementPrimitive()
        {
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("x+1", 0, -1, false,
                                                          true, false, true, false, false, false, BuiltinDataType.Double)); 
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Double)); 
            _terminalData = terminalData;
            _primitiveData =
                new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 1, "Increment",
                                              StaticResourceId, 2, 1, 1, 0x12C1, 1, 0,
                                              false, _terminalData, true, false, true);
        }

        /// <summary>
        /// The order of the calls fixes the indices: the output at 0 and x at 1, matching
        /// XPlus1Terminal and XTerminal.
        /// </summary>
        private IncrementPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates nothing itself; the copy's terminals come from the base copy constructor.
        /// </summary>
        private IncrementPrimitive(Diagram newParentDiagram, IncrementPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static IncrementPrimitive Create(Diagram diagram)
        {
            return new IncrementPrimitive(diagram);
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
            // Accepts only 0 and 1, so any other value fails through
            // ExceptionGenerator.ArgumentOutOfRange before the list is indexed.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }


        /// <summary>
        /// The parent is cast to Diagram, and any other node type throws InvalidCastException.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            IncrementPrimitive newInst = new IncrementPrimitive((Diagram)newParentNode, this, copyInfo);
            return newInst;
        }

        public Terminal XPlus1Terminal
        {
            get { return Terminals[0]; }
        }


        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }

    }
}
