using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// RotateStringPrimitive defines a primitive for LabVIEW Rotate String.
    /// </summary>
    public class RotateStringPrimitive : Primitive
    {
        /// <summary>
        /// The unique resource Id for this primitive on the LabVIEW FGV.
        /// </summary>
        public const int StaticResourceId = 1536;

        /// <summary>
        /// Cached static type-specific data for this type of primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Cached static terminal type-specific data for terminals on this type of primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Static constructor for RotateStringPrimitive.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static RotateStringPrimitive()
        {
            // Entry order must match the constructor: output at index 0, then input at index 1.
            // Both terminals are strings, and neither refers to another terminal (-1).
            _terminalData = new List<TypeSpecificTerminalData>
            {
                // output terminal 0
                new TypeSpecificTerminalData("first char last",
                                                0, -1,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.String),

                // input terminal 0
                new TypeSpecificTerminalData("string",
                                                1, -1,
                                                true, false, true, false, false, false,
                                                false,
                                                BuiltinDataType.String)
            };

            // This depends on _terminalData already being assigned above. The counts here (2
            // terminals, 1 input) must agree with the list and with the constructor.
            _primitiveData =
                new TypeSpecificPrimitiveData(
                                                PrimitiveProc.String, 85,  // primitive proc 85: String
                                                "Rotate String", // name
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
                                                false // is div0 before div0 affected primitive node
                                            );
        }

        /// <summary>
        /// Initializes new instance of RotateStringPrimitive
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        private RotateStringPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Terminal indexes come from this call order: 0 is the output and 1 is the input. The
            // accessors and the verify bound of 2 assume exactly this.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram for the new node.</param>
        /// <param name="nodeToCopy">The RotateStringPrimitive to copy.</param>
        /// <param name="copyInfo">The node copy information.</param>
        private RotateStringPrimitive(Diagram newParentDiagram, RotateStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new RotateStringPrimitive.
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        public static RotateStringPrimitive Create(Diagram diagram)
        {
            // This is the only public way to create the node, because both constructors are
            // private.
            return new RotateStringPrimitive(diagram);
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
        /// Gets the TypeSpecificPrimitiveData for RotateStringPrimitive.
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
        /// Gets the static TypeSpecificTerminalData for the terminal with the given index on a RotateStringPrimitive.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Verify that this is a valid index into Terminals.
            Verifier.Verify(index, index < 2 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            // The index is limited to 0..1 by the check above before the list is read.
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
        /// CopyNodeInto returns a copy of this RotateStringPrimitive.
        /// </summary>
        /// <param name="newParentNode">The parent node for the new node.</param>
        /// <param name="copyInfo">All information required for the copy operation.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram. Terminals
            // come from the base copy constructor.
            RotateStringPrimitive newNode = new RotateStringPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }
        
        /// <summary>
        /// Gets the terminal at index 0.
        /// </summary>
        public Terminal FirstCharLastTerminal
        {
            get
            {
                // Index 0 is the output "first char last".
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the terminal at index 1.
        /// </summary>
        public Terminal StringTerminal
        {
            get
            {
                // Index 1 is the input string.
                return Terminals[1];
            }
        }
    }
}
