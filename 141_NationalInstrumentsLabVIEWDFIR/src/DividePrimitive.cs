/*
 * Defines a divide primitive node with one output and two inputs, all described as Double. Type
 * data for the primitive and its three terminals is built once in the static constructor and
 * shared by every instance through the static and override properties. New instances come from
 * Create, which creates the terminals in the order the terminal data lists them, and copies come
 * from CopyNodeInto through the copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <include file="XmlDoc.xml" path="doc/member[@name='DividePrimitive.Class']/*"/>
    public class DividePrimitive : Primitive
    {
        /// <summary>
        /// Primitive resource id of the ScalarDividePrimitive. 
        /// </summary>
        public const int StaticResourceId = 1053;

        /// <summary>
        /// Shared by all instances; it is set once in the static constructor and returned by both
        /// StaticTypeSpecificData and TypeSpecificData.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        /// <summary>
        /// Terminal descriptions indexed 0 to 2, read by the index lookup methods; the primitive
        /// data holds this same list.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;
        
        /// <summary>
        /// The static constructor runs once before the type is first used, so the data exists
        /// before any instance or static accessor reads it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static DividePrimitive()
        {
            var terminalList = new List<TypeSpecificTerminalData>();
            // Entry order matches the index values 0, 1, 2 and the order in which the constructor
            // creates terminals: the x/y output first, then y, then x.
            terminalList.Add(new TypeSpecificTerminalData("x/y", 0, -1, false, true, false, true, false, false, false, BuiltinDataType.Double));
            terminalList.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            terminalList.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalList;
            // Built after _terminalData is assigned, so it receives the finished list; it is also
            // given StaticResourceId, so ResourceId and this data carry the same id.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.NaryMathAndLogic, 3, "Divide", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);
        }

        private DividePrimitive(Diagram diagram) : base(diagram)
        {
            // Creation order sets the terminal indices: 0 is the output (XOrYTerminal), 1 the
            // first input (YTerminal), 2 the second (XTerminal); reordering these calls would
            // misalign the terminal properties with their terminal data.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Creates no terminals of its own, unlike the constructor used by Create.
        /// </summary>
        private DividePrimitive(Diagram newParentDiagram, DividePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='DividePrimitive.Create']/*" />
        public static DividePrimitive Create(Diagram diagram)
        {
            // Only public way to build a new instance, since both constructors are private.
            return new DividePrimitive(diagram);
        }

        /// <summary>
        /// <include file="XmlDoc.xml" path="doc/member[@name='PrimitiveNode.ResourceId']/*"/>
        /// </summary>
        public override int ResourceId
        {
            get
            {
                // The instance accessors return the shared static values, so every DividePrimitive
                // reports the same id and type data.
                return StaticResourceId;
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='DividePrimitive.StaticTypeSpecificData']/*"/>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Primitive.TypeSpecificData']/*"/>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='DividePrimitive.GetStaticTypeSpecificTerminalData']/*"/>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Accepts 0, 1 or 2; an index of 3 or -1 throws ArgumentOutOfRange before the list is
            // read.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Primitive.GetTypeSpecificTerminalData']/*" />
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            // Instance form of the static lookup, so the same 0 to 2 range check applies.
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <include file="XmlDoc.xml" path="doc/member[@name='Node.CopyNodeInto']/*" />  
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram; the cast throws InvalidCastException otherwise.
            var copiedDividePrimitive = new DividePrimitive((Diagram)newParentNode, this, copyInfo);
            return copiedDividePrimitive;
        }

        /// <summary>
        /// Primitive terminal at index 0 with an XOrY of 1.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "XOr", Justification = "TODO")]
        public Terminal XOrYTerminal { get { return Terminals[0]; } }

        /// <summary>
        /// Primitive terminal at index 1 with an XOrY of 0.
        /// </summary>
        public Terminal YTerminal { get { return Terminals[1]; } }

        /// <summary>
        /// Primitive terminal at index 2 with an XOrY of 0.
        /// </summary>
        public Terminal XTerminal { get { return Terminals[2]; } }

    }
}
