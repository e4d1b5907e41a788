using System;
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Provides access to the properties and methods sensible for a time start trigger.
    /// </summary>
    public partial class TimeStartTrigger : MarshalByRefObject, IFilteredTypeDescriptor
    {
        /// <summary>
        /// This object forwards to the owning task and stores nothing of its own.
        /// </summary>
        internal Task m_owner;

        #region Filtered Type Descriptor Members

        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {
            return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }

        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(
             PropertyFilterType filterType,
             PropertyFilterFlags filterFlags)
        {           
            DaqFilteredTypeDescriptor descriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
            // The literal names the property set to filter and must match this class.
            descriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "TimeStartTrigger");
            return descriptor.GetICustomTypeDescriptor(this);
        }

        #endregion Filtered Type Descriptor Members

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            return this.GetType().Name;
        }
        /// <summary>
        /// Gets and sets the time that a time trigger occurs.
        /// </summary>
        public PrecisionDateTime TriggerTime
        {
            get
            {
                PrecisionDateTime val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(PrecisionDateTime);
                #endregion

                // The time is read back as set on the task; whether it is read in the current
                // timescale depends on Timescale, which is a separate property.
                m_owner.m_pTask.GetStartTrigTrigWhen(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetStartTrigTrigWhen(value);
            }
        }

        /// <summary>
        /// Gets and sets the type of time to which the trigger time is relative. If you choose PrecisionDateTime.TimeScale.HighResolution,
        /// the time unit is the period of the onboard clock on the device.
        /// </summary>
        public TimeStartTriggerTimescale Timescale
        {
            get
            {
                Timescale2 val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(Timescale2);
                #endregion

                m_owner.m_pTask.GetStartTrigTimescale(out val);

                return (TimeStartTriggerTimescale)val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                // Trigger time and timescale are set in two calls here; ConfigureTimeTrigger on
                // the start trigger sets both together.
                m_owner.m_pTask.SetStartTrigTimescale((Timescale2)value);
            }
        }

        internal TimeStartTrigger(Task par)
        {
            m_owner = par;
        }
    }
}
