/*
 * Decides whether a ValriTor is a shape a graph can plot. It accepts analog waveforms, 2D arrays
 * of numerics, and 1D arrays of numerics, waveforms or clusters. It also accepts clusters shaped
 * as coordinates of arrays, as one array of coordinate clusters, or as two doubles followed by a
 * numeric array. Every element check goes through IsAllowedNumeric, which rejects enumerations and
 * then applies an optional predicate; a null predicate accepts any other numeric. The internal
 * extension overloads fix that predicate to TypeFilterForGraphDataView. IndexableData carries only
 * a length.
 */
using System;
using System.Linq;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    public static class GraphDataTypeChecker
    {
        public static bool Check(ValriTor type, Predicate<ValriTor> numericTypeFilter)
        {
            // An unset type is never graph data.
            if (type.IsUnset())
            {
                return false;
            }

            if (type.IsAnalogWaveform())
            {
                // Only the filter is applied to the waveform's sample type here, not the numeric
                // and enumeration checks of IsAllowedNumeric.
                return type.GetAnalogWaveformSampleType().IsAllowedByFilter(numericTypeFilter);
            }

            if (type.IsArray())
            {
                var elementType = type.GetElementTypeUsingEphemeral();
                // Rank 2 accepts only numeric elements, rank 1 allows richer elements, and any
                // other rank is rejected.
                return type.GetRank() == 2 ? Check2DElementType(elementType, numericTypeFilter)
                                           : type.GetRank() == 1 && Check1DElementType(elementType, numericTypeFilter);
            }
            // Non-array types fall through to the cluster shapes; a non-cluster returns false
            // there.
            return IsAllowedCluster(type, numericTypeFilter);
        }

        private static bool Check2DElementType(ValriTor elementType, Predicate<ValriTor> numericTypeFilter)
        {
            return IsAllowedNumeric(elementType, numericTypeFilter);
        }

        private static bool Check1DElementType(ValriTor elementType, Predicate<ValriTor> numericTypeFilter)
        {
            // Unlike the top-level waveform case, waveform elements inside an array get the full
            // numeric check.
            if (elementType.IsAnalogWaveform())
            {
                return IsAllowedNumeric(elementType.GetAnalogWaveformSampleType(), numericTypeFilter);
            }

            if (elementType.IsCluster())
            {
                var fields = elementType.GetFields().ToArray();
                // A cluster element passes either as a single scalar coordinate or as any of the
                // cluster shapes accepted at the top level.
                return IsCoordinateCluster(fields, numericTypeFilter) ||
                       IsAllowedCluster(fields, numericTypeFilter);
            }

            return IsAllowedNumeric(elementType, numericTypeFilter);
        }

        public static bool IsAllowedCluster(ValriTor type, Predicate<ValriTor> numericTypeFilter)
        {
            if (!type.IsCluster())
            {
                return false;
            }

            return IsAllowedCluster(type.GetFields().ToArray(), numericTypeFilter);
        }

        private static bool IsAllowedCluster(ValriTor[] fields, Predicate<ValriTor> numericTypeFilter)
        {
            // The three shapes are alternatives; the first one that matches decides.
            return IsCoordinateClusterOfArrays(fields, numericTypeFilter) ||
                   IsClusterOf1DArrayOfCoordinateCluster(fields, numericTypeFilter) ||
                   IsMagicSpectrumCluster(fields, numericTypeFilter);
        }

        private static bool Is1DNumericArray(ValriTor dataType, Predicate<ValriTor> numericTypeFilter)
        {
            return dataType.IsArray() && dataType.GetRank() == 1 && IsAllowedNumeric(dataType.GetElementType(), numericTypeFilter);
        }

        private static bool Is1DTimestampArray(ValriTor dataType)
        {
            return dataType.IsArray() && dataType.GetRank() == 1 && dataType.GetElementType().IsTimestamp();
        }

        public static bool IsMagicSpectrumCluster(ValriTor[] fields, Predicate<ValriTor> numericTypeFilter)
        {
            // Exactly three fields: two doubles, which bypass the filter, then a 1D array of
            // allowed numerics.
            return fields.Length == 3 && fields[0].GetDataType().IsDouble() && fields[1].GetDataType().IsDouble() && Is1DNumericArray(fields[2].GetDataType(), numericTypeFilter);
        }

        public static bool IsCoordinateCluster(ValriTor[] fields, Predicate<ValriTor> numericTypeFilter)
        {
            // One field must be an allowed numeric. With two fields, the first may also be a
            // timestamp, so {timestamp, double} passes but {double, timestamp} does not; any other
            // count fails.
            if (fields.Length == 1)
            {
                return IsAllowedNumeric(fields[0].GetDataType(), numericTypeFilter);
            }
            if (fields.Length == 2)
            {
                var firstElementOfUnbundledCluster = fields[0].GetDataType();
                return (IsAllowedNumeric(firstElementOfUnbundledCluster, numericTypeFilter) || firstElementOfUnbundledCluster.IsTimestamp()) && IsAllowedNumeric(fields[1].GetDataType(), numericTypeFilter);
            }
            return false;
        }

        public static bool IsCoordinateClusterOfArrays(ValriTor[] fields, Predicate<ValriTor> numericTypeFilter)
        {
            // Same field rules as IsCoordinateCluster, applied to 1D arrays: either one numeric
            // array, or a numeric or timestamp array followed by a numeric array.
            if (fields.Length == 1)
            {
                return Is1DNumericArray(fields[0].GetDataType(), numericTypeFilter);
            }
            if (fields.Length == 2)
            {
                var firstElementOfUnbundledCluster = fields[0].GetDataType();
                return (Is1DNumericArray(firstElementOfUnbundledCluster, numericTypeFilter) || Is1DTimestampArray(firstElementOfUnbundledCluster)) && Is1DNumericArray(fields[1].GetDataType(), numericTypeFilter);
            }
            return false;
        }

        public static bool IsClusterOf1DArrayOfCoordinateCluster(ValriTor[] fields, Predicate<ValriTor> numericTypeFilter)
        {
            // The cluster must have exactly one field, and that field must be a 1D array of
            // coordinate clusters.
            return fields.Length == 1 && Is1DArrayOfCoordinateClusters(fields[0].GetDataType(), numericTypeFilter);
        }

        private static bool Is1DArrayOfCoordinateClusters(ValriTor type, Predicate<ValriTor> numericTypeFilter)
        {
            return type.IsArray() && type.GetRank() == 1 && type.GetElementType().IsCluster() &&
                   IsCoordinateCluster(type.GetElementType().GetFields().ToArray(), numericTypeFilter);
        }

        #region ValriTor extensions

        private static bool IsAllowedByFilter(this ValriTor type, Predicate<ValriTor> filter)
        {
            // A null filter accepts every type.
            return filter == null || filter(type);
        }

        private static bool IsAllowedNumeric(this ValriTor type, Predicate<ValriTor> numericTypeFilter)
        {
            // Enumerations are rejected even though they count as numeric.
            return type.IsNumeric() && !type.IsEnumeration() && type.IsAllowedByFilter(numericTypeFilter);
        }

        internal static bool IsMagicSpectrumCluster(this ValriTor dataType)
        {
            if (!dataType.IsCluster())
            {
                return false;
            }
            return IsMagicSpectrumCluster(dataType.GetFields().ToArray(), TypeFilterForGraphDataView);
        }

        internal static bool IsCoordinateClusterOfArrays(this ValriTor dataType)
        {
            if (!dataType.IsCluster())
            {
                return false;
            }
            return IsCoordinateClusterOfArrays(dataType.GetFields().ToArray(), TypeFilterForGraphDataView);
        }

        internal static bool Is1DArrayOfCoordinateClusters(this ValriTor dataType)
        {
            return Is1DArrayOfCoordinateClusters(dataType, TypeFilterForGraphDataView);
        }

        internal static bool IsXYPlot(this ValriTor dataType)
        {
            // For arrays whose elements are clusters, one field must wrap an array of coordinate
            // clusters, while two fields may be a scalar coordinate or a coordinate of arrays; the
            // three-field spectrum shape is not an XY plot.
            if (dataType.IsArrayOfType(type => type.IsCluster(), 1))
            {
                ValriTor[] fields = dataType.GetElementType().GetFields().ToArray();
                switch (fields.Length)
                {
                    case 1:
                        return IsClusterOf1DArrayOfCoordinateCluster(fields, TypeFilterForGraphDataView);
                    case 2:
                        return IsCoordinateCluster(fields, TypeFilterForGraphDataView) || IsCoordinateClusterOfArrays(fields, TypeFilterForGraphDataView);                        
                }
            }
            else if (dataType.IsCluster())
            {
                // For a bare cluster, a two-field scalar coordinate is rejected; only the array
                // forms count, and any other field count falls through to false.
                ValriTor[] fields = dataType.GetFields().ToArray();
                switch (fields.Length)
                {
                    case 1:
                        return IsClusterOf1DArrayOfCoordinateCluster(fields, TypeFilterForGraphDataView);
                    case 2:
                        return IsCoordinateClusterOfArrays(fields, TypeFilterForGraphDataView);
                }
            }
            return false;
        }

        public static bool TypeFilterForGraphDataView(ValriTor numericElementType)
        {
            if(!numericElementType.IsNumeric() ||
                numericElementType.IsEnumeration())
            {
                return false;
            }
            // Floating-point and complex types always pass, while fixed-point and integer types
            // pass only up to 52 bits, so a 32-bit integer is accepted and a 64-bit integer is
            // rejected.
            return numericElementType.IsSingle() || numericElementType.IsDouble() ||
                        numericElementType.IsComplexSingle() || numericElementType.IsComplexDouble() ||
                       (numericElementType.IsAnyFixedPoint() || numericElementType.IsInteger())
                        && (numericElementType.GetSizeOfTypeInBits() <= 52);
        }
       

        #endregion ValriTor extensions

    }

    /// <summary>
    /// Metadata holding only a length, set once in the constructor and never checked for range.
    /// </summary>
    public sealed class IndexableData : IIndexableDataMetadata
    {
        public IndexableData(int length)
        {
            Length = length;
        }

        public int Length { get; }
    }
}
