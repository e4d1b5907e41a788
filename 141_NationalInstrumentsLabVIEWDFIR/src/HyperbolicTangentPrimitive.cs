/*
 * Defines a node that takes one Double x and yields one Double result labelled tanh(x). The static
 * constructor fills a shared two-entry terminal list and a primitive descriptor once, and all
 * instances return those shared objects. Create builds a node whose terminals are laid out
 * output-then-input, and CopyNodeInto builds a copy under another diagram. The terminal properties
 * depend on that layout staying fixed.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    public class HyperbolicTangentPrimitive : Primitive
    {
        public const int StaticResourceId = 0x4C0;
        static TypeSpecificPrimitiveData _primitiveData;
        static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Fills both static fields exactly once, before first use of the type. Entry order in
        /// terminalData is the contract: index 0 is tanh(x) and index 1 is x, the same order the
        /// constructor creates terminals.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static HyperbolicTangentPrimitive()
        {
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("tanh(x)", 0, -1, false,
                                                          true, false, false, false, false, false, BuiltinDataType.Double)); 
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Double)); 
            _terminalData = terminalData;
            _primitiveData =
                new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 18, "Hyperbolic Tangent",
                                              StaticResourceId, 2, 1, 1, 0x12C1, 1, 0,
                                              false, _terminalData, true, false, true);
        }

        /// <summary>
        /// Terminal creation order fixes the indices: the output lands at 0 and the input at 1,
        /// which TanhOfXTerminal and XTerminal rely on.
        /// </summary>
        private HyperbolicTangentPrimitive(Diagram diagram)
            : base(diagram)
        {
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Adds no terminals; the copy's terminals and settings are whatever the base copy
        /// constructor provides.
        /// </summary>
        private HyperbolicTangentPrimitive(Diagram newParentDiagram, HyperbolicTangentPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static HyperbolicTangentPrimitive Create(Diagram diagram)
        {
            return new HyperbolicTangentPrimitive(diagram);
        }

        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// Every instance returns the one static descriptor, so all Hyperbolic Tangent nodes share
        /// a single TypeSpecificPrimitiveData object.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Only 0 and 1 pass; any other index is rejected through
            // ExceptionGenerator.ArgumentOutOfRange before _terminalData is touched.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }


        /// <summary>
        /// newParentNode is cast to Diagram, so passing a non-Diagram parent throws
        /// InvalidCastException.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            HyperbolicTangentPrimitive newInst = new HyperbolicTangentPrimitive((Diagram)newParentNode, this, copyInfo);
            return newInst;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Tanh",
            Justification = "TODO")]
        public Terminal TanhOfXTerminal
        {
            get { return Terminals[0]; }
        }


        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }

    }
}
