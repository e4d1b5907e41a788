/*
 * Models a node with two Boolean inputs and one Boolean output labelled x .implies. y?. A static
 * constructor builds one three-entry terminal list and one primitive descriptor that every
 * instance shares through its accessors. Create adds the output first, then y, then x.
 * CopyNodeInto places a copy under another diagram. The three terminal properties read fixed
 * positions 0, 1 and 2, so those positions must match the descriptor order.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    public class ImpliesPrimitive : Primitive
    {
        public const int StaticResourceId = 0x438;
        static TypeSpecificPrimitiveData _primitiveData;
        static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Runs once before first use. The list puts y at index 1 ahead of x at index 2, and that
        /// same order governs both terminal creation and the YTerminal and XTerminal accessors.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static ImpliesPrimitive()
        {
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("x .implies. y?", 0, -1, false,
                                                          true, false, false, false, false, false, BuiltinDataType.Boolean)); 
            terminalData.Add(new TypeSpecificTerminalData("y", 1, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Boolean)); 
            terminalData.Add(new TypeSpecificTerminalData("x", 2, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Boolean)); 
            _terminalData = terminalData;
            _primitiveData =
                new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 13, "Implies",
                                              StaticResourceId, 3, 2, 1, 0x12C2, 2, 0,
                                              false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Three CreateTerminal calls in this order give Terminals[0] the output, Terminals[1] y
        /// and Terminals[2] x; reordering them would mismatch the descriptors.
        /// </summary>
        private ImpliesPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// No terminals are created here; the copy relies on the base copy constructor.
        /// </summary>
        private ImpliesPrimitive(Diagram newParentDiagram, ImpliesPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static ImpliesPrimitive Create(Diagram diagram)
        {
            return new ImpliesPrimitive(diagram);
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
            // The bound is 3 here because there are three terminals, so valid indices are 0, 1 and
            // 2; index 3 is rejected before the list lookup.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }


        /// <summary>
        /// A parent that is not a Diagram makes the cast throw InvalidCastException.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            ImpliesPrimitive newInst = new ImpliesPrimitive((Diagram)newParentNode, this, copyInfo);
            return newInst;
        }

        public Terminal IsXImpliesYTerminal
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
