/*
 * Models a node with a Double input named fractional index or x, a 1D Double array input, and a
 * Double output named y value. A static constructor builds a shared three-entry terminal list and
 * a primitive descriptor once, and all instances return them. Create adds the output first, then
 * the fractional index, then the array. CopyNodeInto builds a copy under another diagram. The
 * three terminal properties read indices 0, 1 and 2 in that order.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    public class Interpolate1DArrayPrimitive : Primitive
    {
        public const int StaticResourceId = 0x771;
        static TypeSpecificPrimitiveData _primitiveData;
        static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Both static fields are assigned once before first use. The list order (y value,
        /// fractional index or x, array) is the contract the constructor and the terminal
        /// properties follow.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static Interpolate1DArrayPrimitive()
        {
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("y value", 0, -1, false,
                                                          true, false, false, false, false, false, BuiltinDataType.Double)); 
            terminalData.Add(new TypeSpecificTerminalData("fractional index or x", 1, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Double)); 
            terminalData.Add(new TypeSpecificTerminalData("array of numbers or points", 2, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.DoubleArray1D)); 
            _terminalData = terminalData;
            _primitiveData =
                new TypeSpecificPrimitiveData(PrimitiveProc.Array, 9, "Interpolate 1D Array",
                                              StaticResourceId, 3, 2, 1, 0x12C2, 2, 0,
                                              false, _terminalData, true, false, false);
        }

        /// <summary>
        /// The output is created first, so Terminals[0] is y value, [1] is the fractional index and
        /// [2] is the array.
        /// </summary>
        private Interpolate1DArrayPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals; the copy's terminals are whatever the base copy constructor
        /// supplies.
        /// </summary>
        private Interpolate1DArrayPrimitive(Diagram newParentDiagram, Interpolate1DArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static Interpolate1DArrayPrimitive Create(Diagram diagram)
        {
            return new Interpolate1DArrayPrimitive(diagram);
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
            // Only indices 0, 1 and 2 pass; index 3 is rejected through
            // ExceptionGenerator.ArgumentOutOfRange before _terminalData is indexed.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }


        /// <summary>
        /// The parent is cast to Diagram, so a non-Diagram parent throws InvalidCastException.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            Interpolate1DArrayPrimitive newInst = new Interpolate1DArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return newInst;
        }

        public Terminal YValueTerminal
        {
            get { return Terminals[0]; }
        }


        /// <summary>
        /// Index 1 is the scalar Double input; the array input sits after it, at index 2.
        /// </summary>
        public Terminal FractionalIndexOrXTerminal
        {
            get { return Terminals[1]; }
        }


        public Terminal ArrayOfNumbersOrPointsTerminal
        {
            get { return Terminals[2]; }
        }

    }
}
