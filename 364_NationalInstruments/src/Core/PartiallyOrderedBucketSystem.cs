using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// PartiallyOrderedBucketSystem provides shared types, values and methods for the Partially Ordered Bucket System.
    /// </summary>
    public static class PartiallyOrderedBucketSystem
    {
        /// <summary> This EmptyGuidSet represents the Set of IArrangeableBucket.Predecessors for which none
        /// were specified. (i.e. 'IArrangeableBucket.Predecessors is null')</summary>
        public static readonly ISet<Guid> EmptyGuidSet = new HashSet<Guid>();
    }
}
