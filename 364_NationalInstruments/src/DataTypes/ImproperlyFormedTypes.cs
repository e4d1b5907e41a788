using System;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Types that are improperly formed.
    /// </summary>
    [Flags]
    public enum ImproperlyFormedTypes
    {
        /// <summary>
        /// Type is not improperly formed.
        /// </summary>
        None = 0,

        /// <summary>
        /// Type is void.
        /// </summary>
        Void = 1,

        /// <summary>
        /// Array or cluster type is made up of void and no data values.
        /// </summary>
        EmptyCluster = 2,

        /// <summary>
        /// Type could not be resolved due to a missing reference
        /// </summary>
        InvalidExternalDataValueReference = 4,

        /// <summary>
        /// An array of elements that carry no data (void, or clusters of nothing).
        /// </summary>
        EmptyArray = 8,

        /// <summary>
        /// A fixed-point number wider than 64 bits.
        /// </summary>
        OverLengthFixedPoint = 16,
    }
}
