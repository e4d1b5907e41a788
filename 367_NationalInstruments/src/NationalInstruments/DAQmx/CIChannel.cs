using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Every property below reads or writes one setting of the counter input channel(s) named by
    /// m_channelString on the owning task's native handle; the channel object itself caches no
    /// values.
    /// </summary>
    public class CIChannel : Channel, IFilteredTypeDescriptor
    {
        /// <summary>
        /// Single-argument form that forwards to the two-argument overload with
        /// PropertyFilterFlags.None, so both paths share one filtering routine.
        /// </summary>
        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
        {
            return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
        }

        /// <summary>
        /// Builds a descriptor that shows only the properties valid for this channel's task,
        /// filtering both this runtime type and the base Channel type under the "CIChannel"
        /// category.
        /// </summary>
        ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
        {
            NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor descriptor = new NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
            // this.GetType() is used instead of typeof(CIChannel) so the properties of a subclass
            // also pass through the filter.
            descriptor.Filter(filterType,filterFlags, this.GetType(), this.m_owner, "CIChannel");
            // The base Channel type is filtered separately, so inherited members are exposed under
            // the same category as the counter input members.
            descriptor.Filter(filterType,filterFlags, typeof(Channel), this.m_owner, "CIChannel");
            // The descriptor wraps this instance, so property reads made through it go through the
            // getters below and their disposed and verified checks.
            return descriptor.GetICustomTypeDescriptor(this);
        }

        /// <summary>
        /// Internal constructor: a CIChannel is created only inside the library for a channel
        /// string that already belongs to the given task.
        /// </summary>
        internal CIChannel(string str, Task task) : base(str, task)
        {
        }
    
        ///<summary>
        ///<para>Specifies the maximum value you expect to measure. The DAQmx Read (Analog DBL) function returns NaN for all samples that do not fall within the Minimum - Maximum range.</para>
        ///</summary>
        public Double Maximum
        {
            get
            {
                // Disposal is checked before verification, so a disposed channel reports disposal
                // even when its task is also unverified.
                ThrowIfDisposed();
                // Reading requires a verified task; reading before verification throws instead of
                // returning a default.
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIMax(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIMax(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the minimum value you expect to measure. The DAQmx Read (Analog DBL) function returns NaN for all samples that do not fall within the Minimum - Maximum range.</para>
        ///</summary>
        public Double Minimum
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIMin(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIMin(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the name of a custom scale to apply to the channel.  To use this attribute, you must set Unit to TordaVex.UnitsPreCon.Custom.</para>
        ///</summary>
        public String CustomScaleName
        {
            get
            {
                // data is set to null twice, here and just before the native call, so a null is
                // returned when the native call leaves the out string unset.
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICustomScaleName(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICustomScaleName(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Returns the measurement mode of the channel. This value corresponds to the value of Unit property, that you used when initializing the channel.</para>
        ///</summary>
        public CIMeasurementType MeasurementType
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                // The native enum local starts at zero only to satisfy definite assignment; the
                // value returned is whatever the native call writes.
                NationalInstruments.DAQmx.Api.Internal.CIMeasurementType data = (NationalInstruments.DAQmx.Api.Internal.CIMeasurementType) 0;
                m_owner.m_pTask.GetCIMeasType(m_channelString, out data);
                // The internal API enum value is cast straight to the public enum, so the two
                // enums must keep matching numeric values or the result is misread.
                return (CIMeasurementType)data;
            }
        }
    
        ///<summary>
        ///<para>Specifies the units to use to return frequency measurements.</para>
        ///</summary>
        public CIFrequencyUnits FrequencyUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.FrequencyUnits3 data = (NationalInstruments.DAQmx.Api.Internal.FrequencyUnits3) 0;
                m_owner.m_pTask.GetCIFreqUnits(m_channelString, out data);
                return (CIFrequencyUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                // The public enum is cast back to the internal API enum by number; every enum
                // setter in this class depends on the two enums sharing values.
                m_owner.m_pTask.SetCIFreqUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.FrequencyUnits3) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the source terminal of the signal to measure.</para>
        ///</summary>
        public String FrequencyTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIFreqTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqTerm(m_channelString, value);
            }
        }
    
        public CIFrequencyTerminalConfiguration FrequencyTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIFreqTermCfg(m_channelString, out data);
                return (CIFrequencyTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the logical level that the terminal connected to Source is at when the measurement starts.</para>
        ///</summary>
        public CIFrequencyLogicLevelBehavior FrequencyLogicalLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIFreqLogicLvlBehavior(m_channelString, out data);
                return (CIFrequencyLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the device-specific threshold voltage used on the input channel in volts.</para>
        ///</summary>
        public Double FrequencyThresholdVoltage
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIFreqThreshVoltage(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqThreshVoltage(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies a hysteresis window (in volts) centered around Threshold Level that allows you to reject the ringing caused by line noise, reflections, and crosstalk. DAQmx disarms a pending edge if a signal travels below the Threshold Level minus Hysteresis and does not travel above the Threshold Level plus Hysteresis before triggering on the designated edge.</para>
        ///</summary>
        public Double FrequencyHysteresis
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIFreqHyst(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqHyst(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean FrequencyDigitalFilterEnable
        {
            // U1 marshaling gives the bool a one-byte form for interop callers; inside this class
            // the native call itself takes an int flag.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIFreqDigFltrEnable(m_channelString, out TmpData);
                // Any nonzero int from the native layer counts as true, not only 1.
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                // The bool is sent as 1 or 0, because the native setter takes an int flag.
                m_owner.m_pTask.SetCIFreqDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double FrequencyDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIFreqDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String FrequencyDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIFreqDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double FrequencyDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIFreqDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean FrequencyDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIFreqDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies on which edge of the input signal to begin the measurement.</para>
        ///</summary>
        public CIFrequencyStartingEdge FrequencyStartingEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCIFreqStartingEdge(m_channelString, out data);
                return (CIFrequencyStartingEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqStartingEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the method to use to calculate the period of the signal. TordaVex.CounterFrequencyMethod.LargeRange2Ctr measures the signals with the widest range of frequencies using both on-board counters but consumes the largest amount of onboard resources. Use TordaVex.CounterFrequencyMethod.LowFrequency1Ctr to take frequency measurements on lower frequency signals using only one onboard counter. If frequency is between 0 and 1/Counter Timebase Source Hz use High Frequency with Two Counters</para>
        ///</summary>
        public CIFrequencyMeasurementMethod FrequencyMeasurementMethod
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod data = (NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod) 0;
                m_owner.m_pTask.GetCIFreqMeasMeth(m_channelString, out data);
                return (CIFrequencyMeasurementMethod)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqMeasMeth(m_channelString, (NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter averages all measurements taken within a sample period into a single sample. </para>
        ///</summary>
        public Boolean FrequencyEnableAveraging
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIFreqEnableAveraging(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqEnableAveraging(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies the length of time to measure the frequency of a signal when you select TordaVex.CounterFrequencyMethod.LowFrequency1Ctr or TordaVex.CounterFrequencyMethod.LowFrequency2Ctr.</para>
        ///</summary>
        public Double FrequencyMeasurementTime
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIFreqMeasTime(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFreqMeasTime(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the value by which to divide the input signal if you select TordaVex.CounterFrequencyMethod.LargeRange2Ctr.</para>
        ///</summary>
        public long FrequencyDivisor
        {
            // The native value is a uint but the property is exposed as long, so every value from
            // 0 to 4294967295 fits with no sign change.
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCIFreqDiv(m_channelString, out data);
                // A uint widens to long with no loss, so values above int.MaxValue come back
                // positive.
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The long is narrowed to uint through TypeConvert.ToUInt32; values below 0 or
                // above 4294967295 are out of the native range, and their handling rests on
                // TypeConvert.
                m_owner.m_pTask.SetCIFreqDiv(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Specifies the units to use to return period measurements.</para>
        ///</summary>
        public CIPeriodUnits PeriodUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data = (NationalInstruments.DAQmx.Api.Internal.TimeUnits3) 0;
                m_owner.m_pTask.GetCIPeriodUnits(m_channelString, out data);
                return (CIPeriodUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.TimeUnits3) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the source terminal of the signal to measure.</para>
        ///</summary>
        public String PeriodTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPeriodTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodTerm(m_channelString, value);
            }
        }
    
        public CIPeriodTerminalConfiguration PeriodTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIPeriodTermCfg(m_channelString, out data);
                return (CIPeriodTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the logical level that the terminal connected to Source is at when the measurement starts.</para>
        ///</summary>
        public CIPeriodLogicLevelBehavior PeriodLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIPeriodLogicLvlBehavior(m_channelString, out data);
                return (CIPeriodLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the device-specific threshold voltage used on the input channel in volts.</para>
        ///</summary>
        public Double PeriodThresholdVoltage
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPeriodThreshVoltage(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodThreshVoltage(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a hysteresis window in volts centered around Threshold Level. This property can reject the ringing caused by line noise, reflections, and crosstalk. DAQmx disarms a pending edge if a signal travels below Threshold Level - Hysteresis and does not travel above Threshold Level + Hysteresis before triggering on the designated edge.</para>
        ///</summary>
        public Double PeriodHysteresis
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPeriodHyst(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodHyst(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean PeriodDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPeriodDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PeriodDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPeriodDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String PeriodDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPeriodDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PeriodDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPeriodDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean PeriodDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPeriodDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies on which edge of the input signal to begin the measurement.</para>
        ///</summary>
        public CIPeriodStartingEdge PeriodStartingEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCIPeriodStartingEdge(m_channelString, out data);
                return (CIPeriodStartingEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodStartingEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the method to use to calculate the period of the signal. TordaVex.CounterFrequencyMethod.LargeRange2Ctr measures the signals with the widest range of frequencies using both on-board counters but consumes the largest amount of onboard resources. Use TordaVex.CounterFrequencyMethod.LowFrequency1Ctr to take frequency measurements on lower frequency signals using only one onboard counter. If frequency is between 0 and 1/Counter Timebase Source Hz use High Frequency with Two Counters</para>
        ///</summary>
        public CIPeriodMeasurementMethod PeriodMeasurementMethod
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod data = (NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod) 0;
                m_owner.m_pTask.GetCIPeriodMeasMeth(m_channelString, out data);
                return (CIPeriodMeasurementMethod)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodMeasMeth(m_channelString, (NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies whether the counter averages all measurements taken within a sample period into a single sample.</para>
        ///</summary>
        public Boolean PeriodEnableAveraging
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPeriodEnableAveraging(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodEnableAveraging(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the length of time to measure the period of a signal if the Measurement Method property specifies TordaVex.CounterFrequencyMethod.LowFrequency1Ctr or TordaVex.CounterFrequencyMethod.LowFrequency2Ctr.</para>
        ///</summary>
        public Double PeriodMeasurementTime
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPeriodMeasTime(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodMeasTime(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the value by which to divide the input signal if Measurement Method specifies TordaVex.CounterFrequencyMethod.LargeRange2Ctr.</para>
        ///</summary>
        public long PeriodDivisor
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCIPeriodDiv(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPeriodDiv(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the input terminal of the signal.</para>
        ///</summary>
        public String CountEdgesTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICountEdgesTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesTerm(m_channelString, value);
            }
        }
    
        public CICountEdgesTerminalConfiguration CountEdgesTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCICountEdgesTermCfg(m_channelString, out data);
                return (CICountEdgesTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        public CICountEdgesLogicLevelBehavior CountEdgesLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCICountEdgesLogicLvlBehavior(m_channelString, out data);
                return (CICountEdgesLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the device-specific threshold voltage used on the input channel in volts.</para>
        ///</summary>
        public Double CountEdgesThresholdVoltage
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesThreshVoltage(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesThreshVoltage(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a hysteresis window in volts centered around Threshold Level. This property can reject the ringing caused by line noise, reflections, and crosstalk. DAQmx disarms a pending edge if a signal travels below Threshold Level - Hysteresis and does not travel above Threshold Level + Hysteresis before triggering on the designated edge.</para>
        ///</summary>
        public Double CountEdgesHysteresis
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesHyst(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesHyst(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean CountEdgesDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICountEdgesDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double CountEdgesDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String CountEdgesDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICountEdgesDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double CountEdgesDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean CountEdgesDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICountEdgesDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the direction your counter counts. TordaVex.CountDirection.External specifies that the count direction changes dynamically, depending on whether the level of the HW Digital Channel.countEdgesTerm is high or low. TordaVex.CountDirection.CountDown and TordaVex.CountDirection.CountUp specify that the count direction is either counting down or counting up, respectively.</para>
        ///</summary>
        public CICountEdgesCountDirection CountEdgesCountDirection
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.CountDirection1 data = (NationalInstruments.DAQmx.Api.Internal.CountDirection1) 0;
                m_owner.m_pTask.GetCICountEdgesDir(m_channelString, out data);
                return (CICountEdgesCountDirection)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesDir(m_channelString, (NationalInstruments.DAQmx.Api.Internal.CountDirection1) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the input terminal to be used.</para>
        ///</summary>
        public String CountEdgesCountDirectionTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICountEdgesDirTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesDirTerm(m_channelString, value);
            }
        }
    
        public CICountEdgesCountDirectionTerminalConfiguration CountEdgesCountDirectionTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCICountEdgesCountDirTermCfg(m_channelString, out data);
                return (CICountEdgesCountDirectionTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountDirTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        public CICountEdgesCountDirectionLogicLevelBehavior CountEdgesCountDirectionLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCICountEdgesCountDirLogicLvlBehavior(m_channelString, out data);
                return (CICountEdgesCountDirectionLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountDirLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the device-specific threshold voltage used on the input channel in volts.</para>
        ///</summary>
        public Double CountEdgesCountDirectionThresholdVoltage
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesCountDirThreshVoltage(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountDirThreshVoltage(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a hysteresis window in volts centered around Threshold Level. This property can reject the ringing caused by line noise, reflections, and crosstalk. DAQmx disarms a pending edge if a signal travels below Threshold Level - Hysteresis and does not travel above Threshold Level + Hysteresis before triggering on the designated edge.</para>
        ///</summary>
        public Double CountEdgesCountDirectionHysteresis
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesCountDirHyst(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountDirHyst(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean CountEdgesCountDirectionDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICountEdgesCountDirDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountDirDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double CountEdgesCountDirectionDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesCountDirDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountDirDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String CountEdgesCountDirectionDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICountEdgesCountDirDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountDirDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double CountEdgesCountDirectionDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesCountDirDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountDirDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean CountEdgesCountDirectionDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICountEdgesCountDirDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountDirDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the starting count of your counter.</para>
        ///</summary>
        public long CountEdgesInitialCount
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCICountEdgesInitialCnt(m_channelString, out data);
                // A uint count widens to long, so a native value of 4294967295 reads back as
                // 4294967295, not -1.
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The initial count goes through the same long-to-uint narrowing as every other
                // long setter in this class.
                m_owner.m_pTask.SetCICountEdgesInitialCnt(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the edges to count on Source are rising or falling edges.</para>
        ///</summary>
        public CICountEdgesActiveEdge CountEdgesActiveEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCICountEdgesActiveEdge(m_channelString, out data);
                return (CICountEdgesActiveEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesActiveEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter resets itself when its value reaches the value of Count Reset Reset Count.</para>
        ///</summary>
        public Boolean CountEdgesCountResetEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICountEdgesCountResetEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the value that resets the counter when its value reaches this value if Count Reset Enable is True.</para>
        ///</summary>
        public long CountEdgesCountResetResetCount
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCICountEdgesCountResetResetCount(m_channelString, out data);
                // Read as uint and widened to long, like the other count-type settings.
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // Narrowed to uint through TypeConvert.ToUInt32 before it reaches the native
                // layer.
                m_owner.m_pTask.SetCICountEdgesCountResetResetCount(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the input terminal of the reset pulse for your counter.</para>
        ///</summary>
        public String CountEdgesCountResetTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICountEdgesCountResetTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetTerm(m_channelString, value);
            }
        }
    
        public CICountEdgesCountResetTerminalConfiguration CountEdgesCountResetTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCICountEdgesCountResetTermCfg(m_channelString, out data);
                return (CICountEdgesCountResetTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        public CICountEdgesCountResetLogicLevelBehavior CountEdgesCountResetLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCICountEdgesCountResetLogicLvlBehavior(m_channelString, out data);
                return (CICountEdgesCountResetLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the device-specific threshold voltage used on the input channel in volts.</para>
        ///</summary>
        public Double CountEdgesCountResetThresholdVoltage
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesCountResetThreshVoltage(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetThreshVoltage(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a hysteresis window in volts centered around Threshold Level. This property can reject the ringing caused by line noise, reflections, and crosstalk. DAQmx disarms a pending edge if a signal travels below Threshold Level - Hysteresis and does not travel above Threshold Level + Hysteresis before triggering on the designated edge.</para>
        ///</summary>
        public Double CountEdgesCountResetHysteresis
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesCountResetHyst(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetHyst(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean CountEdgesCountResetDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICountEdgesCountResetDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double CountEdgesCountResetDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesCountResetDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String CountEdgesCountResetDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICountEdgesCountResetDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double CountEdgesCountResetDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesCountResetDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean CountEdgesCountResetDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICountEdgesCountResetDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether Count Reset Terminal rising or falling edges cause the counter to reset.</para>
        ///</summary>
        public CICountEdgesCountResetActiveEdge CountEdgesCountResetActiveEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCICountEdgesCountResetActiveEdge(m_channelString, out data);
                return (CICountEdgesCountResetActiveEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesCountResetActiveEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the edge counter uses a pause trigger to pause the measurement.</para>
        ///</summary>
        public Boolean CountEdgesGateEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICountEdgesGateEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the input terminal to be used as the edge counter's pause trigger.</para>
        ///</summary>
        public String CountEdgesGateTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICountEdgesGateTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateTerm(m_channelString, value);
            }
        }
    
        public CICountEdgesGateTerminalConfiguration CountEdgesGateTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCICountEdgesGateTermCfg(m_channelString, out data);
                return (CICountEdgesGateTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        public CICountEdgesGateLogicLevelBehavior CountEdgesGateLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCICountEdgesGateLogicLvlBehavior(m_channelString, out data);
                return (CICountEdgesGateLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the device-specific threshold voltage used on the input channel in volts.</para>
        ///</summary>
        public Double CountEdgesGateThresholdVoltage
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesGateThreshVoltage(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateThreshVoltage(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a hysteresis window in volts centered around Threshold Level. This property can reject the ringing caused by line noise, reflections, and crosstalk. DAQmx disarms a pending edge if a signal travels below Threshold Level - Hysteresis and does not travel above Threshold Level + Hysteresis before triggering on the designated edge.</para>
        ///</summary>
        public Double CountEdgesGateHysteresis
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesGateHyst(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateHyst(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean CountEdgesGateDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICountEdgesGateDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double CountEdgesGateDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesGateDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String CountEdgesGateDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICountEdgesGateDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double CountEdgesGateDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICountEdgesGateDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the measurement is paused while the counter gate signal is high or low.</para>
        ///</summary>
        public CICountEdgesGatePauseState CountEdgesGatePauseState
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Level1 data = (NationalInstruments.DAQmx.Api.Internal.Level1) 0;
                m_owner.m_pTask.GetCICountEdgesGateWhen(m_channelString, out data);
                return (CICountEdgesGatePauseState)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICountEdgesGateWhen(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Level1) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the source terminal of the signal to measure.</para>
        ///</summary>
        public String DutyCycleTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIDutyCycleTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDutyCycleTerm(m_channelString, value);
            }
        }
    
        public CIDutyCycleTerminalConfiguration DutyCycleTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIDutyCycleTermCfg(m_channelString, out data);
                return (CIDutyCycleTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDutyCycleTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the logical level that the terminal connected to Source is at when the measurement starts.</para>
        ///</summary>
        public CIDutyCycleLogicLevelBehavior DutyCycleLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIDutyCycleLogicLvlBehavior(m_channelString, out data);
                return (CIDutyCycleLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDutyCycleLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean DutyCycleDigitalFilterEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIDutyCycleDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDutyCycleDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double DutyCycleDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIDutyCycleDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDutyCycleDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String DutyCycleDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIDutyCycleDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDutyCycleDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double DutyCycleDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIDutyCycleDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDutyCycleDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies on which edge of the input signal to start making measurements. </para>
        ///</summary>
        public CIDutyCycleStartingEdge DutyCycleStartingEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCIDutyCycleStartingEdge(m_channelString, out data);
                return (CIDutyCycleStartingEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDutyCycleStartingEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the units to use to return angular encoder measurements from the channel.</para>
        ///</summary>
        public CIAngularEncoderUnits AngularEncoderUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.AngleUnits2 data = (NationalInstruments.DAQmx.Api.Internal.AngleUnits2) 0;
                m_owner.m_pTask.GetCIAngEncoderUnits(m_channelString, out data);
                return (CIAngularEncoderUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIAngEncoderUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.AngleUnits2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the number of pulses the encoder generates per revolution. This value is the number of pulses on either signal A or signal B, not the total number of pulses on both signal A and signal B.</para>
        ///</summary>
        public long AngularEncoderPulsesPerRevolution
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCIAngEncoderPulsesPerRev(m_channelString, out data);
                // Pulses per revolution is stored natively as uint and exposed as long.
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The long value is narrowed through TypeConvert.ToUInt32, so only 0 to 4294967295
                // maps directly onto the native value.
                m_owner.m_pTask.SetCIAngEncoderPulsesPerRev(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Specifies the starting angle of the encoder. This value is in the units you specify with AngularEncoderUnits.</para>
        ///</summary>
        public Double AngularEncoderInitialAngle
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIAngEncoderInitialAngle(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIAngEncoderInitialAngle(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the units to use to return linear encoder measurements from the channel.</para>
        ///</summary>
        public CILinearEncoderUnits LinearEncoderUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LengthUnits3 data = (NationalInstruments.DAQmx.Api.Internal.LengthUnits3) 0;
                m_owner.m_pTask.GetCILinEncoderUnits(m_channelString, out data);
                return (CILinearEncoderUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCILinEncoderUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LengthUnits3) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the distance the encoder travels between pulses on signal A or signal B, not the total number of pulses on both signals.</para>
        ///</summary>
        public Double LinearEncoderDistancePerPulse
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCILinEncoderDistPerPulse(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCILinEncoderDistPerPulse(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the starting position of the encoder. Specify the units in which you want the position to be expressed with LinearEncoderUnits.</para>
        ///</summary>
        public Double LinearEncoderInitialPosition
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCILinEncoderInitialPos(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCILinEncoderInitialPos(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies how DAQmx decodes the two signals to determine the interpretation of the signals. TordaVex.EncoderType.X1 and TordaVex.EncoderType.X2 enable edge detection and cause DAQmx to update the measurement on either the rising or falling edges on the A and B input terminals. TordaVex.EncoderType.X4 enables edge detection and causes DAQmx to update the measurement on the rising and falling edges on the A and B input terminals. TordaVex.EncoderType.TwoPulseCounting enables edge detection and causes DAQmx to increment the measurement on each rising edge of the A input terminal and decrement the measurement on each rising edge of the B input terminal, or the reverse, depending on the configuration of the encoder. TordaVex.EncoderType.AngularVelocity and TordaVex.EncoderType.LinearVelocity use the A input terminal to measure the voltages and ignore the B input terminal.</para>
        ///</summary>
        public CIEncoderDecodingType EncoderDecodingType
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.EncoderType2 data = (NationalInstruments.DAQmx.Api.Internal.EncoderType2) 0;
                m_owner.m_pTask.GetCIEncoderDecodingType(m_channelString, out data);
                return (CIEncoderDecodingType)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderDecodingType(m_channelString, (NationalInstruments.DAQmx.Api.Internal.EncoderType2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the terminal to which you connect the A signal of the encoder, which indicates speed.</para>
        ///</summary>
        public String EncoderAInputTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIEncoderAInputTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderAInputTerm(m_channelString, value);
            }
        }
    
        public CIEncoderAInputTerminalConfiguration EncoderAInputTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIEncoderAInputTermCfg(m_channelString, out data);
                return (CIEncoderAInputTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderAInputTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        public CIEncoderAInputLogicLevelBehavior EncoderAInputLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIEncoderAInputLogicLvlBehavior(m_channelString, out data);
                return (CIEncoderAInputLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderAInputLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies whether DAQmx filters the signal that the A channel accepts on Source.</para>
        ///</summary>
        public Boolean EncoderAInputDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIEncoderAInputDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderAInputDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Specifies the minimum pulse width in seconds that the digital filter recognizes. You can calculate the minimum pulse width from the pulse-width portion of the low-to-high and high-to-low transition of the frequently high or low signal.</para>
        ///</summary>
        public Double EncoderAInputDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIEncoderAInputDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderAInputDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the terminal or signal to use as the timebase of the digital filter.</para>
        ///</summary>
        public String EncoderAInputDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIEncoderAInputDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderAInputDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Specifies the rate in Hz of the digital filter timebase. DAQmx uses this value to compute the minimum pulse width that the filter recognizes.</para>
        ///</summary>
        public Double EncoderAInputDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIEncoderAInputDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderAInputDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether to synchronize the input channel to the internal timebase of the device, which is the timebase source of the sample clock.</para>
        ///</summary>
        public Boolean EncoderAInputDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIEncoderAInputDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderAInputDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies the terminal to which you connect the B signal of the encoder, which indicates direction.</para>
        ///</summary>
        public String EncoderBInputTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIEncoderBInputTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderBInputTerm(m_channelString, value);
            }
        }
    
        public CIEncoderBInputTerminalConfiguration EncoderBInputTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIEncoderBInputTermCfg(m_channelString, out data);
                return (CIEncoderBInputTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderBInputTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        public CIEncoderBInputLogicLevelBehavior EncoderBInputLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIEncoderBInputLogicLvlBehavior(m_channelString, out data);
                return (CIEncoderBInputLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderBInputLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies whether DAQmx filters the signal that the B channel accepts on Source.</para>
        ///</summary>
        public Boolean EncoderBInputDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIEncoderBInputDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderBInputDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Specifies the minimum pulse width in seconds that the digital filter recognizes. You can calculate the minimum pulse width from the pulse-width portion of the low-to-high and high-to-low transition of the frequently high or low signal.</para>
        ///</summary>
        public Double EncoderBInputDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIEncoderBInputDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderBInputDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the terminal or signal to use as the timebase of the digital filter.</para>
        ///</summary>
        public String EncoderBInputDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIEncoderBInputDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderBInputDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Specifies the rate in Hz of the digital filter timebase. DAQmx uses this value to compute the minimum pulse width that the filter recognizes.</para>
        ///</summary>
        public Double EncoderBInputDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIEncoderBInputDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderBInputDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether to synchronize the input channel to the internal timebase of the device, which is the timebase source of the sample clock.</para>
        ///</summary>
        public Boolean EncoderBInputDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIEncoderBInputDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderBInputDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies the terminal to which you connect the Z signal of the encoder, which indicates index.</para>
        ///</summary>
        public String EncoderZInputTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIEncoderZInputTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZInputTerm(m_channelString, value);
            }
        }
    
        public CIEncoderZInputTerminalConfiguration EncoderZInputTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIEncoderZInputTermCfg(m_channelString, out data);
                return (CIEncoderZInputTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZInputTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        public CIEncoderZInputLogicLevelBehavior EncoderZInputLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIEncoderZInputLogicLvlBehavior(m_channelString, out data);
                return (CIEncoderZInputLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZInputLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether DAQmx filters the signal that the Z channel accepts on Source.</para>
        ///</summary>
        public Boolean EncoderZInputDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIEncoderZInputDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZInputDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. You can calculate the minimum pulse width from the pulse-width portion of the low-to-high and high-to-low transition of the frequently high or low signal.</para>
        ///</summary>
        public Double EncoderZInputDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIEncoderZInputDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZInputDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the terminal or signal to use as the timebase of the digital filter.</para>
        ///</summary>
        public String EncoderZInputDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIEncoderZInputDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZInputDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. DAQmx uses this value to compute the minimum pulse width that the filter recognizes.</para>
        ///</summary>
        public Double EncoderZInputDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIEncoderZInputDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZInputDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether to synchronize the input channel to the internal timebase of the device, which is the timebase source of the sample clock.</para>
        ///</summary>
        public Boolean EncoderZInputDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIEncoderZInputDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZInputDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether DAQmx uses the Z index signal in the encoder to reset the measurement. Set the value to True to enable the encoder Z Index. When the value is True, DAQmx also sets the Z index phase to TordaVex.EncoderZIndexPhase.AHighBHigh. Create a task and query the Z Index Phase property to determine the Z index phase that your device supports.</para>
        ///</summary>
        public Boolean EncoderZIndexEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIEncoderZIndexEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                // Writing true here may also change EncoderZIndexPhase on the native side, as the
                // summary states; read that property back instead of assuming its earlier value.
                m_owner.m_pTask.SetCIEncoderZIndexEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the position to which to reset the counter if you enable the encoder Z index. The units for this value are the ones you specify with AngularEncoderUnits or LinearEncoderUnits.</para>
        ///</summary>
        public Double EncoderZIndexValue
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIEncoderZIndexVal(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZIndexVal(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the states at which Z indexing is enabled for a counter with respect to A and B. </para>
        ///</summary>
        public CIEncoderZIndexPhase EncoderZIndexPhase
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.EncoderZIndexPhase1 data = (NationalInstruments.DAQmx.Api.Internal.EncoderZIndexPhase1) 0;
                m_owner.m_pTask.GetCIEncoderZIndexPhase(m_channelString, out data);
                return (CIEncoderZIndexPhase)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIEncoderZIndexPhase(m_channelString, (NationalInstruments.DAQmx.Api.Internal.EncoderZIndexPhase1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies in which units your application receives pulse width measurements.</para>
        ///</summary>
        public CIPulseWidthUnits PulseWidthUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data = (NationalInstruments.DAQmx.Api.Internal.TimeUnits3) 0;
                m_owner.m_pTask.GetCIPulseWidthUnits(m_channelString, out data);
                return (CIPulseWidthUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.TimeUnits3) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the terminal where there is a pulse train whose width you want to measure.</para>
        ///</summary>
        public String PulseWidthTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPulseWidthTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthTerm(m_channelString, value);
            }
        }
    
        public CIPulseWidthTerminalConfiguration PulseWidthTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIPulseWidthTermCfg(m_channelString, out data);
                return (CIPulseWidthTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the logical level that the terminal connected to Source is at when the measurement starts.</para>
        ///</summary>
        public CIPulseWidthLogicLevelBehavior PulseWidthLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIPulseWidthLogicLvlBehavior(m_channelString, out data);
                return (CIPulseWidthLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean PulseWidthDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPulseWidthDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PulseWidthDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPulseWidthDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String PulseWidthDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPulseWidthDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PulseWidthDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPulseWidthDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether to synchronize the input channel to the internal timebase of the device, which is the timebase source of the sample clock.</para>
        ///</summary>
        public Boolean PulseWidthDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPulseWidthDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies on which edge of the pulse train to begin the measurement.</para>
        ///</summary>
        public CIPulseWidthStartingEdge PulseWidthStartingEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCIPulseWidthStartingEdge(m_channelString, out data);
                return (CIPulseWidthStartingEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseWidthStartingEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the units in which your application receives the timestamps.</para>
        ///</summary>
        public CITimestampUnits TimestampUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.TimeUnits data = (NationalInstruments.DAQmx.Api.Internal.TimeUnits) 0;
                m_owner.m_pTask.GetCITimestampUnits(m_channelString, out data);
                return (CITimestampUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITimestampUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.TimeUnits) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the initial seconds of the timestamp that you use with the TordaVex.TimeUnits.SecondsSinceMidnightOnFirstOfTheMonthOfApplicationStart unit.</para>
        ///</summary>
        public long TimestampInitialSeconds
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCITimestampInitialSeconds(m_channelString, out data);
                // Seconds come back as uint and are widened to long, so the full unsigned range
                // stays non-negative.
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The long value is narrowed to uint through TypeConvert.ToUInt32.
                m_owner.m_pTask.SetCITimestampInitialSeconds(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Specifies the method with which to synchronize to the GPS receiver.</para>
        ///</summary>
        public CIGpsSyncMethod GpsSyncMethod
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.GpsSignalType1 data = (NationalInstruments.DAQmx.Api.Internal.GpsSignalType1) 0;
                m_owner.m_pTask.GetCIGPSSyncMethod(m_channelString, out data);
                return (CIGpsSyncMethod)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIGPSSyncMethod(m_channelString, (NationalInstruments.DAQmx.Api.Internal.GpsSignalType1) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the terminal to which you connect the PPS signal of the GPS receiver.</para>
        ///</summary>
        public String GpsSyncSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIGPSSyncSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIGPSSyncSrc(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the units in which your application receives velocity angular encoder measurements from this channel.</para>
        ///</summary>
        public CIVelocityAngularEncoderUnits VelocityAngularEncoderUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits data = (NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits) 0;
                m_owner.m_pTask.GetCIVelocityAngEncoderUnits(m_channelString, out data);
                return (CIVelocityAngularEncoderUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityAngEncoderUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the number of pulses the encoder generates per revolution. This value is the number of pulses on either signal A or signal B, not the total number of pulses on both signal A and signal B.</para>
        ///</summary>
        public long VelocityAngularEncoderPulsesPerRevolution
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCIVelocityAngEncoderPulsesPerRev(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // Narrowed to uint in the same way as AngularEncoderPulsesPerRevolution.
                m_owner.m_pTask.SetCIVelocityAngEncoderPulsesPerRev(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Specifies the units in which your application receives velocity linear encoder measurements from this channel.</para>
        ///</summary>
        public CIVelocityLinearEncoderUnits VelocityLinearEncoderUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.VelocityUnits data = (NationalInstruments.DAQmx.Api.Internal.VelocityUnits) 0;
                m_owner.m_pTask.GetCIVelocityLinEncoderUnits(m_channelString, out data);
                return (CIVelocityLinearEncoderUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityLinEncoderUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.VelocityUnits) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the distance the encoder travels between pulses on signal A or signal B, not the total number of pulses on both signals. Specify the units in which to acquire the measurement with VelocityLinearEncoderUnits.</para>
        ///</summary>
        public Double VelocityLinearEncoderDistancePerPulse
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIVelocityLinEncoderDistPerPulse(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityLinEncoderDistPerPulse(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies how DAQmx decodes the two signals to determine the direction of rotation and interpret the signals. Refer to the encoder specification to determine what value you must use.</para>
        ///<para>TordaVex.EncoderType.X1 and TordaVex.EncoderType.X2 enable edge detection; DAQmx updates the measurement on either the rising or falling edges on the A and B input terminals.</para>
        ///<para>TordaVex.EncoderType.X4 enables edge detection; DAQmx updates the measurement on the rising and falling edges on the A and B input terminals.</para>
        ///<para>TordaVex.EncoderType.TwoPulseCounting enables edge detection; DAQmx increments the measurement on each rising edge of the A input terminal and decrements the measurement on each rising edge of the B input terminal, or the reverse, depending on the configuration of the encoder.</para>
        ///<para>TordaVex.EncoderType.AngularVelocity and TordaVex.EncoderType.LinearVelocity use the A input terminal to measure the voltages and ignore the B input terminal.</para>
        ///</summary>
        public CIVelocityEncoderType VelocityDecodingType
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.EncoderType2 data = (NationalInstruments.DAQmx.Api.Internal.EncoderType2) 0;
                m_owner.m_pTask.GetCIVelocityEncoderDecodingType(m_channelString, out data);
                return (CIVelocityEncoderType)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderDecodingType(m_channelString, (NationalInstruments.DAQmx.Api.Internal.EncoderType2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the terminal to which you connect the A signal of the encoder, which indicates speed.</para>
        ///</summary>
        public String VelocityAInputTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIVelocityEncoderAInputTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderAInputTerm(m_channelString, value);
            }
        }
    
        public CIVelocityAInputTerminalConfiguration VelocityAInputTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIVelocityEncoderAInputTermCfg(m_channelString, out data);
                return (CIVelocityAInputTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderAInputTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        public CIVelocityAInputLogicLevelBehavior VelocityAInputLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIVelocityEncoderAInputLogicLvlBehavior(m_channelString, out data);
                return (CIVelocityAInputLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderAInputLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether DAQmx filters the signal that the A channel accepts on Source.</para>
        ///</summary>
        public Boolean VelocityAInputDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIVelocityEncoderAInputDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderAInputDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. You can calculate this value from the pulse-width portion of the low-to-high and high-to-low transition of the frequently high or low signal.</para>
        ///</summary>
        public Double VelocityAInputDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIVelocityEncoderAInputDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderAInputDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the terminal or signal to use as the timebase of the digital filter.</para>
        ///</summary>
        public String VelocityAInputDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIVelocityEncoderAInputDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderAInputDigFltrTimebaseSrc(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. DAQmx uses this value to compute the minimum pulse width that the filter recognizes.</para>
        ///</summary>
        public Double VelocityAInputDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIVelocityEncoderAInputDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderAInputDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the terminal to which you connect the B signal of the encoder, which indicates direction.</para>
        ///</summary>
        public String VelocityBInputTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIVelocityEncoderBInputTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderBInputTerm(m_channelString, value);
            }
        }
    
        public CIVelocityBInputTerminalConfiguration VelocityBInputTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIVelocityEncoderBInputTermCfg(m_channelString, out data);
                return (CIVelocityBInputTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderBInputTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        public CIVelocityBInputLogicLevelBehavior VelocityBInputLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIVelocityEncoderBInputLogicLvlBehavior(m_channelString, out data);
                return (CIVelocityBInputLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderBInputLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether DAQmx filters the signal that the B channel accepts on Source.</para>
        ///</summary>
        public Boolean VelocityBInputDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIVelocityEncoderBInputDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderBInputDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. You can calculate this value from the pulse-width portion of the low-to-high and high-to-low transition of the frequently high or low signal.</para>
        ///</summary>
        public Double VelocityBInputDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIVelocityEncoderBInputDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderBInputDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the terminal or signal to use as the timebase of the digital filter.</para>
        ///</summary>
        public String VelocityBInputDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIVelocityEncoderBInputDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderBInputDigFltrTimebaseSrc(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. DAQmx uses this value to compute the minimum pulse width that the filter recognizes.</para>
        ///</summary>
        public Double VelocityBInputDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIVelocityEncoderBInputDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityEncoderBInputDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the time for which to measure the velocity of an angular encoder, linear encoder, or generic signal.</para>
        ///</summary>
        public Double VelocityMeasurementTime
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIVelocityMeasTime(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIVelocityMeasTime(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the value by which to divide the input signal if Measurement Method specifies TordaVex.CounterFrequencyMethod.LargeRange2Ctr.</para>
        ///</summary>
        public long VelocityDivisor
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCIVelocityDiv(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The velocity divisor is narrowed from long to uint in the same way as the
                // frequency and period divisors.
                m_owner.m_pTask.SetCIVelocityDiv(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Specifies the units to use to return two-edge separation measurements.</para>
        ///</summary>
        public CITwoEdgeSeparationUnits TwoEdgeSeparationUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data = (NationalInstruments.DAQmx.Api.Internal.TimeUnits3) 0;
                m_owner.m_pTask.GetCITwoEdgeSepUnits(m_channelString, out data);
                return (CITwoEdgeSeparationUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.TimeUnits3) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the source terminal of the digital signal to measure.</para>
        ///</summary>
        public String TwoEdgeSeparationFirstTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCITwoEdgeSepFirstTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepFirstTerm(m_channelString, value);
            }
        }
    
        public CITwoEdgeSeparationFirstTerminalConfiguration TwoEdgeSeparationFirstTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCITwoEdgeSepFirstTermCfg(m_channelString, out data);
                return (CITwoEdgeSeparationFirstTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepFirstTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the logical level that the terminal connected to Source is at when the measurement starts.</para>
        ///</summary>
        public CITwoEdgeSeparationFirstLogicLevelBehavior TwoEdgeSeparationFirstLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCITwoEdgeSepFirstLogicLvlBehavior(m_channelString, out data);
                return (CITwoEdgeSeparationFirstLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepFirstLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean TwoEdgeSeparationFirstEdgeDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCITwoEdgeSepFirstDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepFirstDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double TwoEdgeSeparationFirstEdgeDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCITwoEdgeSepFirstDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepFirstDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String TwoEdgeSeparationFirstEdgeDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCITwoEdgeSepFirstDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepFirstDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double TwoEdgeSeparationFirstEdgeDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCITwoEdgeSepFirstDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepFirstDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean TwoEdgeSeparationFirstEdgeDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCITwoEdgeSepFirstDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepFirstDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies on which edge of the input signal Source to start each measurement.</para>
        ///</summary>
        public CITwoEdgeSeparationFirstEdge TwoEdgeSeparationFirstEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCITwoEdgeSepFirstEdge(m_channelString, out data);
                return (CITwoEdgeSeparationFirstEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepFirstEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the source terminal of the digital signal to measure.</para>
        ///</summary>
        public String TwoEdgeSeparationSecondTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCITwoEdgeSepSecondTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepSecondTerm(m_channelString, value);
            }
        }
    
        public CITwoEdgeSeparationSecondTerminalConfiguration TwoEdgeSeparationSecondTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCITwoEdgeSepSecondTermCfg(m_channelString, out data);
                return (CITwoEdgeSeparationSecondTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepSecondTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the logical level that the terminal the counter receives the second edge of the signal on is at when the measurement starts. You must not use TordaVex.LogicLvlBehavior.OscillateBetweenHighAndLowLogicLevels and TordaVex.LogicLvlBehavior.PullHighOrPullLow because you cannot determine if the second edge is rising or falling.</para>
        ///</summary>
        public CITwoEdgeSeparationSecondLogicLevelBehavior TwoEdgeSeparationSecondLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCITwoEdgeSepSecondLogicLvlBehavior(m_channelString, out data);
                return (CITwoEdgeSeparationSecondLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepSecondLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean TwoEdgeSeparationSecondEdgeDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCITwoEdgeSepSecondDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepSecondDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double TwoEdgeSeparationSecondEdgeDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCITwoEdgeSepSecondDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepSecondDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String TwoEdgeSeparationSecondEdgeDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCITwoEdgeSepSecondDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepSecondDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double TwoEdgeSeparationSecondEdgeDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCITwoEdgeSepSecondDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepSecondDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean TwoEdgeSeparationSecondEdgeDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCITwoEdgeSepSecondDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepSecondDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies on which edge of the input signal Source to stop each measurement. The counter ends the measurement by latching the value of its internal register and sending it to its output buffer on the active edge of Source.</para>
        ///</summary>
        public CITwoEdgeSeparationSecondEdge TwoEdgeSeparationSecondEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCITwoEdgeSepSecondEdge(m_channelString, out data);
                return (CITwoEdgeSeparationSecondEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCITwoEdgeSepSecondEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the units in which to express semi-period measurements on this channel.</para>
        ///</summary>
        public CISemiPeriodUnits SemiPeriodUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.TimeUnits3 data = (NationalInstruments.DAQmx.Api.Internal.TimeUnits3) 0;
                m_owner.m_pTask.GetCISemiPeriodUnits(m_channelString, out data);
                return (CISemiPeriodUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.TimeUnits3) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the source terminal of the digital signal to measure.</para>
        ///</summary>
        public String SemiPeriodTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCISemiPeriodTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodTerm(m_channelString, value);
            }
        }
    
        public CISemiPeriodTerminalConfiguration SemiPeriodTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCISemiPeriodTermCfg(m_channelString, out data);
                return (CISemiPeriodTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the logical level that the terminal connected to Source is at when the measurement starts.</para>
        ///</summary>
        public CISemiPeriodLogicLevelBehavior SemiPeriodLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCISemiPeriodLogicLvlBehavior(m_channelString, out data);
                return (CISemiPeriodLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean SemiPeriodDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCISemiPeriodDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double SemiPeriodDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCISemiPeriodDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String SemiPeriodDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCISemiPeriodDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double SemiPeriodDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCISemiPeriodDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean SemiPeriodDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCISemiPeriodDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies on which edge to start each measurement. The counter starts measuring the semiperiod of the signal after it receives the first edge you specify and ends the measurement after it receives the next edge up you do not specify.</para>
        ///</summary>
        public CISemiPeriodStartingEdge SemiPeriodStartingEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCISemiPeriodStartingEdge(m_channelString, out data);
                return (CISemiPeriodStartingEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISemiPeriodStartingEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the units in which to express pulse frequency measurements on this channel. TordaVex.FrequencyUnits.Ticks expresses the pulse properties in ticks.</para>
        ///</summary>
        public CIPulseFrequencyUnits PulseFrequencyUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data = (NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2) 0;
                m_owner.m_pTask.GetCIPulseFreqUnits(m_channelString, out data);
                return (CIPulseFrequencyUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the source terminal of the pulse train to measure.</para>
        ///</summary>
        public String PulseFrequencyTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPulseFreqTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqTerm(m_channelString, value);
            }
        }
    
        public CIPulseFrequencyTerminalConfiguration PulseFrequencyTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIPulseFreqTermCfg(m_channelString, out data);
                return (CIPulseFrequencyTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the logical level that the terminal connected to Source is at when the measurement starts.</para>
        ///</summary>
        public CIPulseFrequencyLogicLevelBehavior PulseFrequencyLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIPulseFreqLogicLvlBehavior(m_channelString, out data);
                return (CIPulseFrequencyLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean PulseFrequencyDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPulseFreqDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PulseFrequencyDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPulseFreqDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String PulseFrequencyDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPulseFreqDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PulseFrequencyDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPulseFreqDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether to synchronize the input signal to the internal timebase of the device. The internal timebase must be the source of the sample clock.</para>
        ///</summary>
        public Boolean PulseFrequencyDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPulseFreqDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies the edge to start each pulse on.</para>
        ///</summary>
        public CIPulseFrequencyStartingEdge PulseFrequencyStartingEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCIPulseFreqStartEdge(m_channelString, out data);
                return (CIPulseFrequencyStartingEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseFreqStartEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the units in which to express pulse time properties.</para>
        ///</summary>
        public CIPulseTimeUnits PulseTimeUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.TimeUnits2 data = (NationalInstruments.DAQmx.Api.Internal.TimeUnits2) 0;
                m_owner.m_pTask.GetCIPulseTimeUnits(m_channelString, out data);
                return (CIPulseTimeUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.TimeUnits2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the source terminal of the pulse train to measure.</para>
        ///</summary>
        public String PulseTimeTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPulseTimeTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeTerm(m_channelString, value);
            }
        }
    
        public CIPulseTimeTerminalConfiguration PulseTimeTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIPulseTimeTermCfg(m_channelString, out data);
                return (CIPulseTimeTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the logical level that the terminal connected to Source is at when the measurement starts.</para>
        ///</summary>
        public CIPulseTimeLogicLevelBehavior PulseTimeLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIPulseTimeLogicLvlBehavior(m_channelString, out data);
                return (CIPulseTimeLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean PulseTimeDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPulseTimeDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PulseTimeDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPulseTimeDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String PulseTimeDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPulseTimeDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PulseTimeDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPulseTimeDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean PulseTimeDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPulseTimeDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies on which edge to start measuring the pulse train. The counter measures the length of high and low states of the input signal in continual alternation, so the state that the counter measures first may or may not be the one you specify as Starting Edge. If the counter measures that same state consecutively, the counter measures the period of the input signal.</para>
        ///</summary>
        public CIPulseTimeStartingEdge PulseTimeStartingEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCIPulseTimeStartEdge(m_channelString, out data);
                return (CIPulseTimeStartingEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTimeStartEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the source terminal of the pulse train to measure.</para>
        ///</summary>
        public String PulseTicksTerminal
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPulseTicksTerm(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTicksTerm(m_channelString, value);
            }
        }
    
        public CIPulseTicksTerminalConfiguration PulseTicksTerminalConfiguration
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputTermCfg2 data = (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) 0;
                m_owner.m_pTask.GetCIPulseTicksTermCfg(m_channelString, out data);
                return (CIPulseTicksTerminalConfiguration)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTicksTermCfg(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputTermCfg2) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the logical level that the terminal connected to Source is at when the measurement starts.</para>
        ///</summary>
        public CIPulseTicksLogicLevelBehavior PulseTicksLogicLevelBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data = (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) 0;
                m_owner.m_pTask.GetCIPulseTicksLogicLvlBehavior(m_channelString, out data);
                return (CIPulseTicksLogicLevelBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTicksLogicLvlBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the measurement uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean PulseTicksDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPulseTicksDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTicksDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the minimum pulse width in seconds that the digital filter recognizes. This property and Filter Timebase Rate determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PulseTicksDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPulseTicksDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTicksDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the timebase you want to use for the filter.</para>
        ///</summary>
        public String PulseTicksDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCIPulseTicksDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTicksDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Gets or sets the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double PulseTicksDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIPulseTicksDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTicksDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean PulseTicksDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIPulseTicksDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTicksDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Specifies the edge to start each pulse of the pulse train on.</para>
        ///</summary>
        public CIPulseTicksStartingEdge PulseTicksStartingEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCIPulseTicksStartEdge(m_channelString, out data);
                return (CIPulseTicksStartingEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIPulseTicksStartEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the signals to use as the counter timebase. To count signals that are not accepted on a default terminal, use the Counter Timebase Source property to specify the terminal on which the signal arrives.</para>
        ///</summary>
        public String CounterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICtrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICtrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Specifies in hertz the frequency of the counter timebase.</para>
        ///</summary>
        public Double CounterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICtrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICtrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the polarity of the timebase signal. The timebase source must supply a signal with a 50% duty cycle.</para>
        ///</summary>
        public CICounterTimebaseActiveEdge CounterTimebaseActiveEdge
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Edge1 data = (NationalInstruments.DAQmx.Api.Internal.Edge1) 0;
                m_owner.m_pTask.GetCICtrTimebaseActiveEdge(m_channelString, out data);
                return (CICounterTimebaseActiveEdge)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICtrTimebaseActiveEdge(m_channelString, (NationalInstruments.DAQmx.Api.Internal.Edge1) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter uses a pulse that transitions between two levels.</para>
        ///</summary>
        public Boolean CounterTimebaseDigitalFilterEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICtrTimebaseDigFltrEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICtrTimebaseDigFltrEnable(m_channelString, value ? 1 : 0);
            }
        }
        
        ///<summary>
        ///<para>Specifies the minimum pulse width in seconds that the digital filter recognizes.</para>
        ///</summary>
        public Double CounterTimebaseDigitalFilterMinimumPulseWidth
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICtrTimebaseDigFltrMinPulseWidth(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICtrTimebaseDigFltrMinPulseWidth(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Specifies the timebase you want to use for the filter.</para>
        ///</summary>
        public String CounterTimebaseDigitalFilterTimebaseSource
        {
            get
            {
                String data = null;
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                data = null;
                m_owner.m_pTask.GetCICtrTimebaseDigFltrTimebaseSrc(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICtrTimebaseDigFltrTimebaseSrc(m_channelString, value);
            }
        }
        
        ///<summary>
        ///<para>Specifies the rate in Hz of the digital filter timebase. This property and Filter Minimum Pulse Width determine what width of a pulse, in ticks of the filter timebase, the counter recognizes as a valid measurable pulse.</para>
        ///</summary>
        public Double CounterTimebaseDigitalFilterTimebaseRate
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCICtrTimebaseDigFltrTimebaseRate(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICtrTimebaseDigFltrTimebaseRate(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the counter input is synchronized to the internal timebase of the device, which must be the source of the sample clock.</para>
        ///</summary>
        public Boolean CounterTimebaseDigitalSynchronizationEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCICtrTimebaseDigSyncEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCICtrTimebaseDigSyncEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the threshold for the Trigger advanced trigger type.</para>
        ///</summary>
        public Double VoltageThresholdLevel
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIThreshVoltage(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIThreshVoltage(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether the input should use the source input as an event.</para>
        ///</summary>
        public Boolean FilterEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIFilterEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFilterEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the low pass clock frequency of the signal that you specify with the Source property.</para>
        ///</summary>
        public Double FilterFrequency
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIFilterFreq(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFilterFreq(m_channelString, value);
            }
        }
    
        /// <summary>
        /// Enum-backed filter setting; the value is cast to and from the internal FilterResponse1
        /// enum by number.
        /// </summary>
        public CIFilterResponse FilterResponse
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.FilterResponse1 data = (NationalInstruments.DAQmx.Api.Internal.FilterResponse1) 0;
                m_owner.m_pTask.GetCIFilterResponse(m_channelString, out data);
                return (CIFilterResponse)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFilterResponse(m_channelString, (NationalInstruments.DAQmx.Api.Internal.FilterResponse1) value);
            }
        }
    
        /// <summary>
        /// Filter order is stored natively as uint and exposed as long.
        /// </summary>
        public long FilterOrder
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCIFilterOrder(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The long order is narrowed to uint through TypeConvert.ToUInt32.
                m_owner.m_pTask.SetCIFilterOrder(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        /// <summary>
        /// Read-only: there is no setter, so the delay is reported by the native layer and
        /// expressed in FilterDelayUnits.
        /// </summary>
        public Double FilterDelay
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIFilterDelay(m_channelString, out data);
                return data;
            }
        }
    
        /// <summary>
        /// Sets the units in which FilterDelay is reported; this property can be written even
        /// though FilterDelay itself is read-only.
        /// </summary>
        public CIFilterDelayUnits FilterDelayUnits
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits4 data = (NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits4) 0;
                m_owner.m_pTask.GetCIFilterDelayUnits(m_channelString, out data);
                return (CIFilterDelayUnits)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIFilterDelayUnits(m_channelString, (NationalInstruments.DAQmx.Api.Internal.DigitalWidthUnits4) value);
            }
        }
    
        ///<summary>
        ///<para>Gets a value indicating the current value of the count register.</para>
        ///</summary>
        public long Count
        {
            // Read-only; each read queries the native count register afresh, so two reads can
            // differ while the task runs.
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCICount(m_channelString, out data);
                // The register is read as uint and widened, so this getter never returns a
                // negative count.
                return data;
            }
        }
    
        ///<summary>
        ///<para>Gets the current state of the Gate output terminal of the counter.</para>
        ///</summary>
        public CIOutputState OutputState
        {
            // Read-only state query; the internal Level1 value is cast straight to CIOutputState.
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.Level1 data = (NationalInstruments.DAQmx.Api.Internal.Level1) 0;
                m_owner.m_pTask.GetCIOutputState(m_channelString, out data);
                return (CIOutputState)data;
            }
        }
    
        ///<summary>
        ///<para>Gets a value indicating whether the counter reached terminal count. Software resets this value every sample period. Terminal count is indicated when one of the following events occur: 1) The value of Count Register Reached Terminal Count is Up and the count of the counter is greater than zero. 2) The value of Count Register Reached Terminal Count is Down and the count of the counter is less than zero.</para>
        ///</summary>
        public Boolean TerminalCountReached
        {
            // Read-only flag; like the other bool getters, any nonzero native value maps to true.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCITCReached(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
        }
    
        ///<summary>
        ///<para>Specifies the number to divide all Counter Timebase Source signals by before using them with the counter.</para>
        ///</summary>
        public long CounterTimebaseMasterTimebaseDivisor
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCICtrTimebaseMasterTimebaseDiv(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The divisor is narrowed from long to uint before it reaches the native layer.
                m_owner.m_pTask.SetCICtrTimebaseMasterTimebaseDiv(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the behavior of the sample clock overrun.</para>
        ///</summary>
        public CISampleClockOverrunBehavior SampleClockOverrunBehavior
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.SampClkOverrunBehavior data = (NationalInstruments.DAQmx.Api.Internal.SampClkOverrunBehavior) 0;
                m_owner.m_pTask.GetCISampClkOverrunBehavior(m_channelString, out data);
                return (CISampleClockOverrunBehavior)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISampClkOverrunBehavior(m_channelString, (NationalInstruments.DAQmx.Api.Internal.SampClkOverrunBehavior) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the value to return to your application when a sample clock overrun occurs.</para>
        ///</summary>
        public int SampleClockOverrunSentinelValue
        {
            // Unlike the other integer settings, the sentinel is a signed int at both ends, so it
            // is passed through with no widening or narrowing.
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                int data;
                m_owner.m_pTask.GetCISampClkOverrunSentinelVal(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCISampClkOverrunSentinelVal(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the method that the device transfers data between the device and the computer's memory.</para>
        ///</summary>
        public CIDataTransferMechanism DataTransferMechanism
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data = (NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism) 0;
                m_owner.m_pTask.GetCIDataXferMech(m_channelString, out data);
                return (CIDataTransferMechanism)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDataXferMech(m_channelString, (NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets when the device should request the next buffer from the host.</para>
        ///</summary>
        public CIDataTransferRequestCondition DataTransferRequestCondition
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition data = (NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition) 0;
                m_owner.m_pTask.GetCIDataXferReqCond(m_channelString, out data);
                return (CIDataTransferRequestCondition)data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDataXferReqCond(m_channelString, (NationalInstruments.DAQmx.Api.Internal.InputDataTransferCondition) value);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the size of the USB bus transfer request.</para>
        ///</summary>
        public long UsbTransferRequestSize
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCIUsbXferReqSize(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The transfer request size is narrowed from long to uint.
                m_owner.m_pTask.SetCIUsbXferReqSize(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the number of outstanding bus transfer requests allowed during running acquisitions.</para>
        ///</summary>
        public long UsbTransferRequestCount
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCIUsbXferReqCount(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The request count is narrowed from long to uint.
                m_owner.m_pTask.SetCIUsbXferReqCount(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Gets or sets a value indicating whether to map the counter memory on the device directly to the memory space of the computer. Do not use this property when you use the Data Transfer Mechanism property.</para>
        ///</summary>
        public Boolean MemoryMappingEnable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIMemMapEnable(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIMemMapEnable(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Indicates the number of samples that are possibly invalid for reading during buffered frequency or period measurements with the PCI-6120.</para>
        ///</summary>
        public long NumberPossiblyInvalidSamples
        {
            // Read-only count, widened from uint to long.
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCINumPossiblyInvalidSamps(m_channelString, out data);
                return data;
            }
        }
    
        ///<summary>
        ///<para>Gets or sets whether the device prevents very fast input signals from making FIFO corruption that can lead to duplicate count values in buffered frequency or period measurements on PCI-6120.</para>
        ///</summary>
        public Boolean DuplicateCountPrevention
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                bool data = false;
                int TmpData;
                m_owner.m_pTask.GetCIDupCountPrevent(m_channelString, out TmpData);
                data = (TmpData == 0) ? false : true;
                return data;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIDupCountPrevent(m_channelString, value ? 1 : 0);
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the value by which to divide the input signal. In Time mode, the divisor also scales the numerator.</para>
        ///</summary>
        public long Prescaler
        {
            // The prescaler is read as uint and widened to long.
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                uint data;
                m_owner.m_pTask.GetCIPrescaler(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                // The prescaler is narrowed from long to uint through TypeConvert.ToUInt32.
                m_owner.m_pTask.SetCIPrescaler(m_channelString, TypeConvert.ToUInt32( value ));
            }
        }
    
        ///<summary>
        ///<para>Gets or sets the measurement period of time, in seconds, to use for frequency and velocity measurements.</para>
        ///</summary>
        public Double MaximumMeasurementPeriod
        {
            get
            {
                ThrowIfDisposed();
                m_owner.ThrowIfNotVerified();
                Double data;
                m_owner.m_pTask.GetCIMaxMeasPeriod(m_channelString, out data);
                return data;
            }
            set
            {
                ThrowIfDisposed();
                m_owner.m_pTask.SetCIMaxMeasPeriod(m_channelString, value);
            }
        }
    
        ///<summary>
        ///<para>Obsolete</para>
        ///</summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated in favor of VelocityMeasurementTime")]
        public Double VelocityAdvancedMeasurementTime
        {
            // This is a pure alias of VelocityMeasurementTime, so it gets its disposed and
            // verified checks from that property and none of its own.
            get
            {
              return VelocityMeasurementTime;
            }
            // Writing here writes VelocityMeasurementTime; the two can never hold different
            // values.
            set
            {
              VelocityMeasurementTime = value;
            }
        }
    
        ///<summary>
        ///<para>Obsolete</para>
        ///</summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("This property has been deprecated in favor of VelocityDivisor")]
        public long VelocityAdvancedDivisor
        {
            // This is a pure alias of VelocityDivisor, with the same uint narrowing on set and
            // widening on get.
            get
            {
              return VelocityDivisor;
            }
            set
            {
              VelocityDivisor = value;
            }
        }
    }

}
