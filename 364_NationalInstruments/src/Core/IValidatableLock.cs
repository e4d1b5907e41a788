using System.Collections.Generic;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Interface that all locks may extend to
	/// allow lock to locker checking. This
	/// interface is for internal diagnostic purposes.
	/// </summary>
	public interface IValidatableLock
	{
		/// <summary>
		/// Should return the identifying name of this lock
		/// </summary>
		string LockName { get; }

		/// <summary>
		/// Debug hook that will be called when a thread
		/// will attempt to take the lock.
		/// </summary>
		/// <param name="acquiredLock">The lock that is
		/// being acquired.</param>
		/// <param name="heldLocksOnThisThread">All of the
		/// locks held on the current thread, including the
		/// lock that is being acquired.</param>
		void ValidateStateOnLockAcquire(IValidatableLock acquiredLock, IReadOnlyCollection<IValidatableLock> heldLocksOnThisThread);

		/// <summary>
		/// Debug hook that will be called when a thread
		/// will attempt to release the lock.
		/// </summary>
		/// <param name="releasedLock">The lock that is
		/// being released.</param>
		/// <param name="heldLocksOnThisThread">All of the
		/// locks held on the current thread, including
		/// the lock that is being released (which will be
		/// the last lock in the enumeration).</param>
		void ValidateStateOnLockRelease(IValidatableLock releasedLock, IReadOnlyCollection<IValidatableLock> heldLocksOnThisThread);
	}
}
