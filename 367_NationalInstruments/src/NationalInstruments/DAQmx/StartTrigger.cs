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
    /// Provides access to the properties and methods sensible for a start trigger.
    /// </summary>
    public partial class StartTrigger : MarshalByRefObject, IFilteredTypeDescriptor
    {
        /// <summary>
        /// The sub-objects are built once in the constructor and never replaced, so callers may
        /// hold on to them for the lifetime of this trigger.
        /// </summary>
        private DigitalEdgeStartTrigger m_pDigitalEdge;
        private AnalogEdgeStartTrigger m_pAnalogEdge;
        private AnalogMultiEdgeStartTrigger m_pAnalogMultiEdge;
        private AnalogWindowStartTrigger m_pAnalogWindow;
        private DigitalPatternStartTrigger m_pDigitalPattern;
        private TimeStartTrigger m_pTime;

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
            // The filter runs against the owner task on each call so the visible properties follow
            // the configured trigger type.
            DaqFilteredTypeDescriptor descriptor = new DaqFilteredTypeDescriptor(m_owner.m_logger);
            descriptor.Filter(filterType, filterFlags, this.GetType(), m_owner, "StartTrigger");
            return descriptor.GetICustomTypeDescriptor(this);
        }

        #endregion Filtered Type Descriptor Members

        /// <summary>
        /// Disables triggering and starts a task as soon as you call the DAQmx Start Task method.
        /// </summary>
        public void ConfigureNone()
        {
            m_owner.ThrowIfDisposed();

            // Unlike the watchdog trigger, turning off the start trigger uses a dedicated driver
            // call rather than setting Type.
            m_owner.m_pTask.DisableStartTrig();
        }

        /// <summary>
        /// Configures the task to start acquiring or generating samples when a digital signal crosses
        /// a threshold in a specified direction.
        /// </summary>
        /// <param name="source">
        /// Specifies the physical channels to use as the source of the start trigger.
        /// </param>
        /// <param name="edge">
        /// Specifies on which edge of a digital signal to start acquiring or generating samples.
        /// </param>
        public void ConfigureDigitalEdgeTrigger(string source, DigitalEdgeStartTriggerEdge edge)
        {
            m_owner.ThrowIfDisposed();

            m_owner.m_pTask.CfgDigEdgeStartTrig(source,(Edge1)edge);
        }

        /// <summary>
        /// Configures the task to start acquiring or generating samples when an analog signal
        /// enters or leaves a range you specify.
        /// </summary>
        /// <param name="source">
        /// The name of a virtual channel or terminal where there is an analog
        /// signal to use as the source of the start trigger.
        /// </param>
        /// <param name="condition">
        /// Whether to start measuring or generating samples when the signal enters or leaves the window.
        /// </param>
        /// <param name="top">
        /// Specifies the upper limit of the window. Specify this value in the units of the measurement or generation.
        /// </param>
        /// <param name="bottom">
        /// Specifies the lower limit of the window. Specify this value in the units of the measurement or generation.
        /// </param>
        public void ConfigureAnalogWindowTrigger(string source, AnalogWindowStartTriggerCondition condition, double top, double bottom)
        {
            m_owner.ThrowIfDisposed();

            // Source, condition, top and bottom are passed in one call so the window limits are
            // never applied separately.
            m_owner.m_pTask.CfgAnlgWindowStartTrig(source,(WindowTriggerCondition1)condition, top, bottom);
        }

        /// <summary>
        /// Configures the task to start acquiring or generating samples when an analog signal
        /// crosses a threshold you specify with the Trigger Level parameter in the specified
        /// direction.
        /// You can configure an analog edge trigger for a device that has analog triggering.
        /// When you configure the analog edge trigger for a device that has an analog comparison
        /// event, the device routes the analog comparison event to the internal representation
        /// of the PFI0 terminal. In this case, use "PFI0" for the Trigger Source.
        /// </summary>
        /// <param name="source">
        /// The name of a virtual channel or terminal where there is an analog
        /// signal to use as the source of the start trigger.
        /// </param>
        /// <param name="slope">
        /// Specifies the polarity of the slope on the signal level on which to start acquiring or generating samples.
        /// </param>
        /// <param name="level">
        /// Specifies at what threshold in the units of the measurement or generation to start
        /// acquiring or generating samples.
        /// </param>
        public void ConfigureAnalogEdgeTrigger(string source, AnalogEdgeStartTriggerSlope slope, double level)
        {
            m_owner.ThrowIfDisposed();

            m_owner.m_pTask.CfgAnlgEdgeStartTrig(source,(Slope1)slope, level);
        }

        /// <summary>
        /// Configures the task to start acquiring or generating samples when each of multiple analog signals
        /// crosses a threshold in a specified direction.
        /// </summary>
        /// <param name="sources">
        /// The names of the virtual channels or terminals where there are analog
        /// signals to use as sources of the start trigger.
        /// </param>
        /// <param name="slopes">
        /// The polarities of the slopes on the specified source signals
        /// at which a start trigger will occur.
        /// </param>
        /// <param name="levels">
        /// The thresholds in the units of the measurement or generation at which
        /// start trigger will occur.
        /// </param>
        public void ConfigureAnalogMultiEdgeTrigger(string sources, AnalogMultiEdgeStartTriggerSlope[] slopes, double[] levels)
        {
            m_owner.ThrowIfDisposed();

            // A null array counts as empty, so passing null for both slopes and levels configures
            // zero edges instead of throwing.
            int i, slopesArrayLength;
            if (slopes != null)
                slopesArrayLength = slopes.Length;
            else
                slopesArrayLength = 0;

            // Slopes and levels are paired by index, so their lengths must match; for example 3
            // slopes with 2 levels raises error -200672 naming both parameters. Null for one and
            // an empty array for the other is accepted as equal.
            if (!(slopesArrayLength == (levels != null?levels.Length:0)))
            	throw ExceptionBuilder.DaqExceptionWithCode(-200672, StatusDescription.Create().AddUsage(Resources.UsageTypes.ParameterName, "slopes").AddUsage(Resources.UsageTypes.ParameterName, "levels"));

            // Each entry pairs one slope with one level; index i of both arrays becomes entry i.
            EdgeConfiguration[] configurations = new EdgeConfiguration[slopesArrayLength];
            for (i=0; i < slopesArrayLength; ++i)
            {
                // The slope enum is stored as its integer value, so its numbering must match what
                // the driver expects.
                configurations[i].slope = (int)slopes[i];
                configurations[i].level = levels[i];
            }

            // The sources string is passed unchanged; its channel count is not checked against the
            // number of configurations here.
            m_owner.m_pTask.CfgAnlgMultiEdgeStartTrig(sources,configurations);
        }

        /// <summary>
        /// Configures a digital pattern trigger to use digital waveforms as the input for starting
        /// a task.
        /// </summary>
        /// <param name="source">
        /// Specifies the physical channels to use as the source of the start trigger.
        /// </param>
        /// <param name="pattern">
        /// Specifies a string that is made up of the characters 0, 1, and X. The string specifies
        /// the value for each line and whether to pause or trigger: "0" (Low), "1" (High),
        /// and "X" (Don't Care).
        /// </param>
        /// <param name="condition">
        /// Specifies when the start trigger controls data transfer.
        /// </param>
        public void ConfigureDigitalPatternTrigger(string source, string pattern, DigitalPatternStartTriggerCondition condition)
        {
            m_owner.ThrowIfDisposed();

            m_owner.m_pTask.CfgDigPatternStartTrig(source, pattern,(DigitalPatternCondition1)condition);
        }

        /// <summary>
        /// Configures the task to start acquiring or generating samples at a specific time.
        /// </summary>
        /// <param name="triggerTime">
        /// Specifies the time for the time trigger.
        /// </param>
        /// <param name="timescale">
        /// Specifies the type of time to which the trigger time is relative.
        /// </param>
        public void ConfigureTimeTrigger(PrecisionDateTime triggerTime, TimeStartTriggerTimescale timescale)
        {
            m_owner.ThrowIfDisposed();

            m_owner.m_pTask.CfgTimeStartTrig(triggerTime,(Timescale2)timescale);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            return this.GetType().Name;
        }
        /// <summary>
        /// Indicates the timestamp recorded when the start trigger was received.
        /// </summary>
        public PrecisionDateTime Timestamp
        {
            get
            {
                PrecisionDateTime val;
                m_owner.ThrowIfDisposed();
                // The timestamp is only meaningful when TimestampEnable was on for the run that
                // received the trigger.
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(PrecisionDateTime);
                #endregion

                m_owner.m_pTask.GetStartTrigTimestampVal(out val);

                return val;
            }
        }

        /// <summary>
        /// Gets and sets the type of trigger to use to start the task.
        /// </summary>
        public StartTriggerType Type
        {
            get
            {
                TriggerType10 val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(TriggerType10);
                #endregion

                m_owner.m_pTask.GetStartTrigType(out val);

                return (StartTriggerType)val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetStartTrigType((TriggerType10)value);    
            }
        }

        /// <summary>
        /// Indicates the name of the terminal where there is a trigger signal.
        /// </summary>
        public string Terminal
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

                m_owner.m_pTask.GetStartTrigTerm(out val);

                return val;
            }
        }

        /// <summary>
        /// Gets and sets whether the task records a timestamp for the Start Trigger event.
        /// </summary>
        public bool TimestampEnable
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
                m_owner.m_pTask.GetStartTrigTimestampEnable(out tempOut_val);
                val = ((tempOut_val == 0) ? (byte)((0)) : (byte)((1)));
                #endregion

                return val != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetStartTrigTimestampEnable((value ? 1 : 0));
            }
        }

        /// <summary>
        /// Gets and sets the type of time to which the Timestamp property is relative.
        /// </summary>
        public StartTriggerTimestampTimescale TimestampTimescale
        {
            get
            {
                Timescale2 val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(Timescale2);
                #endregion

                m_owner.m_pTask.GetStartTrigTimestampTimescale(out val);

                return (StartTriggerTimestampTimescale)val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetStartTrigTimestampTimescale((Timescale2)value);
            }
        }

        /// <summary>
        /// Gets and sets the amount of time to wait after the start trigger is received
        /// before the task starts acquiring or generating samples.
        /// </summary>
        public double Delay
        {
            get
            {
                double val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(double);
                #endregion

                m_owner.m_pTask.GetStartTrigDelay(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetStartTrigDelay(value);
            }
        }

        /// <summary>
        /// Specifies the units of Delay.
        /// </summary>
        public StartTriggerDelayUnits DelayUnits
        {
            get
            {
                DigitalWidthUnits1 val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(DigitalWidthUnits1);
                #endregion

                m_owner.m_pTask.GetStartTrigDelayUnits(out val);

                return (StartTriggerDelayUnits)val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetStartTrigDelayUnits((DigitalWidthUnits1)value);    
            }
        }

        /// <summary>
        /// Gets and sets whether the task waits for each occurrence of the start trigger.
        /// </summary>
        public bool Retriggerable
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
                m_owner.m_pTask.GetStartTrigRetriggerable(out tempOut_val);
                val = ((tempOut_val == 0) ? (byte)((0)) : (byte)((1)));
                #endregion

                return val != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetStartTrigRetriggerable((value ? 1 : 0));
            }
        }

        /// <summary>
        /// Gets and sets the amount of time within which the start trigger must be received
        /// after the task starts.
        /// Specify this value in seconds.
        /// </summary>
        public double TriggerWindow
        {
            get
            {
                double val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(double);
                #endregion

                m_owner.m_pTask.GetStartTrigTrigWin(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetStartTrigTrigWin(value);
            }
        }

        /// <summary>
        /// Gets and sets the amount of time after the start of a measurement or generation from
        /// which the task looks for the start trigger.
        /// Specify this value in seconds.
        /// </summary>
        public double RetriggerWindow
        {
            get
            {
                double val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(double);
                #endregion

                m_owner.m_pTask.GetStartTrigRetriggerWin(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                m_owner.m_pTask.SetStartTrigRetriggerWin(value);
            }
        }

        /// <summary>
        /// Gets and sets the maximum number of start triggers the task detects.
        /// </summary>
        public long MaximumNumberOfTriggersToDetect
        {
            get
            {
                // The driver holds an unsigned 32-bit count, widened here to long so every value
                // from 0 to 4294967295 fits.
                uint val;
                m_owner.ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();

                #region Local Initialization
                val = default(uint);
                #endregion

                m_owner.m_pTask.GetStartTrigMaxNumTrigsToDetect(out val);

                return val;
            }
            set
            {
                m_owner.ThrowIfDisposed();

                // A long outside the unsigned 32-bit range, such as a negative number, cannot be
                // stored and is handed to TypeConvert to convert or reject.
                m_owner.m_pTask.SetStartTrigMaxNumTrigsToDetect(TypeConvert.ToUInt32(value));
            }
        }

        /// <summary>
        /// Each sub-trigger shares the same owner task, so settings made through any of them affect
        /// the one task.
        /// </summary>
        private void InitializeSubobjects()
        {
            m_pDigitalEdge = new DigitalEdgeStartTrigger(m_owner);
            m_pAnalogEdge = new AnalogEdgeStartTrigger(m_owner);
            m_pAnalogMultiEdge = new AnalogMultiEdgeStartTrigger(m_owner);
            m_pAnalogWindow = new AnalogWindowStartTrigger(m_owner);
            m_pDigitalPattern = new DigitalPatternStartTrigger(m_owner);
            m_pTime = new TimeStartTrigger(m_owner);
        }
        public DigitalEdgeStartTrigger DigitalEdge
        {
            get
            {
                return m_pDigitalEdge;
            }
        }
        public AnalogEdgeStartTrigger AnalogEdge
        {
            get
            {
                return m_pAnalogEdge;
            }
        }
        public AnalogMultiEdgeStartTrigger AnalogMultiEdge
        {
            get
            {
                return m_pAnalogMultiEdge;
            }
        }
        public AnalogWindowStartTrigger AnalogWindow
        {
            get
            {
                return m_pAnalogWindow;
            }
        }
        public DigitalPatternStartTrigger DigitalPattern
        {
            get
            {
                return m_pDigitalPattern;
            }
        }
        public TimeStartTrigger Time
        {
            get
            {
                return m_pTime;
            }
        }

        internal StartTrigger(Task par)
        {
            m_owner = par;
            // Sub-objects are created after the owner is assigned, because each one captures the
            // owner when it is built.
            InitializeSubobjects();
        }
    }
}
