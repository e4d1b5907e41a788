/*
 * Describes a node with three inputs, an Int32 index, a 1D string array and a string, and one
 * String output. The static constructor builds a four-entry terminal list and a primitive
 * descriptor once, and every instance shares them. Create adds the output first and then the three
 * inputs in descriptor order. CopyNodeInto places a copy in another diagram. The four terminal
 * properties read fixed indices 0 to 3.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    public class IndexStringArrayPrimitive : Primitive
    {
        public const int StaticResourceId = 0x5FB;
        static TypeSpecificPrimitiveData _primitiveData;
        static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Runs once before first use. Entries go in the order output string (0), index (1), string
        /// array (2) and string (3), the same order the constructor creates terminals.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static IndexStringArrayPrimitive()
        {
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("output string", 0, -1, false,
                                                          true, false, false, false, false, false, BuiltinDataType.String)); 
            terminalData.Add(new TypeSpecificTerminalData("index", 1, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Int32)); 
            terminalData.Add(new TypeSpecificTerminalData("string array", 2, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.StringArray1D)); 
            // This last input's Boolean arguments differ from those of the other two inputs: the
            // fifth argument is true and the sixth false, where theirs are false and true.
            terminalData.Add(new TypeSpecificTerminalData("string (\"\")", 3, -1, true, true,
                                                          false, false, false, false, false, BuiltinDataType.String)); 
            _terminalData = terminalData;
            _primitiveData =
                new TypeSpecificPrimitiveData(PrimitiveProc.String, 26, "Index String Array",
                                              StaticResourceId, 4, 3, 1, 0x12C4, 4, 0,
                                              false, _terminalData, true, false, false);
        }

        /// <summary>
        /// One output and three inputs, created in this order so that Terminals[0] to Terminals[3]
        /// line up with descriptor indices 0 to 3.
        /// </summary>
        private IndexStringArrayPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// No terminals are made here; the copy relies on the base copy constructor.
        /// </summary>
        private IndexStringArrayPrimitive(Diagram newParentDiagram, IndexStringArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static IndexStringArrayPrimitive Create(Diagram diagram)
        {
            return new IndexStringArrayPrimitive(diagram);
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
            // The bound is 4, one per terminal, so index 4 or any negative index fails the check
            // before the list is read.
            Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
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
            IndexStringArrayPrimitive newInst = new IndexStringArrayPrimitive((Diagram)newParentNode, this, copyInfo);
            return newInst;
        }

        public Terminal OutputStringTerminal
        {
            get { return Terminals[0]; }
        }


        public Terminal IndexTerminal
        {
            get { return Terminals[1]; }
        }


        public Terminal StringArrayTerminal
        {
            get { return Terminals[2]; }
        }


        public Terminal StringTerminal
        {
            get { return Terminals[3]; }
        }

    }
}
