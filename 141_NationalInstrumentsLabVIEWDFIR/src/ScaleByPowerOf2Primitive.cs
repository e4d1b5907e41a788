using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// ScaleByPowerOf2Primitive defines a primitive for LabVIEW Scale By Power Of 2.
    /// </summary>
    public class ScaleByPowerOf2Primitive : Primitive
    {
        /// <summary>
        /// The unique resource Id for this primitive on the LabVIEW FGV.
        /// </summary>
        public const int StaticResourceId = 1074;

        /// <summary>
        /// Cached static type-specific data for this type of primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Cached static terminal type-specific data for terminals on this type of primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Static constructor for ScaleByPowerOf2Primitive.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ScaleByPowerOf2Primitive()
        {
            // The order must match the constructor: the Double output at 0, the Double "x" at 1,
            // then the Int32 exponent "n" at 2. The inputs differ in type, so swapping them
            // changes which terminal takes which type.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                // output terminal 0
                new TypeSpecificTerminalData("x*2^n",
                                                0, -1,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.Double),

                // input terminal 0
                new TypeSpecificTerminalData("x",
                                                1, -1,
                                                true, false, true, false, false, false,
                                                false,
                                                BuiltinDataType.Double),

                // input terminal 1
                new TypeSpecificTerminalData("n",
                                                2, -1,
                                                true, false, true, false, false, false,
                                                false,
                                                BuiltinDataType.Int32)
            };

            // The counts declare 3 terminals and must agree with the list, the constructor and the
            // verify bound of 3. This must run after _terminalData is assigned.
            _primitiveData =
                new TypeSpecificPrimitiveData(
                                                PrimitiveProc.NaryMathAndLogic, 4,  // primitive proc 4: Nary Math And Logic
                                                "Scale By Power Of 2", // name
                                                StaticResourceId,
                                                3, // num Terminals
                                                2, // min inputs
                                                1, // max inputs
                                                4802, // pane height
                                                2, // left input terminal offset
                                                0, // string extension desc index
                                                false,  // is left to right
                                                _terminalData,
                                                true, // is primitive node
                                                false, // is executes immediately primitive node
                                                true // is div0 before div0 affected primitive node
                                            );
        }

        /// <summary>
        /// Initializes new instance of ScaleByPowerOf2Primitive
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        private ScaleByPowerOf2Primitive(Diagram diagram)
            : base(diagram)
        {
            // The call order yields output = 0, x = 1, n = 2. The accessors and _terminalData
            // depend on it.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram for the new node.</param>
        /// <param name="nodeToCopy">The ScaleByPowerOf2Primitive to copy.</param>
        /// <param name="copyInfo">The node copy information.</param>
        private ScaleByPowerOf2Primitive(Diagram newParentDiagram, ScaleByPowerOf2Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new ScaleByPowerOf2Primitive.
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        public static ScaleByPowerOf2Primitive Create(Diagram diagram)
        {
            // Both constructors are private, so this is the only way to make a fresh node.
            return new ScaleByPowerOf2Primitive(diagram);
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
        /// Gets the TypeSpecificPrimitiveData for ScaleByPowerOf2Primitive.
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
        /// Gets the static TypeSpecificTerminalData for the terminal with the given index on a ScaleByPowerOf2Primitive.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Verify that this is a valid index into Terminals.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            // The verify above restricts index to 0..2.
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
        /// CopyNodeInto returns a copy of this ScaleByPowerOf2Primitive.
        /// </summary>
        /// <param name="newParentNode">The parent node for the new node.</param>
        /// <param name="copyInfo">All information required for the copy operation.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the parent is not a Diagram.
            ScaleByPowerOf2Primitive newNode = new ScaleByPowerOf2Primitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }
        
        /// <summary>
        /// Gets the terminal at index 0.
        /// </summary>
        public Terminal XTimesTwoToTheNTerminal
        {
            get
            {
                // Index 0 is the scaled Double output.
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
                // Index 1 is the Double "x" input.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the terminal at index 2.
        /// </summary>
        public Terminal NTerminal
        {
            get
            {
                // Index 2 is the Int32 exponent "n".
                return Terminals[2];
            }
        }
    }
}
