using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides access to the status of a lock on a hardware contents.
    /// </summary>
    public interface ILockStatus
    {
        /// <summary>
        /// Returns true when the content is locked.
        /// </summary>
        bool IsLocked { get; }

        /// <summary>
        /// Returns a string describing the source of the lock.
        /// </summary>
        string LockSourceName { get; }

        /// <summary>
        /// Returns the cause of the lock.
        /// </summary>
        LockReason LockReason { get; }
    }

    /// <summary>
    /// Provides the ability to query if hardware is locked and if it is due to being on a virtual bench.
    /// </summary>
    public interface ILockStatusProvider
    {
        /// <summary>
        /// Gets the lockstatus associated wth the content. Note that this lockstatus may become invalid as a result of other user actions.
        /// </summary>
        ILockStatus GetLockStatus(ISystemModelContent content);
    }
}
