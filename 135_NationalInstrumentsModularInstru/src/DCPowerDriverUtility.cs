using System;
using System.Linq;

using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using System.Security.Permissions;
using System.Security;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Represents the instrument driver utility as a sub object containing methods of the NI-DCPower instrument driver utility class.
    /// </summary>
    public sealed class DCPowerDriverUtility : DCPowerSubObject, IIviDriverUtility
    {
        /// <summary>
        /// Builds the instrument driver utility sub object that belongs to the NI-DCPower instrument driver object.
        /// </summary>
        /// <param name="session">Represents an instance of an NI-DCPower instrument driver session.</param>
        internal DCPowerDriverUtility(ZalvaRen session)
            : base(session)
        {
        }

        #region Lock

        /// <summary>
        /// Aquires a lock on the driver's I/O session.
        /// </summary>
        /// <returns>
        /// Returns the new lock.
        /// </returns>
        /// <remarks>
        /// Call this method prior to a series of driver calls that need to maintain uninterrupted communication with the device. Examples include commands that must maintain a particular order.
        /// </remarks>
        public DCPowerDriverLock Lock()
        {
            // The IVI lock is wrapped in DCPowerDriverLock. Members such as the Coercion accessor
            // take this lock and then call setters that take it again, so the lock manager has to
            // let the same thread re-acquire it.
            return new DCPowerDriverLock(Session.IviLockManager.Lock());
        }

        /// <summary>
        /// Acquires a lock on the driver's I/O session.
        /// </summary>
        /// <param name="maximumTime">
        /// Specifies the maximum time to wait for the lock to be acquired.
        /// </param>
        /// <returns>
        /// Returns the new lock.
        /// </returns>
        /// <remarks>
        /// Call this method prior to a series of driver calls that must not be interrupted with calls from other threads. Passing in timeout value 0 can be used to test if a thread already has aquired a lock.
        /// </remarks>
        public DCPowerDriverLock Lock(Ivi.Driver.PrecisionTimeSpan maximumTime)
        {
            // A new PrecisionTimeSpan is built from maximumTime's whole seconds and
            // SecondsFractional before it is passed to the lock manager.
            Ivi.Driver.PrecisionTimeSpan precisionTimeSpan = new Ivi.Driver.PrecisionTimeSpan(maximumTime.SecondsTotal, maximumTime.SecondsFractional);
            return new DCPowerDriverLock(Session.IviLockManager.Lock(precisionTimeSpan));
        }
        #endregion

        #region utility methods


        /// <summary>
        /// Resets the instrument to a known state and sends initialization commands to the instrument.
        /// </summary>
        public void Reset()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Reset();
            }
        }

        /// <summary>
        /// Resets the device and applies initial user specified settings from the specified setting strings.
        /// </summary>
        public void ResetDevice()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ResetDevice();
            }
        }

        /// <summary>
        /// Error query is not supported; raises a warning stating so and returns an empty result.
        /// </summary>
        /// <returns>
        /// Returns an empty error query result.
        /// </returns>
        public Ivi.Driver.ErrorQueryResult ErrorQuery()
        {
            // The instrument is never queried. ErrorQueryNotSupported goes out through
            // RaiseWarningEvents, and a default ErrorQueryResult comes back.
            this.Session.SpecificDriverOperation.RaiseWarningEvents(
                    DCPowerWarning.ErrorQueryNotSupported);
            return new Ivi.Driver.ErrorQueryResult();
        }

        /// <summary>
        /// Resets the instrument to a known state and sends initialization commands to the instrument including initial user-specified settings from the previous call to DCPower.DriverUtility.ResetWithDefaults.
        /// </summary>
        public void ResetWithDefaults()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ResetWithDefaults();
            }
        }


        /// <summary>
        /// Runs the instrument self-test routine and returns the test result.
        /// </summary>
        /// <returns>
        /// Returns the self-test result, indicating whether any errors were detected when the instrument ran self test.
        /// </returns>
        public DCPowerSelfTestResult SelfTest()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.SelfTest();
            }
        }


        /// <summary>
        /// This method aborts a previously initiated measurement and returns the the device to the Idle state. This method does not check instrument status.
        /// </summary>
        public void Disable()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Disable();
            }
        }

        #region Import and Export Configurations

        /// <summary>
        /// This method imports a session configuration from the specified file path and applies it to any newly created session.
        /// </summary>
        /// <param name="filePath">Specifies the absolute file path to import the file from.</param>
        /// <remarks>
        /// This method imports a session configuration from the specified file path and applies it to any newly created session. Notice that channel-based properties correspond to the order in which that channel appears in a channel map (i.e., a port).
        /// </remarks>
        public void ImportAttributeConfigurationFile(string filePath)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ImportAttributeConfigurationFile(filePath);
            }
        }

        /// <summary>
        /// This method exports the attribute configuration of the session to the specified file.
        /// </summary>
        /// <param name="filePath">Specifies the absolute file path to the file that contains the exported property settings.</param>
        /// <remarks>
        /// This method exports the attribute configuration of the session to the specified file. Notice that channel-based properties correspond to the order in which that channel appears in a channel list (i.e., a port).
        /// </remarks>
        public void ExportAttributeConfigurationFile(string filePath)
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ExportAttributeConfigurationFile(filePath);
            }
        }

        /// <summary>
        /// This method imports a session configuration from the specified byte array and configures the newly created session.
        /// </summary>
        /// <param name="configuration">Specifies an opaque data buffer that holds configuration information for the driver session.</param>
        /// <remarks>
        /// This method imports a session configuration from the specified buffer and applies it to the session. Notice that channel-based properties correspond to the order in which that channel appears in the channel list (i.e., a port).
        /// </remarks>
        public void ImportAttributeConfigurationBuffer(byte[] configuration)
        {
            // The null check runs before the lock is taken, so a null buffer fails without waiting
            // on other threads.
            if (configuration == null)
            {
                throw new NullReferenceException(String.Format("{0} parameter cannot be null.", "configuration"));
            }

            using (Session.Utility.Lock())
            {
                Session.Impl.ImportAttributeConfigurationBuffer(configuration);
            }
        }

        /// <summary>
        /// This method exports the attribute configuration of the session and returns it in the configuration buffer.
        /// </summary>
        /// <remarks>
        /// This method exports the attribute configuration of the session and returns it in the configuration buffer. The buffer can then be imported using the ImportAttributeConfigurationBuffer method. Notice that channel-based properties correspond to the order in which that channel appears in the channel list (i.e., a port).
        /// </remarks>
        public byte[] ExportAttributeConfigurationBuffer()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.ExportAttributeConfigurationBuffer();
            }
        }
        #endregion
        #endregion

        #region IIviDriverUtility interface members

        [SecuritySafeCritical]
        void Ivi.Driver.IIviDriverUtility.Disable()
        {
            Disable();
        }

        [SecuritySafeCritical]
        Ivi.Driver.ErrorQueryResult Ivi.Driver.IIviDriverUtility.ErrorQuery()
        {
            // This behaves like the public ErrorQuery: a warning is raised, and an empty result is
            // returned without contacting the instrument.
            Session.DriverOperation.RaiseWarningEvents(
                DCPowerWarning.ErrorQueryNotSupported);
            return new Ivi.Driver.ErrorQueryResult();
        }

        [SecuritySafeCritical]
        Ivi.Driver.IIviDriverLock Ivi.Driver.IIviDriverUtility.Lock(Ivi.Driver.PrecisionTimeSpan maxTime)
        {
            // The IVI Lock members return the lock manager's lock directly, without the
            // DCPowerDriverLock wrapper, and pass maxTime on as given.
            return this.Session.IviLockManager.Lock(maxTime);
        }

        [SecuritySafeCritical]
        Ivi.Driver.IIviDriverLock Ivi.Driver.IIviDriverUtility.Lock()
        {
            return this.Session.IviLockManager.Lock();
        }

        [SecuritySafeCritical]
        void Ivi.Driver.IIviDriverUtility.Reset()
        {
            Reset();
        }

        [SecuritySafeCritical]
        void Ivi.Driver.IIviDriverUtility.ResetWithDefaults()
        {
            ResetWithDefaults();
        }

        [SecuritySafeCritical]
        Ivi.Driver.SelfTestResult Ivi.Driver.IIviDriverUtility.SelfTest()
        {
            // The DCPower result is converted to the IVI type by carrying over Code and Message.
            DCPowerSelfTestResult driverResult = SelfTest();
            return new Ivi.Driver.SelfTestResult(driverResult.Code, driverResult.Message);
        }
        #endregion
    }
}
