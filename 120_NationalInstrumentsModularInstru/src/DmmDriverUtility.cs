namespace NationalInstruments.ModularInstruments.SelbeDor
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Security;
    using Ivi.Driver;
    using System;
    using NationalInstruments.ModularInstruments.SelbeDor.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents the object that provides access to the IVI driverUtility interface of this class library's API.
    /// </summary>
    /// <seealso cref="Ivi.Driver.IIviDriverUtility"/>
    [SecuritySafeCritical]
    public sealed class DmmDriverUtility : DmmSubObject, IIviDriverUtility
    {
        #region Constructors

        internal DmmDriverUtility(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        /// <summary>
        /// The channel name is stored by the base class; the one-argument constructor passes an
        /// empty string.
        /// </summary>
        internal DmmDriverUtility(SelbeDor session, string channelName)
            : base(session, channelName)
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// This is an internal utility method used by the InteractiveControls utility for the 4022.
        /// Users should not call this directly.
        /// </summary>
        /// <param name="resourceName">The resource name.</param>
        /// <param name="configuration">The NI 4022 hardware connection mode.</param>
        public static void NI4022Control(string resourceName, Dmm4022ConfigurationMode configuration)
        {
            // Static and sessionless: no driver lock is taken, and the call goes straight to the
            // implementation with the resource name.
            DmmImpl.NI4022Control(resourceName, configuration);
        }

        /// <summary>
        /// Removes the instrument from a known state by performing actions such as aborting an acquisition, closing any open sessions, and clearing waveforms in memory.
        /// </summary>
        /// <remarks>
        /// The Reset method changes state properties to their default values and resets the instrument, but does not change properties that are affected by VISA or that configure the mechanical relays on the instrument.
        /// To restore all SELBEDOR configuration properties to their default states, call the ResetWithDefaults method.
        /// Reset does not perform a parallel reset on devices unless the VISA API reset call does so.
        /// If you use an NI-DAQmx task to measure the value on a pin and then call Reset, NI-DAQmx changes the parallel mode to Disabled.
        /// If you call GetAttributeXXX before calling Reset, the values returned might not be the power-on default values.
        /// After calling Reset, the values are the default values.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.Reset()"/>
        public void Reset()
        {
            DmmDriverLock driverLock = null;
            try
            {
                // The lock is taken through the session's utility object, so every sub-object
                // serialises on the same session lock manager.
                driverLock = this.Session.DriverUtility.Lock();
                this.Session.Impl.Reset();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Places the instrument in a default state, clears interchangeability data, and disables the instrument I/O.
        /// </summary>
        /// <remarks>
        /// The ResetWithDefaults method changes state properties to their default values
        /// and resets the instrument, and restores all configuration properties to their default states.
        /// Call the Reset method to change state properties to their default values and not restore configuration properties to their default states.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.ResetWithDefaults()"/>
        public void ResetWithDefaults()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                this.Session.Impl.ResetWithDefaults();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Places the instrument in a state that is safe for shutdown.
        /// </summary>
        /// <remarks>Note that Disable places the instrument to a safe shutdown state, but does not change configuration or state properties.</remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.Disable()"/>
        public void Disable()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                this.Session.Impl.Disable();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Returns the revision numbers of the instrument driver and instrument firmware and the date the instrument driver was built.
        /// </summary>
        /// <param name="instrumentDriverRevision">The instrument driver revision.</param>
        /// <param name="firmwareRevision">The firmware revision on the device.</param>
        /// <seealso cref="Ivi.Driver.IIviDriverServices.RevisionQuery(out string, out string)"/>
        public void RevisionQuery(out string instrumentDriverRevision, out string firmwareRevision)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                // Both out values come straight from the implementation. If it throws, the
                // exception leaves this method after the lock is released.
                this.Session.Impl.RevisionQuery(out instrumentDriverRevision, out firmwareRevision);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Queries the instrument for any error messages and removes by reading from the error queue.
        /// </summary>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.ErrorQuery()"/>
        /// <seealso cref="ErrorQueryResult"/>
        [SecuritySafeCritical]
        public Ivi.Driver.ErrorQueryResult ErrorQuery()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                int errCode;
                string errorMessage;
                this.Session.Impl.GetError(out errCode, out errorMessage);
                // The code and message are passed through from the implementation unchanged.
                // Nothing is thrown here for a non-zero code.
                return new ErrorQueryResult(errCode, errorMessage.ToString());
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Removes error information that is stored on the SELBEDOR device.
        /// </summary>
        /// <remarks>
        /// .NET users should not call this.
        /// .Net users should instead rely on .NET exception handling to obtain error information.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.ClearError()"/>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use .NET exception handling to obtain error information.")]
        public void ClearError()
        {
            // The using block releases the interface lock through Dispose, even when the clear
            // fails.
            using ((Session.DriverUtility as IIviDriverUtility).Lock())
            {
                this.Session.Impl.ClearError();
            }
        }

        /// <summary>
        /// Performs a self-test on the instrument.
        /// </summary>
        /// <remarks>
        /// A self-test is a basic confidence check and is not a guarantee that the instrument is operating correctly.
        /// If a self-test fails, you should contact the instrument vendor.
        /// </remarks>
        /// <returns>A record of the result of the self-test.</returns>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.SelfTest()"/>
        /// <seealso cref="DmmSelfTestResult"/>
        public DmmSelfTestResult SelfTest()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                short selfTestCode;
                string selfTestMessage;
                // The code arrives as a short and is stored with the message in the
                // driver-specific result.
                this.Session.Impl.SelfTest(out selfTestCode, out selfTestMessage);
                return new DmmSelfTestResult(selfTestCode, selfTestMessage);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Acquires a lock on the SELBEDOR session for exclusive use of the instrument.
        /// </summary>
        /// <returns>An Dmm lock object.</returns>
        /// <remarks>
        /// Use the Lock method when multithreading or multiprocessing to provide exclusive access to the
        /// DMM instrument for this session between the calling thread or process and all other threads
        /// or processes. You can manage multiple locks; locking a DMM session multiple times is equivalent
        /// to locking it once. If your driver session has multiple channels, you must lock the session
        /// once for all channels. Once you call Lock and acquire the lock, you must unlock the object
        /// by calling the Unlock method before any other session (or application thread) can access the instrument.
        /// Locking an DMM session prevents other threads or processes that share the session, registered
        /// ViSession functions, or using C++ Measurement or Sensor classes from interfering.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.Lock()"/>
        /// <seealso cref="Unlock"/>
        [SecuritySafeCritical]
        public DmmDriverLock Lock()
        {
            // Wraps the lock from the session lock manager in a DmmDriverLock, while the explicit
            // interface Lock returns the manager's lock unwrapped. Every locked method here calls
            // this same Lock, so a caller already holding a lock locks again inside. The remarks
            // above treat repeated locking as one lock.
            return new DmmDriverLock(this.Session.IviLockManager.Lock());
        }

        /// <summary>
        /// Acquires a lock on the SELBEDOR session for exclusive use of the instrument, returning an error if the lock is not acquired within the specified time.
        /// </summary>
        /// <param name="maximumTime">Specifies the maximum time to wait for the lock to become available.</param>
        /// <returns>An Dmm lock object.</returns>
        /// <remarks>
        /// Use this method when multithreading or multiprocessing to allow
        /// exclusive access to the SELBEDOR device for a session between the calling thread or process and
        /// all other threads or processes. You can manage multiple locks; locking a session multiple times
        /// is equivalent to locking it once. If your driver session has multiple channels, you must lock the
        /// session once for all channels. Once you call this method and acquire the lock, you must unlock
        /// the lock by calling the Release method before any other session (or application thread) can
        /// access the instrument. Locking an SELBEDOR session prevents other threads or processes that
        /// share the session, registered ViSession functions, or using C++ Measurement or Sensor classes
        /// from interfering. If the operation successfully obtains the lock before the time interval elapses,
        /// it accesses the SELBEDOR device exclusively for the calling thread or process. However, if the
        /// operation does not successfully acquire the lock before the time interval elapses, it returns an
        /// error and does not acquire the lock.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.Lock(PrecisionTimeSpan)"/>
        /// <seealso cref="Unlock"/>
        public DmmDriverLock Lock(PrecisionTimeSpan maximumTime)
        {
            // If the lock is not obtained within maximumTime, the manager call fails and no
            // DmmDriverLock is created.
            return new DmmDriverLock(this.Session.IviLockManager.Lock(maximumTime));
        }

        /// <summary>
        /// Imports an attribute configuration file into the current session.
        /// </summary>
        /// <param name="filePath">The absolute or relative path to the file containing the attribute configuration to import.</param>
        /// <remarks>
        /// The ImportAttributeConfigurationFile method imports configuration information from a file
        /// to the driver session. Configuration information includes the current values of all configurable
        /// properties, including both the driver-specific properties as well as the common properties exported
        /// by the IviDriver interface. To configure a driver session, you must set the IviDriver.Cache
        /// property to false. Typically using the Cache and caching properties is a performance optimization;
        /// however when configuring a driver session, the cache has the potential to mask the
        /// instrument state. Exported attribute configurations can only be imported into driver sessions
        /// that have been initialized to an equivalent topology.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.ImportAttributeConfigurationFile(string)"/>
        public void ImportAttributeConfigurationFile(string filePath)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                this.Session.Impl.ImportAttributeConfigurationFile(filePath);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Exports the current session's configuration to a file.
        /// </summary>
        /// <param name="filePath">The absolute or relative path to the file containing the attribute configuration to import.</param>
        /// <remarks>
        /// The ExportAttributeConfigurationFile method exports configuration information from a driver
        /// session to a file. Configuration information includes the current values of all configurable
        /// properties, including both the driver-specific properties as well as the common properties exported
        /// by the IviDriver interface.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.ExportAttributeConfigurationFile(string)"/>
        public void ExportAttributeConfigurationFile(string filePath)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                this.Session.Impl.ExportAttributeConfigurationFile(filePath);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Imports an attribute configuration to the specified session from the specified configuration data.
        /// </summary>
        /// <param name="configuration">The configuration byte array of data to import.</param>
        /// <remarks>
        /// The ImportAttributeConfigurationBuffer method imports configuration information from a buffer
        /// to the driver session. Configuration information includes the current values of all configurable
        /// properties, including both the driver-specific properties as well as the common properties exported
        /// by the IviDriver interface. To configure a driver session, you must set the IviDriver.Cache
        /// property to false. Typically using the Cache and caching properties is a performance optimization;
        /// however when configuring a driver session, the cache has the potential to mask the
        /// instrument state. Exported attribute configurations can only be imported into driver sessions
        /// that have been initialized to an equivalent topology.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.ImportAttributeConfigurationBuffer(byte[])"/>
        public void ImportAttributeConfigurationBuffer(byte[] configuration)
        {
            // Checked before locking, so a null buffer never takes the session lock.
            if (configuration == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("configuration");
            }
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                // The buffer is passed through as given. Only null is rejected above, not an empty
                // array.
                this.Session.Impl.ImportAttributeConfigurationBuffer(configuration);
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Exports the current session's configuration and returns the resulting configuration data.
        /// </summary>
        /// <returns>The exported configuration data as a byte array.</returns>
        /// <remarks>
        /// The ExportAttributeConfigurationBuffer method exports configuration information from a driver
        /// session to a file. Configuration information includes the current values of all configurable
        /// properties, including both the driver-specific properties as well as the common properties exported
        /// by the IviDriver interface.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverUtility.ImportAttributeConfigurationBuffer(byte[])"/>
        public byte[] ExportAttributeConfigurationBuffer()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                // The array from the implementation is returned directly, and the lock is released
                // in finally after the return value is computed.
                return this.Session.Impl.ExportAttributeConfigurationBuffer();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        #endregion
        #region IIviDriverUtility Methods

        void IIviDriverUtility.Disable()
        {
            this.Disable();
        }

        [SecuritySafeCritical]
        Ivi.Driver.ErrorQueryResult IIviDriverUtility.ErrorQuery()
        {
            return this.ErrorQuery();
        }

        [SecuritySafeCritical]
        IIviDriverLock IIviDriverUtility.Lock()
        {
            // Returns the manager's lock directly, without the DmmDriverLock wrapper used by the
            // public overloads.
            return this.Session.IviLockManager.Lock();
        }

        [SecuritySafeCritical]
        IIviDriverLock IIviDriverUtility.Lock(PrecisionTimeSpan maximumTime)
        {
            return this.Session.IviLockManager.Lock(maximumTime);
        }

        void IIviDriverUtility.Reset()
        {
            this.Reset();
        }

        void IIviDriverUtility.ResetWithDefaults()
        {
            this.ResetWithDefaults();
        }

        [SecuritySafeCritical]
        Ivi.Driver.SelfTestResult IIviDriverUtility.SelfTest()
        {
            DmmSelfTestResult driverSelfTestResult = this.SelfTest();
            // The interface result is built from the Code and Message of the driver-specific
            // result, so both results carry the same values.
            return new Ivi.Driver.SelfTestResult(driverSelfTestResult.Code, driverSelfTestResult.Message);
        }

        #endregion
    }
}
