using System;

namespace NationalInstruments.DAQmx
{
	/// <summary>	<para>Represents a start trigger configured to look for edges on a digital signal.</para>	</summary>
	public class DigitalEdgeStartTrigger:MarshalByRefObject,IFilteredTypeDescriptor
	{
		/// <summary>
		/// Gets a filtered custom type descriptor based on the filtering options specified.
		/// </summary>
		/// <param name="filterType">The type of filter to apply to the attributes, properties, and events.</param>
		/// <returns>An object of type ICustomTypeDescriptor.</returns>
		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			// Forwards with no flags, so the one-argument overload filters the same way as the
			// two-argument one with PropertyFilterFlags.None.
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
			// The literal type name decides which property set the filter applies, so it must stay
			// equal to this class's name.
			descriptor.Filter(filterType,filterFlags,GetType(),m_owner,"DigitalEdgeStartTrigger");
			return descriptor.GetICustomTypeDescriptor(this);
		}

		/// <summary>
		/// The owning task; all state lives in it, and this object holds no copies of the settings.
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
		/// Gets or sets the source terminal of the Start Trigger. Set this input to the name of a terminal where there is a digital signal. If other devices exist in the task, NI-DAQmx returns error -200472, Bad Physical Channel Name, when this property is set. If other devices are not part of the task, NI-DAQmx returns an error when you attempt to start the task. You also can use this property to determine the source of a Start Trigger if you are not sure where the signal is routed.
		/// </summary>
		/// <remarks>
		/// Terminal names are case sensitive. For information about case sensitivity when you set properties, refer to Case Sensitivity and Leading and Trailing Whitespace.
		/// </remarks>
		public string Source
		{get
			{string value=default(string);
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				// Cleared first so an empty native reply gives null rather than a stale string.
				value=null;
				m_owner.m_pTask.GetDigEdgeStartTrigSrc(out value);
				return value;
			}
			set{
				m_owner.ThrowIfDisposed();
				// The terminal name is passed through unchecked; as the summary notes, a bad name
				// may only fail once the task starts.
				m_owner.m_pTask.SetDigEdgeStartTrigSrc(value);
			}
		}

		/// <summary>
		/// Gets or sets on which edge of a digital pulse to start acquiring or generating samples.
		/// </summary>
		public DigitalEdgeStartTriggerEdge Edge
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				// Zero start value so the out argument is defined before the native call runs.
				NationalInstruments.DAQmx.Api.Internal.Edge1 value=0;
				m_owner.m_pTask.GetDigEdgeStartTrigEdge(out value);
				return (DigitalEdgeStartTriggerEdge)value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetDigEdgeStartTrigEdge((NationalInstruments.DAQmx.Api.Internal.Edge1)value);
			}
		}

		/// <summary>
		/// Gets or sets whether the device filters the Digital Edge Start Trigger.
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
				m_owner.m_pTask.GetDigEdgeStartTrigDigFltrEnable(out localValue);
				byte stubLocal0;
				// Any nonzero native value reads as true.
				if(localValue==0)stubLocal0=0;else
				{stubLocal0=1;}
				value=stubLocal0;
				return value!=0;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set{
				m_owner.ThrowIfDisposed();
				// Written to the native layer as an int, 1 for true and 0 for false.
				m_owner.m_pTask.SetDigEdgeStartTrigDigFltrEnable(value?(1):(0));
			}
		}

		/// <summary>
		/// Gets or sets the minimum pulse width for digital edge detection when you enable digital filtering.
		/// </summary>
		public double DigitalFilterMinimumPulseWidth
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();
				double value;
				m_owner.m_pTask.GetDigEdgeStartTrigDigFltrMinPulseWidth(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// Units and range are enforced only by the native layer; this wrapper passes the
				// double through.
				m_owner.m_pTask.SetDigEdgeStartTrigDigFltrMinPulseWidth(value);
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
				m_owner.m_pTask.GetDigEdgeStartTrigDigFltrTimebaseSrc(out value);
				return value;
			}
			set{
				m_owner.ThrowIfDisposed();
				// The timebase source is case sensitive and is passed on unchanged.
				m_owner.m_pTask.SetDigEdgeStartTrigDigFltrTimebaseSrc(value);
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
				m_owner.m_pTask.GetDigEdgeStartTrigDigFltrTimebaseRate(out value);
				return value;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// The rate is passed through unchanged to the native layer.
				m_owner.m_pTask.SetDigEdgeStartTrigDigFltrTimebaseRate(value);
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
				m_owner.m_pTask.GetDigEdgeStartTrigDigSyncEnable(out localValue);
				byte stubLocal1;
				if(localValue==0)stubLocal1=0;else
				{stubLocal1=1;}
				value=stubLocal1;
				return value!=0;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set{
				m_owner.ThrowIfDisposed();
				// When true, the trigger is delayed to the next rising edge of the internal clock;
				// when false, the task starts as soon as the trigger arrives.
				m_owner.m_pTask.SetDigEdgeStartTrigDigSyncEnable(value?(1):(0));
			}
		}

		/// <summary>
		/// Internal, so only the task creates this object; it holds the task it is given and never
		/// replaces it.
		/// </summary>
		internal DigitalEdgeStartTrigger(Task par)
		{
			m_owner=par;

		}
		
    }
}
