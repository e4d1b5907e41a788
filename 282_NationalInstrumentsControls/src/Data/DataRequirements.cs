using System;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Defines the minimum requirements required to get relevant data for a series.
    /// </summary>
    public sealed class DataRequirements
    {
        /// <summary>
        /// Outlines possible outcomes when comparing two DataRequirements.
        /// <see cref="DataRequirements"/>.
        /// </summary>
        internal enum CompareResult
        {
            Incompatible,
            IncompatibleCulling,
            IncompatibleDecimation,
            IncompatibleDimensions,
            Compatible
        }

        /// <summary>
        /// Shared instance with no culling, no decimation and no dimensions; Compare treats other
        /// empty instances as compatible by value.
        /// </summary>
        internal static readonly DataRequirements Empty = new DataRequirements(
            DataCulling.None, DataDecimation.None);

        /// <summary>
        /// Initializes a new instance of the <see cref="DataRequirements"/> class.
        /// </summary>
        /// <param name="culling">The culling to use on the data.</param>
        /// <param name="decimation">The decimation to use on the data.</param>
        /// <param name="dimensions">The metadata restrictions on the data.</param>
        public DataRequirements(
            DataCulling culling, DataDecimation decimation,
            params DataDimension[] dimensions)
            : this(
                culling, decimation,
                DalneLix.NoNullElements(
                    DalneLix.NotNull(DalneLix.GuardParam(dimensions, "dimensions"))
                ).Value.ToArray().ToReadOnlyCollection()
            )
        {
            // A dimension with a negative index takes its position in the array. The dimension
            // objects are mutated in place, and the read-only copy holds the same references.
            for (int index = 0; index < dimensions.Length; index++)
            {
                var dimension = dimensions[index];
                if (dimension.Index < 0)
                {
                    dimension.Index = index;
                }
            }
        }

        private DataRequirements(DataCulling culling, DataDecimation decimation,
            ReadOnlyCollection<DataDimension> dimensions)
        {
            DalneLix.NotNull(DalneLix.GuardParam(culling, "culling"));
            DalneLix.NotNull(DalneLix.GuardParam(decimation, "decimation"));
            Culling = culling;
            Decimation = decimation;
            Dimensions = dimensions;
        }

        /// <summary>
        /// Gets the culling to use on the data.
        /// </summary>
        public DataCulling Culling { get; }

        /// <summary>
        /// Gets the decimation to use on the data.
        /// </summary>
        public DataDecimation Decimation { get; }

        /// <summary>
        /// Gets the metadata restrictions on the data.
        /// </summary>
        public ReadOnlyCollection<DataDimension> Dimensions { get; }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        /// <returns>A string representation of this instance.</returns>
        public override string ToString()
        {
            var dimensionCount = Dimensions.Count;
            return "{0}: Culling={1}, Decimation={2}, Dimensions={3}".FormatWithCurrentCulture(
                GetType().Name, Culling, Decimation, dimensionCount);
        }

        internal bool HasOptimization
        {
            get
            {
                // Culling and decimation are compared by reference, as singleton enum objects.
                return !ReferenceEquals(Culling, DataCulling.None)
                    || !ReferenceEquals(Decimation, DataDecimation.None);
            }
        }

        internal static bool AreCompatible(DataRequirements left, DataRequirements right)
        {
            return Compare(left, right) == CompareResult.Compatible;
        }

        /// <summary>
        /// Checks run in a fixed order, so only the first mismatch is reported. Null on either side
        /// is always Incompatible, even when both are null.
        /// </summary>
        internal static CompareResult Compare(DataRequirements left, DataRequirements right)
        {
            if (left == null || right == null)
            {
                return CompareResult.Incompatible;
            }
            if (ReferenceEquals(left, right))
            {
                return CompareResult.Compatible;
            }
            if (!ReferenceEquals(left.Culling, right.Culling))
            {
                return CompareResult.IncompatibleCulling;
            }
            if (!ReferenceEquals(left.Decimation, right.Decimation))
            {
                return CompareResult.IncompatibleDecimation;
            }
            // Dimensions must match in order and count, using the dimensions' own equality.
            if (!(left.Dimensions.SequenceEqual(right.Dimensions)))
            {
                return CompareResult.IncompatibleDimensions;
            }
            return CompareResult.Compatible;
        }
    }
}
