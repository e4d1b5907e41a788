//WARNING: This file is auto-generated.  Do not manually change its contents.
namespace NationalInstruments.DAQmx.Internal
{
   using System;
   using System.Runtime.InteropServices;
   using System.Runtime.CompilerServices;
   using NationalInstruments.DAQmx.Api.Internal;
   using NationalInstruments.Restricted;
   using NationalInstruments.Internal;

   //WARNING: This file is auto-generated.  Do not manually change its contents.
   internal class CounterMultiChannelWriterImpl : MarshalByRefObject, ICounterMultiChannelWriter
   {
      /// <summary>
      /// Public, static and writable; it holds the same number, 7, that CounterMultiChannelWriter
      /// passes to GetService.
      /// </summary>
      public static int Id = 7;
      /// <summary>
      /// Keeps only the stream's owning Task, which every write uses for channel validation, the
      /// timeout and the m_pTask write call. Callbacks default to synchronized.
      /// </summary>
      public CounterMultiChannelWriterImpl(DaqStream stream)
      {
         if (stream == null)
            throw ExceptionBuilder.ArgumentNull("stream");

         m_owner = stream.m_owner;
         m_synchronizeCallbacks = true;
      }

      /// <summary>
      /// A null array throws ArgumentNull, and an empty array skips the channel check and is
      /// written as zero samples. Otherwise each element is one channel's value for a single
      /// sample. For example, three elements are validated with a count of 3, copied into three
      /// CtrTick entries, and sent to WriteCtrTicks with a sample count of 1.
      /// </summary>
      public virtual void WriteSingleSample(
         [MarshalAs(UnmanagedType.U1)] bool autoStart, 
         CODataTicks[] data)
      {
         if (data == null)
            throw ExceptionBuilder.ArgumentNull("data");

         if (data.Length != 0)
            WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (UInt32)data.Length);

         // Copies into the CtrTick layout that the write call takes, reading HighTicksUInt32 and
         // LowTicksUInt32 from each element.
         CtrTick[] localData = new CtrTick[data.GetLength(0)];
         for (int iData1 = 0; iData1 < data.GetLength(0); ++iData1)
         {
            localData[iData1].HighTick = data[iData1].HighTicksUInt32;
            localData[iData1].LowTick = data[iData1].LowTicksUInt32;
         }

         Int32 numberOfSamples = data.Length != 0 ? 1 : 0;
         // Receives the write call's out value, which this method never reads.
         Int32 units_1 = 0;
         // autoStart becomes 1 or 0 and the timeout comes from the stream. With one sample per
         // channel, GroupByChannel order is simply one entry per channel.
         m_owner.m_pTask.WriteCtrTicks(
            numberOfSamples, 
            autoStart ? 1 : 0, 
            m_owner.Stream.TimeoutAsDouble, 
            NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, 
            localData, 
            out units_1);
      }

      /// <summary>
      /// Same flow as the ticks overload, copying HighTime and LowTime into CtrTime entries.
      /// </summary>
      public virtual void WriteSingleSample(
         [MarshalAs(UnmanagedType.U1)] bool autoStart, 
         CODataTime[] data)
      {
         if (data == null)
            throw ExceptionBuilder.ArgumentNull("data");

         if (data.Length != 0)
            WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (UInt32)data.Length);

         CtrTime[] localData = new CtrTime[data.GetLength(0)];
         for (int iData1 = 0; iData1 < data.GetLength(0); ++iData1)
         {
            localData[iData1].HighTime = data[iData1].HighTime;
            localData[iData1].LowTime = data[iData1].LowTime;
         }

         Int32 numberOfSamples = data.Length != 0 ? 1 : 0;
         Int32 units_1 = 0;
         m_owner.m_pTask.WriteCtrTime(
            numberOfSamples, 
            autoStart ? 1 : 0, 
            m_owner.Stream.TimeoutAsDouble, 
            NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, 
            localData, 
            out units_1);
      }

      public virtual void WriteSingleSample(
         [MarshalAs(UnmanagedType.U1)] bool autoStart, 
         CODataFrequency[] data)
      {
         if (data == null)
            throw ExceptionBuilder.ArgumentNull("data");

         if (data.Length != 0)
            WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (UInt32)data.Length);

         // Uses data.Length where the other overloads use GetLength(0); for a one-dimensional
         // array both give the element count. Frequency maps to Freq, and DutyCycle is copied as
         // is.
         CtrFreq[] localData = new CtrFreq[data.Length];
         for (int iData1 = 0; iData1 < data.Length; ++iData1)
         {
            localData[iData1].DutyCycle = data[iData1].DutyCycle;
            localData[iData1].Freq = data[iData1].Frequency;
         }

         Int32 numberOfSamples = data.Length != 0 ? 1 : 0;
         Int32 units_1 = 0;
         m_owner.m_pTask.WriteCtrFreq(
            numberOfSamples, 
            autoStart ? 1 : 0, 
            m_owner.Stream.TimeoutAsDouble, 
            NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, 
            localData, 
            out units_1);
      }

      /// <summary>
      /// The async result queues the write on the thread pool from its constructor, so the write
      /// may already be running when Begin returns. The current SynchronizeCallbacks value is
      /// captured at this point. Null data is not rejected here; it fails later on the worker
      /// thread.
      /// </summary>
      public virtual System.IAsyncResult BeginWriteSingleSample(
         [MarshalAs(UnmanagedType.U1)] bool autoStart, 
         CODataTicks[] data, 
         AsyncCallback callback, 
         object state)
      {
         return new CounterMultiChannelUInt32TicksWriteAsyncResult(
            this.SynchronizeCallbacks, 
            m_owner, 
            this, 
            autoStart, 
            data, 
            callback, 
            state);
      }

      public virtual System.IAsyncResult BeginWriteSingleSample(
         [MarshalAs(UnmanagedType.U1)] bool autoStart, 
         CODataTime[] data, 
         AsyncCallback callback, 
         object state)
      {
         return new CounterMultiChannelTimeWriteAsyncResult(
            this.SynchronizeCallbacks, 
            m_owner, 
            this, 
            autoStart, 
            data, 
            callback, 
            state);
      }

      public virtual System.IAsyncResult BeginWriteSingleSample(
         [MarshalAs(UnmanagedType.U1)] bool autoStart, 
         CODataFrequency[] data, 
         AsyncCallback callback, 
         object state)
      {
         return new CounterMultiChannelFrequencyWriteAsyncResult(
            this.SynchronizeCallbacks, 
            m_owner, 
            this, 
            autoStart, 
            data, 
            callback, 
            state);
      }

      /// <summary>
      /// Accepts any DaqAsyncWriteResult; null or any other IAsyncResult throws
      /// InvalidIAsyncResult. For the three result classes here, End waits for the write and then
      /// raises any error it caught.
      /// </summary>
      public virtual void EndWrite(System.IAsyncResult asyncResult)
      {
         DaqAsyncWriteResult daqAsyncResult = asyncResult as DaqAsyncWriteResult;
         if (daqAsyncResult == null)
            throw ExceptionBuilder.InvalidIAsyncResult();

         daqAsyncResult.End();
      }

      /// <summary>
      /// Each BeginWriteSingleSample reads this value when it builds its result, so a change
      /// affects only operations begun afterwards.
      /// </summary>
      public virtual bool SynchronizeCallbacks
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return this.m_synchronizeCallbacks;
         }

         [param: MarshalAs(UnmanagedType.U1)]
         set
         {
            this.m_synchronizeCallbacks = value;
         }
      }

      public override string  ToString()
      {
         return this.GetType().Name;
      }

      private Task m_owner;
      private bool m_synchronizeCallbacks;
   }

   //WARNING: This file is auto-generated.  Do not manually change its contents.
   internal class CounterMultiChannelFrequencyWriteAsyncResult : DaqAsyncWriteResult
   {
      /// <summary>
      /// Runs one frequency WriteSingleSample on a thread-pool thread and records its outcome for
      /// End.
      /// </summary>
      internal CounterMultiChannelFrequencyWriteAsyncResult(
         [MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, 
         Task task, 
         CounterMultiChannelWriterImpl writer, 
         [MarshalAs(UnmanagedType.U1)] bool autoStart, 
         CODataFrequency[] data, 
         AsyncCallback callback, 
         object state) : base(synchronizeCallbacks, task, callback, state)
      {
         // Fields are set before the work item is queued because WorkItem reads them on another
         // thread as soon as it is scheduled.
         m_autoStart = autoStart;
         m_data = data;
         m_writer = writer;
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem)); 
      }

      /// <summary>
      /// Calls the synchronous writer, so its null and channel-count checks run here. Any exception
      /// is passed to AsyncOpDone(ex) instead of escaping the pool thread, where an unhandled
      /// exception would end the process.
      /// </summary>
      internal void WorkItem(object unused)
      {
         try
         {
            m_writer.WriteSingleSample(m_autoStart, m_data);
            AsyncOpDone();
         }
         catch (Exception ex)
         {
            AsyncOpDone(ex);
         }
      }

      /// <summary>
      /// Waits first so the work item has finished before ThrowAsyncException checks for a stored
      /// error.
      /// </summary>
      internal override Int32 End()
      {
         Wait();
         ThrowAsyncException();
         return m_writeResult;
      }

      private int m_writeResult;
      [MarshalAs(UnmanagedType.U1)]
      private bool m_autoStart;
      private CODataFrequency[] m_data;
      private CounterMultiChannelWriterImpl m_writer;
   }

   //WARNING: This file is auto-generated.  Do not manually change its contents.
   internal class CounterMultiChannelTimeWriteAsyncResult : DaqAsyncWriteResult
   {
      /// <summary>
      /// Same pattern as the frequency result, for CODataTime data.
      /// </summary>
      internal CounterMultiChannelTimeWriteAsyncResult(
         [MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, 
         Task task, 
         CounterMultiChannelWriterImpl writer, 
         [MarshalAs(UnmanagedType.U1)] bool autoStart, 
         CODataTime[] data, 
         AsyncCallback callback, 
         object state) : base(synchronizeCallbacks, task, callback, state)
      {
         // As in the frequency result, these fields must be assigned before the work item is
         // queued.
         m_autoStart = autoStart;
         m_data = data;
         m_writer = writer;
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem)); 
      }

      internal void WorkItem(object unused)
      {
         try
         {
            m_writer.WriteSingleSample(m_autoStart, m_data);
            AsyncOpDone();
         }
         catch (Exception ex)
         {
            AsyncOpDone(ex);
         }
      }

      internal override Int32 End()
      {
         Wait();
         ThrowAsyncException();
         return m_writeResult;
      }

      private int m_writeResult;
      [MarshalAs(UnmanagedType.U1)]
      private bool m_autoStart;
      private CODataTime[] m_data;
      private CounterMultiChannelWriterImpl m_writer;
   }

   //WARNING: This file is auto-generated.  Do not manually change its contents.
   internal class CounterMultiChannelUInt32TicksWriteAsyncResult : DaqAsyncWriteResult
   {
      /// <summary>
      /// Same pattern for CODataTicks data, created by the ticks overload of
      /// BeginWriteSingleSample.
      /// </summary>
      internal CounterMultiChannelUInt32TicksWriteAsyncResult(
         [MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, 
         Task task, 
         CounterMultiChannelWriterImpl writer, 
         [MarshalAs(UnmanagedType.U1)] bool autoStart, 
         CODataTicks[] data, 
         AsyncCallback callback, 
         object state) : base(synchronizeCallbacks, task, callback, state)
      {
         m_autoStart = autoStart;
         m_data = data;
         m_writer = writer;
         System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem)); 
      }

      /// <summary>
      /// Exceptions from the synchronous write, including ArgumentNull for null data, are routed to
      /// AsyncOpDone(ex) rather than thrown from Begin.
      /// </summary>
      internal void WorkItem(object unused)
      {
         try
         {
            m_writer.WriteSingleSample(m_autoStart, m_data);
            AsyncOpDone();
         }
         catch (Exception ex)
         {
            AsyncOpDone(ex);
         }
      }

      /// <summary>
      /// Waiting before ThrowAsyncException ensures that End never reports on a write that is still
      /// running.
      /// </summary>
      internal override Int32 End()
      {
         Wait();
         ThrowAsyncException();
         return m_writeResult;
      }

      private int m_writeResult;
      [MarshalAs(UnmanagedType.U1)]
      private bool m_autoStart;
      private CODataTicks[] m_data;
      private CounterMultiChannelWriterImpl m_writer;
   }
}
