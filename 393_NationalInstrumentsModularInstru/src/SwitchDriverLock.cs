namespace NationalInstruments.ModularInstruments.GaldaLor
{
    using System;
    using System.Security;
    using NationalInstruments.Restricted;
    using Ivi.Driver;
    
    /// <summary>A class to lock and unlock the GALDALOR driver</summary>
    public sealed class SwitchDriverLock : IDisposable
    {
        /// <summary>
        /// Disposing this wrapper calls Unlock on the IVI lock it holds, so callers can release the
        /// session with a using block. Dispose is implemented explicitly and is reached through
        /// using or an IDisposable cast.
        /// </summary>
        private readonly IIviDriverLock _iviDriverLock;
        
        /// <summary>Initializes a new instance with the specified parameters.</summary>
        /// <param name="iviDriverLock">Specifies the GALDALOR driver lock.</param>
        public SwitchDriverLock(IIviDriverLock iviDriverLock)
        {
            if (iviDriverLock == null)
            {
                ExceptionBuilderBase.ArgumentNull("iviDriverLock");
            }
            _iviDriverLock = iviDriverLock;
        }

        /// <summary>Unlocks the GALDALOR driver</summary>
        public void Unlock()
        {
            _iviDriverLock.Unlock();
        }

        [SecuritySafeCritical]
        void IDisposable.Dispose()
        {
            Unlock();
        }
    }
}
