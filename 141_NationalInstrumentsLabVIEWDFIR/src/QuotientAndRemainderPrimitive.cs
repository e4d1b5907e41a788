using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Describes the Quotient &amp; Remainder node. Its outputs are floor(x/y) and x-y*floor(x/y).
    /// For example, x = 7 and y = 2 give 3 and 1, while x = -7 and y = 2 give -4 and 1.
    /// </summary>
    public class QuotientAndRemainderPrimitive : Primitive
    {
        #region Agent written code

        /// <summary>
        /// Resource Id of this primitive
        /// </summary>
        public new const int StaticResourceId = 1056;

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
        static QuotientAndRemainderPrimitive()
        {
            // The outputs are at indices 0 and 1, y is at 2 and x is at 3. The divisor y comes
            // before the dividend x.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("floor(x/y)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double), // Terminal 0
                new TypeSpecificTerminalData("x-y*floor(x/y)", 1, -1, false, true, false, false, false, false, false, BuiltinDataType.Double), // Terminal 1
                new TypeSpecificTerminalData("y", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double), // Terminal 2
                new TypeSpecificTerminalData("x", 3, -1, true, false, true, false, false, false, false, BuiltinDataType.Double) // Terminal 3
            };

            // The 4 terminals split into 2 inputs and 2 outputs, matching the constructor's two
            // outputs followed by two inputs.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.NaryMathAndLogic, // Proc
                19, // CaseId
                "Quotient & Remainder", // TooltipString
                StaticResourceId, // HelpReferenceResourceId
                4, // NumTerminals
                2, // NumInputTerminals
                2, // NumOutputTerminals
                4805, // ImageResourceId
                5, // ResizingCostWeight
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
        private QuotientAndRemainderPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Create the terminals for this instance 
            CreateTerminal(Direction.Output);
            // The second output takes index 1, the remainder.
            CreateTerminal(Direction.Output);
            // The first input takes index 2, the divisor y.
            CreateTerminal(Direction.Input);
            // The last input takes index 3, the dividend x.
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The new diagram that will contain the node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Copy information for this primitive.</param>
        private QuotientAndRemainderPrimitive(Diagram newParentDiagram, QuotientAndRemainderPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates this Primitive.
        /// </summary>
        /// <param name="diagram">The diagram that will contain the node.</param>
        /// <returns>A newly created instance of this primitive.</returns>
        public static QuotientAndRemainderPrimitive Create(Diagram diagram)
        {
            return new QuotientAndRemainderPrimitive(diagram);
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
            // Valid indices are 0 to 3.
            Verifier.Verify(index, index < 4 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");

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
            // The cast requires the new parent to be a Diagram.
            QuotientAndRemainderPrimitive copy = new QuotientAndRemainderPrimitive((Diagram)newParentNode, this, copyInfo);
            
            return copy;
        }
        /// <summary>
        /// The quotient is at index 0, named floor(x/y) in the table.
        /// </summary>
        public Terminal QuotientTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// The remainder is at index 1.
        /// </summary>
        public Terminal RemainderTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        /// <summary>
        /// y is at index 2, ahead of x.
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        /// <summary>
        /// x is created last, so it is at index 3.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        #endregion
    }
}
