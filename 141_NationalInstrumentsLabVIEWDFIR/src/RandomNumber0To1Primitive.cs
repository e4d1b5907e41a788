using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Describes the Random Number node: it has no inputs and a single Double output in the range 0
    /// to 1.
    /// </summary>
    public class RandomNumber0To1Primitive : Primitive
    {
        #region Agent written code

        /// <summary>
        /// Resource Id of this primitive
        /// </summary>
        public new const int StaticResourceId = 1070;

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
        static RandomNumber0To1Primitive()
        {
            // The only entry is the output at index 0.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("number (0 to 1)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double) // Terminal 0
            };

            // This node has 0 inputs and 1 output. Resizing weight is 0 and CanResizeStatically is
            // false, unlike the math primitives.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.Miscellaneous, // Proc
                12, // CaseId
                "Random Number (0-1)", // TooltipString
                StaticResourceId, // HelpReferenceResourceId
                1, // NumTerminals
                0, // NumInputTerminals
                1, // NumOutputTerminals
                4800, // ImageResourceId
                0, // ResizingCostWeight
                0, // SubstitutePrimCaseId
                false, // HasCompoundArithmeticSupport
                _terminalData, // TermainlInfo
                false, // CanResizeStatically
                false, // NextInvocationIntervalSupported
                false // TerminalsSkippableInPartialSpecializations
                );
        }

        /// <summary>
        /// Constructor called by the diagram.
        /// </summary>
        private RandomNumber0To1Primitive(Diagram diagram)
            : base(diagram)
        {
            // Create the terminals for this instance 
            CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The new diagram that will contain the node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Copy information for this primitive.</param>
        private RandomNumber0To1Primitive(Diagram newParentDiagram, RandomNumber0To1Primitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates this Primitive.
        /// </summary>
        /// <param name="diagram">The diagram that will contain the node.</param>
        /// <returns>A newly created instance of this primitive.</returns>
        public static RandomNumber0To1Primitive Create(Diagram diagram)
        {
            return new RandomNumber0To1Primitive(diagram);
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
            // Only index 0 is valid, so any other value is rejected.
            Verifier.Verify(index, index < 1 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");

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
            RandomNumber0To1Primitive copy = new RandomNumber0To1Primitive((Diagram)newParentNode, this, copyInfo);
            
            return copy;
        }
        /// <summary>
        /// The only terminal is the output, created in the constructor at index 0.
        /// </summary>
        public Terminal Number0To1Terminal
        {
            get
            {
                return Terminals[0];
            }
        }

        #endregion
    }
}
