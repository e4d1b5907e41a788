using System;

namespace NationalInstruments.DAQmx
{
	/// <summary>	<para>Represents reference trigger configuration.</para>	</summary>
	public class ReferenceTrigger:MarshalByRefObject,IFilteredTypeDescriptor
	{
		/// <summary>
		/// Gets a filtered custom type descriptor based on the filtering options specified.
		/// </summary>
		/// <param name="filterType">The type of filter to apply to the attributes, properties, and events.</param>
		/// <returns>An object of type ICustomTypeDescriptor.</returns>
		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			// Forwards to the two-argument overload with no flags, so both overloads build the
			// descriptor the same way.
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor(filterType,PropertyFilterFlags.None);
		}

		/// <summary>
		/// Gets a filtered custom type descriptor based on the filtering options specified.
		/// </summary>
		/// <param name="filterType">The type of filter to apply to the attributes, properties, and events.</param>
		/// <param name="filterFlags">The filtering options to apply.</param>
		/// <returns>An object of type ICustomTypeDescriptor.</returns>
		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			// The descriptor logs through the owning task's logger, so this requires m_owner to be
			// set, which the internal constructor always does.
			NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor descriptor=new NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
			// The literal name selects which property set the filter applies; it must match the
			// type this descriptor is built for, or the wrong properties are shown or hidden.
			descriptor.Filter(filterType,filterFlags,GetType(),m_owner,"ReferenceTrigger");
			return descriptor.GetICustomTypeDescriptor(this);
		}

		/// <summary>
		/// The five sub-trigger objects are created once in the constructor and never replaced, so
		/// each property below always returns the same instance for the life of this object.
		/// </summary>
		DigitalEdgeReferenceTrigger m_pDigitalEdge;
		AnalogEdgeReferenceTrigger m_pAnalogEdge;
		AnalogMultiEdgeReferenceTrigger m_pAnalogMultiEdge;
		AnalogWindowReferenceTrigger m_pAnalogWindow;
		DigitalPatternReferenceTrigger m_pDigitalPattern;
		/// <summary>
		/// The task that owns this trigger; every call below goes through it, and the disposed
		/// check on it guards every native call.
		/// </summary>
		internal Task m_owner;

		/// <summary>
		/// <para>Explicitly configures the reference of the task to be non-triggered. For pretrigger data to be returned with reads, a reference trigger must be configured. Otherwise, you can disable reference triggering.</para>
		/// </summary>
		public void ConfigureNone()
		{
			// Checks disposal before touching m_pTask, so a disposed task throws here rather than
			// failing in the native layer.
			m_owner.ThrowIfDisposed();
			m_owner.m_pTask.DisableRefTrig();
		}

		/// <summary>
		/// <para>Configures the task to pause or stop to prevent pretrigger samples from being overwritten, to look for a rising or falling edge of a digital signal, and to log samples to onboard memory. The task uses its sample clock timebase to count off the pretrigger samples as it holds them in memory. Refer to the Triggering topics to determine if your device supports this property and for more information about digital edge reference triggers.</para>
		/// </summary>
		/// <param name="source"><para>[str] Specifies the name of a terminal where there is a digital signal to use as the source of the Reference Trigger. The rising or falling edge of RefTrigSrc can serve as the Reference Trigger. For NI-DAQmx devices, the format is /<i>Device</i>/<i>PFI0</i>. If you use a PFI terminal, the device is required. Any RTSI terminal can be used, or the string RTSI without the trailing number can be used to indicate that all RTSI lines are to be watched. Anytime a transition in any of the RTSI or PXI signals is detected, the task stops to preserve pretrigger data. You also can route the signal to a PFI terminal and wire to that terminal. The device of the PFI terminal must be the same as the task.</para></param>
		/// <param name="edge"><para>[in] Specifies on which edge of the digital signal the task should stop collecting pretrigger samples.</para></param>
		/// <param name="pretriggerSamples"><para>[in] Specifies the minimum number of pretrigger samples per channel to acquire before recognizing the Reference Trigger. The task acquires more than the minimum if the Reference Trigger occurs before the minimum.</para></param>
		public void ConfigureDigitalEdgeTrigger(string source,DigitalEdgeReferenceTriggerEdge edge,long pretriggerSamples)
		{
			m_owner.ThrowIfDisposed();
			// Convert.ToUInt32 throws OverflowException for a negative count or one above
			// uint.MaxValue, before anything reaches the device.
			m_owner.m_pTask.CfgDigEdgeRefTrig(source,(NationalInstruments.DAQmx.Api.Internal.Edge1)edge,System.Convert.ToUInt32(pretriggerSamples));
		}

		/// <summary>
		/// <para>Configures the task to pause or stop to prevent pretrigger samples from being overwritten, to look for entering or leaving a range defined by the high and low thresholds, and to log samples to onboard memory. The task uses its sample clock timebase to count off the pretrigger samples as it holds them in memory. Refer to the Triggering topics to determine if your device supports this property and for more information about analog window reference triggers.</para>
		/// </summary>
		/// <param name="source"><para>[str] Specifies the name of a virtual channel or terminal where there is an analog signal to use as the source of the trigger. For E Series devices, valid channels include any of the analog input channels in the task. Either the ai or PFI terminal prefix can be used.</para></param>
		/// <param name="condition"><para>[in] Specifies whether the trigger looks for entering or leaving a range. Use this parameter in conjunction with AnlgWinRefTrigTop and AnlgWinRefTrigBttm to ensure that a desired range is defined. Also, use this parameter in conjunction with AnlgWinRefTrigWhn to guarantee valid operation of the trigger. For example, selecting Entering Window in conjunction with AnlgWinRefTrigTop and AnlgWinRefTrigBttm. In this case, AnlgWinRefTrigWhn is valid if set to Inside Window.</para></param>
		/// <param name="top"><para>[in] Specifies the upper limit of the window.</para></param>
		/// <param name="bottom"><para>[in] Specifies the lower limit of the window.</para></param>
		/// <param name="pretriggerSamples"><para>[in] Specifies the minimum number of pretrigger samples per channel to acquire before recognizing the Reference Trigger. The task acquires more than the minimum if the Reference Trigger occurs before the minimum.</para></param>
		public void ConfigureAnalogWindowTrigger(string source,AnalogWindowReferenceTriggerCondition condition,double top,double bottom,long pretriggerSamples)
		{
			m_owner.ThrowIfDisposed();
			// The enum is cast straight to the internal condition type, so the public and internal
			// enums must keep the same numeric values.
			m_owner.m_pTask.CfgAnlgWindowRefTrig(source,(NationalInstruments.DAQmx.Api.Internal.WindowTriggerCondition1)condition,top,bottom,System.Convert.ToUInt32(pretriggerSamples));
		}

		/// <summary>
		/// <para>Configures the task to pause or stop to prevent pretrigger samples from being overwritten, to look for a rising or falling slope of the signal, and to log samples to onboard memory. The task uses its sample clock timebase to count off the pretrigger samples as it holds them in memory. Refer to the Triggering topics to determine if your device supports this property and for more information about analog edge reference triggers.</para>
		/// </summary>
		/// <param name="source"><para>[str] Specifies the name of a virtual channel or terminal where there is an analog signal to use as the source of the trigger.</para></param>
		/// <param name="slope"><para>[in] Specifies on which slope of the signal to look for a Reference Trigger. Use this parameter in conjunction with AnlgEdgeRefTrigLvl to determine a rising or a falling slope.</para></param>
		/// <param name="level"><para>[in] Specifies the threshold at which to look for a Reference Trigger. Use this parameter in conjunction with AnlgEdgeRefTrigSlope to determine a rising or falling slope.</para></param>
		/// <param name="pretriggerSamples"><para>[in] Specifies the minimum number of pretrigger samples per channel to acquire before recognizing the Reference Trigger. The task acquires more than the minimum if the Reference Trigger occurs before the minimum.</para></param>
		public void ConfigureAnalogEdgeTrigger(string source,AnalogEdgeReferenceTriggerSlope slope,double level,long pretriggerSamples)
		{
			m_owner.ThrowIfDisposed();
			// Same range rule as the other overloads: pretriggerSamples must fit in a uint, or
			// Convert throws before the call.
			m_owner.m_pTask.CfgAnlgEdgeRefTrig(source,(NationalInstruments.DAQmx.Api.Internal.Slope1)slope,level,System.Convert.ToUInt32(pretriggerSamples));
		}

		/// <summary>
		/// <para>Configures the task to pause or stop to prevent pretrigger samples from being overwritten. This function specifies which channels the trigger monitors, the analog edge configurations on each channel the trigger monitors, and the number of pretrigger samples to acquire before recognizing the Reference Trigger. Refer to the Triggering topics to determine if your device supports this property and for more information about analog edge based multi-channel triggers.</para>
		/// </summary>
		/// <param name="sources"><para>[str] Specifies the names of the virtual channels or global channels where there is an analog signal to use as the source of the trigger.</para></param>
		/// <param name="slopes"><para>[in] Specifies on which slopes of the signal to look for a Reference Trigger. The number of elements in the array must match the number of channels in the trigger.</para></param>
		/// <param name="levels"><para>[in] Specifies the threshold at which to look for a Reference Trigger. The number of elements in this array must match the number of channels in the trigger.</para></param>
		/// <param name="pretriggerSamples"><para>[in] Specifies the minimum number of pretrigger samples per channel to acquire before recognizing the Reference Trigger. The task acquires more than the minimum if the Reference Trigger occurs before the minimum.</para></param>
		public void ConfigureAnalogMultiEdgeTrigger(string sources,AnalogMultiEdgeReferenceTriggerSlope[] slopes,double[] levels,long pretriggerSamples)
		{
			// A null slopes or levels array counts as length zero. Two nulls therefore pass the
			// length check and configure an empty edge list.
			m_owner.ThrowIfDisposed();
			int slopeCount;
			if(slopes==null)slopeCount=0;else slopeCount=slopes.Length;
			int levelCount;
			if(levels==null)levelCount=0;else levelCount=levels.Length;
			// Slopes and levels pair up by index, one per channel. Example: 3 slopes with 2 levels
			// throws here, and nothing is sent to the task.
			if(slopeCount!=levelCount)
			{
				throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.DaqExceptionWithCode(-200672,NationalInstruments.DAQmx.Internal.StatusDescription.Create().AddUsage(NationalInstruments.DAQmx.Resources.UsageTypes.ParameterName,("slopes")).AddUsage(NationalInstruments.DAQmx.Resources.UsageTypes.ParameterName,("levels")));
			}
			// EdgeConfiguration is a struct array, so its elements exist as soon as it is
			// allocated and can be filled field by field.
			NationalInstruments.DAQmx.Api.Internal.EdgeConfiguration[] edgeConfigs;
			edgeConfigs=new NationalInstruments.DAQmx.Api.Internal.EdgeConfiguration[slopeCount];
			for(int channelIndex=0;channelIndex<slopeCount;channelIndex++)
			{
				// The slope is stored as its raw int value, so the public slope enum values must
				// match what the native call expects.
				edgeConfigs[channelIndex].slope=(int)slopes[channelIndex];
				edgeConfigs[channelIndex].level=levels[channelIndex];
			}
			// Only the slope and level counts are checked against each other. Whether they match
			// the channels named in sources is left to the native call.
			m_owner.m_pTask.CfgAnlgMultiEdgeRefTrigEx(sources,edgeConfigs,System.Convert.ToUInt32(pretriggerSamples));
		}

		/// <summary>
		/// <para>Configures the task to pause or stop to prevent pretrigger samples from being overwritten, to look for entering or leaving a pattern of high and low samples, and to log samples to onboard memory. The task uses its sample clock timebase to count off the pretrigger samples as it holds them in memory.</para>
		/// </summary>
		/// <param name="source"><para>[str] Specifies the name of a virtual channel or terminal where there is a digital signal to use as the source of the trigger. For E Series devices, valid physical channels include all DIO channels physical channels. In addition, valid physical channels include PFI0 through PFI15 (when configured as inputs). Either the DIO, PXI_Trig, or PFI terminal prefix can be used.</para></param>
		/// <param name="pattern"><para>[str] Specifies the digital pattern that must be met for the trigger to occur. The number of samples per channel register to retain before recognizing a Reference Trigger should be greater than the number of samples per channel in the pattern.</para></param>
		/// <param name="condition"><para>[in] Specifies the condition of the digital signals that activates the trigger. Use this parameter in conjunction with DigPatternRefTrigPattern to make sure that a valid pattern has been set. Also, use this parameter in conjunction with DigPatternRefTrigWhen to guarantee valid operation of the trigger. For example, selecting Pattern Match Exited in conjunction with a DigPatternRefTrigPattern of 1X0. In this case, DigPatternRefTrigWhen is valid if set to Pattern Matches or to Equals.</para></param>
		/// <param name="pretriggerSamples"><para>[in] Specifies the minimum number of pretrigger samples per channel to acquire before recognizing the Reference Trigger. The task acquires more than the minimum if the Reference Trigger occurs before the minimum.</para></param>
		public void ConfigureDigitalPatternTrigger(string source,string pattern,DigitalPatternReferenceTriggerCondition condition,long pretriggerSamples)
		{
			m_owner.ThrowIfDisposed();
			// The pattern string is passed through unchanged; its format is checked only by the
			// native call.
			m_owner.m_pTask.CfgDigPatternRefTrig(source,pattern,(NationalInstruments.DAQmx.Api.Internal.DigitalPatternCondition1)condition,System.Convert.ToUInt32(pretriggerSamples));
		}

		/// <summary>
		///  Returns a human-readable string that describes this object instance.
		/// </summary>
		public override string ToString()
		{
			// Returns only the type name and reads no device state, so it is safe to call after
			// disposal.
			return GetType().Name;
		}

		/// <summary>
		/// Gets the Reference Trigger timestamp.The device must have a trigger before using this property.
		/// </summary>
		public PrecisionDateTime Timestamp
		{
			get
			{
				m_owner.ThrowIfDisposed();
				// Every getter verifies the task first so reads return the committed
				// configuration; setters skip this and only check disposal.
				m_owner.ThrowIfNotVerified();
				PrecisionDateTime value;
				// Starts from a default value in case the native call leaves the out value unset.
				value=new PrecisionDateTime();
				m_owner.m_pTask.GetRefTrigTimestampVal(out value);
				return value;
			}
		}

		/// <summary>
		/// Gets or sets the type of trigger to use to mark the location of a specific sample.
		/// </summary>
		public ReferenceTriggerType Type
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				// Starts at zero so the out value has a defined start before the native call fills
				// it.
				NationalInstruments.DAQmx.Api.Internal.TriggerType8 value=0;
				m_owner.m_pTask.GetRefTrigType(out value);
				// A native value with no matching public member still casts through as an unnamed
				// enum value.
				return (ReferenceTriggerType)value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRefTrigType((NationalInstruments.DAQmx.Api.Internal.TriggerType8)value);
			}
		}

		/// <summary>
		/// Gets or sets the minimum number of pretrigger samples per channel to acquire before recognizing the Reference Trigger.
		/// </summary>
		public long PretriggerSamples
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				uint value;
				m_owner.m_pTask.GetRefTrigPretrigSamples(out value);
				// The native count is a uint and always fits in the long return type, so the
				// result is never negative.
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// The setter converts through TypeConvert, while the Configure* methods use
				// Convert.ToUInt32, so out-of-range input can fail differently on each path.
				m_owner.m_pTask.SetRefTrigPretrigSamples(NationalInstruments.DAQmx.Internal.TypeConvert.ToUInt32(value));
			}
		}

		/// <summary>
		/// Gets the name of a terminal where there is a Reference Trigger signal that you know to be in use.When a signal is identified, the property value returns the terminal where the signal is present. If no signal is detected, the property value returns an empty string. Use this property to determine where to connect a Reference Trigger if you are not sure where a signal is being routed. Terminal names are case sensitive. For information about case sensitivity when you set properties, refer to Case Sensitivity and Leading and Trailing Whitespace.
		/// </summary>
		/// <seealso cref="Type"/>
		public string Terminal
		{get
			{string value=default(string);
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				// Cleared before the call so the value is null, not stale, if the native call
				// writes nothing.
				value=null;
				m_owner.m_pTask.GetRefTrigTerm(out value);
				return value;
			}
		}
		
		/// <summary>
		/// Gets or sets whether a trigger occurs if an analog edge or digital pattern matching condition is not satisfied by the time the sample completes. When disabled, the task waits for the condition to be satisfied before logging the first sample.
		/// </summary>
		public bool AutoTriggerEnable
		{
			// The U1 attribute tells the interop layer to treat this bool as one byte.
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				byte value;
				int localValue;
				m_owner.m_pTask.GetRefTrigAutoTrigEnable(out localValue);
				byte stubLocal0;
				// Any nonzero native value counts as true, not only 1.
				if(localValue==0)stubLocal0=0;else
				{stubLocal0=1;}
				value=stubLocal0;
				return value!=0;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set{
				m_owner.ThrowIfDisposed();
				// Passed to the native layer as an int, 1 for true and 0 for false.
				m_owner.m_pTask.SetRefTrigAutoTrigEnable(value?(1):(0));
			}
		}

		/// <summary>
		/// Gets whether a trigger occurred if an analog edge or digital pattern matching condition was not satisfied before completing the sample. If you do not enable AutoTriggerEnable, this property always returns false.
		/// </summary>
		public bool AutoTriggered
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				byte value;
				int localValue;
				// Read-only flag; it is set by the device, so there is no setter.
				m_owner.m_pTask.GetRefTrigAutoTriggered(out localValue);
				byte stubLocal1;
				if(localValue==0)stubLocal1=0;else
				{stubLocal1=1;}
				value=stubLocal1;
				return value!=0;
			}
		}

		/// <summary>
		/// Gets or sets whether to record the Reference Trigger timestamp.
		/// </summary>
		public bool TimestampEnable
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				byte value;
				int localValue;
				m_owner.m_pTask.GetRefTrigTimestampEnable(out localValue);
				byte stubLocal2;
				if(localValue==0)stubLocal2=0;else
				{stubLocal2=1;}
				value=stubLocal2;
				return value!=0;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRefTrigTimestampEnable(value?(1):(0));
			}
		}

		/// <summary>
		/// Gets or sets the timescale that the Reference Trigger timestamp uses.
		/// </summary>
		public ReferenceTriggerTimestampTimescale TimestampTimescale
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				NationalInstruments.DAQmx.Api.Internal.Timescale2 value=0;
				m_owner.m_pTask.GetRefTrigTimestampTimescale(out value);
				return (ReferenceTriggerTimestampTimescale)value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRefTrigTimestampTimescale((NationalInstruments.DAQmx.Api.Internal.Timescale2)value);
			}
		}

		/// <summary>
		/// Gets or sets the amount of time in seconds to wait after the Start Trigger is detected before recognizing a Reference Trigger.Specify the amount of time to delay in seconds.
		/// </summary>
		public double Delay
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double value;
				m_owner.m_pTask.GetRefTrigDelay(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRefTrigDelay(value);
			}
		}

		/// <summary>
		/// Gets or sets whether to wait in the Acquiring state until the Reference Trigger is received or a global channel stops the trigger from recognizing a Reference Trigger.
		/// </summary>
		public bool Retriggerable
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				byte value;
				int localValue;
				m_owner.m_pTask.GetRefTrigRetriggerable(out localValue);
				byte stubLocal3;
				if(localValue==0)stubLocal3=0;else
				{stubLocal3=1;}
				value=stubLocal3;
				return value!=0;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRefTrigRetriggerable(value?(1):(0));
			}
		}

		/// <summary>
		/// Gets or sets the amount of time in seconds to wait for a trigger before initiating an error. If the trigger is not received within the specified time, error -200984 occurs.
		/// </summary>
		public double TriggerWindow
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double value;
				m_owner.m_pTask.GetRefTrigTrigWin(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// Passed through unchecked; the native layer decides which window values are
				// valid.
				m_owner.m_pTask.SetRefTrigTrigWin(value);
			}
		}

		/// <summary>
		/// Gets or sets the amount of time in seconds to wait during each loop iteration for a retrigger before initiating a timeout error. If the retrigger is not received within the specified time, error -200984 occurs. In most cases, you should configure this property when you retrigger for the same number of loop iterations as the number of pretrigger samples per channel so the buffer does not overwrite the data being processed.
		/// </summary>
		public double RetriggerWindow
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double value;
				m_owner.m_pTask.GetRefTrigRetriggerWin(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRefTrigRetriggerWin(value);
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of Reference Triggers to detect.
		/// </summary>
		public long MaximumNumberOfTriggersToDetect
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				uint value;
				m_owner.m_pTask.GetRefTrigMaxNumTrigsToDetect(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// Negative values or values above uint.MaxValue are rejected in TypeConvert before
				// the native call.
				m_owner.m_pTask.SetRefTrigMaxNumTrigsToDetect(NationalInstruments.DAQmx.Internal.TypeConvert.ToUInt32(value));
			}
		}

		/// <summary>
		/// Each sub-trigger shares this object's task, so every sub-trigger reads and writes the
		/// same task state.
		/// </summary>
		void InitializeSubobjects()
		{
			m_pDigitalEdge=new DigitalEdgeReferenceTrigger(m_owner);
			m_pAnalogEdge=new AnalogEdgeReferenceTrigger(m_owner);
			m_pAnalogMultiEdge=new AnalogMultiEdgeReferenceTrigger(m_owner);
			m_pAnalogWindow=new AnalogWindowReferenceTrigger(m_owner);
			m_pDigitalPattern=new DigitalPatternReferenceTrigger(m_owner);

		}

		/// <summary>	<para>Returns the properties that apply to a Digital Edge reference triggering.</para>	</summary>
		public DigitalEdgeReferenceTrigger DigitalEdge{
// May return null only if read before InitializeSubobjects has run, which the constructor
// prevents.
get{
				return m_pDigitalEdge;
			}

		}

		/// <summary>	<para>Returns the properties that apply to an Analog Edge reference triggering.</para>	</summary>
		public AnalogEdgeReferenceTrigger AnalogEdge{
get{
				return m_pAnalogEdge;
			}

		}

		/// <summary>	<para>Returns the properties that apply to an Analog Multi Edge reference triggering.</para>	</summary>
		public AnalogMultiEdgeReferenceTrigger AnalogMultiEdge{
get{
				return m_pAnalogMultiEdge;
			}

		}

		/// <summary>	<para>Returns the properties that apply to an Analog Window reference triggering.</para>	</summary>
		public AnalogWindowReferenceTrigger AnalogWindow{
get{
				return m_pAnalogWindow;
			}

		}

		/// <summary>	<para>Returns the properties that apply to a Digital Pattern reference triggering.</para>	</summary>
		public DigitalPatternReferenceTrigger DigitalPattern{
get{
				return m_pDigitalPattern;
			}

		}

		/// <summary>
		/// Internal: only the task creates its trigger objects. m_owner must be set before
		/// InitializeSubobjects, because each sub-trigger is built with it.
		/// </summary>
		internal ReferenceTrigger(Task par)
		{
			m_owner=par;
			InitializeSubobjects();

		}
		
    }
}
