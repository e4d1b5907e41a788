using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// These suppressions cover the Re and Im abbreviations in the class name.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Re", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ToRe", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "Im", Justification = "TODO")]
    public class PolarToReOrImPrimitive : Primitive
    {
        #region Agent written code

        /// <summary>
        /// Resource Id of this primitive
        /// </summary>
        public new const int StaticResourceId = 23061;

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
        static PolarToReOrImPrimitive()
        {
            // Both outputs come before the inputs: y at 0, x at 1, theta at 2 and r at 3. The
            // constructor creates two outputs and then two inputs to match.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("y", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double), // Terminal 0
                new TypeSpecificTerminalData("x", 1, -1, false, true, false, false, false, false, false, BuiltinDataType.Double), // Terminal 1
                new TypeSpecificTerminalData("theta", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double), // Terminal 2
                new TypeSpecificTerminalData("r", 3, -1, true, false, true, false, false, false, false, BuiltinDataType.Double) // Terminal 3
            };

            // The 4 terminals split into 2 inputs and 2 outputs. The two-output layout uses image
            // 4805 and weight 5, the same as Quotient & Remainder.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.NaryMathAndLogic, // Proc
                30, // CaseId
                "Polar To Re/Im", // TooltipString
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
        private PolarToReOrImPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Create the terminals for this instance 
            CreateTerminal(Direction.Output);
            // The second output takes index 1, the x terminal.
            CreateTerminal(Direction.Output);
            // The first input takes index 2, theta.
            CreateTerminal(Direction.Input);
            // The last input takes index 3, r.
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The new diagram that will contain the node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Copy information for this primitive.</param>
        private PolarToReOrImPrimitive(Diagram newParentDiagram, PolarToReOrImPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates this Primitive.
        /// </summary>
        /// <param name="diagram">The diagram that will contain the node.</param>
        /// <returns>A newly created instance of this primitive.</returns>
        public static PolarToReOrImPrimitive Create(Diagram diagram)
        {
            return new PolarToReOrImPrimitive(diagram);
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
            PolarToReOrImPrimitive copy = new PolarToReOrImPrimitive((Diagram)newParentNode, this, copyInfo);
            
            return copy;
        }
        /// <summary>
        /// y is listed first among the outputs, at index 0, ahead of x.
        /// </summary>
        public Terminal YTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// x is the second output, at index 1.
        /// </summary>
        public Terminal XTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        /// <summary>
        /// Theta is at index 2, the first of the two inputs.
        /// </summary>
        public Terminal ThetaTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        /// <summary>
        /// r is at index 3.
        /// </summary>
        public Terminal RTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        #endregion
    }
}
