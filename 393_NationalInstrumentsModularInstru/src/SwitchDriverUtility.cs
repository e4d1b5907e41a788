namespace NationalInstruments.ModularInstruments.GaldaLor
{
    using System;
    using System.Security;
    using NationalInstruments;
    using Ivi.Driver;

    /// <summary>Represents the GALDALOR driver.</summary>
    public sealed class SwitchDriverUtility : SwitchSubObject, IIviDriverUtility
    {
        #region Construction
        /// <summary>
        /// Apart from Lock, each member takes the session lock around one driver call.
        /// </summary>
        internal SwitchDriverUtility(GaldaLor session) : base(session) { }
        #endregion Construction
        #region Methods and properties and events

        /// <summary>Queries the device for errors.</summary>
        [SecuritySafeCritical]
        public ErrorQueryResult ErrorQuery()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.ErrorQuery();
            }
        }
        
        /// <summary>Verifies the ability of the hardware to transmit and receive data. The device performs a self-test and reports whether the device passes the self-test.</summary>
        [SecuritySafeCritical()]
        public SelfTestResult SelfTest()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.SelfTest();
            }
        }

        /// <summary>Opens all channels on the switch device and aborts any scan that is in progress.</summary>
        [SecuritySafeCritical()]
        public void Disable()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Disable();
            }             
        }
 
        /// <summary>Resets the device to a known state. The session opens all channels and aborts any scan that is in progress. The method sets all attributes to their hard-coded default values.</summary>
        [SecuritySafeCritical()]
        public void ResetWithDefaults()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ResetWithDefaults();
            }
        }

        /// <summary>Returns the revision numbers of the driver as well as the firmware revision of the switch device.</summary>
		public SwitchRevisionQueryResult RevisionQuery()
        {
            // This locks through the session's IIviDriver.Utility, whose Lock returns the IVI lock
            // directly rather than a SwitchDriverLock. The using block releases it at the end
            // either way.
            using (((IIviDriver)Session).Utility.Lock())
            {
                return Session.Impl.RevisionQuery();
            }
        }

        /// <summary>Obtains a multithread lock on the device session.</summary>
        /// <returns>Returns a SwitchDriverLock object.</returns>
        public SwitchDriverLock Lock()
        {
            // Each call wraps a new lock from IviLockManager. The caller owns it and must dispose
            // it or call Unlock, or the session stays locked.
            return new SwitchDriverLock(Session.IviLockManager.Lock());
        }

        /// <summary>Obtains a multithread lock on the device session. Before doing so, the method waits until all other execution threads release their locks on the device session.</summary>
        /// <param name="maximumTime">Specifies the maximum amount of time to wait.  Specifying -1 causes this method to wait indefinitely.</param> 
        /// <returns>Returns a SwitchDriverLock object.</returns>
        public SwitchDriverLock Lock(Ivi.Driver.PrecisionTimeSpan maximumTime)
        {
            // Same ownership rule as Lock(). Per the summary, -1 waits indefinitely.
            return new SwitchDriverLock(Session.IviLockManager.Lock(maximumTime));
        }

        /// <summary>Modifies a session in the Configuration state by changing all hardware settings, the active scan list, the behavior of scan trigger outputs, and the behavior of the scanner advanced output.</summary>
        [System.Security.SecuritySafeCritical]
        public void Reset()
        {
            using(Session.Utility.Lock())
            {
                Session.Impl.Reset();
            }
        }       
        #endregion Methods and properties and events
        #region IVI Interface extended methods

        /// <summary>Obtains a multithread lock on the device session. The method waits until all other execution threads release their locks on the device session or until the specified amount of time elapses.</summary>
        /// <param name="maxTime">TimeSpan to wait.</param>
        /// <returns>Returns an IIviDriverLock object.</returns>
        [SecuritySafeCritical]
        IIviDriverLock IIviDriverUtility.Lock(Ivi.Driver.PrecisionTimeSpan maxTime)
        {
            // IVI callers receive the unwrapped IVI lock and release it themselves.
            return Session.IviLockManager.Lock(maxTime);
        }

        /// <summary>Obtains a multithread lock on the device session. The method waits until all other execution threads release their locks on the device session.</summary>
        [SecuritySafeCritical]
        IIviDriverLock IIviDriverUtility.Lock()
        {
            return Session.IviLockManager.Lock();
        }
        #endregion IVI Interface extended methods
    }
}
