using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// DFIR node for Swap Vector Element.
    /// </summary>
    public class SwapVectorElementPrimitive : Primitive
    {
        /// <summary>
        /// The static resource ID for this primitive.
        /// </summary>
        public const int StaticResourceId = 1912;
        /// <summary>
        /// Shared by every instance; set once in the static constructor and only read afterwards.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static SwapVectorElementPrimitive()
        {
            List<TypeSpecificTerminalData> primTermData = new List<TypeSpecificTerminalData>();
            // Each output names an input index: the swapped value names 3, the returned index
            // names 4 and the returned vector names 5, pairing outputs 0 to 2 with inputs 3 to 5
            // in the same order.
            primTermData.Add(new TypeSpecificTerminalData("swapped element value", 0, 3, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            primTermData.Add(new TypeSpecificTerminalData("returned index", 1, 4, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
            primTermData.Add(new TypeSpecificTerminalData("returned vector", 2, 5, false, true, false, false, false, false, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.DoubleArray1D));
            // Inputs 3 to 5 have the same types as outputs 0 to 2, Double, Int32 and Double array,
            // so each pair agrees.
            primTermData.Add(new TypeSpecificTerminalData("element value", 3, -1, true, false, true, false, false, true, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Double));
            primTermData.Add(new TypeSpecificTerminalData("index", 4, -1, true, false, true, false, false, true, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.Int32));
            primTermData.Add(new TypeSpecificTerminalData("vector", 5, -1, true, false, true, false, false, true, false, NationalInstruments.SourceModel.DataTypes.BuiltinDataType.DoubleArray1D));
            _terminalData = primTermData;
            // The counts 6, 3 and 3 give three inputs and three outputs; the list above and the
            // constructor must keep that shape.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Array, 13, "Swap Vector Element", StaticResourceId, 6, 3, 3, 4810, 10, 0, false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Constructs a new instance of the <see cref = "SwapVectorElementPrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        private SwapVectorElementPrimitive(Diagram diagram)
            : base(diagram)
        {
            // All three outputs are created before the three inputs, so indices 0 to 2 are outputs
            // and 3 to 5 are inputs, matching the list above.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Constructor that provides an explicit copy constructor.
        /// </summary>
        private SwapVectorElementPrimitive(Diagram newParentDiagram, SwapVectorElementPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create method for this primitive.
        /// </summary>
        /// <param name="diagram">The diagram to own this primitive.</param>
        /// <returns>The newly created <see cref="SwapVectorElementPrimitive"/>.</returns>
        public static SwapVectorElementPrimitive Create(Diagram diagram)
        {
            return new SwapVectorElementPrimitive(diagram);
        }

        /// <summary>
        /// The resource refence ID.
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// A collection of static details about the types of each terminal for this primitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// A collection of details about the types of each terminal for each primitive.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Gets the type-specific static terminal details for a given terminal index.
        /// </summary>
        /// <param name="index">The terminal index.</param>
        /// <returns>A collection of static details about the data type of a specific primitive terminal.</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // The valid range is 0 to 5; other values are reported as an argument out of range.
            Verifier.Verify(index, index < 6 && !(index < 0), ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Gets the type-specific terminal details for a given terminal index.
        /// </summary>
        /// <param name="index">The terminal index.</param>
        /// <returns>A collection of details about the data type of a specific primitive terminal.</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// This method is used to create a copy of this node during Copy and 
        /// Paste and Duplicate operations.
        /// </summary>
        /// <param name="newParentNode">The new parent diagram for the node to be copied into.</param>
        /// <param name="copyInfo">The NodeCopyInfo for the new node's copy operation.</param>
        /// <returns>The new node.</returns>
        protected override internal Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram.
            SwapVectorElementPrimitive result = new SwapVectorElementPrimitive((Diagram)newParentNode, this, copyInfo);
            return result;
        }

        /// <summary>
        /// Gets the swapped element value terminal instance.
        /// </summary>
        public Terminal SwappedElementValueTerminal { get { return Terminals[0]; } }
        /// <summary>
        /// Gets the returned index terminal instance.
        /// </summary>
        public Terminal ReturnedIndexTerminal { get { return Terminals[1]; } }
        /// <summary>
        /// Gets the returned vector terminal instance.
        /// </summary>
        public Terminal ReturnedVectorTerminal { get { return Terminals[2]; } }
        /// <summary>
        /// Gets the element value terminal instance.
        /// </summary>
        public Terminal ElementValueTerminal { get { return Terminals[3]; } }
        /// <summary>
        /// Gets the index terminal instance.
        /// </summary>
        public Terminal IndexTerminal { get { return Terminals[4]; } }
        /// <summary>
        /// Gets the vector terminal instance.
        /// </summary>
        public Terminal VectorTerminal { get { return Terminals[5]; } }
    }
}
