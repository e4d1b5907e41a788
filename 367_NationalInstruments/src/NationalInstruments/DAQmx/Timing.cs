using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Resources;
using NationalInstruments.Restricted;

#pragma warning disable 1591 // disable warning for missing XML code comments

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Configures the properties of a task that determine how your task acquires or generates samples.
    /// </summary>

public class Timing : MarshalByRefObject, IFilteredTypeDescriptor, IServiceProvider
{
    
    private SinglePoint m_pSinglePoint;       
    
    private Task m_owner;    
    private bool m_disposed;
    private string m_contextString;
    private bool m_hasContext;
    private ILogger m_logger;
        
    /// <summary>
    /// Forwards to the two-argument overload with no filter flags, so both entry points produce the
    /// same descriptor.
    /// </summary>
    ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
    {    
        return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType, PropertyFilterFlags.None);
    }
    
    ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
    {   
        // The descriptor uses the owning task's logger, not this object's copy, so diagnostics
        // from property filtering are reported against the task.
        Internal.DaqFilteredTypeDescriptor filteredTypeDescriptorEx = new Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
        // Properties are filtered by the runtime type and the owning task under the "Timing"
        // category. A subclass therefore filters on its own type, not on Timing.
        filteredTypeDescriptorEx.Filter(filterType, filterFlags, this.GetType(), m_owner, "Timing");
        
        return filteredTypeDescriptorEx.GetICustomTypeDescriptor(this);
    }
    
    /// <summary>
    /// Adapter handed out through IServiceProvider so the owning task can tell this object that the
    /// task has been disposed, without exposing TaskDisposed publicly.
    /// </summary>
    private class InternalIndexableSubobjectService : Restricted.IIndexableSubobjectService
    {
        private Timing m_timing;
        
        public InternalIndexableSubobjectService(Timing timing)
        {
            m_timing = timing;
        }
        
        /// <summary>
        /// Forwards to Timing.TaskDisposed. After this call every member that checks disposal
        /// throws ObjectDisposedException.
        /// </summary>
        public virtual void TaskDisposed()
        {
            m_timing.TaskDisposed();
        }
    }    
    
    /// <summary>
    /// Only IIndexableSubobjectService is served, and each call returns a new adapter over this
    /// same Timing. Any other service type yields null. A null serviceType throws when Equals is
    /// called on it.
    /// </summary>
    object IServiceProvider.GetService(Type serviceType)
    {
        if (serviceType.Equals(typeof(Restricted.IIndexableSubobjectService)))
        {
            return new InternalIndexableSubobjectService(this);
        }
        
        return null;
    }
        
    /// <summary>
    /// Configures your task to acquire or generates samples for this channel on the rising or falling edge of a sample clock signal and acquires or generates 1 kilosample.
    /// </summary>
    /// <param name="signalSource">
    /// Specifies the source terminal of the sample clock. To use the internal clock of the device, use null.
    /// </param>
    /// <param name="rate">
    /// Specifies the sampling rate in samples per channel per second. If you use an external source for the Sample Clock Source, you can set this input to the maximum expected rate of that clock.
    /// </param>
    /// <param name="activeEdge">
    /// Specifies on which edges of the sample clock to acquire or generate samples.
    /// </param>
    /// <param name="sampleMode">
    /// Specifies whether your task acquires or generates samples continuously or if it acquires or generates a finite number of samples.
    /// </param>
    public void ConfigureSampleClock(string signalSource, double rate, SampleClockActiveEdge activeEdge, 
                                     SampleQuantityMode sampleMode)
    {
        // Default of 1000 samples per channel. The driver uses it only when sampleMode is finite.
        ConfigureSampleClock(signalSource, rate, activeEdge, sampleMode, 1000);
    }

    /// <summary>
    /// Configures your task to acquire or generates samples for this channel on the rising or falling edge of a sample clock signal.
    /// </summary>
    /// <param name="signalSource">
    /// Specifies the source terminal of the sample clock. To use the internal clock of the device, use null.
    /// </param>
    /// <param name="rate">
    /// Specifies the sampling rate in samples per channel per second. If you use an external source for the Sample Clock Source, you can set this input to the maximum expected rate of that clock.
    /// </param>
    /// <param name="activeEdge">
    /// Specifies on which edges of the sample clock to acquire or generate samples.
    /// </param>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires or generates samples continuously or if it acquires or generates a finite number of samples.
    /// </param>
    /// <param name="samplesPerChannel">
    /// Specifies the number of samples per channel the task acquires or generates, if you specify SampleQuantityMode.FiniteSamples for sampleMode. 
    /// Zero indicates to continue running until the task is stopped.
    /// </param>
    public void ConfigureSampleClock(string signalSource, double rate, SampleClockActiveEdge activeEdge,
                                     SampleQuantityMode sampleMode, int samplesPerChannel)
    {        
        // Sample clock timing is a task-wide setting and is refused on a device-scoped Timing.
        ThrowIfHasContext();
        // The enums are cast straight to the driver's types, so the public and driver enum values
        // must stay numerically identical. samplesPerChannel is widened to ulong for the driver
        // call.
        m_owner.m_pTask.CfgSampClkTiming(signalSource, rate, (Api.Internal.Edge)activeEdge, (Api.Internal.AcquisitionType)sampleMode, (ulong)samplesPerChannel);
    }


    /// <summary>
    /// Specifies that the start of a task is controlled by a digital handshaking sequence between a device and an external device, and uses a sample size of 1 kilosample.
    /// </summary>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires or generates samples continuously or if acquires or generates a finite number of samples.
    /// </param>
    public void ConfigureHandshaking(SampleQuantityMode sampleMode)
    {
        // Same 1000-sample default as the other short overloads.
        ConfigureHandshaking(sampleMode, 1000);
    }

    /// <summary>
    /// Specifies that the start of a task is controlled by a digital handshaking sequence between a device and an external device.
    /// </summary>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires or generates samples continuously or if acquires or generates a finite number of samples.
    /// </param>
    /// <param name="samplesPerChannel">
    /// Specifies the number of samples per channel the task acquires or generates, if you specify SampleQuantityMode.FiniteSamples for sampleMode. 
    /// Zero indicates to continue running until the task is stopped.
    /// </param>
    public void ConfigureHandshaking(SampleQuantityMode sampleMode, int samplesPerChannel)
    {        
       // Task-wide operation, refused on a device-scoped Timing.
       ThrowIfHasContext();
       // Like the other Configure methods, this passes the mode and count straight to the driver
       // with no local validation.
       m_owner.m_pTask.CfgHandshakingTiming((Api.Internal.AcquisitionType)sampleMode, (ulong)samplesPerChannel);
    }

    /// <summary>
    /// Configures your task to configure only the number of samples to acquire or generate without specifying timing, using a sample size of 1 kilosample.
    /// </summary>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires or generates samples continuously or if acquires or generates the samples you specify on-demand.
    /// </param>
    public void ConfigureImplicit(SampleQuantityMode sampleMode)
    {
        // Same 1000-sample default as the other short overloads.
        ConfigureImplicit(sampleMode, 1000);
    }

    /// <summary>
    /// Configures the task to acquire or generate only the number of samples you specify.
    /// </summary>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires or generates samples continuously or if the task acquires or generates the samples on-demand.
    /// </param>
    /// <param name="samplesPerChannel">
    /// Specifies the number of samples per channel the task acquires or generates, if you specify SampleQuantityMode.FiniteSamples for sampleMode. 
    /// Zero indicates to continue running until the task is stopped.
    /// </param>
    public void ConfigureImplicit(SampleQuantityMode sampleMode, int samplesPerChannel)
    {        
       // Task-wide operation, refused on a device-scoped Timing.
       ThrowIfHasContext();
       m_owner.m_pTask.CfgImplicitTiming((Api.Internal.AcquisitionType)sampleMode, (ulong)samplesPerChannel);
    }

    /// <summary>
    /// Configures change detection timing using a sample size of 1 kilosample for each channel.
    /// </summary>
    /// <param name="diRisingEdgePhysicalChannels">
    /// Specifies the names of the digital lines that the task uses to detect rising edges. Name lines with their physical names, for example, "Dev1/port1/line0:2, Dev1/port1/line7".
    /// </param>
    /// <param name="diFallingEdgePhysicalChannels">
    /// Specifies the names of the digital lines that the task uses to detect falling edges. Name lines with their physical names, for example, "Dev1/port1/line0:2, Dev1/port1/line7".
    /// </param>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires samples continuously or if it acquires a finite number of samples.
    /// </param>
    public void ConfigureChangeDetection(string diRisingEdgePhysicalChannels, string diFallingEdgePhysicalChannels, SampleQuantityMode sampleMode)
    {
        // Same 1000-sample default as the other short overloads. The line lists are passed through
        // unchanged.
        ConfigureChangeDetection(diRisingEdgePhysicalChannels, diFallingEdgePhysicalChannels, sampleMode, 1000);
    }

    /// <summary>
    /// Configures change detection timing.
    /// </summary>
    /// <param name="diRisingEdgePhysicalChannels">
    /// Specifies the names of the digital lines that the task uses to detect rising edges. Name lines with their physical names, for example, "Dev1/port1/line0:2, Dev1/port1/line7".
    /// </param>
    /// <param name="diFallingEdgePhysicalChannels">
    /// Specifies the names of the digital lines that the task uses to detect falling edges. Name lines with their physical names, for example, "Dev1/port1/line0:2, Dev1/port1/line7".
    /// </param>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires samples continuously or if it acquires a finite number of samples.
    /// </param>
    /// <param name="samplesPerChannel">
    /// Specifies the number of samples per channel the task acquires or generates, if you specify SampleQuantityMode.FiniteSamples for sampleMode. 
    /// Zero indicates to continue running until the task is stopped.
    /// </param>
    public void ConfigureChangeDetection(string diRisingEdgePhysicalChannels, string diFallingEdgePhysicalChannels,
                                         SampleQuantityMode sampleMode, int samplesPerChannel)
    {
        // Task-wide operation, refused on a device-scoped Timing.
        ThrowIfHasContext();
        // Either line list may name lines for one edge direction only. The strings go to the
        // driver unparsed.
        m_owner.m_pTask.CfgChangeDetectionTiming(diRisingEdgePhysicalChannels, diFallingEdgePhysicalChannels, (Api.Internal.AcquisitionType)sampleMode, (ulong)samplesPerChannel);
    }


    /// <summary>
    /// Configures the task to use a burst handshaking sequence and an external clock to transfer the samples.
    /// </summary>
    /// <param name="signalSource">
    /// Specifies the external source of the burst handshaking sample clock.
    /// </param>
    /// <param name="rate">
    /// Specifies the rate of the burst handshaking sample clock.
    /// </param>
    /// <param name="activeEdge">
    /// Specifies on which edges of the sample clock to acquire or generate samples.
    /// </param>
    /// <param name="pauseCondition">
    /// Specifies a level-based pause condition.
    /// </param>
    /// <param name="level">
    /// Specifies the state in which the ready for transfer
    /// event is the active event. DAQmx issues a ready for transfer event
    /// when the state of the ready for transfer line matches the active state.
    /// </param>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires or generates samples continuously
    /// or if it acquires or generates a finite number of samples.
    /// </param>
    /// <param name="samplesPerChannel">
    /// Specifies the number of samples to acquire or generate if sampleMode
    /// is set to SampleQuantityMode.FiniteSamples.
    /// </param>
    public void ConfigureHandshakingBurstImportClock(string signalSource, double rate, SampleClockActiveEdge activeEdge,
                                                     DigitalLevelPauseTriggerCondition pauseCondition,
                                                     ReadyForTransferEventLevelActiveLevel level,
                                                     SampleQuantityMode sampleMode, int samplesPerChannel)
    {
        // Task-wide operation, refused on a device-scoped Timing.
        ThrowIfHasContext();        
        // The driver takes the arguments in a different order from this method's parameters, with
        // sample mode and count first. The edge and level enums map onto Edge1, Level1 and
        // Polarity2, so their numeric values must match those types.
        m_owner.m_pTask.CfgBurstHandshakingTimingImportClock((Api.Internal.AcquisitionType)sampleMode, (ulong)samplesPerChannel, rate, signalSource,
            (Api.Internal.Edge1)activeEdge, (Api.Internal.Level1)pauseCondition, (Api.Internal.Polarity2)level);
    }

    /// <summary>
    /// Specifies that the start of a task is controlled by a burst handshaking sequence 
    /// between a device and an external device and is synchronized via an exported
    /// sample clock.
    /// </summary>
    /// <param name="sampleClockOutputTerminal">
    /// Specifies the output terminal for the exported sample clock.
    /// </param>
    /// <param name="rate">
    /// Specifies the rate of the exported clock.
    /// </param>
    /// <param name="pauseCondition">
    /// Specifies a level-based pause condition.
    /// </param>
    /// <param name="level">
    /// Specifies the state in which the ready for transfer
    /// event is the active event. DAQmx issues a ready for transfer event
    /// when the state of the ready for transfer line matches the active state.
    /// </param>
    /// <param name="pulsePolarity">
    /// Specifies whether the polarity of the sample clock pulse is high or low.
    /// </param>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires or generates a finite number of samples or if 
    /// it continuously acquires or generates samples until you stop the task.
    /// </param>
    /// <param name="samplesPerChannel">
    /// Specifies the number of samples per channel to acquire or generate if the sampleMode
    /// is set to SampleQuantityMode.FiniteSamples.
    /// </param>
    public void ConfigureHandshakingBurstExportClock(string sampleClockOutputTerminal, double rate,
                                                     DigitalLevelPauseTriggerCondition pauseCondition,
                                                     ReadyForTransferEventLevelActiveLevel level,
                                                     SampleClockPulsePolarity pulsePolarity, 
                                                     SampleQuantityMode sampleMode, int samplesPerChannel)
    {
        // Task-wide operation, refused on a device-scoped Timing.
        ThrowIfHasContext();
        // pulsePolarity and level both cast to Polarity2, so their enum values must line up with
        // that driver type. The argument order differs from the parameter order.
        m_owner.m_pTask.CfgBurstHandshakingTimingExportClock((Api.Internal.AcquisitionType)sampleMode, (ulong)samplesPerChannel, rate, 
            sampleClockOutputTerminal, (Api.Internal.Polarity2)pulsePolarity, (Api.Internal.Level1)pauseCondition, (Api.Internal.Polarity2)level);
    }

    /// <summary>
    /// Configures a task to perform pipelined acquisition on sample clock boundaries.
    /// </summary>
    /// <param name="signalSource">
    /// Specifies the source terminal of the sample clock.
    /// </param>
    /// <param name="rate">
    /// Specifies the sampling rate in samples per channel per second.
    /// </param>
    /// <param name="activeEdge">
    /// Specifies on which edges of the sample clock to acquire or generate samples.
    /// </param>
    /// <param name="sampleMode">
    /// Specifies whether the task acquires or generates samples continuously or if 
    /// acquires or generates a finite number of samples.
    /// </param>
    /// <param name="samplesPerChannel">
    /// Specifies the number of samples per channel the task acquires or generates, if you specify SampleQuantityMode.FiniteSamples for sampleMode. 
    /// </param>
    public void ConfigurePipelinedSampleClock(string signalSource, double rate, SampleClockActiveEdge activeEdge,
                                              SampleQuantityMode sampleMode, int samplesPerChannel)
    {
        // Task-wide operation, refused on a device-scoped Timing.
        ThrowIfHasContext();
        // Same argument shape as the sample clock call, but routed to the pipelined driver entry
        // point.
        m_owner.m_pTask.CfgPipelinedSampClkTiming(signalSource, rate, (Api.Internal.Edge)activeEdge, (Api.Internal.AcquisitionType)sampleMode, (ulong)samplesPerChannel);
    }

    /// <summary>
    /// Returns the name of the associated type of this object.
    /// </summary>
    public override string ToString()
    {
        // Returns "Timing" for this class, or the subclass name, and never includes device or task
        // details.
        return GetType().Name;
    }
#region [Category: (Obsolete) Timing]

    /// <summary>
    /// Gets the object for configuring timing for individual devices in your task.
    /// </summary>
    /// <param name="deviceNames">
    /// Specifies the device for which you want to configure timing. To configure timing for all devices in your Task, specify an asterisk (*) for this input. Only the following timing related properties can be configured during this syntax: 
    /// AIConvertRate
    /// AIConvertSource
    /// AIConvertActiveEdge
    /// AIConvertTimebaseDivisor
    /// AIConvertTimebaseSource
    /// DelayFromSampleClock
    /// DelayFromSampleClockUnits
    /// DigitalFilterEnable
    /// DigitalFilterFilterMinimumPulseWidth
    /// DigitalFilterTimebaseSource
    /// DigitalFilterTimebaseRate
    /// DigitalSynchronizationEnable
    /// </param>
    /// <returns>
    /// Returns the object for configuring timing for individual devices in your task.
    /// </returns>      
    public Timing this[string deviceNames]
    {
        // A device-scoped Timing cannot itself be indexed again, because ThrowIfHasContext refuses
        // it.
        get
        {
            ThrowIfHasContext();
            String deviceNamesInternal;
            // A null device list becomes an empty string before lookup, so null and "" request the
            // same subobject.
            if (deviceNames == null)
            {
                deviceNamesInternal = String.Empty;
            }
            else
            {
                deviceNamesInternal = deviceNames;
            }
                        
            // The owning task creates or returns the device-scoped Timing. Its constructor
            // validates the device names, so an unknown device throws here.
            return m_owner.GetOrCreateTimingSubobject(deviceNamesInternal);
        }
    }
#endregion

#region [Category: (Obsolete) (Obsolete) Timing]

    /// <summary>
    /// Obsolete.  Returns the object for configuring timing for single point tasks.
    /// </summary>
    public SinglePoint SinglePoint
    {
        // The same SinglePoint instance is returned every time. It is created once per Timing.
        get
        {            
            // Refused on a device-scoped Timing even though SinglePoint is built for every
            // instance.
            ThrowIfHasContext();
            return m_pSinglePoint;
        }
    }
#endregion

#region [Category: Task Timing]

    /// <summary>
    /// Gets the time that the device started measuring or generating samples after the
    /// synchronization pulse event.
    /// </summary>
    public PrecisionDateTime SynchronizationPulseTriggerTime
    {
        // Timestamp members skip the context check entirely, so device-scoped objects read and
        // write them without a warning.
        get
        {
            ThrowIfDisposed();
            // The task is verified before reading, so the driver reports a value consistent with
            // the current configuration. Setters skip this step.
            m_owner.ThrowIfNotVerified();
            // Initialised only because an out argument needs a declared variable. The driver
            // overwrites it.
            PrecisionDateTime buffer = new PrecisionDateTime();
            m_owner.m_pTask.GetSyncPulseTimeWhen(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetSyncPulseTimeWhen(value);
        }
    }

    /// <summary>
    /// Indicates when the first sample was acquired or generated relative
    /// to the reference clock.
    /// </summary>
    public PrecisionDateTime FirstSampleTimestamp
    {
        // Read-only. The value comes from the driver after task verification.
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            PrecisionDateTime buffer = new PrecisionDateTime();
            m_owner.m_pTask.GetFirstSampTimestampVal(out buffer);
            return buffer;
        }
    }

    /// <summary>
    /// Gets the actual sample clock hardware time that it started measuring or generating samples.
    /// </summary>
    public PrecisionDateTime FirstSampleClockTime
    {
        // The getter verifies the task before reading, but the setter writes the requested start
        // time without verification.
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            PrecisionDateTime buffer = new PrecisionDateTime();
            m_owner.m_pTask.GetFirstSampClkWhen(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetFirstSampClkWhen(value);
        }
    }

    /// <summary>
    /// Obsolete.  Specifies how often a pipelined task acquires or generates input or output samples.  Use the ConfigurePipelinedSampleClock method instead of this property.
    /// </summary>
    [Obsolete("The SampleClockTimingResponseMode property is obsolete.  Please use the ConfigurePipelinedSampleClock method instead.", true)]
    public SampleClockTimingResponseMode SampleClockTimingResponseMode
    {
        // Marked obsolete as an error, so compiled callers cannot use it. The throws catch
        // reflection or late-bound access such as a property grid.
        get
        {
            throw new NotSupportedException("The SampleClockTimingResponseMode property is obsolete.  Please use the ConfigurePipelinedSampleClock method instead.");
        }

        set
        {
            throw new NotSupportedException("The SampleClockTimingResponseMode property is obsolete.  Please use the ConfigurePipelinedSampleClock method instead.");            
        }
    }
#endregion

#region [Category: Change Detection Timing]

    /// <summary>
    /// Indicates if the DI change detection lost edges between the most recent read operation and the previous read operation.
    /// </summary>        
    public bool ChangeDetectionOverflowed
    {       
        // Marshalled as a one-byte boolean for interop callers.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            bool buffer;   
            int tempValue;
            // The driver reports the flag as an int. Any non-zero value means edges were lost.
            m_owner.m_pTask.GetReadChangeDetectHasOverflowed(out tempValue);
	        buffer = (0 != tempValue);
            return buffer;
        }
    }
#endregion

#region [Category: Advanced Timing]

    /// <summary>
    /// Gets whether the task acquires or generates samples continuously or if it acquires or generates a finite number of samples.
    /// </summary>
    public SampleQuantityMode SampleQuantityMode
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            // Seeded with 0 only to satisfy the out argument. The driver value replaces it.
            Api.Internal.AcquisitionType buffer = (Api.Internal.AcquisitionType)0;
            m_owner.m_pTask.GetSampQuantSampMode(out buffer);
            // Assumes AcquisitionType and SampleQuantityMode share numeric values, as the
            // Configure methods do.
            return (SampleQuantityMode)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampQuantSampMode((Api.Internal.AcquisitionType)value);
        }
    }
        
    /// <summary>
    /// Specifies the number of samples to acquire or generate for each channel in
    /// the task if SampleQuantityMode is set to SampleQuantityMode.FiniteSamples.
    /// Ignored if SampleQuantityMode is set to SampleQuantityMode.ContinuousSamples.
    /// </summary>
    public long SamplesPerChannel
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            ulong buffer;
            m_owner.m_pTask.GetSampQuantSampPerChan(out buffer);
            // Convert.ToInt64 throws OverflowException when the driver count exceeds long.MaxValue
            // instead of returning a negative number.
            return System.Convert.ToInt64(buffer); 
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            // The signed value is reinterpreted as ulong for the driver with no range check here.
            m_owner.m_pTask.SetSampQuantSampPerChan((ulong)value);
        }
    }

    /// <summary>
    /// Gets the type of sample timing.
    /// </summary>
    public SampleTimingType SampleTimingType
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.SampleTimingType buffer = (Api.Internal.SampleTimingType)0;
            m_owner.m_pTask.GetSampTimingType(out buffer);
            return (SampleTimingType)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampTimingType((Api.Internal.SampleTimingType)value);
        }
    }

    /// <summary>
    /// Gets the sampling rate in samples per channel per second.
    /// If you use an external source for the sample clock, set this input to the maximum expected rate of that clock.
    /// </summary>
    public double SampleClockRate
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetSampClkRate(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkRate(value);
        }
    }

    /// <summary>
    /// Gets the maximum rate of the sample clock.
    /// </summary>
    public double SampleClockMaximumRate
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetSampClkMaxRate(out buffer);
            return buffer;
        }
    }

    /// <summary>
    /// Gets the source terminal of the sample clock. To use the internal clock of the device, use null.
    /// </summary>
    public String SampleClockSource
    {
        get
        {
	        // The initial null is repeated below. The driver's out value is what is returned, and
	        // it may be null.
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetSampClkSrc(out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkSrc(value);
        }
    }

    /// <summary>
    /// Gets on which edges of the sample clock to acquire or generate samples.
    /// </summary>
    public SampleClockActiveEdge SampleClockActiveEdge
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.Edge1 buffer = (Api.Internal.Edge1)0;
            m_owner.m_pTask.GetSampClkActiveEdge(out buffer);
            return (SampleClockActiveEdge)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkActiveEdge((Api.Internal.Edge1)value);
        }
    }

    /// <summary>
    /// Gets the action to take when an overrun condition occurs.
    /// </summary>
    public SampleClockOverrunBehavior SampleClockOverrunBehavior
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.OverflowBehavior buffer = (Api.Internal.OverflowBehavior)0;
            m_owner.m_pTask.GetSampClkOverrunBehavior(out buffer);
            return (SampleClockOverrunBehavior)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkOverrunBehavior((Api.Internal.OverflowBehavior)value);
        }
    }

    /// <summary>
    /// Gets the desired behavior when an underflow condition occurs.
    /// </summary>
    public SampleClockUnderflowBehavior SampleClockUnderflowBehavior
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.UnderflowBehavior buffer = (Api.Internal.UnderflowBehavior)0;
            m_owner.m_pTask.GetSampClkUnderflowBehavior(out buffer);
            return (SampleClockUnderflowBehavior)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkUnderflowBehavior((Api.Internal.UnderflowBehavior)value);
        }
    }

    /// <summary>
    /// Gets the divisor to apply against the sample clock timebase to derive the sample clock rate, if a timebase is specified.
    /// </summary>
    public long SampleClockTimebaseDivisor
    {
        // The driver holds divisors as uint. They are widened to long so the public type can
        // represent every value.
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            uint buffer;
            m_owner.m_pTask.GetSampClkTimebaseDiv(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            // TypeConvert narrows the long to uint before the driver call. Values outside the uint
            // range are handled there, not passed on truncated.
            m_owner.m_pTask.SetSampClkTimebaseDiv(TypeConvert.ToUInt32(value));
        }
    }

    /// <summary>
    /// Gets the internal routing terminal name of the sample clock. This is the same as the SampClkSrc property when that property specifies an internal routing terminal. When SampClkSrc specifies an external source, this is the internal terminal to which that source is attached.
    /// </summary>
    public String SampleClockTerminal
    {
        // Read-only. It reflects where the driver routed SampleClockSource internally.
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetSampClkTerm(out returnString);
	        return returnString;
        }
    }

    /// <summary>
    /// Gets the rate of the sample clock timebase.
    /// </summary>
    public double SampleClockTimebaseRate
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetSampClkTimebaseRate(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkTimebaseRate(value);
        }
    }

    /// <summary>
    /// Gets the terminal of the signal to use as the timebase of the sample clock.
    /// To use the internal clock of the device, use NULL.
    /// </summary>
    public String SampleClockTimebaseSource
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetSampClkTimebaseSrc(out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkTimebaseSrc(value);
        }
    }

    /// <summary>
    /// Gets on which edge of the sample clock timebase to recognize a timebase transition.
    /// </summary>
    public SampleClockTimebaseActiveEdge SampleClockTimebaseActiveEdge
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.Edge1 buffer = (Api.Internal.Edge1)0;
            m_owner.m_pTask.GetSampClkTimebaseActiveEdge(out buffer);
            return (SampleClockTimebaseActiveEdge)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkTimebaseActiveEdge((Api.Internal.Edge1)value);
        }
    }

    /// <summary>
    /// Gets the divisor that you use against the Master Timebase Rate to derive the rate for the timebase to use for the sample clock.
    /// </summary>
    public long SampleClockTimebaseMasterTimebaseDivisor
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            uint buffer;
            m_owner.m_pTask.GetSampClkTimebaseMasterTimebaseDiv(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkTimebaseMasterTimebaseDiv(TypeConvert.ToUInt32(value));
        }
    }

    /// <summary>
    /// Gets the internal routing terminal name for the sample clock timebase.
    /// </summary>
    public String SampleClockTimebaseTerminal
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetSampClkTimebaseTerm(out returnString);
	        return returnString;
        }
    }

    /// <summary>
    /// Gets whether a digital filter has been enabled.
    /// </summary>
    public bool SampleClockDigitalFilterEnable
    {
        // Marshalled as a one-byte boolean for interop callers.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            bool buffer;   
            int tempValue;
            // The driver returns an int flag. Non-zero means enabled.
            m_owner.m_pTask.GetSampClkDigFltrEnable(out tempValue);
	        buffer = (0 != tempValue);
            return buffer;
        }
        // The setter takes a one-byte boolean and sends 1 or 0 to the driver.
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkDigFltrEnable(value ? 1:0);
        }
    }

    /// <summary>
    /// Gets the minimum duration that a pulse of the sample clock signal must be held before being recognized.
    /// </summary>
    public double SampleClockDigitalFilterMinimumPulseWidth
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetSampClkDigFltrMinPulseWidth(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkDigFltrMinPulseWidth(value);
        }
    }

    /// <summary>
    /// Gets the terminal of the signal to use as the timebase of the sample clock digital filter.
    /// To use the internal clock of the device, use NULL.
    /// </summary>
    public String SampleClockDigitalFilterTimebaseSource
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetSampClkDigFltrTimebaseSrc(out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkDigFltrTimebaseSrc(value);
        }
    }

    /// <summary>
    /// Gets the rate of the sample clock digital filter timebase.
    /// </summary>
    public double SampleClockDigitalFilterTimebaseRate
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetSampClkDigFltrTimebaseRate(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkDigFltrTimebaseRate(value);
        }
    }

    /// <summary>
    /// Indicates whether DAQmx synchronizes recognition of transitions in the signal to the internal timebase of the device.
    /// </summary>
    public bool SampleClockDigitalSynchronizationEnable
    {
        // Same int-flag convention as the other boolean properties: the driver reports non-zero as
        // true, and the setter sends 1 or 0.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            bool buffer;   
            int tempValue;
            m_owner.m_pTask.GetSampClkDigSyncEnable(out tempValue);
	        buffer = (0 != tempValue);
            return buffer;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampClkDigSyncEnable(value ? 1:0);
        }
    }

    /// <summary>
    /// Specifies the delay for the delay generated after transfers
    /// between the device and an external device. DAQmx asserts
    /// the ready for transfer event for the specified period of time after the completion
    /// of each data transfer.
    /// </summary>
    public double HandshakeDelayAfterTransfer
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetHshkDelayAfterXfer(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetHshkDelayAfterXfer(value);
        }
    }

    /// <summary>
    /// Specifies whether the device waits for an active level, an extra 
    /// pulse, or an edge to begin or resume a handshake.
    /// </summary>
    public HandshakeStartCondition HandshakeStartCondition
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.HandshakeStartCondition buffer = (Api.Internal.HandshakeStartCondition)0;
            m_owner.m_pTask.GetHshkStartCond(out buffer);
            return (HandshakeStartCondition)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetHshkStartCond((Api.Internal.HandshakeStartCondition)value);
        }
    }

    /// <summary>
    /// Specifies whether a device samples input data at the beginning or the
    /// end of the active portion of the handshake. Only applies for handshaking.
    /// Ignored if you specify a sample rate.
    /// </summary>
    public HandshakeSampleInputDataCondition HandshakeSampleInputDataCondition
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.SampleInputDataWhen buffer = (Api.Internal.SampleInputDataWhen)0;
            m_owner.m_pTask.GetHshkSampleInputDataWhen(out buffer);
            return (HandshakeSampleInputDataCondition)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetHshkSampleInputDataWhen((Api.Internal.SampleInputDataWhen)value);
        }
    }

    /// <summary>
    /// Specifies the names of the digital lines that the task uses to detect
    /// rising edges. Name lines with their physical names, for
    /// example, "Dev1/port1/line0:2, Dev1/port1/line7"
    /// </summary>
    public String ChangeDetectionDIRisingEdgePhysicalChannels
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetChangeDetectDIRisingEdgePhysicalChans(out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetChangeDetectDIRisingEdgePhysicalChans(value);
        }
    }

    /// <summary>
    /// Specifies the names of the digital lines that the task uses to detect falling edges. Name lines with their physical names, for example, "Dev1/port1/line0:2, Dev1/port1/line7"
    /// </summary>
    public String ChangeDetectionDIFallingEdgePhysicalChannels
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetChangeDetectDIFallingEdgePhysicalChans(out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetChangeDetectDIFallingEdgePhysicalChans(value);
        }
    }

    /// <summary>
    /// Indicates whether each digital line used for change detection of the Task has a tristate digital buffer.
    /// </summary>
    public bool ChangeDetectionDITristate
    {
        // Same int-flag convention: non-zero from the driver reads as true.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            bool buffer;   
            int tempValue;
            m_owner.m_pTask.GetChangeDetectDITristate(out tempValue);
	        buffer = (0 != tempValue);
            return buffer;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetChangeDetectDITristate(value ? 1:0);
        }
    }

    /// <summary>
    /// Indicates whether the task generates analog output channels simultaneously.
    /// </summary>    
    public bool OnDemandAOIsSimultaneous
    {
        // Same int-flag convention: non-zero from the driver reads as true.
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            bool buffer;   
            int tempValue;
            m_owner.m_pTask.GetOnDemandSimultaneousAOEnable(out tempValue);
	        buffer = (0 != tempValue);
            return buffer;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetOnDemandSimultaneousAOEnable(value ? 1:0);
        }
    }

    /// <summary>
    /// Specifies the action to take when an implicit hardware-timed
    /// sampling task is used to generate a signal with a sample clock source.
    /// </summary>
    public ImplicitUnderflowBehavior ImplicitUnderflowBehavior
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            // Reuses the driver's UnderflowBehavior type, which SampleClockUnderflowBehavior also
            // maps onto.
            Api.Internal.UnderflowBehavior buffer = (Api.Internal.UnderflowBehavior)0;
            m_owner.m_pTask.GetImplicitUnderflowBehavior(out buffer);
            return (ImplicitUnderflowBehavior)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetImplicitUnderflowBehavior((Api.Internal.UnderflowBehavior)value);
        }
    }
#endregion

#region [Category: AI Convert Timing]

    /// <summary>
    /// Gets the rate at which the value is sampled from the analog input channel.
    /// </summary>
    public double AIConvertRate
    {
        // AI convert properties pass m_contextString to the driver's Ex calls. On the task-level
        // object it is empty, so they apply task-wide. On a device-scoped object they apply only
        // to the named devices, which is why they neither throw nor warn about context.
        get
        {            
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            double buffer;
            // The value read back is for the devices in the context string.
            m_owner.m_pTask.GetAIConvRateEx(m_contextString, out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetAIConvRateEx(m_contextString, value);
        }
    }

    /// <summary>
    /// Gets the maximum daq.Ai conversion rate supported by the device.
    /// </summary>
    public double AIConvertMaximumRate
    {
        get
        {
            ThrowIfDisposed();			
            m_owner.ThrowIfNotVerified();
            double buffer;
            // Reports the maximum for the context's devices. It may differ between device-scoped
            // objects of the same task.
            m_owner.m_pTask.GetAIConvMaxRateEx(m_contextString, out buffer);
            return buffer;
        }
    }

    /// <summary>
    /// Gets the name of the terminal where there is a pulse train which controls the rate of analog to digital conversions.
    /// To use the internal clock of the device, use NULL.
    /// </summary>
    public String AIConvertSource
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetAIConvSrcEx(m_contextString, out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetAIConvSrcEx(m_contextString, value);
        }
    }

    /// <summary>
    /// Specifies the polarity of the routing terminal defined in the AIConvertSource property.
    /// </summary>
    public AIConvertActiveEdge AIConvertActiveEdge
    {
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            Api.Internal.Edge1 buffer = (Api.Internal.Edge1)0;
            m_owner.m_pTask.GetAIConvActiveEdgeEx(m_contextString, out buffer);
            return (AIConvertActiveEdge)buffer;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetAIConvActiveEdgeEx(m_contextString, (Api.Internal.Edge1)value);
        }
    }

    /// <summary>
    /// Gets the number by which the timebase is divided by to generate the sample clock used for analog to digital conversions.
    /// </summary>
    public long AIConvertTimebaseDivisor
    {
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            uint buffer;
            m_owner.m_pTask.GetAIConvTimebaseDivEx(m_contextString, out buffer);
            // Widened from the driver's uint, like the other divisors.
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            // Narrowed to uint through TypeConvert before the per-device call.
            m_owner.m_pTask.SetAIConvTimebaseDivEx(m_contextString, TypeConvert.ToUInt32(value));
        }
    }

    /// <summary>
    /// Gets the specified terminal for the Timebase signal. 
    /// You can use this value to specify any terminal name for a counter's internal output terminal(ctrnInternalOutput). 
    /// </summary>
    public AIConvertTimebaseSource AIConvertTimebaseSource
    {
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            Api.Internal.MIOAIConvertTbSrc buffer = (Api.Internal.MIOAIConvertTbSrc)0;
            m_owner.m_pTask.GetAIConvTimebaseSrcEx(m_contextString, out buffer);
            return (AIConvertTimebaseSource)buffer;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetAIConvTimebaseSrcEx(m_contextString, (Api.Internal.MIOAIConvertTbSrc)value);
        }
    }

    /// <summary>
    /// Specifies the units that the AIConvertDelayFromSampleClockDelay property uses.
    /// </summary>
    public DelayFromSampleClockUnits DelayFromSampleClockUnits
    {
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            // The driver stores these units as DigitalWidthUnits2, so the enum values must line
            // up.
            Api.Internal.DigitalWidthUnits2 buffer = (Api.Internal.DigitalWidthUnits2)0;
            m_owner.m_pTask.GetDelayFromSampClkDelayUnitsEx(m_contextString, out buffer);
            return (DelayFromSampleClockUnits)buffer;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetDelayFromSampClkDelayUnitsEx(m_contextString, (Api.Internal.DigitalWidthUnits2)value);
        }
    }

    /// <summary>
    /// Gets the delay to apply to the rising edge or falling edge of the AIConvert signal after each clock event.
    /// </summary>
    public double DelayFromSampleClock
    {
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetDelayFromSampClkDelayEx(m_contextString, out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetDelayFromSampClkDelayEx(m_contextString, value);
        }
    }

    /// <summary>
    /// Gets whether a digital filter has been enabled.
    /// </summary>
    public bool DigitalFilterEnable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            bool buffer;   
            int tempValue;
            // The driver's int flag is read per device. Non-zero means enabled.
            m_owner.m_pTask.GetAIConvDigFltrEnableEx(m_contextString, out tempValue);
	        buffer = (0 != tempValue);
            return buffer;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            ThrowIfDisposed();
            // Sends 1 or 0 for the devices in the context string.
            m_owner.m_pTask.SetAIConvDigFltrEnableEx(m_contextString, value ? 1:0);
        }
    }

    /// <summary>
    /// Gets the minimum duration that a pulse must be held before being recognized by the digital filter.
    /// </summary>
    public double DigitalFilterMinimumPulseWidth
    {
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetAIConvDigFltrMinPulseWidthEx(m_contextString, out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetAIConvDigFltrMinPulseWidthEx(m_contextString, value);
        }
    }

    /// <summary>
    /// Gets the signal to hold for the minimum duration.
    /// </summary>
    public String DigitalFilterTimebaseSource
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetAIConvDigFltrTimebaseSrcEx(m_contextString, out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetAIConvDigFltrTimebaseSrcEx(m_contextString, value);
        }
    }

    /// <summary>
    /// Gets the rate of the digital filter timebase.
    /// </summary>
    public double DigitalFilterTimebaseRate
    {
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetAIConvDigFltrTimebaseRateEx(m_contextString, out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetAIConvDigFltrTimebaseRateEx(m_contextString, value);
        }
    }

    /// <summary>
    /// Gets whether digital synchronization has been enabled.
    /// </summary>
    public bool DigitalSynchronizationEnable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            ThrowIfDisposed();
            m_owner.ThrowIfNotVerified();
            bool buffer;   
            int tempValue;
            // Same per-device int-flag convention as DigitalFilterEnable: non-zero reads as true.
            m_owner.m_pTask.GetAIConvDigSyncEnableEx(m_contextString, out tempValue);
	        buffer = (0 != tempValue);
            return buffer;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            ThrowIfDisposed();
            m_owner.m_pTask.SetAIConvDigSyncEnableEx(m_contextString, value ? 1:0);
        }
    }


#endregion
#region [Category: Advanced Task Level Timing]

    /// <summary>
    /// Gets the rate of the master timebase.
    /// </summary>
    public double MasterTimebaseRate
    {
        // Master timebase and reference clock settings are task-wide, so device-scoped objects log
        // a warning but still apply them.
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetMasterTimebaseRate(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetMasterTimebaseRate(value);
        }
    }

    /// <summary>
    /// Gets the terminal of the signal to use as the master timebase.
    /// </summary>
    public String MasterTimebaseSource
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetMasterTimebaseSrc(out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetMasterTimebaseSrc(value);
        }
    }

    /// <summary>
    /// Gets the frequency of the reference clock. The reference clock can be applied to multiple tasks to synchronize their clocks.
    /// </summary>
    public double ReferenceClockRate
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetRefClkRate(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetRefClkRate(value);
        }
    }

    /// <summary>
    /// Gets the source terminal of the reference clock.
    /// To use the internal clock of the device, use NULL
    /// </summary>
    public String ReferenceClockSource
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetRefClkSrc(out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetRefClkSrc(value);
        }
    }

    /// <summary>
    /// Gets the type of the signal to synchronize.
    /// </summary>
    public SynchronizationPulseType SynchronizationPulseType
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.SyncPulseType buffer = (Api.Internal.SyncPulseType)0;
            m_owner.m_pTask.GetSyncPulseType(out buffer);
            return (SynchronizationPulseType)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSyncPulseType((Api.Internal.SyncPulseType)value);
        }
    }

    /// <summary>
    /// Gets the source of the signal to synchronize.
    /// </summary>
    public String SynchronizationPulseSource
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetSyncPulseSrc(out returnString);
	        return returnString;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSyncPulseSrc(value);
        }
    }

    /// <summary>
    /// Gets the timescale of the time when the device starts to measure or generate samples after the synchronization pulse event.
    /// </summary>
    public SynchronizationPulseTimescale SynchronizationPulseTimescale
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.Timescale2 buffer = (Api.Internal.Timescale2)0;
            m_owner.m_pTask.GetSyncPulseTimeTimescale(out buffer);
            return (SynchronizationPulseTimescale)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSyncPulseTimeTimescale((Api.Internal.Timescale2)value);
        }
    }

    /// <summary>
    /// Gets the time , on SynchronizationPulseTimescale, that the device starts to measure or generate samples after the synchronization pulse event.
    /// </summary>
    public double SynchronizationPulseTime
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            // Read-only value reported in the units chosen by SynchronizationPulseTimescale.
            m_owner.m_pTask.GetSyncPulseSyncTime(out buffer);
            return buffer;
        }
    }

    /// <summary>
    /// Gets the amount of time after a synchronization event and the first sample of a measurement.
    /// </summary>
    public double SynchronizationPulseMinimumDelayToStart
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetSyncPulseMinDelayToStart(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSyncPulseMinDelayToStart(value);
        }
    }

    /// <summary>
    /// Gets the period of time that the existing signal that the device generates or measures must be stopped to prepare for the synchronization pulse event on SynchronizationPulseSource. Use SynchronizationPulseResetDelay to set this period. Measured in seconds.
    /// </summary>
    public double SynchronizationPulseResetTime
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            // Read-only. The period is adjusted through SynchronizationPulseResetDelay.
            m_owner.m_pTask.GetSyncPulseResetTime(out buffer);
            return buffer;
        }
    }

    /// <summary>
    /// Gets the amount of time to wait after the reset time before issuing the synchronization pulse.
    /// </summary>
    public double SynchronizationPulseResetDelay
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            m_owner.m_pTask.GetSyncPulseResetDelay(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSyncPulseResetDelay(value);
        }
    }

    /// <summary>
    /// Gets the internal routing terminal name for the synchronization pulse.
    /// </summary>
    public String SynchronizationPulseTerminal
    {
        get
        {
	        String returnString = null;
            ThrowIfDisposed();			
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
	        returnString = null;
            m_owner.m_pTask.GetSyncPulseTerm(out returnString);
	        return returnString;
        }
    }

    /// <summary>
    /// Gets the number of samples between each Synchronization event pulse.
    /// </summary>
    public long SynchronizationClockInterval
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            uint buffer;
            // Widened from the driver's uint, like the other intervals.
            m_owner.m_pTask.GetSyncClkInterval(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSyncClkInterval(TypeConvert.ToUInt32(value));
        }
    }

    /// <summary>
    /// Gets which device timing engine to use to generate data.
    /// </summary>
    public long SampleTimingEngine
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            uint buffer;
            // The engine index is uint in the driver. It is exposed as long and narrowed with
            // TypeConvert on set.
            m_owner.m_pTask.GetSampTimingEngine(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetSampTimingEngine(TypeConvert.ToUInt32(value));
        }
    }

    /// <summary>
    /// Indicates if the device is to record a timestamp of when the data
    /// is acquired or generated.
    /// </summary>
    public bool FirstSampleTimestampEnable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            bool buffer;   
            int tempValue;
            // Same int-flag convention as the other boolean properties: non-zero from the driver
            // reads as true.
            m_owner.m_pTask.GetFirstSampTimestampEnable(out tempValue);
	        buffer = (0 != tempValue);
            return buffer;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetFirstSampTimestampEnable(value ? 1:0);
        }
    }

    /// <summary>
    /// Specifies the time at which the time associated with the first sample
    /// is measured. This timescale affects how you read the data.
    /// </summary>
    public FirstSampleTimestampTimescale FirstSampleTimestampTimescale
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            // Both first-sample timescales use the driver's Timescale2 type, shared with
            // SynchronizationPulseTimescale.
            Api.Internal.Timescale2 buffer = (Api.Internal.Timescale2)0;
            m_owner.m_pTask.GetFirstSampTimestampTimescale(out buffer);
            return (FirstSampleTimestampTimescale)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetFirstSampTimestampTimescale((Api.Internal.Timescale2)value);
        }
    }

    /// <summary>
    /// Specifies the time at which to measure the FirstSampleClockTime
    /// property. This timescale affects how you read the data.
    /// </summary>
    public FirstSampleClockTimescale FirstSampleClockTimescale
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            Api.Internal.Timescale2 buffer = (Api.Internal.Timescale2)0;
            m_owner.m_pTask.GetFirstSampClkTimescale(out buffer);
            return (FirstSampleClockTimescale)buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetFirstSampClkTimescale((Api.Internal.Timescale2)value);
        }
    }

    /// <summary>
    /// Specifies the offset, in seconds, from the FirstSampleClockTime to
    /// the actual start of data measurement or generation. A positive
    /// value indicates that the first sample clock fires the specified
    /// amount of time after the data begins to be acquired or generated.
    /// </summary>
    public double FirstSampleClockOffset
    {
        get
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.ThrowIfNotVerified();
            double buffer;
            // Positive means the first sample clock fires after data starts, for example 0.001
            // means 1 ms later. The value is stored as given.
            m_owner.m_pTask.GetFirstSampClkOffset(out buffer);
            return buffer;
        }

        set
        {
            ThrowIfDisposed();
            WarnIfHasContext();
            m_owner.m_pTask.SetFirstSampClkOffset(value);
        }
    }        
#endregion

    /// <summary>
    /// Task-level Timing. The empty context string makes the per-device AI convert properties apply
    /// to the whole task, and m_hasContext false lets the Configure methods run.
    /// </summary>
    internal Timing(Task owner) {
        m_owner = owner;
        m_disposed = false;
        m_contextString = "";
        m_hasContext = false;
        // The logger is taken from the owner once at construction. WarnIfHasContext writes to this
        // instance.
        m_logger = owner.m_logger;
        InitializeSubobjects();
    }

    /// <summary>
    /// Builds a device-scoped Timing for the indexer. It accepts only the per-device AI convert,
    /// delay, digital filter and digital synchronization settings. Task-wide Configure methods
    /// throw on it, and task-wide properties log a warning on it.
    /// </summary>
    internal Timing(Task owner, string context) {
        m_owner = owner;
        m_disposed = false;
        // The context string stays null until the subobjects exist. It is assigned before
        // validation, so a failed validation throws out of the constructor with the context
        // already stored on the half-built object.
        m_contextString = null;
        m_hasContext = true;
        m_logger = owner.m_logger;
        InitializeSubobjects();
        m_contextString = context;
        // Every device named in the context must belong to the task, otherwise the constructor
        // throws. For example, "Dev1:2" on a task holding Dev1 and Dev2 passes, and "Dev3" fails.
        ValidateTimingContextString(context);
    }

    /// <summary>
    /// Called by the owning task when it is disposed. The finalizer is suppressed afterward because
    /// marking this object disposed is the only cleanup it performs.
    /// </summary>
    internal void TaskDisposed()
    {        
        InternalDispose();
        System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only sets the disposed flag and releases nothing. Repeat calls do nothing.
    /// </summary>
    private void InternalDispose()
    {                                
        if (!m_disposed)
        {                                                                     
            m_disposed = true;
        }        
    }

    /// <summary>
    /// Must run before the context string is assigned in the device-scoped constructor. SinglePoint
    /// is bound to the owning task, not to a device context.
    /// </summary>
    private void InitializeSubobjects()
    {        
        m_pSinglePoint = new SinglePoint(m_owner);            
    }

    /// <summary>
    /// Every public member calls this first. After the task is disposed, none of them reach the
    /// driver.
    /// </summary>
    private void ThrowIfDisposed()
    {
        if (m_disposed)
        {
            throw new ObjectDisposedException("Timing");
        }
    }

    /// <summary>
    /// Guards operations that only make sense for the whole task. They are refused outright on a
    /// device-scoped object, unlike properties, which only warn. Disposal is checked first, so a
    /// disposed object reports ObjectDisposedException, not the context error.
    /// </summary>
    private void ThrowIfHasContext()
    {
        ThrowIfDisposed();
        if (m_hasContext)
        {
            // Uses driver code -201118 with the task name so the error matches what the driver
            // itself reports.
            throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-201118, m_owner.Name);
        }
    }

    /// <summary>
    /// Task-wide properties still run on a device-scoped object, but the call is logged because the
    /// setting affects the whole task, not just the devices in the context. Disposal is checked
    /// first.
    /// </summary>
    private void WarnIfHasContext()
    {
        ThrowIfDisposed();
        if (m_hasContext)
        {
            m_logger.Warn(0, ErrorDescriptions.OperationHasDeviceContext);
        }
    }

    /// <summary>
    /// Throws for the first requested device that is not in the task's device list and names that
    /// device in the error. Devices after it are not checked. An empty parsed context list passes
    /// without error.
    /// </summary>
    private void ValidateTimingContextString(string context)
    {
        // Driver status code reported when a context names a device outside the task.
        const int DaqErrorMultipleTimingContextsSpecified = -200482;

        string taskDeviceList = null;
        // The driver returns the task's devices as one comma-separated string, which is split
        // before matching.
        m_owner.m_pTask.GetTaskDevices(out taskDeviceList);
        string[] taskDevices = ParseUtilities.SplitCommaSeparatedList(taskDeviceList);
        // The context may use colon range syntax, so it is expanded into individual device names
        // before each one is checked.
        ICollection<string> colonSyntaxDeviceList = ParseUtilities.ParseColonSyntaxStringToList(context);        
                
        foreach (string requestedDevice in colonSyntaxDeviceList)
        {
            int I;
            for (I = 0; I < taskDevices.Length; I++)
            {
                // Matching ignores case independent of culture, so "dev1" matches "Dev1".
                if (taskDevices[I].Equals(requestedDevice, StringComparison.OrdinalIgnoreCase)) break;
            }
            if (I == taskDevices.Length)
            {
                throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(DaqErrorMultipleTimingContextsSpecified, m_owner.Name, StatusDescription.Create().AddUsage(NationalInstruments.DAQmx.Resources.UsageTypes.DeviceSpecified, requestedDevice));
            }
        }
    }    
    
    /// <summary>
    /// Destructor for class Timing.
    /// </summary>    
    ~Timing()
    {
        // The finalizer goes through Dispose(false), which only flips the disposed flag.
        Dispose(false);                
    }
    
    /// <summary>
    /// Releases all resources used by a Timing object.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]        
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
    {                                                  
        // Only the finalizer path marks this object disposed. When Dispose(true) is called, the
        // disposed state comes from TaskDisposed instead.
        if (disposing == false)
        {
            InternalDispose();
        }
    }
}
} // namespace NationalInstruments.DAQmx
