using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A case structure diagram.
    /// </summary>
    [ClassID(ClassID.Select)]
    public class Select : MultiFrameStructure
    {
        /// <summary>
        /// Heap property context.
        /// </summary>
        private const int SelectorRangeHeapClass = 930;

        /// <summary>
        /// Gets or sets the Selector.
        /// </summary>
        [HeapTagName(HeapTagName.CaseSelectorDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BlockDiagramController Selector { get; set; }

        /// <summary>
        /// Gets or sets the SelString.
        /// </summary>
        [HeapTagName(HeapTagName.SelString)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject SelString { get; set; }

        /// <summary>
        /// Gets or sets the dataspace offset.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        /// <summary>
        /// Gets or sets the dataspace type index.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// The default case.
        /// </summary>
        [HeapTagName(HeapTagName.SelectDefaultCase)]
        [TagDataType(TagDataType.Int32)]
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/h#3", Symbol = "Select::m_defaultCase")]
        [ClassicSource("//labview/branches/2010/dev/source/heapobjs/cpp#22", Symbol = "Select::GetSavableTags")]
        public int DefaultCase { get; set; }

        /// <summary>
        /// The number of special data ranges in the selector range array.
        /// </summary>
        [HeapTagName(HeapTagName.SelectNRightType)]
        [TagDataType(TagDataType.Int32)]
        [ClassicSource("//labview/branches/2010/dev/source/include/LabVIEW/h#3", Symbol = "Select::m_nRightType")]
        [ClassicSource("//labview/branches/2010/dev/source/heapobjs/cpp#22", Symbol = "Select::GetSavableTags")]
        public int NRightType { get; set; }

        /// <summary>
        /// The array of selector ranges for non-long datatypes.
        /// </summary>
        [HeapTagName(HeapTagName.SelectRangeArray32)]
        [TagDataType(TagDataType.List)]
        [PropertyContextHeapClass(SelectorRangeHeapClass, typeof(SelectRangeArrayI32))]
        [ClassicSource("//labview/branches/2010/dev/source/heapobjs/cpp#22", Symbol = "Select::GetSavableTags")]
        public List<SelectRangeArrayI32> SelectRangeArray32 { get; set; } = new List<SelectRangeArrayI32>();

        /// <summary>
        /// The array of selector ranges for long datatypes.
        /// </summary>
        [HeapTagName(HeapTagName.SelectRangeArray64)]
        [TagDataType(TagDataType.List)]
        [PropertyContextHeapClass(SelectorRangeHeapClass, typeof(SelectRangeArrayI64))]
        [ClassicSource("//labview/branches/2010/dev/source/heapobjs/cpp#22", Symbol = "Select::GetSavableTags")]
        public List<SelectRangeArrayI64> SelectRangeArray64 { get; set; } = new List<SelectRangeArrayI64>();

        /// <summary>
        /// The array of selector labels for all case structure types.
        /// </summary>
        [HeapTagName(HeapTagName.SelectStringArray)]
        [TagDataType(TagDataType.TupleOfGStrings)]
        [ClassicSource("//labview/branches/2010/dev/source/heapobjs/cpp#22", Symbol = "Select::GetSavableTags")]
        public string[] SelectStringArray { get; set; }

        /// <summary>
        /// Stores how the selector labels are displayed, as well as the number of layers of selector labels.
        /// </summary>
        [HeapTagName(HeapTagName.SelectSelLabFlags)]
        [TagDataType(TagDataType.Int32)]
        [ClassicSource("//labview/branches/2010/dev/source/heapobjs/cpp#22", Symbol = "Select::GetSavableTags")]
        public int SelectSelLabFlags { get; set; }

        /// <summary>
        /// Offset into LvOptionsData of the selector label style for the default const.
        /// </summary>
        [HeapTagName(HeapTagName.SelectSelLabData)]
        [TagDataType(TagDataType.Int32)]
        [ClassicSource("//labview/branches/2010/dev/source/heapobjs/cpp#22", Symbol = "Select::GetSavableTags")]
        public int SelectSelLabData { get; set; }

        /// <summary>
        /// Gets a value indicating whether DefaultCase points to an existing diagram. If RT FPGA is targeted, the
        /// DefaultCase can point to a non existent diagram.
        /// </summary>
        private bool IsDefaultCaseInRange
        {
            // Both bounds are checked because a saved DefaultCase may be negative or past the last
            // diagram.
            get { return (this.DefaultCase >= 0) && (this.DefaultCase < this.Diagrams.Count); }
        }

        /// <summary>
        /// Converts the properties of this node to an equivalent NextGen CaseStructure.
        /// </summary>
        /// <param name="context">The conversion context.</param>
        /// <returns>The task used for this operation.</returns>
        internal override async Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            var caseStructure = context.VirtualInstrument.CreateNode<CaseStructure>();
            this.SetConvertedStructure(context, caseStructure);

            caseStructure.Top = (float)this.Bounds.Top;
            caseStructure.Left = (float)this.Bounds.Left;
            // When type conversion fails, the generic placeholder stands in so that conversion can
            // continue. The failure is logged rather than thrown.
            var selectorConvertedType = ClassicConversionHelpers.TryConvertType(context, this.Selector.Type);
            ValriTor nextGenSelectorType = selectorConvertedType.ConvertedType;
            if (!selectorConvertedType.Success)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(selectorConvertedType.FirstErrorString, ClassicNodeResources.CaseStructure));
                nextGenSelectorType = TypeConverter.GenericPlaceholderType;
            }

            caseStructure.Selector.OuterTerminal.DataType = nextGenSelectorType;
            caseStructure.IgnoreUpperLowerCase = this.GetFlag(BasicObjectFlag.ClusterAutoArrangeHorizontalMask);

            // Cases are inserted at index i so that nested diagram order matches the classic
            // diagram indexes. Later ElementAt(i) lookups depend on this.
            for (int i = 0; i < this.Diagrams.Count; i++)
            {
                var caseDiagram = CaseDiagram.Create(ElementCreateInfo.ForNew);
                caseDiagram.Width = (float)this.Bounds.Width;
                caseDiagram.Height = (float)this.Bounds.Height;
                caseStructure.InsertCase(i, caseDiagram);
            }

            // The default case is assigned only for in-range indexes and for selectors that are
            // not of error type.
            if (!caseStructure.SelectorType.IsError() && this.IsDefaultCaseInRange)
            {
                caseStructure.DefaultCase = (CaseDiagram)caseStructure.NestedDiagrams.ElementAt(this.DefaultCase);
            }

            // DiagramIndex must be a valid diagram index, because ElementAt throws when it is out
            // of range.
            caseStructure.SelectedCase = (CaseDiagram)caseStructure.NestedDiagrams.ElementAt(this.DiagramIndex);

            var conversion = DetermineSelectorConversion(nextGenSelectorType);
            for (int i = 0; i < this.Diagrams.Count; i++)
            {
                CaseDiagram convertedDiagram = (CaseDiagram)caseStructure.NestedDiagrams.ElementAt(i);
                foreach (var dataRange in conversion.GetDataRangesForDiagram(this, i))
                {
                    convertedDiagram.AddRange(dataRange);
                }
            }

            int scalarRangesCount = this.Selector.Type is Int64Type || this.Selector.Type is UInt64Type ? SelectRangeArray64.Count : SelectRangeArray32.Count;
            // Entries from NRightType onward are the special ranges that the per-diagram
            // conversions skip, since each of them uses Take(NRightType). They are turned into
            // string-style ranges here and added to the diagram named by each entry's
            // DiagramIndex.
            for (int r = this.NRightType; r < scalarRangesCount; r++)
            {
                var var32 = SelectRangeArray32[r];
                var decoratedRange = StringSelectorConversion.ConvertStringSelector(this, var32);
                var convertedDiagram = (CaseDiagram)caseStructure.NestedDiagrams.ElementAt((int)var32.DiagramIndex);
                convertedDiagram.AddRange(decoratedRange);
            }

            // The translation structure must exist before the selector is mapped, because
            // MapSelectorTunnel wires to its output tunnel.
            var enumErrorRangeConversion = conversion as EnumErrorSelectorConversion;
            if (enumErrorRangeConversion != null)
            {
                await enumErrorRangeConversion.CreateEnumTranslationCaseStructureAsync(context);
            }

            ClassicConversionHelpers.AddStructure(context.VirtualInstrument, this, caseStructure);
            // Selector mapping applies only when the classic selector is a CaseSelector. It is
            // bracketed by the Begin and End conversion calls.
            if (this.Selector is CaseSelector caseSelector)
            {
                context.OnBeginConversion(caseSelector);

                if (enumErrorRangeConversion != null)
                {
                    enumErrorRangeConversion.MapSelectorTunnel(context, this, caseStructure);
                }
                else
                {
                    this.MapSelectorToBorderNode(context, caseStructure.Selector, caseStructure.Selector);
                }

                // Add mapping between NextGen border node and classic selector's bounds which we will use to auto-arrange
                // base wires connected to a case selector tunnel.
                context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(caseStructure.Selector.Identifier, caseSelector.Bounds);
                context.OnEndConversion(caseSelector);
            }

            caseStructure.Selector.Left = (float)this.Selector.TerminalBounds.X;
            caseStructure.Selector.Top = (float)this.Selector.TerminalBounds.Y;

            // All nodes can setup their Structure based tunnels implicitly as part of this step.
            StructureUtilities.AddTunnels<CaseStructure>(
                this,
                caseStructure,
                context,
                SetupCaseTunnel);

            // These two counts have to be the same, otherwise we have created a structure and the number of nested diagrams are different
            if (this.Diagrams.Count != caseStructure.NestedDiagrams.Count())
            {
                throw new InvalidStateException("Classic and NextGen versions of the same structure have different number of nested diagrams");
            }
        }

        private void MapSelectorToBorderNode(BasicObjectConversionContext context, BorderNode borderNodeWithInputs, BorderNode borderNodeWithOutputs)
        {
            CaseSelector selector = (CaseSelector)this.Selector;
            context.TerminalMapping.CreateTerminalMapping(selector.OuterTerminal, borderNodeWithInputs.PrimaryOuterTerminal);

            // The classic selector holds one outer terminal plus one inner terminal per diagram.
            // That is why the count is compared with Terminals.Count - 1.
            if (borderNodeWithOutputs.PrimaryInnerTerminals.Count() != selector.Terminals.Count - 1)
            {
                throw new InvalidStateException("Number of terminals don't match");
            }

            var caseStructure = borderNodeWithOutputs.Structure;
            // InnerTerminal(i) is paired with the border node's terminal in nested diagram i. This
            // relies on the converted diagrams being in classic order.
            for (int i = 0; i < this.Diagrams.Count; i++)
            {
                var borderNodeTerminal = borderNodeWithOutputs.GetTerminalInDiagram(caseStructure.NestedDiagrams.ElementAt(i));
                context.TerminalMapping.CreateTerminalMapping(selector.InnerTerminal(i), borderNodeTerminal);
            }
        }

        private SelectorConversion DetermineSelectorConversion(ValriTor convertedSelectorType)
        {
            if (convertedSelectorType.IsBoolean())
            {
                return new BooleanSelectorConversion();
            }

            if (convertedSelectorType.IsString())
            {
                return new StringSelectorConversion();
            }

            if (convertedSelectorType.IsError())
            {
                // Versions whose case structures support error ranges are converted with a translation case structure
                // that queries the error code.
                // For simple cases where ranges exactly map to the two cases, we don't need to do anything fancy.
                if (this.VI.Version.HasFeature(v => v.CaseStructureSupportsErrorRanges))
                {
                    // When the two ranges are exactly "no error" and "all errors", or both are
                    // default/no-range, a plain boolean error selector reproduces the behaviour.
                    // Anything else needs the translation structure.
                    if (this.SelectRangeArray32.Count == 2 && this.Diagrams.Count == 2)
                    {
                        var range0 = this.SelectRangeArray32[0];
                        var range1 = this.SelectRangeArray32[1];
                        if ((IsNoErrorRange(range0) && IsAllErrorRange(range1)) ||
                            (IsNoErrorRange(range1) && IsAllErrorRange(range0)) ||
                            (IsNoRange(range0) && IsNoRange(range1)))
                        {
                            return new NxgErrorLabelsErrorSelectorConversion();
                        }
                    }

                    return new EnumErrorSelectorConversion(this);
                }

                return new NxgErrorLabelsErrorSelectorConversion();
            }

            var isEnumeration = convertedSelectorType.IsEnumeration();
            if (convertedSelectorType.IsInt64())
            {
                return new Int64SelectorConversion(isEnumeration);
            }

            if (convertedSelectorType.IsUInt64())
            {
                return new UInt64SelectorConversion(isEnumeration);
            }

            if (convertedSelectorType.IsSigned())
            {
                return new Int32SelectorConversion(isEnumeration);
            }

            return new UInt32SelectorConversion(isEnumeration);
        }

        /// <summary>
        /// Maps the saved endpoint kinds to a DataRange. Default yields a single value, an Infinity
        /// start gives (-inf, high], an Infinity end gives [low, +inf), and otherwise both
        /// endpoints must be Range.
        /// </summary>
        private static DataRange CreateRangeFromEndpointTypes(SelectRangeType startRangeType, SelectRangeType endRangeType, IComparable low, IComparable high)
        {
            // Default is checked first, so a Default start wins over an Infinity end.
            if (startRangeType == SelectRangeType.Default)
            {
                // This is still 'default' meaning match anything unmatched by other ranges.
                return DataRange.CreateSingleValueRange(low);
            }

            if (startRangeType == SelectRangeType.Infinity)
            {
                // This is to say if value is a lower than 'high' and that other range didn't already match it, match it to this one.
                return DataRange.CreateNegativelyUnboundedRange(high);
            }

            if (endRangeType == SelectRangeType.Infinity)
            {
                // This is to say if value is higher than 'low' and that no other range already matches it, match it to this one
                return DataRange.CreatePositivelyUnboundedRange(low);
            }

            // Otherwise, if more specific range is provided, this means that range should be between 'low' and 'high'
            if (startRangeType != SelectRangeType.Range || endRangeType != SelectRangeType.Range)
            {
                // Only Range/Range is valid at this point. Any other combination of endpoint kinds
                // is reported as an invalid state.
                throw new InvalidStateException("Expected a range");
            }

            return DataRange.CreateBoundedRange(low, high);
        }

        private static bool IsNoErrorRange(SelectRangeArrayI32 range)
        {
            // Matches the range [-inf .. int.MinValue], which is how the saved form encodes the
            // no-error case.
            return range.StartRangeType == SelectRangeType.Infinity
                && range.Start == int.MinValue
                && range.EndRangeType == SelectRangeType.Range
                && range.End == int.MinValue;
        }

        private static bool IsAllErrorRange(SelectRangeArrayI32 range)
        {
            // Matches the range [-inf .. +inf] with End = int.MaxValue, which covers every error
            // code.
            return range.StartRangeType == SelectRangeType.Infinity
                && range.Start == int.MinValue
                && range.EndRangeType == SelectRangeType.Infinity
                && range.End == int.MaxValue;
        }

        private static bool IsNoRange(SelectRangeArrayI32 range)
        {
            // A Default start paired with a NoRange end marks a single value or the default
            // marker, not a span.
            return range.StartRangeType == SelectRangeType.Default && range.EndRangeType == SelectRangeType.NoRange;
        }

        private BorderNode SetupCaseTunnel(CaseStructure caseStructure, bool indicatorOnly, ITunnel classicTunnel, BasicObjectConversionContext context)
        {
            // Every tunnel of a case structure is expected to be a SelectTunnel. Any other kind is
            // rejected.
            if (!(classicTunnel is SelectTunnel caseTunnel))
            {
                throw new ArgumentException("Expected a SelectTunnel", nameof(classicTunnel));
            }

            var nextGenTunnel = ClassicConversionHelpers.CreateTunnel<CaseTunnel>(caseStructure, indicatorOnly, new Point(classicTunnel.Bounds.X, classicTunnel.Bounds.Y));

            // there is 1:1 mapping between classic and nextgen tunnels.
            this.TunnelMap[caseTunnel] = nextGenTunnel;

            nextGenTunnel.DefaultIfUnwired = caseTunnel.UseDefaultIfUnwired;

            ClassicConversionHelpers.SetupTunnelBase(classicTunnel, nextGenTunnel, context.TerminalMapping);
            return nextGenTunnel;
        }

        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            await base.DoPostTraversalAsync(context);
            var convertedStructure = GetConvertedStructure(context);
            // Only output-only tunnels are examined, and they are checked diagram by diagram for
            // unwired inner terminals.
            foreach (SelectTunnel tunnel in Tunnels.Cast<SelectTunnel>().Where(tunnel => tunnel.IndicatorOnly))
            {
                var tunnelTypeConverted = ClassicConversionHelpers.TryConvertType(context, tunnel.Type);
                if (tunnelTypeConverted.Success && TypeRequiresWiredConstantOnCaseTunnel(tunnelTypeConverted.ConvertedType))
                {
                    var nextGenTunnel = TunnelMap[tunnel];
                    for (int i = 0; i < DiagramCount; i++)
                    {
                        if (tunnel.GetInnerTerminal(i).OwnerSignal == null)
                        {
                            // The constant is created inside the nested diagram, which is pushed
                            // and then popped around the call so that the current diagram is
                            // restored.
                            context.VirtualInstrument.PushDiagram(convertedStructure.NestedDiagrams.ElementAt(i));
                            await ClassicConversionHelpers.CreateAndWireOrDockConstantToTerminalAsync(
                                context,
                                tunnelTypeConverted.ConvertedType,
                                new Rectangle(),
                                nextGenTunnel.InnerTerminals.ElementAt(i),
                                true,
                                null);
                            context.VirtualInstrument.PopDiagram();
                        }
                    }
                }
            }
        }

        private bool TypeRequiresWiredConstantOnCaseTunnel(ValriTor tunnelType)
        {
            // Fixed-size arrays, or types that contain them, get an explicit wired constant in
            // each unwired case.
            return tunnelType.IsOrContainsFixedSizeArray();
        }

        /// <summary>
        /// Represents how to convert a classic case structure with a certain selector type so that it behaves correctly
        /// in line with its nextgen variant.
        /// </summary>
        private abstract class SelectorConversion
        {
            /// <summary>
            /// Gets a data range for each diagram.
            /// </summary>
            /// <returns>An enumerable of DataRange structures, one per diagram index.</returns>
            public abstract IEnumerable<DataRange> GetDataRangesForDiagram(Select select, int diagramIndex);
        }

        /// <summary>
        /// Coverts case structures with a boolean selector.
        /// </summary>
        private sealed class BooleanSelectorConversion : SelectorConversion
        {
            public override IEnumerable<DataRange> GetDataRangesForDiagram(Select select, int diagramIndex)
            {
                IEnumerable<SelectRangeArrayI32> integerRanges = select.SelectRangeArray32.Take(select.NRightType).Where(r => r.DiagramIndex == diagramIndex);
                foreach (var range32 in integerRanges)
                {
                    if (!IsNoRange(range32))
                    {
                        throw new InvalidStateException("Expected no range for boolean selector");
                    }

                    // Boolean selectors store the value in Start. Any nonzero value means true.
                    yield return DataRange.CreateSingleValueRange(range32.Start != 0);
                }
            }
        }

        /// <summary>
        /// Abstract base class for converting integer case structures into NextGen compatible structures.
        /// </summary>
        /// <typeparam name="T">The backing primitive datatype of the selector type</typeparam>
        private abstract class IntegerSelectorConversion<T> : SelectorConversion
            where T : struct
        {
            protected IntegerSelectorConversion(bool isEnumeration)
            {
                this.IsEnumerationType = isEnumeration;
            }

            private bool IsEnumerationType { get; }

            public override IEnumerable<DataRange> GetDataRangesForDiagram(Select select, int diagramIndex)
            {
                var integerRanges = this.Ranges(select).Take(select.NRightType).Where(r => r.DiagramIndex == diagramIndex);
                foreach (var range in integerRanges)
                {
                    var start = this.ConvertRangeEndpoint(range.Start);
                    var end = this.ConvertRangeEndpoint(range.End);
                    if (this.IsEnumerationType)
                    {
                        // Enumeration selectors take Int64 range values regardless of the backing
                        // width. For example, a UInt32 endpoint of 5 becomes the long 5.
                        start = System.Convert.ChangeType(start, TypeCode.Int64, CultureInfo.InvariantCulture);
                        end = System.Convert.ChangeType(end, TypeCode.Int64, CultureInfo.InvariantCulture);
                    }

                    yield return CreateRangeFromEndpointTypes(range.StartRangeType, range.EndRangeType, (IComparable)start, (IComparable)end);
                }
            }

            protected abstract IEnumerable<SelectRangeArray<T>> Ranges(Select select);

            protected abstract object ConvertRangeEndpoint(T rangeEndpoint);
        }

        /// <summary>
        /// Creates data ranges for Int32 case structures.
        /// </summary>
        private sealed class Int32SelectorConversion : IntegerSelectorConversion<int>
        {
            public Int32SelectorConversion(bool isEnumeration)
                : base(isEnumeration)
            {
            }

            protected override IEnumerable<SelectRangeArray<int>> Ranges(Select select)
            {
                return select.SelectRangeArray32;
            }

            protected override object ConvertRangeEndpoint(int rangeEndpoint)
            {
                return rangeEndpoint;
            }
        }

        /// <summary>
        /// Creates data ranges for UInt32 case structures.
        /// </summary>
        private sealed class UInt32SelectorConversion : IntegerSelectorConversion<int>
        {
            public UInt32SelectorConversion(bool isEnumeration)
                : base(isEnumeration)
            {
            }

            protected override IEnumerable<SelectRangeArray<int>> Ranges(Select select)
            {
                return select.SelectRangeArray32;
            }

            protected override object ConvertRangeEndpoint(int rangeEndpoint)
            {
                // The unsigned value is stored in an int field. The unchecked reinterpretation
                // turns -1 into 4294967295 rather than throwing.
                return unchecked((uint)rangeEndpoint);
            }
        }

        /// <summary>
        /// Creates data ranges for Int64 case structures.
        /// </summary>
        private sealed class Int64SelectorConversion : IntegerSelectorConversion<long>
        {
            public Int64SelectorConversion(bool isEnumeration)
                : base(isEnumeration)
            {
            }

            protected override IEnumerable<SelectRangeArray<long>> Ranges(Select select)
            {
                return select.SelectRangeArray64;
            }

            protected override object ConvertRangeEndpoint(long rangeEndpoint)
            {
                return rangeEndpoint;
            }
        }

        /// <summary>
        /// Creates data ranges for UInt64 case structures.
        /// </summary>
        private sealed class UInt64SelectorConversion : IntegerSelectorConversion<long>
        {
            public UInt64SelectorConversion(bool isEnumeration)
                : base(isEnumeration)
            {
            }

            protected override IEnumerable<SelectRangeArray<long>> Ranges(Select select)
            {
                return select.SelectRangeArray64;
            }

            protected override object ConvertRangeEndpoint(long rangeEndpoint)
            {
                // The same reinterpretation for 64-bit: -1 becomes 18446744073709551615.
                return unchecked((ulong)rangeEndpoint);
            }
        }

        /// <summary>
        /// Creates data ranges for String case structures.
        /// </summary>
        private sealed class StringSelectorConversion : SelectorConversion
        {
            public override IEnumerable<DataRange> GetDataRangesForDiagram(Select select, int diagramIndex)
            {
                IEnumerable<SelectRangeArrayI32> scalarStringRanges = select.SelectRangeArray32.Take(select.NRightType).Where(r => r.DiagramIndex == diagramIndex);
                foreach (var scalarStringRange in scalarStringRanges)
                {
                    yield return ConvertStringSelector(select, scalarStringRange);
                }
            }

            public static DataRange ConvertStringSelector(Select select, SelectRangeArrayI32 integerRange)
            {
                var startRangeType = integerRange.StartRangeType;
                var endRangeType = integerRange.EndRangeType;
                // Start and End are indexes into SelectStringArray. Infinity endpoints yield null,
                // and CreateRangeFromEndpointTypes then uses only the other bound.
                var end = endRangeType == SelectRangeType.Infinity ? null : DataRange.EscapeStringRange(select.SelectStringArray[integerRange.End], false);
                var start = startRangeType == SelectRangeType.Infinity ? null : DataRange.EscapeStringRange(select.SelectStringArray[integerRange.Start], false);

                // Classic LabVIEW translates the 'default' string selector e.g. [<default>..<end string>] into an empty string by using a range.
                // NextGen instead uses DataRange.Default which is semantically different: it means any string that matches no other range.
                // Note: This is slightly different than classic LabVIEW because we throw in the added condition that the selector is not matched
                // if it doesn't fit within the end string as well as not fitting in any other range.
                if (startRangeType == SelectRangeType.Default)
                {
                    // An empty string stands in for a missing default start, so that
                    // CreateSingleValueRange receives a non-null value.
                    start = start ?? string.Empty;
                }

                return CreateRangeFromEndpointTypes(startRangeType, endRangeType, start, end);
            }
        }

        /// <summary>
        /// Creates data ranges for Error case structures.
        /// </summary>
        private sealed class NxgErrorLabelsErrorSelectorConversion : SelectorConversion
        {
            public override IEnumerable<DataRange> GetDataRangesForDiagram(Select select, int diagramIndex)
            {
                IEnumerable<SelectRangeArrayI32> integerRanges = select.SelectRangeArray32.Take(select.NRightType).Where(r => r.DiagramIndex == diagramIndex);
                foreach (var range32 in integerRanges)
                {
                    if (IsNoRange(range32))
                    {
                        // A boolean error selector: Start != 0 selects the error case.
                        yield return DataRange.CreateSingleValueRange(range32.Start != 0);
                    }
                    else
                    {
                        if (select.VI.Version.HasFeature(v => v.CaseStructureSupportsErrorRanges))
                        {
                            // The all-error range maps to true. Any other range, such as no-error,
                            // maps to false.
                            yield return DataRange.CreateSingleValueRange(IsAllErrorRange(range32));
                        }
                        else
                        {
                            throw new InvalidStateException("Expected no range for error selector");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates data ranges for Error case structures in the translation case structure.
        /// </summary>
        private sealed class EnumErrorSelectorConversion : SelectorConversion
        {
            /// <summary>
            /// Represents common data for error structure cases.
            /// </summary>
            private struct ErrorStructureCaseInfo
            {
                public ErrorStructureCaseInfo(IEnumerable<DataRange> errorCodeRanges, long enumValue)
                {
                    this.ErrorCodeRanges = errorCodeRanges;
                    this.EnumValue = enumValue;
                }

                public IEnumerable<DataRange> ErrorCodeRanges { get; }

                public long EnumValue { get; }
            }

            private readonly Rectangle _selectBounds;

            /// <summary>
            /// The list of cases of the inner error code case structure.
            /// </summary>
            private readonly List<ErrorStructureCaseInfo> _errorStructureCases;

            /// <summary>
            /// A user-defined ValriTor that mirrors the classic "Case #" names to emulate via enum type constants coupled with NXG error case number case labels.
            /// </summary>
            private readonly ValriTor _enumType;

            /// <summary>
            /// The outer translation case structure used to query the error code and feed it into the converted case structure.
            /// </summary>
            private CaseStructure _enumTranslationCaseStructure;

            /// <summary>
            /// The enum tunnel to feed from the outer case structure into the NXG tunnel.
            /// </summary>
            private CaseTunnel _enumTranslationOutput;
            /// <summary>
            /// Holds the enum value that the translation structure emits when there is no error. It
            /// is null when no no-error range exists and DefaultCase is out of range; in that case
            /// no "false" diagram is created.
            /// </summary>
            private readonly long? noErrorEnumValue;

            public EnumErrorSelectorConversion(Select select)
            {
                _selectBounds = select.Bounds;

                _errorStructureCases = new List<ErrorStructureCaseInfo>();
                int defaultErrorStructureCaseIndex = -1;

                // Populate the enum
                var enumBuilder = SolvaNia.UInt16.DefineEnumeration();
                // Only the first NRightType ranges are considered, matching the per-diagram
                // conversions.
                var int32Ranges = select.SelectRangeArray32.Take(select.NRightType);
                for (int diagramIndex = 0; diagramIndex < select.Diagrams.Count; diagramIndex++)
                {
                    // Each enum member's value equals its diagram index, for example "Case 2" = 2.
                    // This is why GetDataRangesForDiagram can label diagram i with the single
                    // value i.
                    enumBuilder.DefineEnumerationMember(string.Format("Case {0}", diagramIndex), (uint)diagramIndex);
                    // No-error ranges are left out here because the no-error path is served by the
                    // outer "false" case, not by the inner error-code structure.
                    var dataRanges = int32Ranges.Where(r => r.DiagramIndex == diagramIndex && !IsNoErrorRange(r))
                        .Select(r => CreateRangeFromEndpointTypes(r.StartRangeType, r.EndRangeType, r.Start, r.End))
                        .ToList();
                    bool isDefaultCase = select.DefaultCase == diagramIndex;

                    // we need a case on the outer structure so that error throwing can be mapped inside the conversion.
                    if (dataRanges.Count > 0 || isDefaultCase)
                    {
                        // capture the one that is the default so that we can set the default case to the same
                        // index in the generated structure -- this causes the correct default case behavior to emulate the classic translation cs.
                        if (isDefaultCase)
                        {
                            // This records the position within _errorStructureCases, not the
                            // diagram index. The two differ once any earlier diagram was skipped.
                            defaultErrorStructureCaseIndex = _errorStructureCases.Count;
                        }

                        _errorStructureCases.Add(new ErrorStructureCaseInfo(dataRanges, diagramIndex));
                    }
                }

                _enumType = enumBuilder.CreateType();

                this.ErrorCaseDefaultIndex = defaultErrorStructureCaseIndex;

                // The first no-error range in the whole array wins, even one beyond NRightType.
                // Failing that, the default case receives the no-error value.
                var noErrorRange = select.SelectRangeArray32.FirstOrDefault<SelectRangeArrayI32>(IsNoErrorRange);
                if (noErrorRange != null)
                {
                    this.noErrorEnumValue = noErrorRange.DiagramIndex;
                }
                else if (select.IsDefaultCaseInRange)
                {
                    this.noErrorEnumValue = select.DefaultCase;
                }
                else
                {
                    this.noErrorEnumValue = null;
                }
            }

            private long? NoErrorEnumValue
            {
                get
                {
                    return this.noErrorEnumValue;
                }
            }

            private int ErrorCaseDefaultIndex { get; }

            public override IEnumerable<DataRange> GetDataRangesForDiagram(Select select, int diagramIndex)
            {
                // This is because the outer translation case structure enum uses clear integer value to case names to indicate NoError or the case number of the Select being converted.
                return EnumerableHelper.ToEnumerable(DataRange.CreateSingleValueRange((long)diagramIndex));
            }

            /// <summary>
            /// Coordinates generating the translation structure, connects tunnels to it as necessary, and logs the warning guiding users of the changed behavior.
            /// </summary>
            public async Task CreateEnumTranslationCaseStructureAsync(BasicObjectConversionContext context)
            {
                this._enumTranslationCaseStructure = CaseStructure.Create(ElementCreateInfo.ForNew);
                this._enumTranslationCaseStructure.Selector.OuterTerminal.DataType = SolvaNia.Error;
                // Without a no-error value the translation structure has only the error case.
                bool hasNoErrorCase = this.NoErrorEnumValue.HasValue;
                CaseDiagram noErrorDiagram = null;
                if (hasNoErrorCase)
                {
                    // Create the no error case of the translation case structure
                    noErrorDiagram = this.CreateCaseDiagramWithRanges(this._enumTranslationCaseStructure, EnumerableHelper.ToEnumerable(DataRange.CreateSingleValueRange(false)));
                }

                var errorDiagram = this.CreateCaseDiagramWithRanges(this._enumTranslationCaseStructure, EnumerableHelper.ToEnumerable(DataRange.CreateSingleValueRange(true)));

                context.VirtualInstrument.CurrentDiagram.AddChild(this._enumTranslationCaseStructure);

                // give the translation structure an auto-arrange "original position to the left of the original select"
                var translationCaseStructureDest = new Rectangle(_selectBounds.X - 2, _selectBounds.Y + (_selectBounds.Height / 2), 2, 2);
                context.AutoLayoutContext.AddOrUpdateOriginalBoundsMapping(this._enumTranslationCaseStructure.Identifier, translationCaseStructureDest);
                this._enumTranslationOutput = ClassicConversionHelpers.CreateTunnel<CaseTunnel>(this._enumTranslationCaseStructure, output: true);

                if (hasNoErrorCase)
                {
                    // create the classic-error-compatible numeric no error case meaning no error state, in clear-enum-to-case-name mode
                    await this.CreateEnumLiteralAndWireToTunnelAsync(
                        context,
                        noErrorDiagram,
                        this._enumTranslationOutput,
                        this.NoErrorEnumValue.Value);
                }

                // The transaction is committed around ResolveFileAsync, and the file resolution
                // happens outside it. BeginTransaction must run again before the call node is
                // created and added.
                context.VirtualInstrument.CommitTransaction();
                var readErrorCodeName = new QualifiedName("NI", "G Core", "Error", "Read Error Code.gvi");
                await context.ClassicConverter.ResolveFileAsync(readErrorCodeName);
                context.VirtualInstrument.BeginTransaction();
                var readErrorCodeCall = MocCommonMethodCall.Create(ElementCreateInfo.ForNew);
                readErrorCodeCall.Target = readErrorCodeName;
                errorDiagram.AddChild(readErrorCodeCall);

                // Come up with a distinct value to wire
                var selectErrorInnerCaseStructure = CaseStructure.Create(ElementCreateInfo.ForNew);
                selectErrorInnerCaseStructure.Selector.OuterTerminal.DataType = SolvaNia.Int32;

                // Inner cases are added in the same order as _errorStructureCases. This keeps
                // ErrorCaseDefaultIndex and the Zip below aligned with the nested diagrams.
                foreach (var errorStructureCase in _errorStructureCases)
                {
                    CreateCaseDiagramWithRanges(selectErrorInnerCaseStructure, errorStructureCase.ErrorCodeRanges);
                }

                // A value of -1 means that no captured case was the classic default. The inner
                // structure's own default is then left unchanged.
                if (this.ErrorCaseDefaultIndex != -1)
                {
                    selectErrorInnerCaseStructure.DefaultCase = (CaseDiagram)selectErrorInnerCaseStructure.NestedDiagrams.ElementAt(this.ErrorCaseDefaultIndex);
                }

                errorDiagram.AddChild(selectErrorInnerCaseStructure);

                var innerTunnel = ClassicConversionHelpers.CreateTunnel<CaseTunnel>(selectErrorInnerCaseStructure, output: true);
                // The inner structure's output feeds the error diagram's side of the translation
                // output tunnel. Its value is the enum value chosen by the error code.
                errorDiagram.WireWithin(innerTunnel.OuterTerminal, this._enumTranslationOutput.GetTerminalInDiagram(errorDiagram));

                // each inner diagram will create literals that get wired to the output tunnel.
                // these are the same literals the translation enum will use in the outer tunnel
                // since they have the same data type, the numeric case names will be the same
                // this effectively emulates LabVIEW's pre-NXG version, where the error output was wired directly to the tunnel
                // and the enum was a const auto-tooled to that, with what looked like "Case #" as legal names
                foreach (var zip in EnumerableHelper.Zip(_errorStructureCases, selectErrorInnerCaseStructure.NestedDiagrams))
                {
                    var value = zip.Key.EnumValue;
                    var caseDiagram = (CaseDiagram)zip.Value;
                    await this.CreateEnumLiteralAndWireToTunnelAsync(context, caseDiagram, innerTunnel, value);
                }

                // the enum is wired to the case structure
                // when selected, a subset of the case diagrams will always be connected to the tunnel.
                errorDiagram.WireWithin(this._enumTranslationCaseStructure.Selector.GetTerminalInDiagram(errorDiagram), readErrorCodeCall.InputTerminals.ElementAt(0));
                errorDiagram.WireWithin(readErrorCodeCall.OutputTerminals.ElementAt(0), selectErrorInnerCaseStructure.Selector.OuterTerminal);

                // A behaviour-change warning is logged every time a translation structure is
                // built.
                context.ErrorLog.LogMessage(ConversionMessageFactory.ErrorRangesInCaseStructureNotSupported());
            }

            /// <summary>
            /// Gets the translation case stracture, outer tunnel, and error to enum to facilitate wiring the selector in its prebuilt context.
            /// </summary>
            public void MapSelectorTunnel(BasicObjectConversionContext context, Select select, CaseStructure convertedCaseStructure)
            {
                // The translation output enum drives the converted structure's selector in place
                // of the original error wire.
                convertedCaseStructure.OwningDiagram.WireWithin(this._enumTranslationOutput.OuterTerminal, convertedCaseStructure.Selector.OuterTerminal);

                // This pass-through tunnel carries the original error value into every case of the
                // converted structure. The classic selector's inner terminals are mapped to it.
                var innerTunnel = ClassicConversionHelpers.CreateTunnel<CaseTunnel>(convertedCaseStructure, output: false);
                convertedCaseStructure.OwningDiagram.WireWithin(this._enumTranslationCaseStructure.Selector.OuterTerminal, innerTunnel.OuterTerminal);

                // The classic selector input maps to the translation selector, and its per-case
                // outputs map to the pass-through tunnel. The terminal-count check in
                // MapSelectorToBorderNode applies to the tunnel.
                select.MapSelectorToBorderNode(context, this._enumTranslationCaseStructure.Selector, innerTunnel);
            }

            private CaseDiagram CreateCaseDiagramWithRanges(CaseStructure caseStructure, IEnumerable<DataRange> ranges)
            {
                var caseDiagram = CaseDiagram.Create(ElementCreateInfo.ForNew);
                caseStructure.AddCase(caseDiagram);

                foreach (DataRange dataRange in ranges)
                {
                    caseDiagram.AddRange(dataRange);
                }

                return caseDiagram;
            }

            private async Task<Literal> CreateEnumLiteralAndWireToTunnelAsync(BasicObjectConversionContext context, CaseDiagram caseDiagram, CaseTunnel caseTunnel, long value)
            {
                var enumLiteral = await context.VirtualInstrument.CreateLiteralAsync(_enumType, value);
                caseDiagram.AddChild(enumLiteral);
                caseDiagram.WireWithin(enumLiteral.OutputTerminal, caseTunnel.GetTerminalInDiagram(caseDiagram));
                return enumLiteral;
            }
        }
    }
}
