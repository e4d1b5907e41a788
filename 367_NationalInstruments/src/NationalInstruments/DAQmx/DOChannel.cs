using System;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
	/// <summary>
	/// Represents the DO channel.
	/// </summary>
	/// <nidoc>
	/// <heading>
	/// <para>DOChannel Class</para>
	/// </heading>
	/// </nidoc>
	public class DOChannel : Channel, IFilteredTypeDescriptor
	{
		/// <summary>
		/// ICustomTypeDescriptor implementing this interface and forwarding the call to the task
		/// which in turn will take into account the proper PropertyFilterType. 
		/// </summary>
		/// <param name="filterType"></param>
		/// <returns></returns>
		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			// The single-argument form forwards here with no flags, so both overloads build the
			// descriptor the same way.
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor (filterType, PropertyFilterFlags.None);
		}

		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			// A fresh descriptor is built on every call, so filtering reflects the owning task's
			// current state rather than a cached view.
			NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor ftd=new NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
			// Properties declared on DOChannel itself are filtered first, under the "DOChannel"
			// category name.
			ftd.Filter(filterType, filterFlags, this.GetType(), m_owner, "DOChannel");
			// we also have the base (Channel) channel properties to add
			ftd.Filter(filterType, filterFlags, typeof(Channel), m_owner, "DOChannel");
			// The descriptor wraps this instance, so property reads and writes made through it go
			// to the same channel string on the same task.
			return ftd.GetICustomTypeDescriptor (this);
		}




		/// <summary>
		/// Channels are created only from inside the library; the channel string and owning task
		/// are fixed for the object's lifetime by the base class.
		/// </summary>
		internal DOChannel(string str, Task task) : base(str, task)
		{
		}

		#region nidaqmx_wrapper
		
		/// <summary>
		/// Specifies the device output drive type of the lines in a digital output virtual channel.
		/// </summary>
		/// <exception cref="NationalInstruments.DAQmx.DaqException">
		/// The device does not support this output drive type.
		/// </exception>
		public DOOutputDriveType OutputDriveType
		{
			get
			{
				// Every getter checks disposal first and then asks the owning task to be verified,
				// so reads reflect a committed configuration rather than pending edits.
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				// The native enum is cast straight to the public enum, so the two must keep the
				// same numeric values for every member.
				NationalInstruments.DAQmx.Api.Internal.DigitalDriveType val;
				m_owner.m_pTask.GetDOOutputDriveType(m_channelString, out val);
				return (DOOutputDriveType)val;
			}
			set
			{
				// Setters skip the verification check: a write only records the setting on the
				// task, and verification happens later when the task needs it.
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOOutputDriveType(m_channelString, (NationalInstruments.DAQmx.Api.Internal.DigitalDriveType)value );
			}
		}

		/// <summary>
		/// Specifies whether to invert the logic of the lines in a digital output virtual channel.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Specifies the inversion configuration of each digital output line.</para>
		/// </overview>
		/// </nidoc>
		public bool InvertLines
		{
			// The bool is marshalled as a single byte when this property is reached through
			// interop, keeping true and false to one byte on the unmanaged side.
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				bool val;
				int unconvertedVal;
				// The native layer reports booleans as integers; any nonzero value counts as true,
				// not just 1.
				m_owner.m_pTask.GetDOInvertLines(m_channelString, out unconvertedVal);
				val = unconvertedVal!=0;
				return val;
			}
			[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				ThrowIfDisposed();
				// Only 0 and 1 are ever written back, so a value read and then set again comes out
				// normalised.
				m_owner.m_pTask.SetDOInvertLines(m_channelString, (value)?1:0);
			}
		}

		/// <summary>Retrieves the number of lines in a digital virtual channel.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Retrieves the number of lines in a digital virtual channel.</para>
		/// </overview>
		/// </nidoc>
		public long NumberOfLines
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				// The native count is unsigned 32-bit; widening to long keeps every value
				// non-negative without overflow.
				uint val;
				m_owner.m_pTask.GetDONumLines(m_channelString, out val);
				return val;
			}
		}



		/// <summary>
		/// Specifies whether to tristate the lines in the channel you specify when the task is done.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Tristates output terminals after the task completes.</para>
		/// <para></para>
		/// <para>Refer to the device documentation to determine whether this 
		/// attribute affects all output terminals on the device or just the 
		/// task the channel was created in.</para>
		/// </overview>
		/// </nidoc>
		public bool Tristate
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				bool val;
				int unconvertedVal;
				// Same integer-to-bool rule as the other flags: nonzero means the lines are
				// tristated when the task is done.
				m_owner.m_pTask.GetDOTristate(m_channelString, out unconvertedVal);
				val = unconvertedVal!=0;
				return val;
			}
			[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOTristate(m_channelString, (value)?1:0);
			}
		}



		/// <summary>
		/// Specifies the digital output line states that the task holds as you begin a generation.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Specifies the digital output line states that the task holds as you begin a generation.</para>
		/// </overview>
		/// </nidoc>
		public DOLineStatesStartState LineStatesStartState
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				NationalInstruments.DAQmx.Api.Internal.DigitalLineState val;
				// Start, paused and done states all share one native enum, but each converts to
				// its own public enum, so all three must stay numerically aligned with it.
				m_owner.m_pTask.GetDOLineStatesStartState(m_channelString, out val);
				return (DOLineStatesStartState)val;
			}
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOLineStatesStartState(m_channelString, (NationalInstruments.DAQmx.Api.Internal.DigitalLineState)value );
			}
		}



		/// <summary>
		/// Specifies the digital output line states that the task holds as you pause a generation.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Specifies the digital output signal states that the task holds when you begin a pause trigger.</para>
		/// </overview>
		/// </nidoc>
		public DOLineStatesPausedState LineStatesPausedState
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				NationalInstruments.DAQmx.Api.Internal.DigitalLineState val;
				m_owner.m_pTask.GetDOLineStatesPausedState(m_channelString, out val);
				return (DOLineStatesPausedState)val;
			}
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOLineStatesPausedState(m_channelString, (NationalInstruments.DAQmx.Api.Internal.DigitalLineState)value );
			}
		}



		/// <summary>
		/// Specifies the digital output line states that the task holds when generation completes.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Specifies the digital output line states that the task holds when generation completes.</para>
		/// </overview>
		/// </nidoc>
		public DOLineStatesDoneState LineStatesDoneState
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				NationalInstruments.DAQmx.Api.Internal.DigitalLineState val;
				m_owner.m_pTask.GetDOLineStatesDoneState(m_channelString, out val);
				return (DOLineStatesDoneState)val;
			}
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOLineStatesDoneState(m_channelString, (NationalInstruments.DAQmx.Api.Internal.DigitalLineState)value );
			}
		}



		/// <summary>
		/// Specifies the logic family of the digital output signals.
		/// </summary>
		public DOLogicFamily LogicFamily
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				NationalInstruments.DAQmx.Api.Internal.LogicFamily val;
				m_owner.m_pTask.GetDOLogicFamily(m_channelString, out val);
				return (DOLogicFamily)val;
			}
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOLogicFamily(m_channelString, (NationalInstruments.DAQmx.Api.Internal.LogicFamily)value );
			}
		}



		/// <summary>
		/// Indicates the maximum current the device drives on an output line in the task.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Indicates the current drive capability, in amperes, of each digital output <?PRIVATEBEGIN>signal<?PRIVATEEND><?SYSTEMVERILOGBEGIN>channel<?SYSTEMVERILOGEND> that 
		/// the device supports. </para>
		/// <para></para>
		/// <para>Querying this property is not usually necessary, as the 
		/// device automatically selects the appropriate value.  You should only 
		/// query this property if you require an exact value for the current 
		/// drive. </para>
		/// </overview>
		/// </nidoc>
		public double OvercurrentLimit
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				double val;
				// Read as a plain double with no unit conversion; the native layer decides what
				// values are valid and how they map.
				m_owner.m_pTask.GetDOOvercurrentLimit(m_channelString, out val);
				return val;
			}
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOOvercurrentLimit(m_channelString, value );
			}
		}



		/// <summary>
		/// Specifies whether to automatically reenable the digital lines in the channel after the device detects that an overcurrent condition no longer exists. 
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Specifies the behavior of a digital overcurrent condition.</para>
		/// </overview>
		/// </nidoc>
		public bool OvercurrentAutoReenable
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				bool val;
				int unconvertedVal;
				m_owner.m_pTask.GetDOOvercurrentAutoReenable(m_channelString, out unconvertedVal);
				val = unconvertedVal!=0;
				return val;
			}
			[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOOvercurrentAutoReenable(m_channelString, (value)?1:0);
			}
		}



		/// <summary>
		/// Indicates the amount of time between polling for the disappearance of an overcurrent condition if you configure the task to automatically reenable and the task is running. 
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Specifies how often to check for the disappearance of an 
		/// overcurrent condition.  To enable this functionality, set <?PRIVATEBEGIN><b>Overcurrent Auto Reenable</b> (OvercurrentAutoReenable)<?PRIVATEEND><?LABVIEWBEGIN><b>Overcurrent Auto Reenable</b><?LABVIEWEND><?CVIBEGIN><b>pcurperAUTOREENABLE</b><?CVIEND><?C2010>DAQmx_Val_OvercurrentAutoReenable<?C2010><?MOBILEBEGIN><b>Overcurrent Auto Reenable</b> ({@link com.ni.daqmx.DOChannel#getOvercurrentAutoReenable() getOvercurrentAutoReenable}/{@link com.ni.daqmx.DOChannel#setOvercurrentAutoReenable(bool) setOvercurrentAutoReenable})<?MOBILEEND> to 
		/// TRUE. </para>
		/// </overview>
		/// </nidoc>
		public double OvercurrentReenablePeriod
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				double val;
				// This period only matters while auto-reenable is on; the property itself accepts
				// and returns values either way.
				m_owner.m_pTask.GetDOOvercurrentReenablePeriod(m_channelString, out val);
				return val;
			}
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOOvercurrentReenablePeriod(m_channelString, value );
			}
		}

		/// <summary>
		/// Specifies whether to only store data for this digital output channel in the on-board memory of the device.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>
		/// If you set this property to a True value, you must also configure 
		/// the <b>DAQmx_Write_RegenMode</b> property to allow regeneration. 
		/// You cannot store data for digital input or analog channels using this
		/// property.  If you want to store data for more than one digital 
		/// output channel using only on-board memory, you must create a 
		/// separate task for each digital output channel.</para>
		/// <para>Configure the on-board memory of the device 
		/// using the <b>DAQmx_Buf_Output_OnbrdBufSize</b> property.</para>
		/// </overview>
		/// </nidoc>
		public bool UseOnlyOnBoardMemory
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				bool val;
				int unconvertedVal;
				// Nonzero means the channel's data is kept only in on-board memory.
				m_owner.m_pTask.GetDOUseOnlyOnBrdMem(m_channelString, out unconvertedVal);
				val = unconvertedVal!=0;
				return val;
			}
			[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOUseOnlyOnBrdMem(m_channelString, (value)?1:0);
			}
		}

		/// <summary>
		/// Specifies the method used to transfer digital output data for this channel.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>If you specify DMA for an operation and the device does not 
		/// support DMA for that operation, the device uses interrupts instead.  
		/// DMA is a faster transfer method because it transfers 
		/// data without CPU intervention and can perform transfers 
		/// while other operations occur simultaneously.</para>
		/// <para>
		/// If you specify USB Bulk, DAQmx configures the USB DAQ device to use the 
		/// maximum buffer size supported by the Microsoft native USB controller 
		/// driver for USB bulk transfers. Therefore, the requested transfer 
		/// frequency is not guaranteed unless you call the 
		/// <b>DAQmxCfgOutputBuffer</b> function to specify the output 
		/// buffer size as a value greater than or equal to both of the following 
		/// values. You can calculate the actual transfer frequency using the 
		/// maximum transfer size divided by the period requested (the reciprocal 
		/// of the sample clock rate).</para>
		/// <para>
		/// -USB DAQ device with DMA over USB: 1018 bytes</para>
		/// <para>
		/// -USB DAQ device without DMA over USB: 64 bytes (Full Speed), 4096 bytes (High SpeedR</para>
		/// <para></para>
		/// <para>
		/// Although you achieve the most efficiency with a buffer of these sizes, 
		/// you can specify any buffer size (bytes) from 2 to 288,000.</para>
		/// </overview>
		/// </nidoc>
		public DODataTransferMechanism DataTransferMechanism
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism val;
				// The native enum is cast to the public one member for member, so any new native
				// value must also be added to the public enum.
				m_owner.m_pTask.GetDODataXferMech(m_channelString, out val);
				return (DODataTransferMechanism)val;
			}
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDODataXferMech(m_channelString, (NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism)value );
			}
		}



		/// <summary>
		/// Specifies under what condition to transfer data from the buffer to the device.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>If you specify USB Bulk for this channel, you can specify 
		/// this property as <b>OnBrdMemNotFull</b>, <b>OnBrdMemHalfFullOrLess</b>, or 
		/// <b>OnBrdMemEmpty</b>. </para>
		/// </overview>
		/// </nidoc>
		public DODataTransferRequestCondition DataTransferRequestCondition
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition val;
				m_owner.m_pTask.GetDODataXferReqCond(m_channelString, out val);
				return (DODataTransferRequestCondition)val;
			}
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDODataXferReqCond(m_channelString, (NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition)value );
			}
		}

		/// <summary>
		/// Specifies the maximum number of bytes to transfer to or from a device using a single USB control or bulk transfer. 
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>The value range is 2 to 288,000.  The actual transfer 
		/// frequency is the maximum transfer size divided by the period (the 
		/// reciprocal of <b>Sample Clock Rate</b>).</para>
		/// <para>
		/// If you do not specify this property, DAQmx updates it based on the 
		/// <b>Sample Quantity</b> property when you create a buffer using the 
		/// <b>CfgOutputBuffer</b> function or the <b>Sampleable</b> property.</para>
		/// </overview>
		/// </nidoc>
		public long UsbTransferRequestSize
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				uint val;
				// Stored natively as an unsigned 32-bit count and widened to long on the way out.
				m_owner.m_pTask.GetDOUsbXferReqSize(m_channelString, out val);
				return val;
			}
			set
			{
				ThrowIfDisposed();
				// The long is narrowed through TypeConvert.ToUInt32, so values outside the
				// unsigned 32-bit range are rejected or converted there rather than passed on as
				// is.
				m_owner.m_pTask.SetDOUsbXferReqSize(m_channelString, NationalInstruments.DAQmx.Internal.TypeConvert.ToUInt32(value) );
			}
		}

		/// <summary>
		/// Specifies the maximum number of bytes to transfer to or from a device using 
		///  simultaneous USB control or bulk transfers. 
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>DAQmx optimizes the total number of USB control transfers.</para>
		/// <para>
		/// If you do not specify this property, DAQmx updates it based on the 
		/// <b>Sample Quantity</b> property when you create a buffer using the 
		/// <b>CfgOutputBuffer</b> function or the <b>Sampleable</b> property.</para>
		/// </overview>
		/// </nidoc>
		public long UsbTransferRequestCount
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				uint val;
				m_owner.m_pTask.GetDOUsbXferReqCount(m_channelString, out val);
				return val;
			}
			set
			{
				ThrowIfDisposed();
				// Same narrowing as the request size: the long setter must fit an unsigned 32-bit
				// native field.
				m_owner.m_pTask.SetDOUsbXferReqCount(m_channelString, NationalInstruments.DAQmx.Internal.TypeConvert.ToUInt32(value) );
			}
		}

		/// <summary>
		/// Specifies whether to use memory mapping for this channel. 
		/// </summary>
		public bool MemoryMappingEnable
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				bool val;
				int unconvertedVal;
				m_owner.m_pTask.GetDOMemMapEnable(m_channelString, out unconvertedVal);
				val = unconvertedVal!=0;
				return val;
			}
			[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOMemMapEnable(m_channelString, (value)?1:0);
			}
		}



		/// <summary>
		/// Specifies on which edge of a digital Sample Clock to update digital output lines. 
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>Certain devices do not support this attribute.</para>
		/// </overview>
		/// </nidoc>
		public DOGenerateOn GenerateOn
		{
			get
			{
				ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection val;
				// The edge choice is held natively as an active/inactive selection and mapped by
				// numeric cast to the public edge enum.
				m_owner.m_pTask.GetDOGenerateOn(m_channelString, out val);
				return (DOGenerateOn)val;
			}
			set
			{
				ThrowIfDisposed();
				m_owner.m_pTask.SetDOGenerateOn(m_channelString, (NationalInstruments.DAQmx.Api.Internal.SampleClockActiveOrInactiveEdgeSelection)value );
			}
		}


		#endregion

	}

	#region CallbackEventArgs
	/// <summary>
	/// The <see cref="EveryNSamplesReadEventArgs"/> is the EventType that gets fired for the <see cref="Task.EveryNSamplesReadEvent"/> events.
	/// </summary>
	/// <nidoc>
	/// <heading>
	/// <para>EveryNSamplesReadEventArgs</para>
	/// </heading>
	/// </nidoc>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("\\{Error={Error}}")]
	public class EveryNSamplesReadEventArgs : EventArgs, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// The exception field is NonSerialized, so default field serialization skips it; it
		/// travels only through GetObjectData under the "_error" key.
		/// </summary>
		[NonSerialized]
		private Exception m_error;
		#region ISerializable implementation

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode=true)]
		protected EveryNSamplesReadEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if(info==null)
				throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("info");
			
			// The key must match the one written in GetObjectData, or a deserialized instance
			// loses its error.
			m_error=(Exception)info.GetValue("_error", typeof(Exception));
		}


		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode=true)]
		public EveryNSamplesReadEventArgs(Exception exception)
		{
			// A null exception means the operation succeeded; CheckForException then does nothing.
			m_error = exception;
		}


		/// <summary>
		/// Checks for an exception during asynchronous execution and will throw it if the asynchronous execution throws an exception.
		/// </summary>
		/// <remarks>
		/// Call this method from your event handler to check if any exceptions occurred during the asynchronous execution.
		/// If the asynchronous execution of the task has raised an exception, this method
		/// will raise this exception.
		/// </remarks>
		/// <nidoc>
		/// <heading>
		/// <para>CheckForException</para>
		/// </heading>
		/// <overview>
		/// <para>Checks for an exception during asynchronous execution and will throw it if the asynchronous execution throws an exception.</para>
		/// </overview>
		/// </nidoc>
		public void CheckForException()
		{
			if (this.Error!=null)
			{
				// The stored exception is rethrown inside the handler, so the stack trace shows
				// the handler's call rather than the original fault.
				throw this.Error;
			}
		}

		/// <summary>
		/// Gets an <see cref="System.Exception"/> instance indicating whether the asynchronous execution succeeds.
		/// </summary>
		/// <remarks>
		/// If the asynchronous execution of the task has raised an exception, this method
		/// will return this exception, otherwise it will return null.
		/// </remarks>
		/// <nidoc>
		/// <heading>
		/// <para>Error</para>
		/// </heading>
		/// <overview>
		/// <para>Gets an <see cref="System.Exception"/> instance indicating whether the 
		/// asynchronous execution succeeds.</para>
		/// </overview>
		/// </nidoc>
		public Exception Error
		{
			get
			{
				return this.m_error;
			}
		}
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, SerializationFormatter=true)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The explicit interface call routes to the protected virtual, so subclasses can add
			// fields by overriding it and calling base.
			this.GetObjectData(info, context);
		}
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, SerializationFormatter=true)]
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if(info==null)
				throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("info");
			
			// A null error is stored as a null value, so a success round-trips back to null.
			info.AddValue("_error", m_error);
		}
		#endregion

	}
	/// <summary>
	/// The <see cref="EveryNSamplesWrittenEventArgs"/> is the EventType that gets fired for the <see cref="Task.EveryNSamplesWrittenEvent"/> events.
	/// </summary>
	/// <nidoc>
	/// <heading>
	/// <para>EveryNSamplesWrittenEventArgs</para>
	/// </heading>
	/// </nidoc>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("\\{Error={Error}}")]
	public class EveryNSamplesWrittenEventArgs : EventArgs, System.Runtime.Serialization.ISerializable
	{
		[NonSerialized]
		private Exception m_error;
		#region ISerializable implementation

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode=true)]
		protected EveryNSamplesWrittenEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if(info==null)
				throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("info");
			
			// Reads back the same "_error" key that GetObjectData writes.
			m_error=(Exception)info.GetValue("_error", typeof(Exception));
		}


		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, UnmanagedCode=true)]
		public EveryNSamplesWrittenEventArgs(Exception exception)
		{
			// Null means no error, as in the read-event args.
			m_error = exception;
		}


		/// <summary>
		/// Checks for an exception during asynchronous execution and will throw it if the asynchronous execution throws an exception.
		/// </summary>
		/// <remarks>
		/// Call this method from your event handler to check if any exceptions occurred during the asynchronous execution.
		/// If the asynchronous execution of the task has raised an exception, this method
		/// will raise this exception.
		/// </remarks>
		/// <nidoc>
		/// <heading>
		/// <para>CheckForException</para>
		/// </heading>
		/// <overview>
		/// <para>Checks for an exception during asynchronous execution and will throw it if the asynchronous execution throws an exception.</para>
		/// </overview>
		/// </nidoc>
		public void CheckForException()
		{
			if (this.Error!=null)
			{
				throw this.Error;
			}
		}

		/// <summary>
		/// Gets an <see cref="System.Exception"/> instance indicating whether the asynchronous execution succeeds.
		/// </summary>
		/// <remarks>
		/// If the asynchronous execution of the task has raised an exception, this method
		/// will return this exception, otherwise it will return null.
		/// </remarks>
		/// <nidoc>
		/// <heading>
		/// <para>Error</para>
		/// </heading>
		/// <overview>
		/// <para>Gets an <see cref="System.Exception"/> instance indicating whether the 
		/// asynchronous execution succeeds.</para>
		/// </overview>
		/// </nidoc>
		public Exception Error
		{
			get
			{
				return this.m_error;
			}
		}
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, SerializationFormatter=true)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, SerializationFormatter=true)]
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if(info==null)
				throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("info");
			
			info.AddValue("_error", m_error);
		}
		#endregion

	}
	#endregion
}
