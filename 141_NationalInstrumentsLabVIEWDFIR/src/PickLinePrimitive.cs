using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Describes the Pick Line node: it takes three inputs (line index, multi-line string and a
    /// string) and produces one string output.
    /// </summary>
    public class PickLinePrimitive : Primitive
    {
        #region Agent written code

        /// <summary>
        /// Resource Id of this primitive
        /// </summary>
        public new const int StaticResourceId = 1510;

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
        static PickLinePrimitive()
        {
            // Terminal 3 is marked as an input in its flags but does not follow the pattern of the
            // other inputs. The entry order must still match the creation order in the
            // constructor.
            _terminalData = new List<TypeSpecificTerminalData>
            {
                new TypeSpecificTerminalData("output string", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.String), // Terminal 0
                new TypeSpecificTerminalData("line index", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Int32), // Terminal 1
                new TypeSpecificTerminalData("multi-line string", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.String), // Terminal 2
                new TypeSpecificTerminalData("string (\"\")", 3, -1, true, true, false, false, false, false, false, BuiltinDataType.String) // Terminal 3
            };

            // The 4 terminals split into 3 inputs plus 1 output.
            // TerminalsSkippableInPartialSpecializations is false here, unlike the math
            // primitives.
            _primitiveData = new TypeSpecificPrimitiveData(
                PrimitiveProc.String, // Proc
                29, // CaseId
                "Pick Line", // TooltipString
                StaticResourceId, // HelpReferenceResourceId
                4, // NumTerminals
                3, // NumInputTerminals
                1, // NumOutputTerminals
                4804, // ImageResourceId
                4, // ResizingCostWeight
                0, // SubstitutePrimCaseId
                false, // HasCompoundArithmeticSupport
                _terminalData, // TermainlInfo
                true, // CanResizeStatically
                false, // NextInvocationIntervalSupported
                false // TerminalsSkippableInPartialSpecializations
                );
        }

        /// <summary>
        /// Constructor called by the diagram.
        /// </summary>
        private PickLinePrimitive(Diagram diagram)
            : base(diagram)
        {
            // Create the terminals for this instance 
            CreateTerminal(Direction.Output);
            // This input takes index 1, the line index terminal, which has type Int32.
            CreateTerminal(Direction.Input);
            // This input takes index 2, the multi-line string terminal.
            CreateTerminal(Direction.Input);
            // This input takes index 3, the string terminal.
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="newParentDiagram">The new diagram that will contain the node.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="copyInfo">Copy information for this primitive.</param>
        private PickLinePrimitive(Diagram newParentDiagram, PickLinePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates this Primitive.
        /// </summary>
        /// <param name="diagram">The diagram that will contain the node.</param>
        /// <returns>A newly created instance of this primitive.</returns>
        public static PickLinePrimitive Create(Diagram diagram)
        {
            return new PickLinePrimitive(diagram);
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
            // Valid indices are 0 to 3, one for each of the four terminal table entries.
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
            PickLinePrimitive copy = new PickLinePrimitive((Diagram)newParentNode, this, copyInfo);
            
            return copy;
        }
        /// <summary>
        /// The output string terminal is at index 0 because the output is created before the
        /// inputs.
        /// </summary>
        public Terminal OutputStringTerminal
        {
            get
            {
                return Terminals[0];
            }
        }
        public Terminal LineIndexTerminal
        {
            get
            {
                return Terminals[1];
            }
        }
        /// <summary>
        /// This terminal is at index 2, between the line index and the string.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "TODO")]
        public Terminal MultiMinusLineStringTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        /// <summary>
        /// The string terminal is created last, so it is at index 3.
        /// </summary>
        public Terminal StringTerminal
        {
            get
            {
                return Terminals[3];
            }
        }

        #endregion
    }
}
