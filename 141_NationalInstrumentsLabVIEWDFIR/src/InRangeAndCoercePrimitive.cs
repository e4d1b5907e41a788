/*
 * Describes a node with three Double inputs (lower limit, x and upper limit) and two outputs: a
 * Boolean In Range? and a Double coerced(x). The static constructor builds one shared five-entry
 * terminal list and one primitive descriptor. Unlike the plain math nodes here, each instance also
 * carries three Boolean settings, CompareAggregates, IncludeHigh and IncludeLow. Create gives
 * these settings fixed defaults, and CopyNodeInto copies them from the source node. The five
 * terminal properties read fixed indices 0 to 4, which must match both the descriptor order and
 * the constructor's creation order.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;
namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// The three interfaces are satisfied by the auto-properties below, which are stored per
    /// instance and not in the shared descriptors.
    /// </summary>
    public class InRangeAndCoercePrimitive : Primitive, 
        IHasCompareAggregatesProperty,
        IHasIncludeHighProperty,
        IHasIncludeLowProperty
    {
        public const int StaticResourceId = 0x467;
        static TypeSpecificPrimitiveData _primitiveData;
        static List<TypeSpecificTerminalData> _terminalData;
        /// <summary>
        /// Runs once before first use. The list order is: In Range? at 0, coerced(x) at 1, lower
        /// limit at 2, x at 3 and upper limit at 4, with both outputs ahead of all inputs.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Performance",
            "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "TODO")]
        static InRangeAndCoercePrimitive()
        {
            List<TypeSpecificTerminalData> terminalData = new List<TypeSpecificTerminalData>();
            terminalData.Add(new TypeSpecificTerminalData("In Range?", 0, -1, false,
                                                          true, false, false, false, false, false, BuiltinDataType.Boolean)); 
            terminalData.Add(new TypeSpecificTerminalData("coerced(x)", 1, -1, false,
                                                          true, false, false, false, false, false, BuiltinDataType.Double)); 
            terminalData.Add(new TypeSpecificTerminalData("lower limit", 2, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Double)); 
            terminalData.Add(new TypeSpecificTerminalData("x", 3, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Double)); 
            terminalData.Add(new TypeSpecificTerminalData("upper limit", 4, -1, true, false,
                                                          true, false, false, false, false, BuiltinDataType.Double)); 
            _terminalData = terminalData;
            _primitiveData =
                new TypeSpecificPrimitiveData(PrimitiveProc.Comparison, 36, "In Range and Coerce",
                                              StaticResourceId, 5, 3, 2, 0x12C7, 7, 0,
                                              false, _terminalData, true, false, false);
        }

        /// <summary>
        /// Sets the defaults for a freshly created node before any terminals exist:
        /// CompareAggregates false, IncludeHigh false and IncludeLow true.
        /// </summary>
        private InRangeAndCoercePrimitive(Diagram diagram)
            : base(diagram)
        {
            CompareAggregates = false;
            IncludeHigh = false;
            IncludeLow = true;
            // Two outputs, then three inputs, giving Terminals[0] In Range?, [1] coerced(x), [2]
            // lower limit, [3] x and [4] upper limit.
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Output);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
            CreateTerminal(Direction.Input);
        }

        /// <summary>
        /// Copies all three settings from nodeToCopy, so a copied node keeps the source's choices
        /// and not the defaults from the other constructor. Terminals are left to the base copy
        /// constructor.
        /// </summary>
        private InRangeAndCoercePrimitive(Diagram newParentDiagram, InRangeAndCoercePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            CompareAggregates = nodeToCopy.CompareAggregates;
            IncludeHigh = nodeToCopy.IncludeHigh;
            IncludeLow = nodeToCopy.IncludeLow;
        }

        public static InRangeAndCoercePrimitive Create(Diagram diagram)
        {
            return new InRangeAndCoercePrimitive(diagram);
        }

        public override int ResourceId
        {
            get { return StaticResourceId; }
        }

        public static TypeSpecificPrimitiveData StaticTypeSpecificData
        {
            get { return _primitiveData; }
        }

        public override TypeSpecificPrimitiveData TypeSpecificData
        {
            get { return StaticTypeSpecificData; }
        }

        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Valid indices are 0 to 4 for the five terminals; index 5 or a negative index is
            // rejected before _terminalData is read.
            Verifier.Verify(index, index < 5 && index >= 0, ExceptionGenerator.ArgumentOutOfRange, "index");
            return _terminalData[index];
        }

        public override TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }


        /// <summary>
        /// Goes through the copy constructor, so the copy carries the source's CompareAggregates,
        /// IncludeHigh and IncludeLow values. A non-Diagram parent makes the cast throw.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            InRangeAndCoercePrimitive newInst = new InRangeAndCoercePrimitive((Diagram)newParentNode, this, copyInfo);
            return newInst;
        }

        /// <summary>
        /// Determines whether the node should use comparison aggregation.
		/// Applies to arrays or rings and is ignored for other comparisons.
        /// </summary>
        public bool CompareAggregates { get; set; }


        /// <summary>
        /// Specifies whether the upper limit is low or high. Low specifes x &lt; y; 
		/// High specifies x &lt;= y.
        /// </summary>
        public bool IncludeHigh { get; set; }


        /// <summary>
        /// Specifies whether the lower limit is low or high. Low specifes x &lt; y; 
		/// High specifies x &lt;= y.
        /// </summary>
        public bool IncludeLow { get; set; }


        public Terminal IsInRangeTerminal
        {
            get { return Terminals[0]; }
        }


        /// <summary>
        /// The second output, at index 1, holds coerced(x), while index 0 holds the Boolean result.
        /// </summary>
        public Terminal CoercedOfXTerminal
        {
            get { return Terminals[1]; }
        }


        public Terminal LowerLimitTerminal
        {
            get { return Terminals[2]; }
        }


        public Terminal XTerminal
        {
            get { return Terminals[3]; }
        }


        public Terminal UpperLimitTerminal
        {
            get { return Terminals[4]; }
        }

    }
}
