/*
 * Each class runs one counter read on a single channel as an asynchronous operation. The
 * constructor stores its inputs and queues WorkItem on the thread pool at once. WorkItem calls the
 * matching CounterSingleChannelReaderImpl read, stores the result in m_data, and reports
 * completion, or the caught exception, through AsyncOpDone. End blocks in Wait, lets
 * ThrowAsyncException deal with any stored failure, and only then returns the stored value. The
 * classes differ in the element type, in whether one sample or an array is read, and, for the
 * memory-optimized ones, in passing a caller buffer, a ReallocationPolicy and an actual sample
 * count through the reader.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace NationalInstruments.DAQmx.Internal
{
	#region CounterSingleChannelSingleSampleDoubleReadAsyncResult
	/// <summary>
	/// Holds the double from one single-sample read. m_data is written on a pool thread and read by
	/// End on the caller's thread, and the Wait call in End is what orders those two accesses.
	/// </summary>
	internal class CounterSingleChannelSingleSampleDoubleReadAsyncResult : DaqAsyncResult
	{
		private double m_data;
		private CounterSingleChannelReaderImpl m_reader;

		/// <summary>
		/// Every field that WorkItem reads must be set before QueueUserWorkItem, because the work
		/// item can start on a pool thread before the constructor returns. Moving the m_reader
		/// assignment below the queue call could let WorkItem see null.
		/// </summary>
		internal CounterSingleChannelSingleSampleDoubleReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, AsyncCallback callback, Object state) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		/// <summary>
		/// Runs on a thread-pool thread. Catching every exception keeps a failed read from escaping
		/// the pool thread, where an unhandled exception would terminate the process; instead the
		/// failure is handed to AsyncOpDone(e).
		/// </summary>
		internal void WorkItem(object _)
		{
			try
			{
				// The result is stored before AsyncOpDone so that anything released by completion
				// already finds m_data set. If the read throws, m_data keeps its default of 0.0.
				m_data = m_reader.ReadSingleSampleDouble();
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		/// <summary>
		/// Order matters here. Wait comes first so the worker has finished writing m_data, then
		/// ThrowAsyncException so a stored failure is dealt with before any value is returned.
		/// </summary>
		internal double End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelSingleSampleInt32ReadAsyncResult
	/// <summary>
	/// Same flow as the double variant, but one Int32 sample is read through ReadSingleSampleInt32.
	/// </summary>
	internal class CounterSingleChannelSingleSampleInt32ReadAsyncResult : DaqAsyncResult
	{
		private int m_data;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelSingleSampleInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, AsyncCallback callback, Object state)
			: base(SynchronizeCallbacks, task, callback, state)
		{
			// Assigned before queueing, since WorkItem may already be running when the constructor
			// returns.
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				m_data = m_reader.ReadSingleSampleInt32();
				AsyncOpDone();
			}
			catch (Exception e)
			{
				AsyncOpDone(e);
			}
		}

		/// <summary>
		/// Nothing in End resets m_data, so a second call waits again and returns the same stored
		/// int.
		/// </summary>
		internal int End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelSingleSampleUInt32ReadAsyncResult
	/// <summary>
	/// Same flow again, reading one UInt32 sample.
	/// </summary>
	internal class CounterSingleChannelSingleSampleUInt32ReadAsyncResult : DaqAsyncResult
	{
		private uint m_data;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelSingleSampleUInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, AsyncCallback callback, Object state)
			: base(SynchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				// On failure m_data stays 0 and the exception is passed to the base class instead.
				m_data = m_reader.ReadSingleSampleUInt32();
				AsyncOpDone();
			}
			catch (Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal uint End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelSingleSampleFrequencyReadAsyncResult
	/// <summary>
	/// Single-sample frequency read. End hands back the CIDataFrequency value the reader produced,
	/// unchanged.
	/// </summary>
	internal class CounterSingleChannelSingleSampleFrequencyReadAsyncResult : DaqAsyncResult
	{
		private CIDataFrequency m_data;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelSingleSampleFrequencyReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, AsyncCallback callback, Object state) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				// The sample goes through a local before reaching the field, so m_data is assigned
				// only once the read has fully returned. A throwing read leaves m_data at its
				// default.
				CIDataFrequency tmpData = m_reader.ReadSingleSamplePulseFrequency();
				m_data = tmpData;
				AsyncOpDone();
			}
			catch (Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal CIDataFrequency End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelSingleSampleTimeReadAsyncResult
	/// <summary>
	/// Single-sample variant whose result is a CIDataTime read through ReadSingleSamplePulseTime.
	/// </summary>
	internal class CounterSingleChannelSingleSampleTimeReadAsyncResult : DaqAsyncResult
	{
		private CIDataTime m_data;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelSingleSampleTimeReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, AsyncCallback callback, Object state)
			: base(SynchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				CIDataTime tmpData = m_reader.ReadSingleSamplePulseTime();
				m_data = tmpData;
				AsyncOpDone();
			}
			catch (Exception e)
			{
				AsyncOpDone(e);
			}
		}

		/// <summary>
		/// Waits, checks for a stored failure, then returns the one CIDataTime sample.
		/// </summary>
		internal CIDataTime End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelSingleSampleTicksReadAsyncResult
	/// <summary>
	/// Single-sample variant whose result is a CIDataTicks read through ReadSingleSamplePulseTicks.
	/// </summary>
	internal class CounterSingleChannelSingleSampleTicksReadAsyncResult : DaqAsyncResult
	{
		private CIDataTicks m_data;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelSingleSampleTicksReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, AsyncCallback callback, Object state)
			: base(SynchronizeCallbacks, task, callback, state)
		{
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				// Same local-then-field pattern as the frequency and time variants.
				CIDataTicks tmpData = m_reader.ReadSingleSamplePulseTicks();
				m_data = tmpData;
				AsyncOpDone();
			}
			catch (Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal CIDataTicks End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMultiSampleDoubleReadAsyncResult
	/// <summary>
	/// m_numberOfSamples is captured in the constructor and passed unchanged to
	/// ReadMultiSampleDouble. The array that read returns becomes m_data, so End gives the caller
	/// the reader's own array reference, not a copy.
	/// </summary>
	internal class CounterSingleChannelMultiSampleDoubleReadAsyncResult : DaqAsyncResult
	{
		private double[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelMultiSampleDoubleReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state) : base(SynchronizeCallbacks, task, callback, state)
		{
			// Stored before queueing for the same reason as m_reader: the pool thread may read it
			// immediately.
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				// If the read throws, m_data stays null. End must not be relied on to return an
				// array until ThrowAsyncException has run.
				m_data = m_reader.ReadMultiSampleDouble(m_numberOfSamples);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal double[] End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMultiSampleInt32ReadAsyncResult
	/// <summary>
	/// Multi-sample Int32 variant. The requested count goes to ReadMultiSampleInt32 as given.
	/// </summary>
	internal class CounterSingleChannelMultiSampleInt32ReadAsyncResult : DaqAsyncResult
	{
		private int[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelMultiSampleInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state)
			: base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				m_data = m_reader.ReadMultiSampleInt32(m_numberOfSamples);
				AsyncOpDone();
			}
			catch (Exception e)
			{
				AsyncOpDone(e);
			}
		}

		/// <summary>
		/// Returns the array reference produced by the reader, after Wait and the failure check.
		/// </summary>
		internal int[] End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMultiSampleUInt32ReadAsyncResult
	/// <summary>
	/// Multi-sample UInt32 variant with the same construction and completion order.
	/// </summary>
	internal class CounterSingleChannelMultiSampleUInt32ReadAsyncResult : DaqAsyncResult
	{
		private uint[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelMultiSampleUInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state)
			: base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				// The returned uint array replaces m_data wholesale. No buffer from the caller is
				// involved.
				m_data = m_reader.ReadMultiSampleUInt32(m_numberOfSamples);
				AsyncOpDone();
			}
			catch (Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal uint[] End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMultiSampleFrequencyReadAsyncResult
	/// <summary>
	/// Multi-sample frequency variant that returns a CIDataFrequency array from
	/// ReadMultiSamplePulseFrequency.
	/// </summary>
	internal class CounterSingleChannelMultiSampleFrequencyReadAsyncResult : DaqAsyncResult
	{
		private CIDataFrequency[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelMultiSampleFrequencyReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				m_data = m_reader.ReadMultiSamplePulseFrequency(m_numberOfSamples);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal CIDataFrequency[] End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMultiSampleTimeReadAsyncResult
	/// <summary>
	/// Multi-sample CIDataTime variant with the same pattern as the other multi-sample classes.
	/// </summary>
	internal class CounterSingleChannelMultiSampleTimeReadAsyncResult : DaqAsyncResult
	{
		private CIDataTime[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelMultiSampleTimeReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				m_data = m_reader.ReadMultiSamplePulseTime(m_numberOfSamples);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal CIDataTime[] End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMultiSampleTicksReadAsyncResult
	/// <summary>
	/// Multi-sample CIDataTicks variant with the same pattern as the other multi-sample classes.
	/// </summary>
	internal class CounterSingleChannelMultiSampleTicksReadAsyncResult : DaqAsyncResult
	{
		private CIDataTicks[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;

		internal CounterSingleChannelMultiSampleTicksReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			ThreadPool.QueueUserWorkItem(WorkItem);
		}

		internal void WorkItem(object _)
		{
			try
			{
				m_data = m_reader.ReadMultiSamplePulseTicks(m_numberOfSamples);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal CIDataTicks[] End()
		{
			Wait();
			ThrowAsyncException();
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult
	/// <summary>
	/// Unlike the plain multi-sample classes, the caller supplies the destination array and a
	/// ReallocationPolicy. The reader also reports, through a ref argument, how many samples it
	/// read.
	/// </summary>
	internal class CounterSingleChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult : DaqAsyncResult
	{
		private double[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;
		private ReallocationPolicy m_policy;
		/// <summary>
		/// Written through the ref argument on the pool thread and copied out in End. It stays 0 if
		/// the read throws before setting it.
		/// </summary>
		private int m_actualNumberOfSamplesRead;

		internal CounterSingleChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state, double[] data, ReallocationPolicy policy) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			m_policy = policy;			
			// The caller's buffer travels as the work item's state object rather than a field, so
			// m_data is not set until WorkItem runs.
			ThreadPool.QueueUserWorkItem(WorkItem, data);
		}

		internal void WorkItem(object state)
		{
			try
			{
				// The as cast yields null if state is null. m_data is then passed by ref, so the
				// reader can replace the array, and m_data afterwards refers to whatever array it
				// left, which need not be the caller's original.
				m_data = state as double[];
				m_reader.ReadMultiSampleDouble(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		/// <summary>
		/// Returns m_data rather than the caller's buffer because the ref call may have swapped the
		/// array. The count is copied into actualNumberOfSamplesRead only after Wait, since the
		/// pool thread writes it.
		/// </summary>
		internal double[] End(ref int actualNumberOfSamplesRead)
		{
			Wait();
			ThrowAsyncException();
			actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult
	/// <summary>
	/// Memory-optimized Int32 variant. The buffer, policy and actual count flow exactly as in the
	/// double variant.
	/// </summary>
	internal class CounterSingleChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult : DaqAsyncResult
	{
		private Int32[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;
		private ReallocationPolicy m_policy;
		private int m_actualNumberOfSamplesRead;

		internal CounterSingleChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state, Int32[] data, ReallocationPolicy policy) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			m_policy = policy;			
			ThreadPool.QueueUserWorkItem(WorkItem, data);
		}

		internal void WorkItem(object state)
		{
			try
			{
				// A null or mismatched state yields a null m_data, which is still passed by ref to
				// the reader.
				m_data = state as Int32[];
				m_reader.ReadMultiSampleInt32(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal Int32[] End(ref int actualNumberOfSamplesRead)
		{
			Wait();
			ThrowAsyncException();
			actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMemoryOptimizedMultiSampleUInt32ReadAsyncResult
	/// <summary>
	/// Memory-optimized UInt32 variant with the same buffer, policy and count handling.
	/// </summary>
	internal class CounterSingleChannelMemoryOptimizedMultiSampleUInt32ReadAsyncResult : DaqAsyncResult
	{
		private UInt32[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;
		private ReallocationPolicy m_policy;
		private int m_actualNumberOfSamplesRead;

		internal CounterSingleChannelMemoryOptimizedMultiSampleUInt32ReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state, UInt32[] data, ReallocationPolicy policy) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			m_policy = policy;			
			ThreadPool.QueueUserWorkItem(WorkItem, data);
		}

		internal void WorkItem(object state)
		{
			try
			{
				m_data = state as UInt32[];
				m_reader.ReadMultiSampleUInt32(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		/// <summary>
		/// Returns the possibly reassigned buffer and reports the count the reader wrote.
		/// </summary>
		internal UInt32[] End(ref int actualNumberOfSamplesRead)
		{
			Wait();
			ThrowAsyncException();
			actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMemoryOptimizedMultiSampleFrequencyReadAsyncResult
	/// <summary>
	/// Memory-optimized frequency variant that reads into a caller-supplied CIDataFrequency array.
	/// </summary>
	internal class CounterSingleChannelMemoryOptimizedMultiSampleFrequencyReadAsyncResult : DaqAsyncResult
	{
		private CIDataFrequency[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;
		private ReallocationPolicy m_policy;
		private int m_actualNumberOfSamplesRead;

		internal CounterSingleChannelMemoryOptimizedMultiSampleFrequencyReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state, CIDataFrequency[] data, ReallocationPolicy policy) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			m_policy = policy;
			ThreadPool.QueueUserWorkItem(WorkItem, data);
		}

		internal void WorkItem(object state)
		{
			try
			{
				m_data = state as CIDataFrequency[];
				// Both m_data and m_actualNumberOfSamplesRead are updated through ref before
				// AsyncOpDone signals completion.
				m_reader.ReadMultiSamplePulseFrequency(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		internal CIDataFrequency[] End(ref int actualNumberOfSamplesRead)
		{
			Wait();
			ThrowAsyncException();
			actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMemoryOptimizedMultiSampleTimeReadAsyncResult
	/// <summary>
	/// Memory-optimized CIDataTime variant using ReadMultiSamplePulseTime with a buffer and policy.
	/// </summary>
	internal class CounterSingleChannelMemoryOptimizedMultiSampleTimeReadAsyncResult : DaqAsyncResult
	{
		private CIDataTime[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;
		private ReallocationPolicy m_policy;
		private int m_actualNumberOfSamplesRead;

		internal CounterSingleChannelMemoryOptimizedMultiSampleTimeReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state, CIDataTime[] data, ReallocationPolicy policy) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			m_policy = policy;			
			ThreadPool.QueueUserWorkItem(WorkItem, data);
		}

		internal void WorkItem(object state)
		{
			try
			{
				m_data = state as CIDataTime[];
				m_reader.ReadMultiSamplePulseTime(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		/// <summary>
		/// As in the other memory-optimized classes, the count and the array are valid only after
		/// Wait and the failure check.
		/// </summary>
		internal CIDataTime[] End(ref int actualNumberOfSamplesRead)
		{
			Wait();
			ThrowAsyncException();
			actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
			return m_data;
		}
	}
	#endregion

	#region CounterSingleChannelMemoryOptimizedMultiSampleTicksReadAsyncResult
	/// <summary>
	/// Memory-optimized CIDataTicks variant, the last of the same pattern.
	/// </summary>
	internal class CounterSingleChannelMemoryOptimizedMultiSampleTicksReadAsyncResult : DaqAsyncResult
	{
		private CIDataTicks[] m_data;
		private int m_numberOfSamples;
		private CounterSingleChannelReaderImpl m_reader;
		private ReallocationPolicy m_policy;
		private int m_actualNumberOfSamplesRead;

		internal CounterSingleChannelMemoryOptimizedMultiSampleTicksReadAsyncResult([MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, Object state, CIDataTicks[] data, ReallocationPolicy policy) : base(SynchronizeCallbacks, task, callback, state)
		{
			m_numberOfSamples = numberOfSamples;
			m_reader = reader;
			m_policy = policy;
			ThreadPool.QueueUserWorkItem(WorkItem, data);
		}

		internal void WorkItem(object state)
		{
			try
			{
				m_data = state as CIDataTicks[];
				// The reader may swap m_data through ref; the policy passed alongside is the one
				// captured at construction.
				m_reader.ReadMultiSamplePulseTicks(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch(Exception e)
			{
				AsyncOpDone(e);
			}
		}

		/// <summary>
		/// Waits, checks for a stored failure, and copies out the reported count before returning
		/// the array.
		/// </summary>
		internal CIDataTicks[] End(ref int actualNumberOfSamplesRead)
		{
			Wait();
			ThrowAsyncException();
			actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
			return m_data;
		}
	}
	#endregion
}
