using System;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using NationalInstruments.DAQmx.Internal;

using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Watchdog settings view of an owning Task. Every member goes through m_owner and its native
    /// task, so this object holds no state of its own beyond the owner reference.
    /// </summary>
    public class Watchdog : MarshalByRefObject, IFilteredTypeDescriptor
    {

        #region IFilteredTypeDescriptor Implementation
        internal Task m_owner;
        /// <summary>
        /// The single-argument overload forwards with no filter flags.
        /// </summary>
        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {
            return ((IFilteredTypeDescriptor) this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }

        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
        {
            // Descriptors are filtered against the owner task under the "Watchdog" category, using
            // the owner's logger.
            DaqFilteredTypeDescriptor temp = new DaqFilteredTypeDescriptor(m_owner.m_logger);
            temp.Filter(filterType, filterFlags, this.GetType(), m_owner, "Watchdog");
            return temp.GetICustomTypeDescriptor(this);
        }

        #endregion


        #region Methods and Functions
        /// <summary>
        /// Resets the watchdog timeout timer.
        /// </summary>
        /// <remarks>
        /// Call this method to reset the watchdog timer and keep it from expiring. If you do not call this method before the Watchdog Timeout seconds elapse, the Watchdog Expired event occurs and the Watchdog Has Expired state is read as TRUE.
        /// All watchdog functions return an error if a watchdog task is not verified. Calling this method clears the Watchdog Has Expired state if it is set to TRUE.
        /// You cannot set watchdog task properties after you create a watchdog task. You must use the DAQmx Create Task function or DAQmx Task Constructor to create a new task and reconfigure properties as necessary.
        /// </remarks>
        /// <seealso cref="HasExpired"/>
        public void ResetTimer()
        {
            // Checks only for disposal; verification is not checked in managed code before the
            // reset action is sent.
            m_owner.ThrowIfDisposed();

            m_owner.m_pTask.ControlWatchdogTask(WDTTaskAction.ResetTimer);
        }


        /// <summary>
        /// Clears the condition that the watchdog expired.
        /// </summary>
        /// <exception cref="DaqException">The watchdog timer associated with the task expired.</exception>
        /// <remarks>
        /// Call this method to clear the Watchdog Has Expired state.
        /// Clearing the expiration state is necessary before you can transition a task out of the Committed state. You must call DAQmx Stop Task to transition the task through the Task State Model to the Committed state.  Calling this method without calling DAQmx Stop Task does not transition the task out of the Committed state.
        /// All watchdog functions return an error if a watchdog task is not verified.
        /// </remarks>
        public void ClearExpiration()
        {
            // Same as ResetTimer: a disposal check, then a control action on the native task.
            m_owner.ThrowIfDisposed();

            m_owner.m_pTask.ControlWatchdogTask(WDTTaskAction.ClearExpiration);
        }

        public override string ToString()
        {
            return this.GetType().Name;
        }
        #endregion

        #region Properties


        /// <summary>
        /// Indicates in seconds the amount of time that can elapse before the watchdog timer expires. The DAQmx Reset Watchdog function resets the timer.  If the timer expires, a DAQmx Watchdog Expired Event occurs.
        /// </summary>
        /// <remarks>
        /// Specifies the length of the watchdog timeout, in seconds, until the watchdog expires. After you create a task and set properties on the task, the value of Watchdog Timeout is set and cannot be reconfigured.
        /// </remarks>
        public double Timeout
        {
            // Reads require a verified task as well as a live one, so the timeout cannot be read
            // before verification.
            get
            {
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                double temp;

                m_owner.m_pTask.GetWatchdogTimeout(out temp);
                return temp;

            }
            // Writes check only disposal, not verification.
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetWatchdogTimeout(value);
            }
        }


        /// <summary>
        /// Specifies the state to which to set a digital line when the watchdog expires.
        /// </summary>
        public WatchdogDOExpirationState GetDOExpirationState(string physicalChannelName)
        {
            // Like every getter here, this requires a verified task, while the matching setter
            // checks only disposal.
            m_owner.ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();

            // The out value is preset and then cast from the native line state to the public enum.
            // This relies on the two enums sharing numeric values.
            DigitalLineState temp = (DigitalLineState)0;

            m_owner.m_pTask.GetWatchdogDOExpirState(physicalChannelName, out temp);
            return (WatchdogDOExpirationState)temp;
        }
        public void SetDOExpirationState(string physicalChannelName, WatchdogDOExpirationState value)
        {
            m_owner.ThrowIfDisposed();

            // The public enum is cast straight to the native line state with no range check, so
            // undefined values reach the native call unchanged.
            m_owner.m_pTask.SetWatchdogDOExpirState(physicalChannelName, (DigitalLineState)value);
        }

        /// <summary>
        /// Specifies the type of state to which to set an analog output channel when the watchdog expires. Specify a Value or set this property to No Change to leave the output channel in its last state before expiration.
        /// </summary>
        public WatchdogAOExpirationStateType GetAOExpirationStateType(string physicalChannelName)
        {
            m_owner.ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();

            // Casts between the native and public AO expiration enums, which must keep matching
            // numeric values.
            WatchdogAOExpirState temp = (WatchdogAOExpirState)0;

            m_owner.m_pTask.GetWatchdogAOOutputType(physicalChannelName, out temp);
            return (WatchdogAOExpirationStateType)temp;
        }
        public void SetAOExpirationStateType(string physicalChannelName, WatchdogAOExpirationStateType value)
        {
            m_owner.ThrowIfDisposed();

            // Cast with no range check, as in SetDOExpirationState.
            m_owner.m_pTask.SetWatchdogAOOutputType(physicalChannelName, (WatchdogAOExpirState)value);
        }

        /// <summary>
        /// Specifies the value to which to set an analog output channel after the watchdog expires.
        /// </summary>
        public double GetAOExpirationState(string physicalChannelName)
        {
            m_owner.ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            double temp;

            // Returns the native value as is. Whether it applies depends on the AO expiration
            // state type set for the channel.
            m_owner.m_pTask.GetWatchdogAOExpirState(physicalChannelName, out temp);
            return temp;

        }
        public void SetAOExpirationState(string physicalChannelName, double value)
        {
            m_owner.ThrowIfDisposed();

            m_owner.m_pTask.SetWatchdogAOExpirState(physicalChannelName, value);
        }

        /// <summary>
        /// Specifies the type of action to take when the watchdog expires.
        /// </summary>
        public WatchdogCOExpirationState GetCOExpirationState(string physicalChannelName)
        {
            m_owner.ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();

            // Casts between the native and public CO expiration enums, which must keep matching
            // numeric values.
            WatchdogCOExpirState temp = (WatchdogCOExpirState)0;

            m_owner.m_pTask.GetWatchdogCOExpirState(physicalChannelName, out temp);
            return (WatchdogCOExpirationState)temp;
        }
        public void SetCOExpirationState(string physicalChannelName, WatchdogCOExpirationState value)
        {
            m_owner.ThrowIfDisposed();

            // Cast with no range check before the native call.
            m_owner.m_pTask.SetWatchdogCOExpirState(physicalChannelName, (WatchdogCOExpirState)value);
        }

        /// <summary>
        /// Indicates if the watchdog timer expired.
        /// </summary>
        /// <remarks>
        /// Call <see cref="ClearExpiration"/> or <see cref="ResetTimer"/> to clear the expiration state.
        ///
        /// All watchdog functions return an error if a watchdog task is not verified.
        /// </remarks>
        /// <seealso cref="WatchdogDOExpirationState"/>
        public Boolean HasExpired
        {
            get
            {
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Boolean result;
                int temp;
                // The native call returns an integer flag. Any nonzero value counts as expired.
                m_owner.m_pTask.GetWatchdogHasExpired(out temp);
                result = (temp != 0);
                return result;


            }
        }


        #endregion

        #region Constructors
        internal Watchdog(
            Task par
        )
        {
            // The owner is stored without a null check. A null owner fails at the first member
            // access.
            m_owner = par;
        }
        #endregion
    }
}
