using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// RoundTowardMinusInfinityPrimitive defines a primitive for LabVIEW Round Toward -Infinity.
    /// </summary>
    public class RoundTowardMinusInfinityPrimitive : Primitive
    {
        /// <summary>
        /// The unique resource Id for this primitive on the LabVIEW FGV.
        /// </summary>
        public const int StaticResourceId = 1075;

        /// <summary>
        /// Cached static type-specific data for this type of primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Cached static terminal type-specific data for terminals on this type of primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Static constructor for RoundTowardMinusInfinityPrimitive.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static RoundTowardMinusInfinityPrimitive()
        {
            // The order must match the constructor: the output at index 0, then the "x" input at
            // index 1. Both are Double, and neither refers to another terminal (-1).
            _terminalData = new List<TypeSpecificTerminalData>
            {
                // output terminal 0
                new TypeSpecificTerminalData("floor(x): largest int <= x",
                                                0, -1,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.Double),

                // input terminal 0
                new TypeSpecificTerminalData("x",
                                                1, -1,
                                                true, false, true, false, false, false,
                                                false,
                                                BuiltinDataType.Double)
            };

            // Proc group UnaryMathAndLogic with selector 3 distinguishes this type from Round To
            // Nearest (0) and Round Toward +Infinity (8). It must be assigned after _terminalData.
            _primitiveData =
                new TypeSpecificPrimitiveData(
                                                PrimitiveProc.UnaryMathAndLogic, 3,  // primitive proc 3: Unary Math And Logic
                                                "Round Toward -Infinity", // name
                                                StaticResourceId,
                                                2, // num Terminals
                                                1, // min inputs
                                                1, // max inputs
                                                4801, // pane height
                                                1, // left input terminal offset
                                                0, // string extension desc index
                                                false,  // is left to right
                                                _terminalData,
                                                true, // is primitive node
                                                false, // is executes immediately primitive node
                                                true // is div0 before div0 affected primitive node
                                            );
        }

        /// <summary>
        /// Initializes new instance of RoundTowardMinusInfinityPrimitive
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        private RoundTowardMinusInfinityPrimitive(Diagram diagram)
            : base(diagram)
        {
            // The creation order sets output = 0 and input = 1, which the list and the accessors
            // assume.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram for the new node.</param>
        /// <param name="nodeToCopy">The RoundTowardMinusInfinityPrimitive to copy.</param>
        /// <param name="copyInfo">The node copy information.</param>
        private RoundTowardMinusInfinityPrimitive(Diagram newParentDiagram, RoundTowardMinusInfinityPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new RoundTowardMinusInfinityPrimitive.
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        public static RoundTowardMinusInfinityPrimitive Create(Diagram diagram)
        {
            // This is the only public creation path, because the constructors are private.
            return new RoundTowardMinusInfinityPrimitive(diagram);
        }

        /// <summary>
        /// Gets the static resource id representing this type of node.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Gets the TypeSpecificPrimitiveData for RoundTowardMinusInfinityPrimitive.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// Gets the TypeSpecificData for this primitive instance.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Gets the static TypeSpecificTerminalData for the terminal with the given index on a RoundTowardMinusInfinityPrimitive.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Verify that this is a valid index into Terminals.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            // The verify above confines index to 0..1.
            return _terminalData[index];
        }

        /// <summary>
        /// Returns the TypeSpecificTerminalData for the terminal with the given index.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// CopyNodeInto returns a copy of this RoundTowardMinusInfinityPrimitive.
        /// </summary>
        /// <param name="newParentNode">The parent node for the new node.</param>
        /// <param name="copyInfo">All information required for the copy operation.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram.
            RoundTowardMinusInfinityPrimitive newNode = new RoundTowardMinusInfinityPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }
        
        /// <summary>
        /// Gets the terminal at index 0.
        /// </summary>
        public Terminal FloorOfXLargestIntLessThanEqualToXTerminal
        {
            get
            {
                // Index 0 is the floor output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the terminal at index 1.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                // Index 1 is the "x" input.
                return Terminals[1];
            }
        }
    }
}
