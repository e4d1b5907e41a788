using System;
using NationalInstruments.ModularInstruments.DrateMex.Internal;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.DrateMex
{
    /// <summary>A facade component around a set of properties, events, and child components that represent the IVI-C Driver Utility Class identity driver capability.</summary>
    /// <remarks>Use the methods and properties on this object to configure the IVI-C Driver Utility Class of driver capability attributes attributes of the IVI driver and the specific driver.</remarks>
    public sealed class FgenDriverUtility : FgenSubObject, Ivi.Driver.IIviDriverUtility, IDisposable
    {
        /// <summary>
        /// Created once in the constructor and disposed with this object; every lock handed out
        /// here comes from it.
        /// </summary>
        private readonly LockManager _iviLockManager;
        private bool _isDisposed;

        /// <summary>
        /// The lock type and access key are passed straight to LockManager; this class does not
        /// inspect them.
        /// </summary>
        internal FgenDriverUtility(DrateMex session, LockType requestedLockType, string accessKey)
            : base(session)
        {
            _iviLockManager = new LockManager(session, requestedLockType, accessKey);
        }

        #region Driver Utility API

        #region Driver Utility Attributes

        /// <summary>Returns the hardware state of the instrument.</summary>
        /// <value>Returns the hardware state of the instrument.</value>
        public HardwareState HardwareState
        {
            get
            {
                // Members here call this object's own Lock(), which checks disposal before
                // locking.
                using (Lock())
                    return Session.Impl.GetHardwareState();
            }
        }

        /// <summary>Returns is self calibration supported.</summary>
        /// <value>Returns is self calibration supported.</value>
        public bool IsSelfCalibrationSupported
        {
            get
            {
                using (Lock())
                    return Session.Impl.GetSelfCalibrationSupported();
            }
        }

        /// <summary>Returns time of last successful self calibration (local time).</summary>
        /// <value>Returns time of last successful self calibration (local time).</value>
        public PrecisionDateTime LastSelfCalibrationDateTime
        {
            get
            {
                using (Lock())
                    return Session.Impl.GetSelfCalibrationLastDateAndTime();
            }
        }

        /// <summary>Returns device temperature at last successful self calibration (Celsius).</summary>
        /// <value>Returns device temperature at last successful self calibration (Celsius).</value>
        public double LastSelfCalibrationTemperature
        {
            get
            {
                using (Lock())
                    return Session.Impl.GetSelfCalibrationLastTemperature();
            }
        }

        #endregion

        /// <summary>Returns a value representing the locking capability of the implementing component.</summary>
        internal LockManager IviLockManager
        {
            get { return _iviLockManager; }
        }

        /// <summary>Stops a hardware task initiated after the INITIATION STATE has been entered, unless the task initiated is the ON,PENDING state.</summary>
        public void Disable()
        {
            using (Lock())
                Session.Impl.Disable();
        }

        /// <summary>Returns the next entry from the error queue. If the queue is empty, the method returns success with 0 for the error code.</summary>
        /// <returns>Returns the error code and message for the next entry on the error queue.</returns>
        public ErrorQueryResult ErrorQuery()
        {
            // An empty queue yields success with code 0, so check the code instead of waiting for
            // an exception.
            using (Lock())
                return Session.Impl.ErrorQuery();
        }

        /// <summary>Returns a value representing a lock manager for a scope of execution in which the implementing component can assume state consistency for a predefined level of exclusivity.</summary>
        /// <param name="maxTime">Number of milliseconds to wait to block this implementing component from other concurrent lock requests. Specify the maximum amount of time to block on a lock in this field.</param>
        /// <remarks>A standard use of this method would be in a using block: using( iviFgenComponent.Driver.Lock() ){}</remarks>
        /// <returns>Returns a value that represents the lock.</returns>
        public IIviDriverLock Lock(Ivi.Driver.PrecisionTimeSpan maxTime)
        {
            ThrowIfDisposed();
            // Checks disposal before delegating, so a lock is never requested from a disposed lock
            // manager.
            return IviLockManager.Lock(maxTime);
        }

        /// <summary>Returns a value representing a lock manager for a scope of execution in which the implementing component can assume state consistency for a predefined level of exclusivity using the default timeout (a negative number indicates an infinite timeout).</summary>
        /// <returns>Returns a value that represents the lock.</returns>
        public IIviDriverLock Lock()
        {
            ThrowIfDisposed();
            return IviLockManager.Lock();
        }

        /// <summary>Resets the instrument to a known state and sends initialization commands to the instrument.</summary>
        /// <remarks>
        /// <para>
        /// The initialization commands set instrument settings such as Headers Off, Short Command form, and Data Transfer Binary to the state necessary for the operation of the instrument driver.  
        /// </para>
        /// </remarks>
        public void Reset()
        {
            // Sends commands to the device; ResetWithDefaults below reloads defaults without
            // device I/O.
            using (Lock())
                Session.Impl.Reset();
        }

        /// <summary>Resets the device.
        /// Reverts the device to the User Default state if one exists.
        /// Otherwise, it resets the device to its factory default state.
        /// Calling ResetDevice also :
        /// aborts generation,
        /// disables script triggering,
        /// and returns all session properties to their default state.</summary>
        public void ResetDevice()
        {
            using (Lock())
                Session.Impl.ResetDevice();
        }

        /// <summary>Resets the instrument to a known state.
        /// Loads all properties with their default values. 
        /// Unlike reset() and ResetDevice(), this method does not send commands to the device.
        /// This method can be used to synchronize driver and device state when exceptions are encountered.</summary>
        public void ResetWithDefaults()
        {
            using (Lock())
                Session.Impl.ResetWithDefaults();
        }

        /// <summary>Runs the self-calibration routine on the specified channel.</summary>
        public void SelfCalibrate()
        {
            using (Lock())
                Session.Impl.SelfCalibrate();
        }

        /// <summary>Runs the instrument self-test routine and returns the test result(s).</summary>
        /// <returns>Returns the result of the self test routine.</returns>
        public SelfTestResult SelfTest()
        {
            using (Lock())
                return Session.Impl.SelfTest();
        }

        #endregion

        /// <summary>Frees resources used by the object and attempts to reduce the amount of garbage collection performed.</summary>
        public void Dispose()
        {
            // Finalization is suppressed because the lock manager has just been released.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        internal void ThrowIfDisposed()
        {
            // Once disposed, Lock() throws, so every member of this class that locks fails with an
            // object-disposed error.
            if (_isDisposed)
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ObjectDisposed(this);
        }

        private void Dispose(bool disposing)
        {
            // A second Dispose is a no-op, so the lock manager is disposed at most once.
            if (!_isDisposed)
            {
                // Only the explicit dispose path releases the lock manager; with disposing false
                // it is left alone.
                if (disposing)
                {
                    if (_iviLockManager != null)
                        _iviLockManager.Dispose();
                }
                // Set on both paths, so ThrowIfDisposed reports disposal either way.
                _isDisposed = true;
            }
        }
    }
}
