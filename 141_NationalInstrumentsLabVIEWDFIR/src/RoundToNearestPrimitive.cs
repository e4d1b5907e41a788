using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// RoundToNearestPrimitive defines a primitive for LabVIEW Round To Nearest.
    /// </summary>
    public class RoundToNearestPrimitive : Primitive
    {
        /// <summary>
        /// The unique resource Id for this primitive on the LabVIEW FGV.
        /// </summary>
        public const int StaticResourceId = 1055;

        /// <summary>
        /// Cached static type-specific data for this type of primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Cached static terminal type-specific data for terminals on this type of primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Static constructor for RoundToNearestPrimitive.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static RoundToNearestPrimitive()
        {
            // The order must match the constructor: the Double output at index 0, then the Double
            // input at index 1. Neither refers to another terminal (-1).
            _terminalData = new List<TypeSpecificTerminalData>
            {
                // output terminal 0
                new TypeSpecificTerminalData("nearest integer value",
                                                0, -1,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.Double),

                // input terminal 0
                new TypeSpecificTerminalData("number",
                                                1, -1,
                                                true, false, true, false, false, false,
                                                false,
                                                BuiltinDataType.Double)
            };

            // Unlike the string primitives, the last flag here is true. This is set only for the
            // rounding and scaling types in this group. It must be assigned after _terminalData.
            _primitiveData =
                new TypeSpecificPrimitiveData(
                                                PrimitiveProc.UnaryMathAndLogic, 0,  // primitive proc 0: Unary Math And Logic
                                                "Round To Nearest", // name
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
        /// Initializes new instance of RoundToNearestPrimitive
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        private RoundToNearestPrimitive(Diagram diagram)
            : base(diagram)
        {
            // The call order fixes output = 0 and input = 1. The list, the verify bound of 2, and
            // the accessors all rely on it.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram for the new node.</param>
        /// <param name="nodeToCopy">The RoundToNearestPrimitive to copy.</param>
        /// <param name="copyInfo">The node copy information.</param>
        private RoundToNearestPrimitive(Diagram newParentDiagram, RoundToNearestPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new RoundToNearestPrimitive.
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        public static RoundToNearestPrimitive Create(Diagram diagram)
        {
            // Both constructors are private, so nodes are made only here or by copying.
            return new RoundToNearestPrimitive(diagram);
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
        /// Gets the TypeSpecificPrimitiveData for RoundToNearestPrimitive.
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
        /// Gets the static TypeSpecificTerminalData for the terminal with the given index on a RoundToNearestPrimitive.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Verify that this is a valid index into Terminals.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            // Indexes outside 0..1 are rejected by the verify above.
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
        /// CopyNodeInto returns a copy of this RoundToNearestPrimitive.
        /// </summary>
        /// <param name="newParentNode">The parent node for the new node.</param>
        /// <param name="copyInfo">All information required for the copy operation.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when the parent is not a Diagram.
            RoundToNearestPrimitive newNode = new RoundToNearestPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }
        
        /// <summary>
        /// Gets the terminal at index 0.
        /// </summary>
        public Terminal NearestIntegerValueTerminal
        {
            get
            {
                // Index 0 is the rounded Double output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the terminal at index 1.
        /// </summary>
        public Terminal NumberTerminal
        {
            get
            {
                // Index 1 is the Double "number" input.
                return Terminals[1];
            }
        }
    }
}
