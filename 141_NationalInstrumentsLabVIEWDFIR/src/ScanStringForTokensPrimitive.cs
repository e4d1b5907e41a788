using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// ScanStringForTokensPrimitive defines a primitive for LabVIEW Scan String For Tokens.
    /// </summary>
    public class ScanStringForTokensPrimitive : Primitive
    {
        /// <summary>
        /// The unique resource Id for this primitive on the LabVIEW FGV.
        /// </summary>
        public const int StaticResourceId = 8101;

        /// <summary>
        /// Cached static type-specific data for this type of primitive.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Cached static terminal type-specific data for terminals on this type of primitive.
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Static constructor for ScanStringForTokensPrimitive.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static ScanStringForTokensPrimitive()
        {
            // There are ten entries in constructor order: four outputs (0..3), then six inputs
            // (4..9). Each entry's second argument equals its list position, and every name-based
            // accessor relies on this.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                // output terminal 0
                new TypeSpecificTerminalData("token index",
                                                0, -1,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.Int32),

                // output terminal 1
                new TypeSpecificTerminalData("token string",
                                                1, -1,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.String),

                // output terminal 2
                new TypeSpecificTerminalData("offset past token",
                                                2, 8,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.Int32),

                // output terminal 3
                new TypeSpecificTerminalData("string out",
                                                3, 9,
                                                false, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.String),

                // input terminal 0
                new TypeSpecificTerminalData("use cached delim/oper data? (F)",
                                                4, -1,
                                                true, false, false, false, false, false,
                                                false,
                                                BuiltinDataType.Boolean),

                // input terminal 1
                new TypeSpecificTerminalData("allow empty tokens? (F)",
                                                5, -1,
                                                true, false, false, false, false, false,
                                                false,
                                                BuiltinDataType.Boolean),

                // input terminal 2
                new TypeSpecificTerminalData("delimiters (\\s,\\t,\\r,\\n)",
                                                6, -1,
                                                true, true, false, false, false, false,
                                                false,
                                                BuiltinDataType.StringArray1D),

                // input terminal 3
                new TypeSpecificTerminalData("operators (none)",
                                                7, -1,
                                                true, false, false, false, false, false,
                                                false,
                                                BuiltinDataType.StringArray1D),

                // input terminal 4
                new TypeSpecificTerminalData("offset",
                                                8, -1,
                                                true, true, false, false, false, true,
                                                false,
                                                BuiltinDataType.Int32),

                // input terminal 5
                new TypeSpecificTerminalData("input string",
                                                9, -1,
                                                true, false, true, false, false, false,
                                                false,
                                                BuiltinDataType.String)
            };

            // The counts declare 10 terminals, which must agree with the list, the ten
            // CreateTerminal calls and the verify bound of 10. This must run after _terminalData
            // is assigned.
            _primitiveData =
                new TypeSpecificPrimitiveData(
                                                PrimitiveProc.String, 48,  // primitive proc 48: String
                                                "Scan String For Tokens", // name
                                                StaticResourceId,
                                                10, // num Terminals
                                                6, // min inputs
                                                4, // max inputs
                                                4814, // pane height
                                                14, // left input terminal offset
                                                0, // string extension desc index
                                                false,  // is left to right
                                                _terminalData,
                                                true, // is primitive node
                                                false, // is executes immediately primitive node
                                                false // is div0 before div0 affected primitive node
                                            );
        }

        /// <summary>
        /// Initializes new instance of ScanStringForTokensPrimitive
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        private ScanStringForTokensPrimitive(Diagram diagram)
            : base(diagram)
        {
            // The four outputs must be created before the six inputs, so that outputs take indexes
            // 0..3 and inputs take 4..9, as the list and accessors expect.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram for the new node.</param>
        /// <param name="nodeToCopy">The ScanStringForTokensPrimitive to copy.</param>
        /// <param name="copyInfo">The node copy information.</param>
        private ScanStringForTokensPrimitive(Diagram newParentDiagram, ScanStringForTokensPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new ScanStringForTokensPrimitive.
        /// </summary>
        /// <param name="diagram">The parent diagram.</param>
        public static ScanStringForTokensPrimitive Create(Diagram diagram)
        {
            // This is the only public creation path, because the constructors are private.
            return new ScanStringForTokensPrimitive(diagram);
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
        /// Gets the TypeSpecificPrimitiveData for ScanStringForTokensPrimitive.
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
        /// Gets the static TypeSpecificTerminalData for the terminal with the given index on a ScanStringForTokensPrimitive.
        /// </summary>
        /// <param name="index">The index of the terminal.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Verify that this is a valid index into Terminals.
            Verifier.Verify(index, index < 10 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            // The verify above confines index to 0..9.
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
        /// CopyNodeInto returns a copy of this ScanStringForTokensPrimitive.
        /// </summary>
        /// <param name="newParentNode">The parent node for the new node.</param>
        /// <param name="copyInfo">All information required for the copy operation.</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException if the new parent is not a Diagram. Terminals
            // come from the base copy.
            ScanStringForTokensPrimitive newNode = new ScanStringForTokensPrimitive((Diagram)newParentNode, this, copyInfo);
            return newNode;
        }
        
        /// <summary>
        /// Gets the terminal at index 0.
        /// </summary>
        public Terminal TokenIndexTerminal
        {
            get
            {
                // Index 0 is the Int32 "token index" output.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the terminal at index 1.
        /// </summary>
        public Terminal TokenStringTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Gets the terminal at index 2.
        /// </summary>
        public Terminal OffsetPastTokenTerminal
        {
            get
            {
                // Index 2 is the output linked to the "offset" input at index 8.
                return Terminals[2];
            }
        }

        /// <summary>
        /// Gets the terminal at index 3.
        /// </summary>
        public Terminal StringOutTerminal
        {
            get
            {
                // Index 3 is the output linked to the "input string" input at index 9.
                return Terminals[3];
            }
        }

        /// <summary>
        /// Gets the terminal at index 4.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Delim", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Oper", Justification = "TODO")]
        public Terminal IsUseCachedDelimOrOperDataTerminal
        {
            get
            {
                // Index 4 is the Boolean "use cached delim/oper data" input.
                return Terminals[4];
            }
        }

        /// <summary>
        /// Gets the terminal at index 5.
        /// </summary>
        public Terminal IsAllowEmptyTokensTerminal
        {
            get
            {
                // Index 5 is the Boolean "allow empty tokens" input.
                return Terminals[5];
            }
        }

        /// <summary>
        /// Gets the terminal at index 6.
        /// </summary>
        public Terminal DelimitersTerminal
        {
            get
            {
                return Terminals[6];
            }
        }

        /// <summary>
        /// Gets the terminal at index 7.
        /// </summary>
        public Terminal OperatorsTerminal
        {
            get
            {
                return Terminals[7];
            }
        }

        /// <summary>
        /// Gets the terminal at index 8.
        /// </summary>
        public Terminal OffsetTerminal
        {
            get
            {
                // Index 8 is the Int32 "offset" input.
                return Terminals[8];
            }
        }

        /// <summary>
        /// Gets the terminal at index 9.
        /// </summary>
        public Terminal InputStringTerminal
        {
            get
            {
                // Index 9 is the "input string" input.
                return Terminals[9];
            }
        }
    }
}
