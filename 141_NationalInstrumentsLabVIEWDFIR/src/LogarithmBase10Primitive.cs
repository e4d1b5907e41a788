using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Node to model the LogarithmBase10 primitive VI.
    /// </summary>
    public class LogarithmBase10Primitive : Primitive
    {
        /// <summary>
        /// The static resource id for the LogarithmBase10 primitive VI
        /// </summary>
        public const int StaticResourceId = 1210;
        /// <summary>
        /// Shared by every instance; set once in the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static LogarithmBase10Primitive()
        {
            // The order here is the index order: log(x) at 0, x at 1.
            var terminalData = new List<TypeSpecificTerminalData>();
            // Output defaults to Double, the same as the input.
            terminalData.Add(new TypeSpecificTerminalData("log(x)", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Double));
            terminalData.Add(new TypeSpecificTerminalData("x", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // A unary math operation; the counts 2 and 1 match the terminals above.
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.UnaryMathAndLogic, 27, "Logarithm Base 10", StaticResourceId, 2, 1, 1, 4801, 1, 0, false, _terminalData, true, false, true);        
        }

        private LogarithmBase10Primitive(Diagram diagram) : base(diagram)
        {
            // Creation order must match the static table.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Only base state needs copying.
        /// </summary>
        private LogarithmBase10Primitive(Diagram newParentDiagram, LogarithmBase10Primitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base (newParentDiagram, nodeToCopy, copyInfo)            
        {
        }

        /// <summary>
        /// Create a new node under the specified diagram.
        /// </summary>
        public static LogarithmBase10Primitive Create(Diagram diagram)
        {
            return new LogarithmBase10Primitive(diagram);
        }

        /// <summary>
        /// The resource id for the LogarithmBase10 primitive node
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static type-specific data for the LogarithmBase10 primitive VI. 
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The type-specific data for the LogarithmBase10 primitive VI. 
        /// </summary>
        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        /// <summary>
        /// Retrieves the terminal's type-specific data.
        /// </summary>
        /// <param name="index">The index of the terminal to retrieve the data for.</param>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(Int32 index)
        {
            // Indices outside 0..1 throw ArgumentOutOfRange.
            Verifier.Verify(index,
                            index < LogarithmBase10Primitive._terminalData.Count && index >= 0,
                            ExceptionGenerator.ArgumentOutOfRange,
                            "index");
            return _terminalData[index];
        }

        /// <summary>
        /// Retrieves the terminal's type-specific data.
        /// </summary>
        /// <param name="index">The index of the terminal to retrieve the data for.</param>
        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(Int32 index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        /// <summary>
        /// Copies this node.
        /// </summary>
        /// <param name="newParentNode">The parent node for the node being copied to.</param>
        /// <param name="copyInfo">NodeCopyInfo class which has the references of the objectmodel items.</param>
        /// <returns>The copied node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Throws InvalidCastException if the parent is not a Diagram.
            return new LogarithmBase10Primitive((Diagram)newParentNode, this, copyInfo);
        }
        
         /// <summary>
         /// Gets the log(x) output terminal.
         /// </summary>
        public Terminal LogOfXTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the x input terminal.
        /// </summary>
        public Terminal XTerminal
        {
            get { return Terminals[1]; }
        }
    }
}
