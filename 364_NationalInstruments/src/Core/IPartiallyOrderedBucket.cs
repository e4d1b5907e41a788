namespace NationalInstruments.Core
{
    /// <summary>
    /// A bucket of a partially ordered bucket system.
    /// </summary>
    public interface IPartiallyOrderedBucket
    {
        /// <summary>
        /// Gets the id of the bucket.
        /// </summary>
        System.Guid Id { get; }

        /// <summary>
        /// Gets the ids of the buckets that come before this one.
        /// </summary>
        System.Collections.Generic.ISet<System.Guid> Predecessors { get; }

        /// <summary>
        /// Gets the ids of the buckets that come after this one.
        /// </summary>
        System.Collections.Generic.ISet<System.Guid> Successors { get; }
    }
}
