using System;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
	/// <summary>
	/// Represents the <see cref="TaskTiming.SinglePoint"/> timing.
	/// </summary>
	/// <nidoc>
	/// <heading>
	/// <para>SinglePoint Class</para>
	/// </heading>
	/// </nidoc>
	public class SinglePoint : MarshalByRefObject,IFilteredTypeDescriptor
	{
		/// <summary>
		/// Every member reaches the hardware through the owning task; this class keeps no timing
		/// state of its own.
		/// </summary>
		internal Task m_owner;
		
		///<summary>
		/// implementation of ICustomTypeDescriptor
		/// </summary>
		/// <param name="filterType"></param>
		/// <returns></returns>
		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType)
		{
			return ((IFilteredTypeDescriptor)this).GetFilteredTypeDescriptor (filterType, PropertyFilterFlags.None);
		}

		System.ComponentModel.ICustomTypeDescriptor IFilteredTypeDescriptor.GetFilteredTypeDescriptor(PropertyFilterType filterType, PropertyFilterFlags filterFlags)
		{
			// Only SinglePoint's own properties are filtered; unlike channels, there is no
			// base-class property set to merge in.
			NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor ftd=new NationalInstruments.DAQmx.Internal.DaqFilteredTypeDescriptor(m_owner.m_logger);
			ftd.Filter(filterType, filterFlags, this.GetType(), m_owner, "SinglePoint");
			return ftd.GetICustomTypeDescriptor (this);
		}

		/// <summary>
		/// This method blocks and waits until the next sample clock edge occurs. 
		/// </summary>
		/// <returns>Indicates whether the next sample clock edge has occurred. </returns>
		/// <nidoc>
		/// <heading>
		/// <para>WaitForNextSampleClock()</para>
		/// </heading>
		/// <overview>
		/// <para>Waits for the start of the next iteration of single-point real-time acquisition or generation loop.</para>
		/// <para></para>
		/// <para>If you use this method to synchronize real-time I/O directly or indirectly with 
		/// a hardware Sample Clock source, you also must program your task to use 
		/// missed Sample Clock detection.  Refer to <?MOBILEBEGIN>the <b>DAQmxSetAIChanSyncUnlockBehavior</b> function for AI Sync Unlock Behavior(DAQmx_AI_SyncUnlockBehavior) and the 
		/// <b>DAQmxSetAOChanSyncUnlockBehavior</b> function for AO Sync Unlock Behavior(DAQmx_AO_SyncUnlockBehavior)<?MOBILEEND> for information about using missed Sample Clock detection.  </para>
		/// <para></para>
		/// </overview>
		/// </nidoc>
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool WaitForNextSampleClock()
		{
			// The default wait is 10 seconds; use the overload for another limit, or -1 to wait
			// indefinitely.
			return WaitForNextSampleClock(10.0);
		}

		/// <summary>
		/// This method blocks and waits until the next sample clock edge occurs. 
		/// </summary>
		/// <param name="timeout">
		///  Specifies the amount of time in seconds to wait for the method to read the samples or generate the samples. A
		/// value of -1 means to wait indefinitely.
		/// </param>
		/// <nidoc>
		/// <heading>
		/// <para>WaitForNextSampleClock(double timeout)</para>
		/// </heading>
		/// <overview>
		/// <para>Waits for the start of the next iteration of single-point real-time acquisition or generation loop.</para>
		/// <para></para>
		/// <para>If you use this method to synchronize real-time I/O directly or indirectly with 
		/// a hardware Sample Clock source, you also must program your task to use 
		/// missed Sample Clock detection.  Refer to <?MOBILEBEGIN>the <b>DAQmxSetAIChanSyncUnlockBehavior</b> function for AI Sync Unlock Behavior(DAQmx_AI_SyncUnlockBehavior) and the 
		/// <b>DAQmxSetAOChanSyncUnlockBehavior</b> function for AO Sync Unlock Behavior(DAQmx_AO_SyncUnlockBehavior)<?MOBILEEND> for information about using missed Sample Clock detection.  </para>
		/// <para></para>
		/// </overview>
		/// </nidoc>
		/// <returns>Indicates whether the next sample clock edge has occurred. </returns>
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool WaitForNextSampleClock(double timeout)
		{
			// The wait only checks disposal and does not force verification, unlike the property
			// getters.
			m_owner.ThrowIfDisposed();
		
			bool val;
			int unconvertedVal;
			// The native call reports through an integer flag; nonzero means the sample clock edge
			// arrived, and the result returns false only when that flag is zero.
			m_owner.m_pTask.WaitForNextSampleClock((double)timeout, out unconvertedVal);
			val = unconvertedVal!=0;
			return val;
		}

		/// <summary>
		/// Returns SinglePoint
		/// </summary>
		/// <returns>string</returns>
		/// <unmanaged-short>String</unmanaged-short>
		/// <nodoc/>
		public override string ToString()
		{
			// Returns the runtime type name, so a subclass reports its own name.
			return this.GetType().Name;
		}

		#region nidaqmx_wrapper

		/// <summary>
		/// Specifies whether NI-DAQmx treats 
		/// too-slow clock pulses as task stoppage errors.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>A <i>too-slow clock pulse</i> is a high value on the real-time 
		/// sample clock that decreases to a low value before the next sample. </para>
		/// </overview>
		/// </nidoc>
		public bool ConvertLateErrorsToWarnings
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				// Real-time properties apply to the whole task, so disposal and verification are
				// checked on the owner rather than on a channel.
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				bool val;
				int unconvertedVal;
				m_owner.m_pTask.GetRealTimeConvLateErrorsToWarnings(out unconvertedVal);
				val = unconvertedVal!=0;
				return val;
			}
			[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRealTimeConvLateErrorsToWarnings((value)?1:0);
			}
		}

		/// <summary>
		/// Specifies the number of times to execute your timed loop before acquiring 
		/// or generating samples at the start of a real-time task.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>NI-DAQmx still reads or writes data to the <b>Sample Quantity</b> 
		/// property you specify.  When you set the <b>Timing Type</b> 
		/// property to do warmup iterations:</para>
		/// <para><?PRIVATEBEGIN></?PRIVATEEND></para>
		/// <para><?PRIVATEBEGIN></?PRIVATEEND>-NI-DAQmx excludes Read or Write methods that 
		/// you call manually from the warmup iterations.</para>
		/// <para>-If acquiring samples, the device and the PXI bus usage are at 
		/// their maximum.</para>
		/// <para>-You must call the <?MOBILEBEGIN>Task.Control(TaskControlAction) or <b>DAQmxTaskControl</b></para>
		/// <para>function or the <b>Task.Start()</b> method <?MOBILEEND><?ANSIBEGIN><b></b> function to 
		/// start a task even if you specify automatic start.</para>
		/// <para><?ANSIEND></?ANSIEND></para>
		/// <para>Analog-based timing generally does not require warmup iterations.</para>
		/// </overview>
		/// </nidoc>
		public long NumberOfWarmupIterations
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				uint val;
				// An unsigned 32-bit native count, widened to long for the public API.
				m_owner.m_pTask.GetRealTimeNumOfWarmupIters(out val);
				return val;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				// The long is narrowed through TypeConvert.ToUInt32, so it must fit an unsigned
				// 32-bit value.
				m_owner.m_pTask.SetRealTimeNumOfWarmupIters(NationalInstruments.DAQmx.Internal.TypeConvert.ToUInt32(value) );
			}
		}

		/// <summary>
		/// Specifies whether to use busy-wait mode to wait for the next iteration of a real-time loop.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>In high demand systems and in older devices, polling utilizes 
		/// a large percentage of CPU power.  The total polling load increases 
		/// in proportion to the number of tasks and devices possessing the 
		/// busy-wait mechanism. </para>
		/// <para>
		/// During the NI-DAQmx Task Start or first call to 
		/// the <b>Task.SinglePoint.WaitForNextSampleClock()</b> method, NI-DAQmx 
		/// checks the impact of busy-wait on the total polling load and may 
		/// revert to yield if the total polling load exceeds or 
		/// would exceed a threshold.  NI-DAQmx returns a warning if 
		/// it reverts to yield during either of these occasions.</para>
		/// <para>Placing control of NI-DAQmx in the hands of the Operating 
		/// System may delay polling in order to handle OS-related tasks.</para>
		/// <para>On the other occasions when <b>Task.SinglePoint.WaitForNextSampleClock()</b> is 
		/// called inside your single-point acquisition or generation loop, 
		/// NI-DAQmx and the device with whom you are communicating know that real-time 
		/// has begun because this method blocks until the next sample clock edge occurs.</para>
		/// <para>Refer to Real-Time Timing for more information on busy-wait.</para>
		/// </overview>
		/// </nidoc>
		public WaitForNextSampleClockWaitMode WaitForNextSampleClockWaitMode
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				NationalInstruments.DAQmx.Api.Internal.WaitMode3 val;
				// The wait mode is held natively as WaitMode3 and mapped to the public enum by
				// numeric cast.
				m_owner.m_pTask.GetRealTimeWaitForNextSampClkWaitMode(out val);
				return (WaitForNextSampleClockWaitMode)val;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRealTimeWaitForNextSampClkWaitMode((NationalInstruments.DAQmx.Api.Internal.WaitMode3)value );
			}
		}



		/// <summary>
		/// Specifies whether NI-DAQmx reports samples that are not available for read operations.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para></para>
		/// <para>Not all device models support this property. Refer to 
		/// <?SYSTEMVERILOGBEGIN>the <i>Synchronization and Multi-Device</i> topic in the <i>NI-DAQmx Help</i> <?SYSTEMVERILOGEND><?NOSYSTEMVERILOGBEGIN>this <?LABVIEWBEGIN>device<?LABVIEWEND><?NOLABVIEWBEGIN>NI product<?NOLABVIEWEND> topic<?NOSYSTEMVERILOGEND> for information about 
		/// specifying real-time behavior for your devices.</para>
		/// </overview>
		/// </nidoc>
		public bool ReportMissedSamples
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				bool val;
				int unconvertedVal;
				m_owner.m_pTask.GetRealTimeReportMissedSamp(out unconvertedVal);
				val = unconvertedVal!=0;
				return val;
			}
			[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRealTimeReportMissedSamp((value)?1:0);
			}
		}



		/// <summary>
		/// Specifies whether to use busy-wait mode to wait for data to become available in the internal buffer while writing data.
		/// </summary>
		/// <nidoc>
		/// <overview>
		/// <para>In busy-wait mode, NI-DAQmx checks how large the load of the 
		/// application using busy-wait is on the overall system before deciding 
		/// to allow busy-wait.  If the load is significant, NI-DAQmx changes the 
		/// behavior to yield.  Busy-wait mode uses more CPU than yield, but yield 
		/// mode does not provide as reliable results.</para>
		/// <para></para>
		/// <para>While yield mode relinquishes the CPU time slice during the 
		/// wait, it then waits to run again at the OS scheduler's discretion.  Busy-wait 
		/// mode allows the loop to run continuously in the highest-possible priority 
		/// thread, however, this means when the loop does wake up, it is very likely 
		/// that it waits on its first check and goes back to sleep.  As a 
		/// result, if the loop does not need to transfer buffers quickly, busy-wait 
		/// mode may use unnecessary CPU time.</para>
		/// <para><?SYSTEMVERILOGBEGIN>Refer to the Real-Time Synchronization topic in the NI-DAQmx Help for more information about busy-wait mode.<?SYSTEMVERILOGEND></para>
		/// <para><?SYSTEMVERILOGBEGIN>Refer to the <b>DAQmx_RealTimeWriteRecoveryMode</b> property for more information busy-wait mode. <?SYSTEMVERILOGEND></para>
		/// <para></para>
		/// </overview>
		/// </nidoc>
		public WriteRecoveryMode WriteRecoveryMode
		{
			get
			{
				m_owner.ThrowIfDisposed();
				m_owner.ThrowIfNotVerified();

				NationalInstruments.DAQmx.Api.Internal.WaitMode4 val;
				// The recovery mode uses a separate native enum, WaitMode4, and must stay
				// numerically aligned with WriteRecoveryMode.
				m_owner.m_pTask.GetRealTimeWriteRecoveryMode(out val);
				return (WriteRecoveryMode)val;
			}
			set
			{
				m_owner.ThrowIfDisposed();
				m_owner.m_pTask.SetRealTimeWriteRecoveryMode((NationalInstruments.DAQmx.Api.Internal.WaitMode4)value );
			}
		}


		#endregion

		internal SinglePoint(Task par)
		{
			// The task reference is stored but not checked for null; every member dereferences it.
			m_owner = par;
		}
	}
}
