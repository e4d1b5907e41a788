using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Describes the Polar To Complex node: Double r and theta inputs feed a ComplexDouble output
    /// equal to r * e^(i*theta). For example, r = 2 and theta = 0 give 2 + 0i.
    /// </summary>
    public class PolarToComplexPrimitive : Primitive
    {
        #region Agent written code

        /// <summary>
        /// Resource Id of this primitive
        /// </summary>
        public new const int StaticResourceId = 1047;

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
        static PolarToComplexPrimitive()
        {
            // The output is at index 0, theta at 1 and r at 2. The constructor creates terminals
            // in this same order.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("r * e^(i*theta)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.ComplexDouble), // Terminal 0
                new TypeSpecificTerminalData("theta", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double), // Terminal 1
                new TypeSpecificTerminalData("r", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double) // Terminal 2
            };

            // The 3 terminals split into 2 inputs plus 1 output. This shares ImageResourceId 4802
            // and weight 2 with the other two-input, one-output primitives.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.NaryMathAndLogic, // Proc
                17, // CaseId
                "Polar To Complex", // TooltipString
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
        private PolarToComplexPrimitive(Diagram diagram)
            : base(diagram)
        {
            // Create the terminals for this instance 
            CreateTerminal(Direction.Output);
            // The first input is at index 1, theta.
            CreateTerminal(Direction.Input);
            // The second input is at index 2, r.
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The new diagram that will contain the node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Copy information for this primitive.</param>
        private PolarToComplexPrimitive(Diagram newParentDiagram, PolarToComplexPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates this Primitive.
        /// </summary>
        /// <param name="diagram">The diagram that will contain the node.</param>
        /// <returns>A newly created instance of this primitive.</returns>
        public static PolarToComplexPrimitive Create(Diagram diagram)
        {
            return new PolarToComplexPrimitive(diagram);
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
            // Valid indices are 0 to 2.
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
            // The cast requires the new parent to be a Diagram.
            PolarToComplexPrimitive copy = new PolarToComplexPrimitive((Diagram)newParentNode, this, copyInfo);
            
            return copy;
        }
        /// <summary>
        /// The complex result is at index 0.
        /// </summary>
        public Terminal RTimesEToTheITimesThetaTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        /// <summary>
        /// Theta is the input created first, so it is at index 1.
        /// </summary>
        public Terminal ThetaTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        /// <summary>
        /// r is created last, so it is at index 2.
        /// </summary>
        public Terminal RTerminal
        {
            get
            {
                return Terminals[2];
            }
        }

        #endregion
    }
}
