using System;
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Provides access to the properties and methods sensible for a digital edge watchdog expiration trigger.
    /// </summary>
    public partial class DigitalEdgeWatchdogExpirationTrigger : MarshalByRefObject, IFilteredTypeDescriptor
    {
        /// <summary>
        /// All reads and writes are forwarded to the owning task; this object keeps no edge or
        /// source state.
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
            descriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "DigitalEdgeWatchdogExpirationTrigger");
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
        /// Gets and sets the name of a terminal where there is a digital signal you can use as the source of the Watchdog Expiration Trigger.
        /// This value can be a port or any line. The value can also be prefixed with the name of a digital trigger circuit.
        /// </summary>
        public string Source
        {
            get
            {
                string val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(string);
                val = null;
                #endregion

                // The source is read from the task after disposal and verification checks, so
                // reading from an unverified task throws first.
                m_owner.m_pTask.GetDigEdgeWatchdogExpirTrigSrc(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetDigEdgeWatchdogExpirTrigSrc(value);
            }
        }

        /// <summary>
        /// Gets and sets whether the trigger occurs on the rising or falling edge of the digital signal. 
        /// </summary>
        public DigitalEdgeWatchdogExpirationTriggerEdge Edge
        {
            get
            {
                Edge1 val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(Edge1);
                #endregion

                m_owner.m_pTask.GetDigEdgeWatchdogExpirTrigEdge(out val);

                return (DigitalEdgeWatchdogExpirationTriggerEdge)val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                // The cast relies on this edge enum and the internal edge enum sharing numeric
                // values.
                m_owner.m_pTask.SetDigEdgeWatchdogExpirTrigEdge((Edge1)value);    
            }
        }

        internal DigitalEdgeWatchdogExpirationTrigger(Task par)
        {
            m_owner = par;
        }
    }
}
