/*
 * Wraps an IIviDriverLock handed in at construction; Unlock releases it by forwarding straight to
 * the wrapped lock.
 */
using System.Security;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    [SecuritySafeCritical]
    public sealed class DmmDriverLock
    {
        private IIviDriverLock _iviDriverLock;

        public DmmDriverLock(IIviDriverLock iviDriverLock)
        {
            _iviDriverLock = iviDriverLock;
        }

        public void Unlock()
        {
            _iviDriverLock.Unlock();
        }
    }
}
