using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using NationalInstruments;
using NationalInstruments.Restricted;

using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;


namespace NationalInstruments.DAQmx.Internal
{
   /// <summary>
   /// Adapts the single-channel digital writer interface onto the owning task's native write calls.
   /// Each synchronous overload checks its arguments and forwards to one m_pTask write. Each Begin
   /// overload wraps the matching synchronous call in an async-result object that runs it on the
   /// thread pool. Deriving from MarshalByRefObject lets the writer be used across
   /// application-domain boundaries by reference rather than by copy.
   /// </summary>
   internal class DigitalSingleChannelWriterImpl : System.MarshalByRefObject, IDigitalSingleChannelWriter
   {

    public static int Id = 13;

    /// <summary>
    /// Taken from the stream at construction and never replaced. Every write reaches the driver
    /// through its m_pTask, and the timeout is read from m_owner.Stream at the moment of each call,
    /// so a timeout changed after construction still applies to later writes.
    /// </summary>
    private Task m_owner;

    /// <summary>
    /// Backing field for SynchronizeCallbacks. Each Begin method reads it when it is called and
    /// passes the value to the async result, so changing it later does not affect operations
    /// already started.
    /// </summary>
    private bool m_synchronizeCallbacks;


    /// <summary>
    /// Only the stream's owning task is kept; the stream itself is not stored.
    /// </summary>
    public DigitalSingleChannelWriterImpl(DaqStream stream)
    {
     if (stream == null)
     {
      // A null stream is rejected before m_owner is touched, so a writer can never exist with a
      // null owner.
      throw ExceptionBuilder.ArgumentNull("stream");
     }          
     m_owner = stream.m_owner;
     // Callbacks start out synchronized, which is the default stated on the SynchronizeCallbacks
     // property.
     m_synchronizeCallbacks = true;
    }


    /// <summary>
    /// Wraps the single line state in a one-element array and delegates to
    /// WriteSingleSampleMultiLine, so it gets the same null, channel and line-count checks and
    /// writes exactly one sample.
    /// </summary>
    public virtual void WriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, [MarshalAs(UnmanagedType.U1)]System.Boolean data)
    {
     bool[] dataArray = new bool[1];
   dataArray[0] = data;
   WriteSingleSampleMultiLine(autoStart, dataArray);
   
    }

    /// <summary>
    /// Writes one sample in which each array element is the state of one line of the channel, for
    /// example {true, false, true} for a three-line channel.
    /// </summary>
    public virtual void WriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Boolean[] data)
    {
     if (data == null)
     {
      throw ExceptionBuilder.ArgumentNull("data");
     }

     // Both checks run before any driver call, so a task without exactly one channel, or data that
     // does not match the line count, fails here and nothing is written.
     WriterUtilities.ValidateSingleChannel(m_owner);
     WriterUtilities.ValidateNumberOfLinesInData(m_owner, (uint) data.Length);

     // An empty array yields 0 samples per channel; any non-empty array yields 1. All elements
     // belong to that single sample, so a 3-element array is one sample across three lines, not
     // three samples.
     int numSampsPerChan = data.Length == 0 ? 0 : 1;
     Int32 count = 0;

     // With one channel, grouping by channel and grouping by scan give the same memory layout, so
     // the fill mode does not change how the array is read. The written count comes back in count
     // and is not used afterwards.
     m_owner.m_pTask.WriteDigitalLines1DBool(
      numSampsPerChan,
      autoStart ? 1 : 0,
      m_owner.Stream.TimeoutAsDouble,
      FillMode.GroupByChannel,
      data,
      out count);
    }

    /// <summary>
    /// Takes the scalar path straight to WriteDigitalScalarU32. Unlike the array overloads, it does
    /// not call ValidateSingleChannel, and a value type needs no null check.
    /// </summary>
    [CLSCompliant(false)]
    public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, uint data)
    {
     m_owner.m_pTask.WriteDigitalScalarU32(
      autoStart ? 1 : 0,
      m_owner.Stream.TimeoutAsDouble,
      data);
    }

    /// <summary>
    /// The Int32 value is reinterpreted as UInt32 and sent through the scalar overload. In the
    /// default unchecked context a negative value keeps its bit pattern, so -1 becomes 4294967295
    /// with all 32 bits set.
    /// </summary>
    public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Int32 data)
    {
     WriteSingleSamplePort(autoStart, (System.UInt32)data);
    }

    /// <summary>
    /// Wraps the value in a one-element array and reuses the ushort[] multi-sample overload, which
    /// performs the single-channel check and writes one sample.
    /// </summary>
    [CLSCompliant(false)]
    public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, ushort data)
    {
     ushort[] dataArray = new ushort[1];
   dataArray[0] = data;
   WriteMultiSamplePort(autoStart, dataArray);
   
    }

    /// <summary>
    /// Wraps the value in a one-element array and reuses the short[] multi-sample overload. Unlike
    /// the Int32 overload, it does not convert to unsigned first.
    /// </summary>
    public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, short data)
    {
     short[] dataArray = new short[1];
   dataArray[0] = data;
   WriteMultiSamplePort(autoStart, dataArray);
   
    }

    /// <summary>
    /// Wraps the byte in a one-element array and reuses the byte[] multi-sample overload, so one
    /// sample is written.
    /// </summary>
    public virtual void WriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, byte data)
    {
     byte[] dataArray = new byte[1];
   dataArray[0] = data;
   WriteMultiSamplePort(autoStart, dataArray);
   
    }

    /// <summary>
    /// Writes one port value per array element. Every element is one sample of the single channel.
    /// </summary>
    [CLSCompliant(false)]
    public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, uint[] data)
    {
     if (data == null)
     {
      throw ExceptionBuilder.ArgumentNull("data");
     }

     WriterUtilities.ValidateSingleChannel(m_owner);

     int count = 0;

     // The array length is passed as samples per channel; for example, a uint[4] writes four port
     // samples. An empty array passes 0.
     m_owner.m_pTask.WriteDigitalU32(
      data.GetLength(0),
      autoStart ? 1 : 0,
      m_owner.Stream.TimeoutAsDouble,
      FillMode.GroupByChannel,
      data,
      out count);
    }

    /// <summary>
    /// Int32 counterpart of the uint[] overload. It calls the signed I32 driver write rather than
    /// converting the elements to unsigned.
    /// </summary>
    public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Int32[] data)
    {
     if (data == null)
     {
      throw ExceptionBuilder.ArgumentNull("data");
     }

     WriterUtilities.ValidateSingleChannel(m_owner);

     int count = 0;

     m_owner.m_pTask.WriteDigital1DI32(
      data.GetLength(0),
      autoStart ? 1 : 0,
      m_owner.Stream.TimeoutAsDouble,
      FillMode.GroupByChannel,
      data,
      out count);
    }

    /// <summary>
    /// 16-bit unsigned counterpart. Each element is one sample, and the element count sets the
    /// number of samples per channel.
    /// </summary>
    [CLSCompliant(false)]
    public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, ushort[] data)
    {
     if (data == null)
     {
      throw ExceptionBuilder.ArgumentNull("data");
     }

     WriterUtilities.ValidateSingleChannel(m_owner);

     int count = 0;

     m_owner.m_pTask.WriteDigitalU16(
      data.GetLength(0),
      autoStart ? 1 : 0,
      m_owner.Stream.TimeoutAsDouble,
      FillMode.GroupByChannel,
      data,
      out count);
    }

    /// <summary>
    /// 16-bit signed counterpart, routed to the signed I16 driver write.
    /// </summary>
    public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, short[] data)
    {
     if (data == null)
     {
      throw ExceptionBuilder.ArgumentNull("data");
     }

     WriterUtilities.ValidateSingleChannel(m_owner);

     int count = 0;

     m_owner.m_pTask.WriteDigital1DI16(
      data.GetLength(0),
      autoStart ? 1 : 0,
      m_owner.Stream.TimeoutAsDouble,
      FillMode.GroupByChannel,
      data,
      out count);
    }

    /// <summary>
    /// 8-bit counterpart. The single-sample byte overload also ends up here through a one-element
    /// array.
    /// </summary>
    public virtual void WriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, byte[] data)
    {
     if (data == null)
     {
      throw ExceptionBuilder.ArgumentNull("data");
     }

     WriterUtilities.ValidateSingleChannel(m_owner);

     int count = 0;

     m_owner.m_pTask.WriteDigitalU8(
      data.GetLength(0),
      autoStart ? 1 : 0,
      m_owner.Stream.TimeoutAsDouble,
      FillMode.GroupByChannel,
      data,
      out count);
    }

    /// <summary>
    /// Writes every sample of a digital waveform in one driver call, using its signal count as the
    /// number of line states.
    /// </summary>
    public virtual void WriteWaveform([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, DigitalWaveform data)
    {
     // Casting to object forces a reference comparison, bypassing any == operator the waveform
     // type defines.
     if ((object)data == null)
     {
      throw ExceptionBuilder.ArgumentNull("data");
     }

     DigitalState[,] waveformArray;
     // A one-element array holding the waveform's signal count, for example {8} for an
     // eight-signal waveform, passed to the driver alongside the state data.
     uint[] lineStates = new uint[1]
      {
       (uint)data.Signals.Count
      };

     // The raw two-dimensional DigitalState data is obtained through the waveform's
     // IServiceProvider rather than a public member. The result is cast directly to
     // IDigitalWaveformService.
     IDigitalWaveformService digitWaveformData = ((IDigitalWaveformService)((IServiceProvider)data).GetService(typeof(IDigitalWaveformService)));
     waveformArray = digitWaveformData.GetData();

     int count = 0;

     // Dimension 0 of the state array is passed as samples per channel, and the data is grouped by
     // scan number, so each row of the array is read as one sample across all signals. Unlike the
     // port overloads, this method does not call ValidateSingleChannel.
     m_owner.m_pTask.InternalWriteDigitalWaveform2DDigitalState(
      waveformArray.GetLength(0),
      autoStart ? 1 : 0,
      m_owner.Stream.TimeoutAsDouble,
      FillMode.GroupByScanNumber,
      waveformArray,
      lineStates,
      out count);
    }

    /// <summary>
    /// Each Begin method only builds an async result. The constructor of that object queues the
    /// work, so the write starts before this method returns, and any argument error surfaces later
    /// from EndWrite rather than here.
    /// </summary>
    public virtual IAsyncResult BeginWriteSingleSampleSingleLine([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, [MarshalAs(UnmanagedType.U1)]System.Boolean data, AsyncCallback callback, object state)
    {
     return new DigitalSingleChannelSingleSampleSingleLineWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    public virtual IAsyncResult BeginWriteSingleSampleMultiLine([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Boolean[] data, AsyncCallback callback, object state)
    {
     // The array is stored by reference in the async result. Changes the caller makes to it before
     // the queued write runs can therefore reach the driver.
     return new DigitalSingleChannelSingleSampleMultiLineWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    [CLSCompliant(false)]
    public virtual IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, uint data, AsyncCallback callback, object state)
    {
     // The async UInt32 path calls the scalar WriteSingleSamplePort(uint) on a pool thread.
     return new DigitalSingleChannelSingleSamplePortUInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    public virtual IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Int32 data, AsyncCallback callback, object state)
    {
     // Its worker calls the Int32 overload, so the same signed-to-unsigned reinterpretation
     // happens on the pool thread.
     return new DigitalSingleChannelSingleSamplePortInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    [CLSCompliant(false)]
    public virtual IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, ushort data, AsyncCallback callback, object state)
    {
     return new DigitalSingleChannelSingleSamplePortUInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    public virtual IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, short data, AsyncCallback callback, object state)
    {
     return new DigitalSingleChannelSingleSamplePortInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    public virtual IAsyncResult BeginWriteSingleSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, byte data, AsyncCallback callback, object state)
    {
     return new DigitalSingleChannelSingleSamplePortByteWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    [CLSCompliant(false)]
    public virtual IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, uint[] data, AsyncCallback callback, object state)
    {
     // Every async multi-sample overload captures the current SynchronizeCallbacks value, the
     // owning task and this writer, then returns immediately.
     return new DigitalSingleChannelMultiSamplePortUInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    public virtual IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Int32[] data, AsyncCallback callback, object state)
    {
     return new DigitalSingleChannelMultiSamplePortInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    [CLSCompliant(false)]
    public virtual IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, ushort[] data, AsyncCallback callback, object state)
    {
     return new DigitalSingleChannelMultiSamplePortUInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    public virtual IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, short[] data, AsyncCallback callback, object state)
    {
     return new DigitalSingleChannelMultiSamplePortInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    public virtual IAsyncResult BeginWriteMultiSamplePort([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, byte[] data, AsyncCallback callback, object state)
    {
     return new DigitalSingleChannelMultiSamplePortByteWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    public virtual IAsyncResult BeginWriteWaveform([MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, DigitalWaveform data, AsyncCallback callback, object state)
    {
     // Waveform counterpart. The waveform's data is fetched only when the queued worker runs.
     return new DigitalSingleChannelWaveformWriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }

    /// <summary>
    /// Completes any write begun by this writer's Begin methods, re-raising on the calling thread
    /// any exception the background write caught.
    /// </summary>
    public virtual void EndWrite(IAsyncResult asyncResult)
    {
    // The as cast yields null both for a null argument and for an IAsyncResult not created by
    // these writers, and both cases raise the invalid-result exception.
    DaqAsyncWriteResult writeResult = asyncResult as DaqAsyncWriteResult;
    if (null == writeResult)
    {
    throw ExceptionBuilder.InvalidIAsyncResult();
    }

    // The int returned by End is discarded, since EndWrite returns nothing.
    writeResult.End();
    }

    /// <summary>
    ///     Gets or sets whether the completion callback provided to asynchronous write operations and the completion event are invoked in a synchronized context.
    /// </summary>
    /// <remarks>
    /// <para>If true, the completion callback and completion event are invoked in a synchronized context; thus, callback and state do not need to be
    ///      thread safe and events can update UI controls directly from within your event handler.  If false, the completion callback and completion event are
    ///      not invoked in a synchronized context and callback and state must be thread safe.
    ///      If an application is providing thread safety on its own, it can set this property to false and thus avoid some potentially unnecessary locking.</para>
    /// <para>The default value is true.</para>
    /// </remarks>
    public virtual bool SynchronizeCallbacks
    {
     // The MarshalAs attributes make the bool cross an interop or remoting boundary as a single
     // byte, matching the U1 marshaling on the method parameters.
     [return: MarshalAs(UnmanagedType.U1)]
     get
     {
      return m_synchronizeCallbacks;
     }
     [param: MarshalAs(UnmanagedType.U1)]
     set
     {
      m_synchronizeCallbacks = value;
     }
    }

    /// <summary>
    /// Returns the runtime type name, so a subclass reports its own name.
    /// </summary>
    public override string ToString()
    {
    return this.GetType().Name;
    }

   }
   
   
   /// <summary>
   /// Carries one single-line write to a thread-pool thread and reports its completion or failure
   /// through the DaqAsyncWriteResult base.
   /// </summary>
   internal class DigitalSingleChannelSingleSampleSingleLineWriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private bool m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelSingleSampleSingleLineWriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, [MarshalAs(UnmanagedType.U1)]System.Boolean data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     // All fields are assigned before the work item is queued. The pool thread may run WorkItem
     // before the constructor returns, so it must see them already set.
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    /// <summary>
    /// Runs on a pool thread and performs the ordinary synchronous write. The argument o is not
    /// used.
    /// </summary>
    internal void WorkItem(object o)
    {
     try
     {
      m_writer.WriteSingleSampleSingleLine(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      // A failure is handed to AsyncOpDone instead of escaping, because an exception thrown out of
      // a thread-pool callback would end the process. The failure is stored so End can raise it
      // later.
      AsyncOpDone(e);
     }
    }

    /// <summary>
    /// Wait runs first, then ThrowAsyncException, so an exception stored by WorkItem is raised to
    /// the caller before any result is returned.
    /// </summary>
    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for writing one sample across several lines of the channel.
   /// </summary>
   internal class DigitalSingleChannelSingleSampleMultiLineWriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private bool[] m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelSingleSampleMultiLineWriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Boolean[] data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // The null, channel and line-count checks happen here, on the pool thread, so their
      // exceptions reach the caller only through End.
      m_writer.WriteSingleSampleMultiLine(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for a single byte port sample. The worker goes through the one-element byte[]
   /// path.
   /// </summary>
   internal class DigitalSingleChannelSingleSamplePortByteWriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private byte m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelSingleSamplePortByteWriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Byte data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // Overload resolution on the byte field picks the byte overload of WriteSingleSamplePort.
      m_writer.WriteSingleSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for a single Int16 port sample.
   /// </summary>
   internal class DigitalSingleChannelSingleSamplePortInt16WriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private short m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelSingleSamplePortInt16WriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Int16 data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // The short field selects the short overload, which writes through
      // WriteMultiSamplePort(short[]).
      m_writer.WriteSingleSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for a single UInt16 port sample.
   /// </summary>
   internal class DigitalSingleChannelSingleSamplePortUInt16WriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private ushort m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelSingleSamplePortUInt16WriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, ushort data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // The ushort field selects the ushort overload, so the value is written as a one-element
      // ushort array.
      m_writer.WriteSingleSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for a single Int32 port sample.
   /// </summary>
   internal class DigitalSingleChannelSingleSamplePortInt32WriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private int m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelSingleSamplePortInt32WriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Int32 data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // The int field selects the Int32 overload, which reinterprets the value as UInt32 before
      // the scalar write.
      m_writer.WriteSingleSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for a single UInt32 port sample, written through the scalar driver call.
   /// </summary>
   internal class DigitalSingleChannelSingleSamplePortUInt32WriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private uint m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelSingleSamplePortUInt32WriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, uint data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // The uint field selects the scalar overload, so this path performs no single-channel check.
      m_writer.WriteSingleSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for a byte array of port samples.
   /// </summary>
   internal class DigitalSingleChannelMultiSamplePortByteWriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private byte[] m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelMultiSamplePortByteWriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Byte[] data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // The array's length at the time this runs, not when Begin was called, sets the number of
      // samples written.
      m_writer.WriteMultiSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for an Int16 array of port samples.
   /// </summary>
   internal class DigitalSingleChannelMultiSamplePortInt16WriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private short[] m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelMultiSamplePortInt16WriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Int16[] data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // A null array stored at Begin fails here with the argument-null exception, which End then
      // re-raises.
      m_writer.WriteMultiSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for a UInt16 array of port samples.
   /// </summary>
   internal class DigitalSingleChannelMultiSamplePortUInt16WriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private ushort[] m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelMultiSamplePortUInt16WriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, ushort[] data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // Forwards to the ushort[] overload, and any driver exception is caught and recorded below.
      m_writer.WriteMultiSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for an Int32 array of port samples.
   /// </summary>
   internal class DigitalSingleChannelMultiSamplePortInt32WriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private int[] m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelMultiSamplePortInt32WriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, System.Int32[] data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // Forwards to the Int32[] overload, which uses the signed I32 driver write.
      m_writer.WriteMultiSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for a UInt32 array of port samples.
   /// </summary>
   internal class DigitalSingleChannelMultiSamplePortUInt32WriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private uint[] m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelMultiSamplePortUInt32WriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, uint[] data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // Forwards to the uint[] overload. The argument checks and the write both run on this pool
      // thread.
      m_writer.WriteMultiSamplePort(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }   
   /// <summary>
   /// Async wrapper for a whole digital waveform write.
   /// </summary>
   internal class DigitalSingleChannelWaveformWriteAsyncResult : DaqAsyncWriteResult
   {
    private bool m_autoStart;
    private DigitalWaveform m_data;
    private int m_writeResult;
    private DigitalSingleChannelWriterImpl m_writer;

    internal DigitalSingleChannelWaveformWriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, DigitalSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]System.Boolean autoStart, DigitalWaveform data, AsyncCallback callback, object state)
     : base(synchronizeCallbacks, task, callback, state)
    {
     m_autoStart = autoStart;
     m_data = data;
     m_writer = writer;
     ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
    }

    internal void WorkItem(object o)
    {
     try
     {
      // The null check, the service lookup and the native write all run on the pool thread, so any
      // of their failures arrives through End.
      m_writer.WriteWaveform(m_autoStart, m_data);
      // Signal the completed event.
      AsyncOpDone();
     }
     catch (Exception e)
     {
      AsyncOpDone(e);
     }
    }

    override internal int End()
    {
     // Same order as the other wrappers: wait, re-raise any stored failure, then return the stored
     // result.
     Wait();
     ThrowAsyncException();
     return m_writeResult;
    }

   }

   
   
}
