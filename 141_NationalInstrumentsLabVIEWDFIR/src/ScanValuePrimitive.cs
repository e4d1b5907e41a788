using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// ScanValuePrimitive defines a primitive for LabVIEW Scan Value.
    /// </summary>
    public class ScanValuePrimitive : Primitive
    {
        /// <summary>
        /// The unique resource Id for this primitive on the LabVIEW FGV.
        /// </summary>
        public const int StaticResourceId = 1534;

        /// <summary>
        /// Cached static type-specific data for this type of primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Cached static terminal type-specific data for terminals on this type of primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Static constructor for ScanValuePrimitive.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ScanValuePrimitive()
        {
            // The order must match the constructor: outputs "value" (0) and "output string" (1),
            // then inputs "default" (2), "format string" (3) and "string" (4). No entry refers to
            // another terminal (-1).
            _terminalData = new List<TypeSpecificTerminalData>
            {
                // output terminal 0
                new TypeSpecificTerminalData("value",
                                                0, -1,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.Double),

                // output terminal 1
                new TypeSpecificTerminalData("output string",
                                                1, -1,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.String),

                // input terminal 0
                new TypeSpecificTerminalData("default (0 dbl)",
                                                2, -1,
                                                true, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.Double),

                // input terminal 1
                new TypeSpecificTerminalData("format string",
                                                3, -1,
                                                true, false, true, false, false, false,
                                                false,
                                                BuiltinDataType.String),

                // input terminal 2
                new TypeSpecificTerminalData("string",
                                                4, -1,
                                                true, false, true, false, false, false,
                                                false,
                                                BuiltinDataType.String)
            };

            // The counts declare 5 terminals, which must agree with the list, the constructor and
            // the verify bound of 5. This must run after _terminalData is assigned.
            _primitiveData =
                new TypeSpecificPrimitiveData(
                                                PrimitiveProc.String, 32,  // primitive proc 32: String
                                                "Scan Value", // name
                                                StaticResourceId,
                                                5, // num Terminals
                                                3, // min inputs
                                                2, // max inputs
                                                4807, // pane height
                                                7, // left input terminal offset
                                                0, // string extension desc index
                                                false,  // is left to right
                                                _terminalData,
                                                true, // is primitive node
                                                false, // is executes immediately primitive node
                                                false // is div0 before div0 affected primitive node
                                            );
        }

        /// <summary>
        /// Initializes new instance of ScanValuePrimitive
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        private ScanValuePrimitive(Diagram diagram)
            : base(diagram)
        {
            // Two outputs come first and three inputs follow, giving indexes 0..4 in the order the
            // list and accessors assume.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram for the new node.</param>
        /// <param name="nodeToCopy">The ScanValuePrimitive to copy.</param>
        /// <param name="copyInfo">The node copy information.</param>
        private ScanValuePrimitive(Diagram newParentDiagram, ScanValuePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new ScanValuePrimitive.
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        public static ScanValuePrimitive Create(Diagram diagram)
        {
            // Both constructors are private, so fresh nodes come only from here.
            return new ScanValuePrimitive(diagram);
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
        /// Gets the TypeSpecificPrimitiveData for ScanValuePrimitive.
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
        /// Gets the static TypeSpecificTerminalData for the terminal with the given index on a ScanValuePrimitive.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Verify that this is a valid index into Terminals.
            Verifier.Verify(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            // The index is limited to 0..4 by the verify above.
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
        /// CopyNodeInto returns a copy of this ScanValuePrimitive.
        /// </summary>
        /// <param name="newParentNode">The parent node for the new node.</param>
        /// <param name="copyInfo">All information required for the copy operation.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when the parent is not a Diagram.
            ScanValuePrimitive newNode = new ScanValuePrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }
        
        /// <summary>
        /// Gets the terminal at index 0.
        /// </summary>
        public Terminal ValueTerminal
        {
            get
            {
                // Index 0 is the Double "value" output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the terminal at index 1.
        /// </summary>
        public Terminal OutputStringTerminal
        {
            get
            {
                // Index 1 is the String "output string" output.
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the terminal at index 2.
        /// </summary>
        public Terminal DefaultTerminal
        {
            get
            {
                // Index 2 is the Double "default" input.
                return Terminals[2];
            }
        }

        /// <summary>
        /// Gets the terminal at index 3.
        /// </summary>
        public Terminal FormatStringTerminal
        {
            get
            {
                // Index 3 is the "format string" input.
                return Terminals[3];
            }
        }

        /// <summary>
        /// Gets the terminal at index 4.
        /// </summary>
        public Terminal StringTerminal
        {
            get
            {
                // Index 4 is the "string" input.
                return Terminals[4];
            }
        }
    }
}
