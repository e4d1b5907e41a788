using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using NationalInstruments;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Provides access to the properties and methods sensible for a watchdog expiration trigger.
    /// </summary>
    public partial class WatchdogExpirationTrigger : MarshalByRefObject, IFilteredTypeDescriptor
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so a reference taken by a caller
        /// stays valid.
        /// </summary>
        private DigitalEdgeWatchdogExpirationTrigger m_pDigitalEdge;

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
            descriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "WatchdogExpirationTrigger");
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
        /// Disables the expiration trigger on the watchdog timer task. 
        /// </summary>
        public void ConfigureNone()
        {
            m_owner.ThrowIfDisposed();

            // Disabling goes through the Type property, so it gets the same disposal check and
            // driver call as setting Type directly.
            this.Type =  WatchdogExpirationTriggerType.None;
        }

        /// <summary>
        /// Configures the expiration of the watchdog timer to depend upon the occurrence of
        /// a digital edge.
        /// </summary>
        /// <param name="source">
        /// Specifies the terminal of the digital edge that you can use as the source of the Watchdog
        /// Expiration Trigger.
        /// </param>
        /// <param name="edge">
        /// Specifies whether the expiration of the watchdog timer task depends on the rising edge
        /// or the falling edge of the digital signal you specify in Source.
        /// </param>
        public void ConfigureDigitalEdgeTrigger(string source, DigitalEdgeWatchdogExpirationTriggerEdge edge)
        {
            m_owner.ThrowIfDisposed();

            // The type is set before source and edge; if a later setter throws, the task is left
            // as a digital edge trigger with the previous source or edge.
            this.Type = WatchdogExpirationTriggerType.DigitalEdge;
            this.DigitalEdge.Source = source;
            this.DigitalEdge.Edge = edge;
        }

        /// <summary>
        /// Gets and sets the type of expiration trigger that you can enable.
        /// </summary>
        public WatchdogExpirationTriggerType Type
        {
            get
            {
                TriggerType4 val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(TriggerType4);
                #endregion

                // The public enum is a direct cast of the internal value, so both enums must keep
                // identical numeric members.
                m_owner.m_pTask.GetWatchdogExpirTrigType(out val);

                return (WatchdogExpirationTriggerType)val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetWatchdogExpirTrigType((TriggerType4)value);    
            }
        }

        /// <summary>
        /// Gets and sets a value that specifies whether the expiration of a watchdog timer task
        /// depends upon the occurrence of a network connection failure.
        /// </summary>
        public bool TriggerOnNetworkConnectionLost
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                byte val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(byte);

                int tempOut_val;
                m_owner.m_pTask.GetWatchdogExpirTrigTrigOnNetworkConnLoss(out tempOut_val);
                // Any nonzero native value reads as true.
                val = ((tempOut_val == 0) ? (byte)((0)) : (byte)((1)));
                #endregion

                return val != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_owner.ThrowIfDisposed();

                // Network loss is a separate flag from Type, so it can be set regardless of which
                // expiration trigger type is chosen.
                m_owner.m_pTask.SetWatchdogExpirTrigTrigOnNetworkConnLoss((value ? 1 : 0));
            }
        }

        private void InitializeSubobjects()
        {
            m_pDigitalEdge = new DigitalEdgeWatchdogExpirationTrigger(m_owner);
        }
        public DigitalEdgeWatchdogExpirationTrigger DigitalEdge
        {
            get
            {
                return m_pDigitalEdge;
            }
        }

        internal WatchdogExpirationTrigger(Task par)
        {
            m_owner = par;
            // The sub-object is created after the owner is set because it captures the owner when
            // built.
            InitializeSubobjects();
        }
    }
}
