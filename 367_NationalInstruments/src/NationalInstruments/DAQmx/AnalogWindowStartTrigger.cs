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
    /// Provides access to the properties and methods sensible for an analog window start trigger.
    /// </summary>
    public partial class AnalogWindowStartTrigger : MarshalByRefObject, IFilteredTypeDescriptor
    {
        /// <summary>
        /// Every property reads and writes through this owning task, so the object holds no trigger
        /// state of its own and always reflects what the task currently has.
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
            // The descriptor is built on each call and filtered against the owner task, so the
            // visible properties follow the task's current configuration instead of being cached.
            DaqFilteredTypeDescriptor descriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
            // The literal name selects which property set is filtered; it must stay in step with
            // the class name or the filter looks up the wrong entry.
            descriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "AnalogWindowStartTrigger");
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
        /// Gets and sets the name of a virtual channel or terminal where there is an analog
        /// signal to use as the source of the Start Trigger.
        /// </summary>
        public string Source
        {
            get
            {
                string val;
                // Getters check both that the task is alive and that it is verified, because
                // reading a value from an unverified task could return settings that were never
                // checked against the hardware.
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(string);
                // Starting from null means a failed call leaves nothing stale behind and the
                // caller sees null rather than an empty string.
                val = null;
                #endregion

                m_owner.m_pTask.GetAnlgWinStartTrigSrc(out val);

                return val;
            }
            set
            {
                // Setters only check for disposal and not verification, so a value can be staged
                // on an unverified task and is checked when the task is next verified.
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetAnlgWinStartTrigSrc(value);
            }
        }

        /// <summary>
        /// Gets and sets a value specifying whether an analog signal must enter or leave
        /// a range to trigger the task.
        /// </summary>
        public AnalogWindowStartTriggerCondition Condition
        {
            get
            {
                WindowTriggerCondition1 val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(WindowTriggerCondition1);
                #endregion

                m_owner.m_pTask.GetAnlgWinStartTrigWhen(out val);

                // The public enum is a direct cast of the internal value, so both enums must keep
                // identical numeric members or the cast returns the wrong condition.
                return (AnalogWindowStartTriggerCondition)val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetAnlgWinStartTrigWhen((WindowTriggerCondition1)value);    
            }
        }

        /// <summary>
        /// Gets and sets the upper limit of the window.
        /// Specify this value in the units of the measurement or generation.
        /// </summary>
        public double WindowTop
        {
            get
            {
                double val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(double);
                #endregion

                m_owner.m_pTask.GetAnlgWinStartTrigTop(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                // Top and bottom are set independently, so a caller can pass through a state where
                // the bottom is above the top; use the configure method on the start trigger to
                // set both at once.
                m_owner.m_pTask.SetAnlgWinStartTrigTop(value);
            }
        }

        /// <summary>
        /// Gets and sets the lower limit of the window.
        /// Specify this value in the units of the measurement or generation.
        /// </summary>
        public double WindowBottom
        {
            get
            {
                double val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(double);
                #endregion

                m_owner.m_pTask.GetAnlgWinStartTrigBtm(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetAnlgWinStartTrigBtm(value);
            }
        }

        /// <summary>
        /// Gets and sets a value that specifies the coupling for the source of a trigger when the
        /// source is an external analog signal.
        /// </summary>
        public AnalogWindowStartTriggerCoupling Coupling
        {
            get
            {
                Coupling2 val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(Coupling2);
                #endregion

                m_owner.m_pTask.GetAnlgWinStartTrigCoupling(out val);

                return (AnalogWindowStartTriggerCoupling)val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetAnlgWinStartTrigCoupling((Coupling2)value);
            }
        }

        /// <summary>
        /// Gets and sets a value that specifies whether to enable the digital filter on the analog
        /// trigger.
        /// </summary>
        public bool DigitalFilterEnable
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
                m_owner.m_pTask.GetAnlgWinStartTrigDigFltrEnable(out tempOut_val);
                // The native value is an integer where any nonzero counts as true; it is narrowed
                // to 0 or 1 before the comparison, so 2 or -1 read back as true.
                val = ((tempOut_val == 0) ? (byte)((0)) : (byte)((1)));
                #endregion

                return val != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_owner.ThrowIfDisposed();

                // True is always written as exactly 1 and false as 0.
                m_owner.m_pTask.SetAnlgWinStartTrigDigFltrEnable((value ? 1 : 0));
            }
        }

        /// <summary>
        /// Gets and sets the minimum pulse width the trigger signal must have to be recognized.
        /// </summary>
        public double DigitalFilterMinimumPulseWidth
        {
            get
            {
                double val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(double);
                #endregion

                m_owner.m_pTask.GetAnlgWinStartTrigDigFltrMinPulseWidth(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetAnlgWinStartTrigDigFltrMinPulseWidth(value);
            }
        }

        /// <summary>
        /// Gets and sets the source of the signal to use for the digital filter's
        /// sampling clock.
        /// </summary>
        public string DigitalFilterTimebaseSource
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

                m_owner.m_pTask.GetAnlgWinStartTrigDigFltrTimebaseSrc(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetAnlgWinStartTrigDigFltrTimebaseSrc(value);
            }
        }

        /// <summary>
        /// Gets and sets the rate of the digital filter's sample clock when the digital filter
        /// uses a known signal as its timebase.
        /// Specify this value in Hertz.
        /// </summary>
        public double DigitalFilterTimebaseRate
        {
            get
            {
                double val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(double);
                #endregion

                m_owner.m_pTask.GetAnlgWinStartTrigDigFltrTimebaseRate(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetAnlgWinStartTrigDigFltrTimebaseRate(value);
            }
        }

        /// <summary>
        /// Gets and sets a value that specifies whether the trigger source and the timebase
        /// clock, if explicitly set by the user, signals are synchronized to the PXI
        /// chassis clock or whether the signals need to first be shifted by one period of the
        /// trigger source.
        /// The PXI chassis clock is required to meet the setup time.
        /// </summary>
        public bool DigitalSynchronizationEnable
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
                m_owner.m_pTask.GetAnlgWinStartTrigDigSyncEnable(out tempOut_val);
                val = ((tempOut_val == 0) ? (byte)((0)) : (byte)((1)));
                #endregion

                return val != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetAnlgWinStartTrigDigSyncEnable((value ? 1 : 0));
            }
        }

        internal AnalogWindowStartTrigger(Task par)
        {
            // The owner is stored without a null check; a null task fails on the first property
            // access rather than here.
            m_owner = par;
        }
    }
}
