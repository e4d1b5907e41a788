using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// RotateRightWithCarryPrimitive defines a primitive for LabVIEW Rotate Right With Carry.
    /// </summary>
    public class RotateRightWithCarryPrimitive : Primitive
    {
        /// <summary>
        /// The unique resource Id for this primitive on the LabVIEW FGV.
        /// </summary>
        public const int StaticResourceId = 1607;

        /// <summary>
        /// Cached static type-specific data for this type of primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Cached static terminal type-specific data for terminals on this type of primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Static constructor for RotateRightWithCarryPrimitive.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static RotateRightWithCarryPrimitive()
        {
            // This list is indexed by terminal number, so its order must match the CreateTerminal
            // calls in the constructor: the two outputs first, then the two inputs. The second
            // argument repeats each entry's own index.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                // output terminal 0
                new TypeSpecificTerminalData("value",
                                                0, 2,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.Int32),

                // output terminal 1
                new TypeSpecificTerminalData("lsb carry out",
                                                1, 3,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.Boolean),

                // input terminal 0
                new TypeSpecificTerminalData("value",
                                                2, -1,
                                                true, false, true, false, false, true,
                                                false,
                                                BuiltinDataType.Int32),

                // input terminal 1
                new TypeSpecificTerminalData("carry",
                                                3, -1,
                                                true, false, true, false, false, true,
                                                false,
                                                BuiltinDataType.Boolean)
            };

            // This must run after _terminalData is built, because the list is passed in below.
            // Swapping the two assignments would hand a null list to every instance.
            _primitiveData =
                new TypeSpecificPrimitiveData(
                                                PrimitiveProc.NaryMathAndLogic, 23,  // primitive proc 23: Nary Math And Logic
                                                "Rotate Right With Carry", // name
                                                StaticResourceId,
                                                4, // num Terminals
                                                2, // min inputs
                                                2, // max inputs
                                                4805, // pane height
                                                5, // left input terminal offset
                                                0, // string extension desc index
                                                false,  // is left to right
                                                _terminalData,
                                                true, // is primitive node
                                                false, // is executes immediately primitive node
                                                false // is div0 before div0 affected primitive node
                                            );
        }

        /// <summary>
        /// Initializes new instance of RotateRightWithCarryPrimitive
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        private RotateRightWithCarryPrimitive(Diagram diagram)
            : base(diagram)
        {
            // The creation order sets the terminal indexes 0..3 that _terminalData and the named
            // accessors below assume. Adding, removing or reordering a call breaks all three
            // together.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram for the new node.</param>
        /// <param name="nodeToCopy">The RotateRightWithCarryPrimitive to copy.</param>
        /// <param name="copyInfo">The node copy information.</param>
        private RotateRightWithCarryPrimitive(Diagram newParentDiagram, RotateRightWithCarryPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new RotateRightWithCarryPrimitive.
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        public static RotateRightWithCarryPrimitive Create(Diagram diagram)
        {
            // The constructors are private, so this is the only way to build a fresh node with its
            // four terminals.
            return new RotateRightWithCarryPrimitive(diagram);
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
        /// Gets the TypeSpecificPrimitiveData for RotateRightWithCarryPrimitive.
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
        /// Gets the static TypeSpecificTerminalData for the terminal with the given index on a RotateRightWithCarryPrimitive.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Verify that this is a valid index into Terminals.
            Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            // The verify above limits index to 0..3. That bound must change with the terminal
            // count.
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
        /// CopyNodeInto returns a copy of this RotateRightWithCarryPrimitive.
        /// </summary>
        /// <param name="newParentNode">The parent node for the new node.</param>
        /// <param name="copyInfo">All information required for the copy operation.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when newParentNode is not a Diagram. The copy
            // constructor creates no terminals of its own and leaves that to the base copy.
            RotateRightWithCarryPrimitive newNode = new RotateRightWithCarryPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }
        
        /// <summary>
        /// Gets the terminal at index 0.
        /// </summary>
        public Terminal OutputValueTerminal
        {
            get
            {
                // Index 0 is the rotated "value" output, not the input of the same name at index
                // 2.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the terminal at index 1.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "CarryOut", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Lsb", Justification = "TODO")]
        public Terminal LsbCarryOutTerminal
        {
            get
            {
                // Index 1 is the Boolean "lsb carry out" output.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the terminal at index 2.
        /// </summary>
        public Terminal InputValueTerminal
        {
            get
            {
                // Index 2 is the Int32 "value" input.
                return Terminals[2];
            }
        }

        /// <summary>
        /// Gets the terminal at index 3.
        /// </summary>
        public Terminal CarryTerminal
        {
            get
            {
                // Index 3 is the Boolean "carry" input.
                return Terminals[3];
            }
        }
    }
}
