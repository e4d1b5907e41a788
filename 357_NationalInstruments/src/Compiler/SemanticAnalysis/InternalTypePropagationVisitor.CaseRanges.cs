using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Vistor that does type propagation.
    /// </summary>
    public partial class InternalTypePropagationVisitor : NodeVisitor
    {
        /// <summary>
        /// The helper function to convert DataRange from one type to another.
        /// </summary>
        /// <param name="selector">The case selector.</param>
        /// <param name="range">The data range to be converted.</param>
        /// <param name="oldType">The source type to be converted.</param>
        /// <param name="targetType">The destination target.</param>
        /// <returns>True if the conversion succeeds, false if the conversion fail and the range is converted to string.</returns>
        internal static bool ConvertDataRange(
            CaseSelector selector,
            ref CaseSelectorRange range,
            ValriTor oldType,
            ValriTor targetType)
        {
            // A void old type means nothing was recorded, so the range's own type is used as the
            // source.
            if (oldType.IsVoid())
            {
                oldType = range.Range.DataType;
            }

            // Because we promote Case Selector terminal data types from valid types to error cluster
            // or numeric representation, the case selector type might already be changed by the time
            // we get here.  If it's a string, overwrite the old type, in lieu of a record of what we
            // actually changed it to.
            if (range.Range.DataType.IsString())
            {
                oldType = SolvaNia.String;
            }

            // If the original type is an error, equivalent to an error, then have it be a Boolean to catch ranges of "T or F".
            if (SemanticAnalysisTools.IsEquivalentToError(oldType))
            {
                oldType = SolvaNia.Boolean;
            }

            // Try to convert the case selector range to the target type.
            var tryDataRange = DataRange.ConvertDataRange(range.Range, oldType, targetType);
            // An empty result means the conversion failed. On success the old range is replaced in
            // place, and its diagram index is kept so it stays tied to the same case diagram.
            if (!tryDataRange.IsEmpty)
            {
                var diagramIndex = range.DiagramIndex;
                // The index is read before removal; the new range is created through the selector,
                // and the ref parameter then points to it.
                var rangeIndex = selector.Ranges.IndexOf(range);
                selector.RemoveRange(rangeIndex);
                range = selector.CreateRange(diagramIndex, tryDataRange);

                return true;
            }

            // Convert the case selector range to string.
            tryDataRange = DataRange.ConvertDataRange(range.Range, oldType, SolvaNia.String);

            var index = range.DiagramIndex;
            var rangeIndexInList = selector.Ranges.IndexOf(range);
            selector.RemoveRange(rangeIndexInList);
            range = selector.CreateRange(index, tryDataRange);

            return false;
        }

        /// <summary>
        /// Helper method to verify whether a boolean case selector has two ranges, one for
        /// true and one for false.  Determines what other diagrams should be added for a
        /// clean conversion.
        /// </summary>
        internal static void CheckBooleanCaseSelectorRanges(
            CaseSelector caseSelector,
            ValriTor oldCaseSelectorType,
            out bool rangeSelectorTypeMismatch,
            out bool rangeOverlap,
            out bool missingNecessaryDiagrams)
        {
            // Boolean Case Selector.
            var foundTrue = false;
            var foundFalse = false;

            rangeSelectorTypeMismatch = false;
            rangeOverlap = false;
            missingNecessaryDiagrams = false;
            var ranges = caseSelector.Ranges;

            // Goes backward because ConvertDataRange removes and recreates ranges in the
            // selector's list while the loop runs.
            for (var i = ranges.Count - 1; i >= 0; i--)
            {
                var rangeTypeMismatch = false;
                var range = ranges[i];
                if (!range.Range.DataType.IsBoolean())
                {
                    rangeTypeMismatch = !ConvertDataRange(
                        caseSelector,
                        ref range,
                        oldCaseSelectorType,
                        SolvaNia.Boolean);

                    rangeSelectorTypeMismatch |= rangeTypeMismatch;
                }

                // A range that could not become boolean has no true or false value to count, so it
                // is skipped.
                if (rangeTypeMismatch)
                {
                    continue;
                }

                // Boolean ranges are single values, so the low value alone decides which case this
                // is. Seeing the same value twice is an overlap.
                if ((bool)range.Range.LowValue)
                {
                    if (foundTrue)
                    {
                        rangeOverlap = true;
                    }

                    foundTrue = true;
                }
                else
                {
                    if (foundFalse)
                    {
                        rangeOverlap = true;
                    }

                    foundFalse = true;
                }
            }

            // For boolean, we only have to add diagrams for missing values.  There is no
            // default to add, since there are only 2 possible values already.
            if (!foundTrue || !foundFalse)
            {
                missingNecessaryDiagrams = true;
            }
        }

        /// <summary>
        /// Helper method to verify whether the case selector convert cleanly
        /// and if there are any gaps in ranges.  Determines what other diagrams should
        /// be added for a clean conversion.
        /// </summary>
        internal static void CheckNumericCaseSelectorRanges(
            CaseSelector caseSelector,
            ValriTor oldCaseSelectorType,
            out bool rangeSelectorTypeMismatch,
            out bool rangeOverlap,
            out bool missingRangeValueAndNoDefault)
        {
            var ranges = caseSelector.Ranges;
            var targetCaseSelectorType = caseSelector.OuterTerminal.DataType;

            // Do the normal range checking.
            rangeSelectorTypeMismatch = false;
            rangeOverlap = false;
            missingRangeValueAndNoDefault = false;

            // Go through each range, try to make it match the desired type, the count of diagrams
            // should stay the same.
            for (var i = ranges.Count - 1; i >= 0; i--)
            {
                var range = ranges[i];
                // When the selector type did not change, only string ranges need converting, since
                // the others already match.
                if ((oldCaseSelectorType.Equals(targetCaseSelectorType)) && (!range.Range.DataType.IsString()))
                {
                    continue;
                }
                rangeSelectorTypeMismatch |= !ConvertDataRange(
                    caseSelector,
                    ref range,
                    oldCaseSelectorType,
                    targetCaseSelectorType);
            }

            // Overlap and gap checks need every range in the target type, so they are skipped once
            // any conversion fails.
            if (rangeSelectorTypeMismatch)
            {
                return;
            }

            // The copy is sorted so the selector's own range order is left as it is.
            var sortedRangeList = new List<CaseSelectorRange>(ranges);
            sortedRangeList.Sort(CaseSelectorRangeComparer.CreateNumericCaseSelectorRangeComparer());

            rangeOverlap = CheckNumericRangeOverlap(sortedRangeList);

            // For numeric, if we have a default then we are okay, otherwise we
            // have to check if there are any ranges not covered.
            if (caseSelector.DefaultDiagramIndex < 0 && !rangeOverlap)
            {
                missingRangeValueAndNoDefault = CheckNumericRangeGap(targetCaseSelectorType, sortedRangeList);
            }
        }

        /// <summary>
        /// Helper method to verify whether the enumeration case selector convert
        /// cleanly and if there are any gaps in ranges.  Determines what other diagrams
        /// should be added for a clean conversion.
        /// </summary>
        internal static void CheckEnumCaseSelectorRanges(
            CaseSelector caseSelector,
            ValriTor oldCaseSelectorType,
            out bool rangeSelectorTypeMismatch,
            out bool rangeOverlap,
            out bool missingRangeValueAndNoDefault)
        {
            var ranges = caseSelector.Ranges;
            var targetCaseSelectorType = caseSelector.OuterTerminal.DataType;

            rangeSelectorTypeMismatch = false;
            rangeOverlap = false;
            missingRangeValueAndNoDefault = false;

            // Go through each range, try to make it match the desired type, the count of diagrams
            // should stay the same.
            for (var i = ranges.Count - 1; i >= 0; i--)
            {
                var range = ranges[i];
                if ((oldCaseSelectorType.Equals(targetCaseSelectorType)) && (!range.Range.DataType.IsString()))
                {
                    continue;
                }

                rangeSelectorTypeMismatch |= !ConvertDataRange(
                    caseSelector,
                    ref range,
                    oldCaseSelectorType,
                    targetCaseSelectorType);
            }

            if (rangeSelectorTypeMismatch)
            {
                return;
            }

            var sortedRangeList = new List<CaseSelectorRange>(ranges);

            // Enum Case Selector.
            sortedRangeList.Sort(CaseSelectorRangeComparer.CreateNumericCaseSelectorRangeComparer());
            rangeOverlap = CheckNumericRangeOverlap(sortedRangeList);

            // Only check for missing values and no default if there are no overlaps.
            if (!rangeOverlap && caseSelector.DefaultDiagramIndex < 0)
            {
                CheckEnumRangeGap(targetCaseSelectorType, sortedRangeList, out missingRangeValueAndNoDefault);
            }
        }

        /// <summary>
        /// Gives the inclusive bounds of an integer kind. The minimum is a long and the maximum a
        /// ulong, so one pair can hold both Int64.MinValue and UInt64.MaxValue. Any non-integer
        /// kind throws.
        /// </summary>
        internal static void GetNumericMinMaxValue(ValriTorKind numericTypeKind, out long minValue,
            out ulong maxValue)
        {
            switch (numericTypeKind)
            {
                case ValriTorKind.UInt8:
                    minValue = byte.MinValue;
                    maxValue = byte.MaxValue;
                    return;
                case ValriTorKind.Int8:
                    minValue = sbyte.MinValue;
                    maxValue = (ulong)sbyte.MaxValue;
                    return;
                case ValriTorKind.UInt16:
                    minValue = ushort.MinValue;
                    maxValue = ushort.MaxValue;
                    return;
                case ValriTorKind.Int16:
                    minValue = short.MinValue;
                    maxValue = (ulong)short.MaxValue;
                    return;
                case ValriTorKind.UInt32:
                    minValue = uint.MinValue;
                    maxValue = uint.MaxValue;
                    return;
                case ValriTorKind.Int32:
                    minValue = int.MinValue;
                    maxValue = int.MaxValue;
                    return;
                case ValriTorKind.UInt64:
                    minValue = (long)ulong.MinValue;
                    maxValue = ulong.MaxValue;
                    return;
                case ValriTorKind.Int64:
                    minValue = long.MinValue;
                    maxValue = long.MaxValue;
                    return;
                default:
                    throw new ArgumentOutOfRangeException(nameof(numericTypeKind), "The type code must be for an integer numeric. "
                                                              + " Current value is "
                                                              + numericTypeKind.ToString());
            }
        }

        /// <summary>
        /// Expects ranges already sorted by low value. Two ranges overlap when the earlier one runs
        /// to positive infinity or its high value is at or above the next low value; an equal value
        /// counts because ranges are inclusive, so [1..3] and [3..5] overlap on 3.
        /// </summary>
        internal static bool CheckNumericRangeOverlap(List<CaseSelectorRange> sortedRangeList)
        {
            var rangeCount = sortedRangeList.Count;
            if (rangeCount < 2)
            {
                return false;
            }
            // After sorting, only the first range can open to negative infinity; if the second one
            // does too, both cover the lowest values and they overlap.
            if (sortedRangeList[1].Range.IsRangeToNegativeInfinity)
            {
                return true;
            }

            for (var i = 1; i < rangeCount; i++)
            {
                if (sortedRangeList[i - 1].Range.IsRangeToPositiveInfinity)
                {
                    return true;
                }
                if (((IComparable)sortedRangeList[i - 1].Range.HighValue).CompareTo(sortedRangeList[i].Range.LowValue) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Enum values are checked as the dense Int64 range 0..count-1. Sentinel ranges below 0 and
        /// from count upward are added so that only values inside the enum are looked at for gaps.
        /// This changes the caller's list, which is why callers pass a copy.
        /// </summary>
        internal static void CheckEnumRangeGap(
            ValriTor caseSelectorType,
            List<CaseSelectorRange> rangeList,
            out bool missingRangeValueAndNoDefault)
        {
            Log.Assert(1828619427, caseSelectorType.IsEnumeration(), "This function only handles enums.");
            var count = caseSelectorType.GetMembers().Count;

            if (rangeList.Count != 0)
            {
                if (!rangeList.First().Range.IsRangeToNegativeInfinity)
                {
                    // Covers every value below 0, so the first real range has to start at 0 or a
                    // gap is reported.
                    var minValue = DataRange.CreateNegativelyUnboundedRange(-1L);
                    var firstRange = new CaseSelectorRange(minValue, 0);
                    rangeList.Insert(0, firstRange);
                }
            }

            if (rangeList.Count != 0)
            {
                if (!rangeList.Last().Range.IsRangeToPositiveInfinity)
                {
                    // Covers count and above, so the last real range has to reach count-1. With 3
                    // members, the sentinel starts at 3 and the ranges must cover 0, 1 and 2.
                    var maxValue = DataRange.CreatePositivelyUnboundedRange((long)count);
                    var lastRange = new CaseSelectorRange(maxValue, 0);
                    rangeList.Add(lastRange);
                }
            }

            missingRangeValueAndNoDefault = CheckNumericRangeGap(SolvaNia.Int64, rangeList);
        }

        /// <summary>
        /// Returns true when the sorted, non-overlapping ranges leave some value of the integer
        /// type uncovered. Ranges are inclusive, so [0..4] followed by [5..9] leaves no gap, while
        /// [0..4] followed by [6..9] misses 5.
        /// </summary>
        internal static bool CheckNumericRangeGap(
            ValriTor caseSelectorType,
            List<CaseSelectorRange> sortedRangeList)
        {
            long minValue;
            ulong maxValue;

            var kind = caseSelectorType.GetKind();
            GetNumericMinMaxValue(kind, out minValue, out maxValue);

            var rangeCount = sortedRangeList.Count;
            // With no ranges at all, no value is covered, so this counts as a gap.
            if (rangeCount < 1)
            {
                return true;
            }

            // A first range that is bounded below must start exactly at the type minimum; for
            // Int8, a first range starting at -127 leaves -128 uncovered.
            if (!sortedRangeList[0].Range.IsRangeToNegativeInfinity)
            {
                if (((IConvertible)sortedRangeList[0].Range.LowValue).ToInt64(null) > minValue)
                {
                    return true;
                }
            }

            var isUnsignedInteger = caseSelectorType.IsUnsignedInteger();
            if (rangeCount > 1)
            {
                Func<DataRange, DataRange, bool> compareValue;

                // Unsigned values are compared as UInt64 so values above long.MaxValue do not wrap
                // negative. HighValue + 1 relies on the overlap check having run first; a range
                // ending at the type maximum can only be followed by an overlapping range.
                if (isUnsignedInteger)
                {
                    compareValue = (x, y) => (((IConvertible)x.HighValue).ToUInt64(null) + 1 != ((IConvertible)y.LowValue).ToUInt64(null));
                }
                else
                {
                    compareValue = (x, y) => (((IConvertible)x.HighValue).ToInt64(null) + 1 != ((IConvertible)y.LowValue).ToInt64(null));
                }

                for (var i = 1; i < rangeCount; i++)
                {
                    if (compareValue(sortedRangeList[i - 1].Range, sortedRangeList[i].Range))
                    {
                        return true;
                    }
                }
            }

            var highValue = (IConvertible)sortedRangeList[rangeCount - 1].Range.HighValue;
            // The last range must either run to positive infinity or end exactly at the type
            // maximum.
            if (sortedRangeList[rangeCount - 1].Range.IsRangeToPositiveInfinity)
            {
                return false;
            }
            if (isUnsignedInteger)
            {
                return highValue.ToUInt64(null) != maxValue;
            }

            // For signed kinds maxValue fits in long, so this cast does not change its value.
            return highValue.ToInt64(null) != (long)maxValue;
        }

        /// <summary>
        /// Helper method to verify whether the string case selector convert cleanly
        /// and if there are any gaps in ranges.  Determines what other diagrams should
        /// be added for a clean conversion.
        /// </summary>
        internal static void CheckStringCaseSelectorRanges(
            CaseSelector caseSelector,
            ValriTor oldCaseSelectorType,
            bool ignoreUpperLowercase,
            out bool rangeSelectorTypeMismatch,
            out bool rangeOverlap,
            out bool missingRangeValueAndNoDefault)
        {
            var ranges = caseSelector.Ranges;

            // Do the normal range checking.
            rangeSelectorTypeMismatch = false;
            rangeOverlap = false;
            missingRangeValueAndNoDefault = false;

            // Go through each range, try to make it match the desired type, the count of diagrams
            // should stay the same.
            for (var i = ranges.Count - 1; i >= 0; i--)
            {
                var range = ranges[i];
                // Every range is converted when the old selector type is not a string; otherwise
                // ranges are left as they are.
                if (!oldCaseSelectorType.IsString())
                {
                    rangeSelectorTypeMismatch |= !ConvertDataRange(
                        caseSelector,
                        ref range,
                        oldCaseSelectorType,
                        SolvaNia.String);
                }
            }

            if (rangeSelectorTypeMismatch)
            {
                return;
            }

            var sortedRangeList = new List<CaseSelectorRange>(ranges);

            // The comparer used for sorting has to match the one used in the overlap check, or
            // neighbouring ranges would be compared in a different order.
            var isCaseSensitive = !ignoreUpperLowercase;
            sortedRangeList.Sort(CaseSelectorRangeComparer.CreateStringCaseSelectorRangeComparer(isCaseSensitive));

            bool stringRangeGap;
            rangeOverlap = CheckStringRangeOverlap(sortedRangeList, ignoreUpperLowercase, out stringRangeGap);

            // For numeric, if we have a default then we are okay, otherwise we
            // have to check if there are any ranges not covered.
            if (caseSelector.DefaultDiagramIndex < 0 && !rangeOverlap)
            {
                missingRangeValueAndNoDefault = stringRangeGap;
            }
        }

        /// <summary>
        /// Function to check if the string ranges overlap
        /// </summary>
        /// <param name="sortedRangeList">The sorted range list to check.</param>
        /// <param name="ignoreUpperLowercase">If true, use the case insensitive string comparer,
        /// otherwise use the case senstive string comparer.</param>
        /// <param name="rangeGap">On return, true if there are potential string range gaps detected.</param>
        /// <returns>True if there is overlap, false otherwise.</returns>
        internal static bool CheckStringRangeOverlap(
            List<CaseSelectorRange> sortedRangeList,
            bool ignoreUpperLowercase,
            out bool rangeGap)
        {
            var rangeCount = sortedRangeList.Count;
            rangeGap = false;
            // Fewer than two ranges cannot overlap, but they also cannot cover every string, so a
            // gap is reported.
            if (rangeCount < 2)
            {
                rangeGap = true;
                return false;
            }
            if (sortedRangeList[1].Range.IsRangeToNegativeInfinity)
            {
                return true;
            }
            for (var i = 1; i < rangeCount; i++)
            {
                if (sortedRangeList[i-1].Range.IsRangeToPositiveInfinity)
                    return true;

                int compareResult;
                if (ignoreUpperLowercase)
                {
                    compareResult = CaseSelectorRangeComparer.StringCaseInsensitiveComparer(
                        sortedRangeList[i - 1].Range.HighValue,
                        sortedRangeList[i].Range.LowValue);
                }
                else
                {
                    compareResult = CaseSelectorRangeComparer.StringCaseSensitiveComparer(
                        sortedRangeList[i - 1].Range.HighValue,
                        sortedRangeList[i].Range.LowValue);
                }
                // String values cannot be counted one after another, so any difference between
                // adjacent bounds is treated as a possible gap.
                if (compareResult != 0)
                {
                    rangeGap = true;
                }

                // An equal bound is an overlap when the earlier range is a single value, because
                // that value is then covered twice.
                if ((compareResult > 0) || ((compareResult == 0) && (sortedRangeList[i-1].Range.IsSingleValue)))
                {
                    return true;
                }
            }

            // A first range bounded below must start at the empty string, which is the lowest
            // string, or strings before it are left uncovered.
            if (!sortedRangeList[0].Range.IsRangeToNegativeInfinity)
            {
                if (CaseSelectorRangeComparer.StringCaseSensitiveComparer(
                    sortedRangeList[0].Range.LowValue,
                    string.Empty) != 0)
                {
                    rangeGap = true;
                }
            }
            if (!sortedRangeList[rangeCount - 1].Range.IsRangeToPositiveInfinity)
            {
                rangeGap = true;
            }
            return false;
        }

        /// <summary>
        /// A helper for propagating constraints on an output of a concatenate strings node.
        /// </summary>
        protected override void VisitConcatenateStringsNode(ConcatenateStringsNode concatenateStringsNode)
        {
            SemanticAnalysisTools.PullInputTypes(concatenateStringsNode);
            var inputs = concatenateStringsNode.InputTerminals;
            SemanticAnalysisTools.TestRequiredTerminalsConnected(inputs);

            foreach (var input in inputs)
            {
                var inputType = input.DataType;
                if (!SemanticAnalysisTools.ConvertTo(Target, ref inputType, SolvaNia.String))
                {
                    // If conversion fails, the terminal is still set to string, or to a string
                    // array of the same rank, so later nodes see a string-shaped type.
                    inputType = inputType.IsArray() ? SolvaNia.String.MakeArrayUsingEphemeral(inputType.GetRank()) : SolvaNia.String;
                }
                input.DataType = inputType;
            }

            concatenateStringsNode.StringOutTerminal.DataType = SolvaNia.String;
        }

        protected override void VisitConstant(Constant constant)
        {
            // A constant's terminal is undirected, and its type comes from the constant's own
            // type.
            constant.OutputTerminal.Usage = TerminalUsage.Undirected;
            constant.OutputTerminal.DataType = constant.DataType;

            if (constant.DataType.IsString() && constant.Value != null)
            {
                var unused = constant.Value.ToString();
            }

            if (!constant.OutputTerminal.IsConnected)
            {
                constant.SetDfirMessage(ConstantUserMessages.UnwiredConstant);
            }
            else
            {
                MarkDownstreamNodes(constant);
            }

            var factory = new TypeMalformationDfirMessageFactory(
                () => ConstantUserMessages.VoidConstant,
                () => ClusterNodeSpecificUserMessages.EmptyClusterConstant,
                () => DataValueReferenceNodeSpecificMessages.UnsupportedExternalDataValueReferenceType,
                () => null,
                () => null);
            foreach (var message in TypeMalformationDfirMessageFactory.GetTypeMalformationsAsDfirMessages(constant.DataType, factory))
            {
                constant.SetDfirMessage(message);
            }

            string anyClustersContainsDuplicateName;
            bool clusterContainsUnnamedElement;
            SemanticAnalysisTools.ClusterContainsDuplicateOrEmptyNames(
                constant.DataType,
                out anyClustersContainsDuplicateName,
                out clusterContainsUnnamedElement);
            if (!string.IsNullOrEmpty(anyClustersContainsDuplicateName))
            {
                constant.SetDfirMessage(
                    ClusterNodeSpecificUserMessages.ElementsHaveDuplicateNames(anyClustersContainsDuplicateName));
            }
            if (clusterContainsUnnamedElement)
            {
                constant.SetDfirMessage(ClusterNodeSpecificUserMessages.ElementHasEmptyName);
            }

            // See if constant is a 1D array of a fixed size, in which case see if the size of the value matches the fixed size
            if (constant.DataType.IsOneDimFixedSizeArray() && !constant.DataType.GetElementType().IsVoid() && constant.Value != null)
            {
                var arraySize = constant.DataType.GetOneDimFixedSize();
                // For a fixed-size 1D array constant, the value is assumed to implement IList.
                var valueSize = ((IList)constant.Value).Count;

                if (arraySize != valueSize)
                {
                    constant.SetDfirMessage(ArrayNodeSpecificUserMessages.ArrayTypeAndValueMismatch);
                }
            }
        }

        /// <summary>
        /// Marks every accessor and dependent node of the data item, then asks for another
        /// type-propagation pass so they pick up the changed type.
        /// </summary>
        private void MarkNeedsTypePropForDependentNodes(DataItem dataItem)
        {
            // Create list of DataItems and their accessors/nodes that are considered dependent items that may need to type propagate again.
            var dependentItems = new HashSet<Node>();
            // DataItemToAccessorMap is read by indexer, so the data item has to be in the map
            // already.
            dependentItems.AddRange(DataItemToAccessorMap[dataItem]);
            dependentItems.AddRange(dataItem.DependentNodes);

            // Mark each item's node for type propagation if necessary.
            foreach (var item in dependentItems)
            {
                if (!CallingSemanticAnalyzer.IsThisNodeMarkedNeedsTypeProp(item))
                {
                    CallingSemanticAnalyzer.MarkThisNodeNeedsTypeProp(item);
                }
            }

            RepeatTypePropagation = true;
        }

        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            var dataItem = dataAccessor.DataItem;
            // With no data item, the terminal keeps its current type and only the error is
            // recorded.
            if (dataItem != null)
            {
                dataAccessor.Terminal.DataType = dataItem.DataType;
            }
            else
            {
                dataAccessor.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.NoDataItemForAccessor);
            }

            dataAccessor.Terminal.Usage = TerminalUsage.Undirected;
            if (!dataAccessor.Terminal.IsConnected)
            {
                dataAccessor.SetDfirMessage(dataAccessor.IsIndicator() ? DataAccessorAndDataItemSpecificUserMessages.UnwiredIndicatorWarning : DataAccessorAndDataItemSpecificUserMessages.UnwiredControlWarning);
            }

            var customDataAccessorDfirGenerator = dataAccessor.GetCustomDataAccessorDfirGenerator();
            if (customDataAccessorDfirGenerator != null && dataItem != null)
            {
                var accessorInformation = new DataAccessorInformation(
                    dataAccessor.Terminal.Direction,
                    dataItem.DataType,
                    dataItem.Name,
                    dataItem.CompiledName,
                    dataAccessor.Terminal.IsConnected);

                var dfirGenerationLocation = customDataAccessorDfirGenerator.GetDfirGenerationLocation(accessorInformation);
                if (dfirGenerationLocation != CustomDataAccessorDfirGenerationLocation.NoCodeGenerated)
                {
                    var dataAccessorModerationSucceeded = true;

                    if (dataItem.IsOnConnectorPane)
                    {
                        if (!customDataAccessorDfirGenerator.IsBeingOnConnectorPaneAllowed(accessorInformation))
                        {
                            dataAccessor.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.UnsupportedTerminalOnConnectorPane);
                            dataAccessorModerationSucceeded = false;
                        }
                    }

                    if (!customDataAccessorDfirGenerator.IsDataAccessorDirectionAllowed(accessorInformation))
                    {
                        dataAccessor.SetDfirMessage(dataAccessor.IsIndicator() ? DataAccessorAndDataItemSpecificUserMessages.UnsupportedIndicator : DataAccessorAndDataItemSpecificUserMessages.UnsupportedControl);
                        dataAccessorModerationSucceeded = false;
                    }

                    // Checked only when the earlier moderation checks passed, so a data accessor
                    // that has already been rejected reports its message instead of throwing.
                    if (dfirGenerationLocation == CustomDataAccessorDfirGenerationLocation.BeforeDataAccessor &&
                        dataAccessorModerationSucceeded && dataItem.IsOnConnectorPane && dataAccessor.IsControl())
                    {
                        throw new InvalidOperationException("ICustomDataAccessorDfirGenerator may not prepend DFIR before a control on the connector pane");
                    }
                }
            }
        }

        /// <summary>
        /// A two-way binding needs the value to pass in both directions. A property of type object
        /// accepts anything; arrays need the same rank and element types that are themselves
        /// acceptable; otherwise an implicit conversion must exist both ways.
        /// </summary>
        internal static bool AcceptableTypesForTwoWayBinding(Type itemType, Type propertyType)
        {
            if (propertyType == null || itemType == null)
            {
                return false;
            }
            if (itemType == propertyType)
            {
                return true;
            }
            if (itemType.IsArray && propertyType.IsArray)
            {
                return itemType.GetArrayRank() == propertyType.GetArrayRank()
                       && AcceptableTypesForTwoWayBinding(itemType.GetElementType(), propertyType.GetElementType());
            }
            if (propertyType == typeof(object))
            {
                return true;
            }
            if (itemType.IsInterface && propertyType.IsInterface && itemType.Name.Contains("HistoryBuffer") &&
                propertyType.Name.Contains("IEnumerable"))
            {
                // Binding to IEnumerable from HistoryBuffer
                return true;
            }
            // History buffers of the same generic shape are accepted when their element types are
            // acceptable.
            if (propertyType.IsGenericType
                && itemType.IsGenericType
                && propertyType.GetGenericTypeDefinition() == itemType.GetGenericTypeDefinition()
                && (itemType.GetGenericTypeDefinition() == typeof(IHistoryBuffer<>)
                    || itemType.GetGenericTypeDefinition() == typeof(I2DHistoryBuffer<>)))
            {
                return AcceptableTypesForTwoWayBinding(itemType.GetGenericArguments().First(), propertyType.GetGenericArguments().First());
            }
            if (CompareDataTypes.ImplicitConversionExists(itemType, propertyType)
                && CompareDataTypes.ImplicitConversionExists(propertyType, itemType))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false if any binding rejects the type. If a moderator suggests a coerced type
        /// and allowChangedType is set, type is replaced and true is returned at once, without
        /// checking the other bindings.
        /// </summary>
        private static bool IsDataItemTypeAcceptableToBindingsCore(DataItem dataItem, ref ValriTor type, bool setErrors, bool allowChangedType)
        {
            var allBindingsAreSupported = true;

            var oldType = type;
            var behavior = new PropertyBindingBehavior(type, dataItem.AdaptToDiagramType, dataItem.BufferSize);
            // A buffered item is checked through its buffered type. The behavior passed to
            // moderators still uses the unbuffered type.
            if (dataItem.BufferSize > 1)
            {
                oldType = type.GetBufferedTypeForType();
            }

            foreach (var bindingInfo in dataItem.BindingInfo)
            {
                var typeModerator = bindingInfo.Moderator;

                if (typeModerator != null)
                {
                    var compat = typeModerator.IsCompatibleBehavior(bindingInfo.PropertyName, behavior);
                    var changedTypesNotAllowed = false;

                    if (compat.Compatibility == PropertyTypeCompatibility.TypeDifferences)
                    {
                        if (compat.NewDataItemType != null)
                        {
                            if (compat.NewDataItemType.Value.Equals(type))
                            {
                                continue;
                            }
                            if (allowChangedType)
                            {
                                type = compat.NewDataItemType.Value;
                                return true;
                            }
                            changedTypesNotAllowed = true;
                        }
                        else
                        {
                            Log.Assert(1776042038, false, "Moderator returned TypeDifferences but no returned type!");
                            changedTypesNotAllowed = true;
                        }
                    }
                    // An Unknown answer means the moderator does not judge this binding, so the
                    // standard runtime-type check is skipped too.
                    if (compat.Compatibility == PropertyTypeCompatibility.Other)
                    {
                        continue;
                    }
                    if (changedTypesNotAllowed || compat.Compatibility == PropertyTypeCompatibility.Incompatible)
                    {
                        allBindingsAreSupported = false;
                        // When errors are recorded, every binding is checked so each conflict gets
                        // its own message.
                        if (setErrors)
                        {
                            dataItem.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.CreatePropertyConflictsWithDataItemTypeUserMessage(bindingInfo.ControlName, bindingInfo.PropertyName, type, dataItem.BufferSize > 1));
                            continue;
                        }

                        // If we are not setting DfirMessages, we can return early.
                        break;
                    }
                }

                // Standard path if the owning Module doesn't have a custom moderator/the moderator doesn't handle this instance.
                var propertyType = bindingInfo.PropertyType;
                if (!AcceptableTypesForTwoWayBinding(PFTypes.ValriTorToRuntimeType(oldType), propertyType))
                {
                    allBindingsAreSupported = false;
                    if (!setErrors)
                    {
                        // If we are not setting DfirMessages, we can return early.
                        break;
                    }
                    dataItem.SetDfirMessage(DataAccessorAndDataItemSpecificUserMessages.CreatePropertyConflictsWithDataItemTypeUserMessage(bindingInfo.ControlName, bindingInfo.PropertyName, type, dataItem.BufferSize > 1));
                }
            }

            return allBindingsAreSupported;
        }
    }
}
