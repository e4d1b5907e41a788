using System;

namespace NationalInstruments.DAQmx
{
	/// <summary>	<para>Represents a start trigger configured to look for edges on an analog signal.</para>	</summary>
	public class AnalogEdgeStartTrigger:MarshalByRefObject,IFilteredTypeDescriptor
	{
		/// <summary>
		/// Gets a filtered custom type descriptor based on the filtering options specified.
		/// </summary>
		/// <param name="filterType">The type of filter to apply to the attributes, properties, and events.</param>
		/// <returns>An object of type ICustomTypeDescriptor.</returns>
		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			// Forwards with PropertyFilterFlags.None, so both overloads share one filtering path.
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
			NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor descriptor=new NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
			// The literal must match this class's name to select its property set.
			descriptor.Filter(filterType,filterFlags,GetType(),m_owner,"AnalogEdgeStartTrigger");
			return descriptor.GetICustomTypeDescriptor(this);
		}

		/// <summary>
		/// The owning task; every getter and setter goes through its m_pTask.
		/// </summary>
		internal Task m_owner;

		/// <summary>
		///  Returns a human-readable string that describes this object instance.
		/// </summary>
		public override string ToString()
		{
			return GetType().Name;
		}
		
		/// <summary>
		/// Gets or sets the name of a virtual channel or terminal where there is an analog signal to use as the source of the trigger. For E Series devices, valid channels include any of the analog input channels in the task. Either the ai or PFI terminal prefix can be used.
		/// </summary>
		public string Source
		{get
			{string value=default(string);
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				value=null;
				// Source may name a virtual channel or a terminal, and the string is returned
				// exactly as the native layer reports it.
				m_owner.m_pTask.GetAnlgEdgeStartTrigSrc(out value);
				return value;
			}
			set{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgEdgeStartTrigSrc(value);
			}
		}

		/// <summary>
		/// Gets or sets on which slope of the signal to start acquiring or generating samples when the signal crosses level. This property is used in conjunction with AnlgEdgeStartTrigLvl to determine a rising or a falling slope.
		/// </summary>
		public AnalogEdgeStartTriggerSlope Slope
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				// Zero start value; a native value outside the public enum still casts through.
				NationalInstruments.DAQmx.Api.Internal.Slope1 value=0;
				m_owner.m_pTask.GetAnlgEdgeStartTrigSlope(out value);
				return (AnalogEdgeStartTriggerSlope)value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// The public slope enum is cast directly, so its numeric values must line up with
				// Slope1.
				m_owner.m_pTask.SetAnlgEdgeStartTrigSlope((NationalInstruments.DAQmx.Api.Internal.Slope1)value);
			}
		}

		/// <summary>
		/// Gets or sets the threshold at which to start acquiring or generating samples. Specify this value in the units of the measurement or generation. This property is used in conjunction with AnlgEdgeStartTrigSlope to determine a rising or a falling slope.
		/// </summary>
		public double Level
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double value;
				m_owner.m_pTask.GetAnlgEdgeStartTrigLvl(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// Level is in the measurement's own units, not volts by default, and is not range
				// checked here.
				m_owner.m_pTask.SetAnlgEdgeStartTrigLvl(value);
			}
		}

		/// <summary>
		/// Gets or sets the amount by which the signal must transition beyond level before NI-DAQmx recognizes a Start Trigger. Specify this value in the units of the measurement or generation.
		/// </summary>
		public double Hysteresis
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double value;
				m_owner.m_pTask.GetAnlgEdgeStartTrigHyst(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// Hysteresis is in the same units as Level; the wrapper does no check that it is
				// positive.
				m_owner.m_pTask.SetAnlgEdgeStartTrigHyst(value);
			}
		}

		/// <summary>
		/// Gets or sets the coupling for the source signal of the trigger if the source is a virtual channel. If you use a global channel as a trigger, it already has a coupling property that determines the coupling in use.
		/// </summary>
		public AnalogEdgeStartTriggerCoupling Coupling
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				NationalInstruments.DAQmx.Api.Internal.Coupling2 value=0;
				m_owner.m_pTask.GetAnlgEdgeStartTrigCoupling(out value);
				return (AnalogEdgeStartTriggerCoupling)value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// Coupling is cast straight across, so the public enum must match Coupling2 value
				// for value.
				m_owner.m_pTask.SetAnlgEdgeStartTrigCoupling((NationalInstruments.DAQmx.Api.Internal.Coupling2)value);
			}
		}

		/// <summary>
		/// Gets or sets whether the device filters the Analog Edge Start Trigger.
		/// </summary>
		public bool DigitalFilterEnable
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				byte value;
				int localValue;
				m_owner.m_pTask.GetAnlgEdgeStartTrigDigFltrEnable(out localValue);
				byte stubLocal2;
				// Any nonzero native value reads as true.
				if(localValue==0)stubLocal2=0;else
				{stubLocal2=1;}
				value=stubLocal2;
				return value!=0;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgEdgeStartTrigDigFltrEnable(value?(1):(0));
			}
		}

		/// <summary>
		/// Gets or sets the minimum pulse width for analog edge detection when you enable digital filtering.
		/// </summary>
		public double DigitalFilterMinimumPulseWidth
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double value;
				m_owner.m_pTask.GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// Takes effect only when DigitalFilterEnable is true; the wrapper does not tie the
				// two together.
				m_owner.m_pTask.SetAnlgEdgeStartTrigDigFltrMinPulseWidth(value);
			}
		}

		/// <summary>
		/// Gets or sets the timebase that generates the sampling clock when you enable digital filtering on the device. NI-DAQmx routes the signal from the terminal you specify to the required filtering circuitry. You can route high-frequency signals through the digital filters, which are clocked at rates up to hundreds of megahertz.
		/// </summary>
		/// <remarks>
		/// Specify the source terminal as a string, such as PXI_Trig0.If you set this property to None, the device uses its default timebase when filtering.Terminal names are case sensitive. For information about case sensitivity when you set properties, refer to Case Sensitivity and Leading and Trailing Whitespace.
		/// </remarks>
		/// <seealso cref="DigitalFilterEnable"/>
		public string DigitalFilterTimebaseSource
		{get
			{string value=default(string);
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				value=null;
				m_owner.m_pTask.GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out value);
				return value;
			}
			set{
				m_owner.ThrowIfDisposed();
				// The terminal is case sensitive and is not normalized here.
				m_owner.m_pTask.SetAnlgEdgeStartTrigDigFltrTimebaseSrc(value);
			}
		}

		/// <summary>
		/// Gets or sets the rate at which to clock the filtering circuitry when you enable digital filtering and specify an onboard source for the filter timebase. You can specify a lower rate to filter out more jitter.
		/// </summary>
		public double DigitalFilterTimebaseRate
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double value;
				m_owner.m_pTask.GetAnlgEdgeStartTrigDigFltrTimebaseRate(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetAnlgEdgeStartTrigDigFltrTimebaseRate(value);
			}
		}

		/// <summary>
		/// Gets or sets whether the device synchronizes the Start Trigger to an internally generated clock. Set this input to True to synchronize the trigger to the internally generated clock. This synchronization effectively delays the trigger until the next rising edge of the clock. Set this input to False to start the task as soon as the trigger is received.
		/// </summary>
		public bool DigitalSynchronizationEnable
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				byte value;
				int localValue;
				m_owner.m_pTask.GetAnlgEdgeStartTrigDigSyncEnable(out localValue);
				byte stubLocal3;
				if(localValue==0)stubLocal3=0;else
				{stubLocal3=1;}
				value=stubLocal3;
				return value!=0;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set{
				m_owner.ThrowIfDisposed();
				// When true, the trigger waits for the next internal clock edge before the task
				// starts.
				m_owner.m_pTask.SetAnlgEdgeStartTrigDigSyncEnable(value?(1):(0));
			}
		}

		/// <summary>
		/// Internal construction keeps each trigger tied to exactly one task.
		/// </summary>
		internal AnalogEdgeStartTrigger(Task par)
		{
			m_owner=par;

		}
		
    }
}
