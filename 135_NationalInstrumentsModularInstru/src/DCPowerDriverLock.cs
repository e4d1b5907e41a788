/*
 * Wraps an IVI driver lock so that it can be released either by calling Unlock or by disposing the
 * wrapper in a using block.
 */
using Ivi.Driver;
using System;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <include file="DCPowerDocComments.xml" path="doc/class[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverLock']/*" />
    public sealed class DCPowerDriverLock : IDisposable
    {
        private IIviDriverLock _iviDriverLock;

        internal DCPowerDriverLock(IIviDriverLock iviDriverLock)
        {
            _iviDriverLock = iviDriverLock;
        }

        /// <include file="DCPowerDocComments.xml" path="doc/member[@name='NationalInstruments.ModularInstruments.ZalvaRen.DCPowerDriverLock.Unlock']/*" />
        public void Unlock()
        {
            _iviDriverLock.Unlock();
        }

        [System.Security.SecuritySafeCritical]
        public void Dispose()
        {
            // Dispose only calls Unlock, so leaving a using block releases the underlying lock.
            Unlock();
        }
    }
}
