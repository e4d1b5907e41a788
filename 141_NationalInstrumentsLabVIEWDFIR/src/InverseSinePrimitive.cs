using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.LabVIEW.DFIR;

#pragma warning disable 642, 1591, 6056
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node for the Inverse Sine primitive. It has one Double output and one Double input, and its
    /// terminal layout is fixed per class, not per instance.
    /// </summary>
    public class InverseSinePrimitive : Primitive
    {
        public const int StaticResourceId = 1206;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static InverseSinePrimitive()
        {
            // Entry order is terminal index order. Index 0 is the output and index 1 is the input.
            // The constructor and the accessors below rely on this order.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("arcsin(x)", (int) 0, (int) -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", (int) 1, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The terminal list passed in here is the same list that the index lookup reads, so
            // the two always agree. The counts given are 2 terminals in total: 1 input and 1
            // output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, (int) 19, "Inverse Sine", StaticResourceId, (int) 2, (int) 1, (int) 1, (int) 4801, (int) 1, (int) 0, false, _terminalData, true, false, true);
        }

        private InverseSinePrimitive(Diagram diagram) : base(diagram)
        {
            // Terminals must be created in the same order as the static terminal data: output
            // first, then input. Otherwise Terminals[i] would pair with the wrong metadata.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// No terminals are created here. The base copy constructor is left to bring them over from
        /// the node being copied.
        /// </summary>
        private InverseSinePrimitive(Diagram newParentDiagram, InverseSinePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a InverseSinePrimitive object.
        /// </summary>
        public static InverseSinePrimitive Create(Diagram diagram)
        {
            InverseSinePrimitive instance = new InverseSinePrimitive(diagram);
            return instance;
        }

        /// <summary>
        /// DFIR resource ID of this node.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Type-specific primitive data for this class.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// Type-specific primitive data for this node.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        private static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Get the type-specific terminal data for the given terminal index and current object state
        /// </summary>
        /// <param name="index">Terminal index</param>
        /// <returns>Type-specific terminal data for the given terminal index</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Only indices 0 and 1 are valid, matching the two entries added in the static
            // constructor. Any other index is rejected before the list is read.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Get the type-specific terminal data for the given terminal index and current object state
        /// </summary>
        /// <param name="index">Terminal index</param>
        /// <returns>Type-specific terminal data for the given terminal index</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Makes a copy of the node into a new node
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram. Any other Node type throws
            // InvalidCastException.
            InverseSinePrimitive newNode = new InverseSinePrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Arcsin", Justification="TODO")]
        public Terminal ArcsinOfXTerminal
        {
            // Index 0 is the output, as set by the first CreateTerminal call.
            get { return Terminals[0]; }
        }
        
        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }
        
    }
}
#pragma warning restore 642, 1591, 6056
