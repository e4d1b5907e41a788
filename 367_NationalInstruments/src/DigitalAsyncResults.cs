/*
 * Runs each blocking digital read or write on a thread-pool thread and gives the caller an object
 * it can wait on later for the outcome. Each class passes the task, callback and state to its base
 * and stores its own arguments, and then its constructor queues its Run method, so the work starts
 * as soon as the object exists. The Run method makes one call on the reader or writer, stores any
 * value returned, and then calls Complete, or hands the caught exception to Fail. The Get method
 * waits for completion and calls Rethrow before it returns the stored value, so a caller never
 * reads a field the worker is still filling. Read classes derive from TaskAsyncResult and each has
 * its own typed getter; write classes derive from WriteAsyncResultBase and override GetResult.
 */
using System;
using System.Threading;

using NationalInstruments;
using NationalInstruments.DAQmx;

#region Digital reads

/// <summary>
/// Reads one sample of a whole port as a signed 32-bit value; the worker needs only the reader, and
/// the task goes to the base.
/// </summary>
internal class AsyncReadSinglePortInt32 : TaskAsyncResult
{
	/// <summary>
	/// Set in the constructor and used only on the worker thread.
	/// </summary>
	private DigitalLineReader reader;
	/// <summary>
	/// Holds 0 until the worker assigns it, so callers should read it only through
	/// GetSinglePortInt32Result, which waits first.
	/// </summary>
	private int result;

	internal AsyncReadSinglePortInt32(bool completedSynchronously, Task task, DigitalLineReader reader, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.reader = reader;
		// The work item is queued last, after reader is stored, so the worker never finds the
		// field unset; this overload passes a null state that the callback ignores.
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunReadSinglePortInt32));
	}

	/// <summary>
	/// Runs on a thread-pool thread. Every exception is caught and passed to Fail, because an
	/// exception escaping a thread-pool callback ends the process instead of reaching the caller.
	/// </summary>
	internal void RunReadSinglePortInt32(object state)
	{
		try
		{
			// Blocks until the driver returns the sample; the value is stored before Complete is
			// called, so it is already in place when completion is reported.
			result = reader.ReadSingleSamplePortInt32();
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	/// <summary>
	/// Blocks the calling thread until the worker is done. Rethrow comes after the wait, so any
	/// exception the worker gave to Fail is recorded before this method decides whether to return
	/// the value.
	/// </summary>
	internal int GetSinglePortInt32Result()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Same flow as the signed port read, but the port value comes back as uint.
/// </summary>
internal class AsyncReadSinglePortUInt32 : TaskAsyncResult
{
	private DigitalLineReader reader;
	private uint result;

	internal AsyncReadSinglePortUInt32(bool completedSynchronously, Task task, DigitalLineReader reader, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.reader = reader;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunReadSinglePortUInt32));
	}

	internal void RunReadSinglePortUInt32(object state)
	{
		try
		{
			// Assigned before Complete, for the same reason as in the signed version.
			result = reader.ReadSingleSamplePortUInt32();
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	/// <summary>
	/// The wait, then Rethrow, then return; if these steps were reordered, the caller could get 0
	/// from a read that had not finished.
	/// </summary>
	internal uint GetSinglePortUInt32Result()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Reads many samples of a port as bytes in one blocking call; samplesPerChannel goes to the reader
/// unchanged, and the array the reader returns is passed back as is.
/// </summary>
internal class AsyncReadMultiPortByte : TaskAsyncResult
{
	/// <summary>
	/// Fixed at construction and read by the worker, so it is set before the work item is queued.
	/// </summary>
	private int samplesPerChannel;
	private DigitalLineReader reader;
	private byte[] result;

	internal AsyncReadMultiPortByte(bool completedSynchronously, Task task, DigitalLineReader reader, int samplesPerChannel, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.samplesPerChannel = samplesPerChannel;
		this.reader = reader;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunReadMultiPortByte));
	}

	internal void RunReadMultiPortByte(object state)
	{
		try
		{
			// The reader both sizes and fills the array; this class only keeps the reference.
			result = reader.ReadMultiSamplePortByte(samplesPerChannel);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	/// <summary>
	/// result stays null until the worker assigns it; the wait makes sure that assignment has
	/// happened before the reference is returned.
	/// </summary>
	internal byte[] GetMultiPortByteResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Multi-sample port read returning short values; it works the same way as the byte version.
/// </summary>
internal class AsyncReadMultiPortInt16 : TaskAsyncResult
{
	private int samplesPerChannel;
	private DigitalLineReader reader;
	private short[] result;

	internal AsyncReadMultiPortInt16(bool completedSynchronously, Task task, DigitalLineReader reader, int samplesPerChannel, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.samplesPerChannel = samplesPerChannel;
		this.reader = reader;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunReadMultiPortInt16));
	}

	internal void RunReadMultiPortInt16(object state)
	{
		try
		{
			// The sample count is passed as given, with no check in this class; the reader decides
			// which counts are valid.
			result = reader.ReadMultiSamplePortInt16(samplesPerChannel);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal short[] GetMultiPortInt16Result()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Multi-sample port read returning ushort values.
/// </summary>
internal class AsyncReadMultiPortUInt16 : TaskAsyncResult
{
	private int samplesPerChannel;
	private DigitalLineReader reader;
	private ushort[] result;

	internal AsyncReadMultiPortUInt16(bool completedSynchronously, Task task, DigitalLineReader reader, int samplesPerChannel, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.samplesPerChannel = samplesPerChannel;
		this.reader = reader;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunReadMultiPortUInt16));
	}

	internal void RunReadMultiPortUInt16(object state)
	{
		try
		{
			result = reader.ReadMultiSamplePortUInt16(samplesPerChannel);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	/// <summary>
	/// Waits and calls Rethrow before handing out the array.
	/// </summary>
	internal ushort[] GetMultiPortUInt16Result()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Multi-sample port read returning int values.
/// </summary>
internal class AsyncReadMultiPortInt32 : TaskAsyncResult
{
	private int samplesPerChannel;
	private DigitalLineReader reader;
	private int[] result;

	internal AsyncReadMultiPortInt32(bool completedSynchronously, Task task, DigitalLineReader reader, int samplesPerChannel, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.samplesPerChannel = samplesPerChannel;
		this.reader = reader;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunReadMultiPortInt32));
	}

	internal void RunReadMultiPortInt32(object state)
	{
		try
		{
			// The blocking call takes the worker thread for as long as the reader waits for
			// samples.
			result = reader.ReadMultiSamplePortInt32(samplesPerChannel);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal int[] GetMultiPortInt32Result()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Multi-sample port read returning uint values.
/// </summary>
internal class AsyncReadMultiPortUInt32 : TaskAsyncResult
{
	private int samplesPerChannel;
	private DigitalLineReader reader;
	private uint[] result;

	internal AsyncReadMultiPortUInt32(bool completedSynchronously, Task task, DigitalLineReader reader, int samplesPerChannel, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.samplesPerChannel = samplesPerChannel;
		this.reader = reader;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunReadMultiPortUInt32));
	}

	internal void RunReadMultiPortUInt32(object state)
	{
		try
		{
			// Like the other multi-sample reads, the call and the assignment happen before
			// Complete.
			result = reader.ReadMultiSamplePortUInt32(samplesPerChannel);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal uint[] GetMultiPortUInt32Result()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Reads samplesPerChannel samples as one DigitalWaveform rather than a raw array.
/// </summary>
internal class AsyncReadWaveform : TaskAsyncResult
{
	private int samplesPerChannel;
	private DigitalLineReader reader;
	private DigitalWaveform result;

	internal AsyncReadWaveform(bool completedSynchronously, Task task, DigitalLineReader reader, int samplesPerChannel, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.samplesPerChannel = samplesPerChannel;
		this.reader = reader;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunReadWaveform));
	}

	internal void RunReadWaveform(object state)
	{
		try
		{
			// The reader returns the waveform object; this class stores it without changing it.
			result = reader.ReadWaveform(samplesPerChannel);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	/// <summary>
	/// Returns the waveform only after the wait and Rethrow.
	/// </summary>
	internal DigitalWaveform GetWaveformResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

#endregion

#region Digital writes

/// <summary>
/// Writes one boolean to a single line; autoStart is passed to the writer unchanged.
/// </summary>
internal class AsyncWriteSingleSampleSingleLine : WriteAsyncResultBase
{
	private bool autoStart;
	private bool data;
	private SampleWriter writer;
	/// <summary>
	/// No line in this class assigns this field; GetResult returns whatever value it holds.
	/// </summary>
	private int result;

	internal AsyncWriteSingleSampleSingleLine(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, bool data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		// Queued after autoStart, data and writer are all stored, because the worker reads all
		// three.
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteSingleSampleSingleLine));
	}

	internal void RunWriteSingleSampleSingleLine(object state)
	{
		try
		{
			// The writer returns nothing here, so success is signalled only by reaching Complete.
			writer.WriteSingleSampleSingleLine(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	/// <summary>
	/// Waits for the write to finish and calls Rethrow before returning, so a caller that gets past
	/// this call knows the worker has finished.
	/// </summary>
	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Writes one sample across several lines, one bool per element.
/// </summary>
internal class AsyncWriteSingleSampleMultiLine : WriteAsyncResultBase
{
	private bool autoStart;
	/// <summary>
	/// Only the array reference is stored, since arrays are reference types; if the caller changes
	/// the elements before the worker runs, the changed values are written.
	/// </summary>
	private bool[] data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteSingleSampleMultiLine(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, bool[] data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteSingleSampleMultiLine));
	}

	internal void RunWriteSingleSampleMultiLine(object state)
	{
		try
		{
			writer.WriteSingleSampleMultiLine(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Writes one sample to a port from a byte.
/// </summary>
internal class AsyncWriteSingleSamplePortByte : WriteAsyncResultBase
{
	private bool autoStart;
	/// <summary>
	/// The declared type of this field picks the WriteSingleSamplePort overload at compile time;
	/// changing it to another integer type would call a different overload.
	/// </summary>
	private byte data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteSingleSamplePortByte(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, byte data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteSingleSamplePortByte));
	}

	internal void RunWriteSingleSamplePortByte(object state)
	{
		try
		{
			writer.WriteSingleSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Single-sample port write from a short.
/// </summary>
internal class AsyncWriteSingleSamplePortInt16 : WriteAsyncResultBase
{
	private bool autoStart;
	private short data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteSingleSamplePortInt16(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, short data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteSingleSamplePortInt16));
	}

	internal void RunWriteSingleSamplePortInt16(object state)
	{
		try
		{
			// The short field picks the Int16 overload of WriteSingleSamplePort.
			writer.WriteSingleSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Single-sample port write from a ushort.
/// </summary>
internal class AsyncWriteSingleSamplePortUInt16 : WriteAsyncResultBase
{
	private bool autoStart;
	private ushort data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteSingleSamplePortUInt16(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, ushort data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteSingleSamplePortUInt16));
	}

	internal void RunWriteSingleSamplePortUInt16(object state)
	{
		try
		{
			writer.WriteSingleSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Single-sample port write from an int.
/// </summary>
internal class AsyncWriteSingleSamplePortInt32 : WriteAsyncResultBase
{
	private bool autoStart;
	private int data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteSingleSamplePortInt32(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, int data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteSingleSamplePortInt32));
	}

	internal void RunWriteSingleSamplePortInt32(object state)
	{
		try
		{
			writer.WriteSingleSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Single-sample port write from a uint.
/// </summary>
internal class AsyncWriteSingleSamplePortUInt32 : WriteAsyncResultBase
{
	private bool autoStart;
	private uint data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteSingleSamplePortUInt32(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, uint data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteSingleSamplePortUInt32));
	}

	internal void RunWriteSingleSamplePortUInt32(object state)
	{
		try
		{
			// The uint field picks the unsigned 32-bit overload.
			writer.WriteSingleSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Writes many port samples from a byte array in one blocking call.
/// </summary>
internal class AsyncWriteMultiSamplePortByte : WriteAsyncResultBase
{
	private bool autoStart;
	/// <summary>
	/// The reference is shared with the caller, so the array should not change until GetResult
	/// returns.
	/// </summary>
	private byte[] data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteMultiSamplePortByte(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, byte[] data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteMultiSamplePortByte));
	}

	internal void RunWriteMultiSamplePortByte(object state)
	{
		try
		{
			// The overload is chosen by the array's element type, as in the single-sample writes.
			writer.WriteMultiSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Multi-sample port write from a short array.
/// </summary>
internal class AsyncWriteMultiSamplePortInt16 : WriteAsyncResultBase
{
	private bool autoStart;
	private short[] data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteMultiSamplePortInt16(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, short[] data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteMultiSamplePortInt16));
	}

	internal void RunWriteMultiSamplePortInt16(object state)
	{
		try
		{
			writer.WriteMultiSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Multi-sample port write from a ushort array.
/// </summary>
internal class AsyncWriteMultiSamplePortUInt16 : WriteAsyncResultBase
{
	private bool autoStart;
	private ushort[] data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteMultiSamplePortUInt16(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, ushort[] data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteMultiSamplePortUInt16));
	}

	internal void RunWriteMultiSamplePortUInt16(object state)
	{
		try
		{
			writer.WriteMultiSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Multi-sample port write from an int array.
/// </summary>
internal class AsyncWriteMultiSamplePortInt32 : WriteAsyncResultBase
{
	private bool autoStart;
	private int[] data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteMultiSamplePortInt32(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, int[] data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteMultiSamplePortInt32));
	}

	internal void RunWriteMultiSamplePortInt32(object state)
	{
		try
		{
			writer.WriteMultiSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Multi-sample port write from a uint array.
/// </summary>
internal class AsyncWriteMultiSamplePortUInt32 : WriteAsyncResultBase
{
	private bool autoStart;
	private uint[] data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteMultiSamplePortUInt32(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, uint[] data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteMultiSamplePortUInt32));
	}

	internal void RunWriteMultiSamplePortUInt32(object state)
	{
		try
		{
			writer.WriteMultiSamplePort(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

/// <summary>
/// Writes a whole DigitalWaveform in one blocking call.
/// </summary>
internal class AsyncWriteWaveform : WriteAsyncResultBase
{
	private bool autoStart;
	private DigitalWaveform data;
	private SampleWriter writer;
	private int result;

	internal AsyncWriteWaveform(bool completedSynchronously, Task task, SampleWriter writer, bool autoStart, DigitalWaveform data, AsyncCallback callback, object state)
		: base(completedSynchronously, task, callback, state)
	{
		this.autoStart = autoStart;
		this.data = data;
		this.writer = writer;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunWriteWaveform));
	}

	internal void RunWriteWaveform(object state)
	{
		try
		{
			// The waveform object is passed as stored; this class does not copy it.
			writer.WriteWaveform(autoStart, data);
			Complete();
		}
		catch (Exception ex)
		{
			Fail(ex);
		}
	}

	internal override int GetResult()
	{
		WaitForCompletion();
		Rethrow();
		return result;
	}
}

#endregion
