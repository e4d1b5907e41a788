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
    /// Node for the Inverse Tangent primitive. It has one Double output and one Double input, and
    /// its static data is shared by every instance.
    /// </summary>
    public class InverseTangentPrimitive : Primitive
    {
        public const int StaticResourceId = 1208;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification="TODO")]
        static InverseTangentPrimitive()
        {
            // Entry order defines the terminal indices: 0 is the output and 1 is x. The
            // constructor and the accessors depend on this.
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("arctan(x)", (int) 0, (int) -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", (int) 1, (int) -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The same list backs the index lookup below. The counts given are 2 terminals in
            // total: 1 input and 1 output.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, (int) 21, "Inverse Tangent", StaticResourceId, (int) 2, (int) 1, (int) 1, (int) 4801, (int) 1, (int) 0, false, _terminalData, true, false, true);
        }

        private InverseTangentPrimitive(Diagram diagram) : base(diagram)
        {
            // The output must be created before the input, so that the runtime terminal positions
            // line up with the static metadata.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Terminals are carried over by the base copy constructor. There is no per-node state to
        /// copy.
        /// </summary>
        private InverseTangentPrimitive(Diagram newParentDiagram, InverseTangentPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a InverseTangentPrimitive object.
        /// </summary>
        public static InverseTangentPrimitive Create(Diagram diagram)
        {
            InverseTangentPrimitive instance = new InverseTangentPrimitive(diagram);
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
            // Only indices 0 and 1 are valid, one for each of the two static entries.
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
            // The new parent is cast to Diagram, so a parent of any other Node type throws.
            InverseTangentPrimitive newNode = new InverseTangentPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Arctan", Justification="TODO")]
        public Terminal ArctanOfXTerminal
        {
            // Index 0 is the output, created first in the constructor.
            get { return Terminals[0]; }
        }
        
        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }
        
    }
}
#pragma warning restore 642, 1591, 6056
