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
    /// Node to model the IsNotEqual primitive VI.
    /// </summary>
    public class IsNotEqualPrimitive : Primitive, IHasCompareAggregatesProperty
    {
        /// <summary>
        /// The static resource id for the IsNotEqual primitive VI
        /// </summary>
        public const int StaticResourceId = 1105;
        /// <summary>
        /// Static and shared by all instances; set once by the static constructor.
        /// </summary>
        private static TypeSpecificPrimitiveData _primitiveData;
        private static List<TypeSpecificTerminalData> _terminalData;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static IsNotEqualPrimitive()
        {
            // List order is the terminal index order: output 0, y 1, x 2.
            var terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("x != y?", 0, -1, false, true, false, false, false, false, false, BuiltinDataType.Boolean));
            terminalData.Add(new TypeSpecificTerminalData("y", 1, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            // x comes after y, so x is at index 2 even though it is the first operand in "x !=
            // y?".
            terminalData.Add(new TypeSpecificTerminalData("x", 2, -1, true, false, true, false, false, false, false, BuiltinDataType.Double));
            _terminalData = terminalData;
            // The counts 3, 2 and 1 agree with the three terminals built above (two inputs and one
            // output).
            _primitiveData = new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 23, "Not Equal?", StaticResourceId, 3, 2, 1, 4802, 2, 0, false, _terminalData, true, false, true);        
        }

        private IsNotEqualPrimitive(Diagram diagram) : base(diagram)
        {
            // New nodes start with element-wise comparison; only a copy brings over another value.
            CompareAggregates = false;
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            // The second input created becomes x at index 2, as XTerminal expects.
            CreateTerminal(Direction.Input);
        }

        private IsNotEqualPrimitive(Diagram newParentDiagram, IsNotEqualPrimitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base (newParentDiagram, nodeToCopy, copyInfo)            
        {
            // CompareAggregates lives on this class, not in the base copy, so it has to be copied
            // by hand or the copy would lose the setting.
            CompareAggregates = nodeToCopy.CompareAggregates;
        }

        /// <summary>
        /// Create a new node under the specified diagram.
        /// </summary>
        public static IsNotEqualPrimitive Create(Diagram diagram)
        {
            return new IsNotEqualPrimitive(diagram);
        }

        /// <summary>
        /// The resource id for the IsNotEqual primitive node
        /// </summary>
        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        /// <summary>
        /// The static type-specific data for the IsNotEqual primitive VI. 
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        /// <summary>
        /// The type-specific data for the IsNotEqual primitive VI. 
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
            // Valid indices are 0..2; anything else throws ArgumentOutOfRange.
            Verifier.Verify(index,
                            index < IsNotEqualPrimitive._terminalData.Count && index >= 0,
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
            // The cast throws if the new parent is not a Diagram.
            return new IsNotEqualPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        
         /// <summary>
         /// Gets the x != y output terminal.
         /// </summary>
        public Terminal IsXNotEqualToYTerminal
        {
            get { return Terminals[0]; }
        }

        /// <summary>
        /// Gets the y input terminal.
        /// </summary>
        public Terminal YTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>
        /// Gets the x input terminal.
        /// </summary>
        public Terminal XTerminal
        {
            // Index 2 is valid only because the constructor created two inputs after the output.
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Boolean determining whether to compare of aggregate data types like arrays and clusters.
        /// </summary>
        public bool CompareAggregates { get; set; }
    }
}
