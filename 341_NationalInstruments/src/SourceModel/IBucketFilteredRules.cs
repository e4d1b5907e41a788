using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the bucket contract FilteredRule.cs's buckets export and
    // MasterFilteredRule orders its rules by (the MEF caches of 255 and 342 name it as an export type).

    /// <summary>
    /// A bucket that <see cref="FilteredRule"/>s run in, ordered by its predecessors and successors.
    /// </summary>
    public interface IBucketFilteredRules : IPartiallyOrderedBucket
    {
    }
}
