using System;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the read lock of a given kind that 259's component helpers take (an upgradeable read, under which
    // the same thread goes on to write).
    public partial class Element
    {
        /// <summary>
        /// Takes the read lock of the model of the given kind; disposing the token releases it. The model lock lets a
        /// thread that holds it for reading take it for writing too, so an upgradeable read is a read lock; no lock is
        /// taken for <see cref="ReadLockType.NoLock"/>.
        /// </summary>
        /// <param name="lockType">The kind of read lock.</param>
        /// <returns>The token.</returns>
        public IDisposable AcquireModelReadLock(ReadLockType lockType)
        {
            return lockType == ReadLockType.NoLock ? new DisposeAction(() => { }) : AcquireModelReadLock();
        }
    }
}
