using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Describes the Or node: two Boolean inputs and one Boolean output, with its terminal table
    /// and primitive data shared by every instance.
    /// </summary>
    public class OrPrimitive : Primitive
    {
        #region Agent written code

        /// <summary>
        /// Resource Id of this primitive
        /// </summary>
        public new const int StaticResourceId = 1062;

        /// <summary>
        /// Backing store for TypeSpecificData
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;

        /// <summary>
        /// Backing store for all TypeSpecificTerminals
        /// </summary>
        private static List<TypeSpecificTerminalData> _terminalData;

        /// <summary>
        /// Static constructor
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static OrPrimitive()
        {
            // The list order is the terminal index order: output at 0, then y at 1 and x at 2. The
            // index argument in each entry matches its list position, and the constructor and
            // terminal properties depend on that order.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("x .or. y?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean), // Terminal 0
                new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean), // Terminal 1
                new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Boolean) // Terminal 2
            };

            // NumTerminals must equal the list count (3) and NumInputTerminals plus
            // NumOutputTerminals (2 + 1). The constructor must also create that many terminals in
            // the same direction order.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.NaryMathAndLogic, // Proc
                8, // CaseId
                "Or", // TooltipString
                StaticResourceId, // HelpReferenceResourceId
                3, // NumTerminals
                2, // NumInputTerminals
                1, // NumOutputTerminals
                4802, // ImageResourceId
                2, // ResizingCostWeight
                0, // SubstitutePrimCaseId
                false, // HasCompoundArithmeticSupport
                _terminalData, // TermainlInfo
                true, // CanResizeStatically
                false, // NextInvocationIntervalSupported
                true // TerminalsSkippableInPartialSpecializations
                );
        }

        /// <summary>
        /// Constructor called by the diagram.
        /// </summary>
        private OrPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Create the terminals for this instance 
            CreateTerminal(Direction.Output);
            // The output was created first, so this input takes index 1, the y terminal.
            CreateTerminal(Direction.Input);
            // The second input takes index 2, the x terminal.
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The new diagram that will contain the node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Copy information for this primitive.</param>
        private OrPrimitive(Diagram newParentDiagram, OrPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates this Primitive.
        /// </summary>
        /// <param name="diagram">The diagram that will contain the node.</param>
        /// <returns>A newly created instance of this primitive.</returns>
        public static OrPrimitive Create(Diagram diagram)
        {
            return new OrPrimitive(diagram);
        }

        /// <summary>
        /// The resource ID for this primitive.
        /// </summary>
        public override int ResourceId
        {
            get
            {
                return StaticResourceId;
            }
        }

        /// <summary>
        /// Get the TypeSpecificPrimitiveData for this instance.
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get
            {
                return _primitiveData;
            }
        }

        /// <summary>
        /// Get the TypeSpecificPrimitiveData for this instance.
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get
            {
                return StaticTypeSpecificData;
            }
        }

        /// <summary>
        /// Get the TypeSpecificTerminalData for the given terminal.
        /// </summary>
        /// <param name="index">Index of the terminal.</param>
        /// <returns>type specific terminal data for the given terminal</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Valid indices are 0 to 2, matching the three entries in the table. Any other value
            // is rejected before the list is read.
            Verifier.Verify(index, index < 3 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");

            return _terminalData[index];
        }

        /// <summary>
        /// Get the TypeSpecificTerminalData for this terminal.
        /// </summary>
        /// <param name="index">Index of the terminal.</param>
        /// <returns>type specific terminal data for this terminal</returns>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies the primitive into the given diagram.
        /// </summary>
        /// <param name="newParentNode">Node that would contain the copy.</param>
        /// <param name="copyInfo">Contains additional information about the copy session currently underway.</param>
        /// <returns>
        /// The copy of this node.
        /// </returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram. Any other node type throws
            // InvalidCastException.
            OrPrimitive copy = new OrPrimitive((Diagram)newParentNode, this, copyInfo);
            
            return copy;
        }
        /// <summary>
        /// The result terminal is created first, so it is always index 0.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "XOr", Justification = "TODO")]
        public Terminal IsXOrYTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// Index 1 holds the first input created, y, not x.
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        /// <summary>
        /// x is the last terminal created, so it sits at index 2.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        #endregion
    }
}
