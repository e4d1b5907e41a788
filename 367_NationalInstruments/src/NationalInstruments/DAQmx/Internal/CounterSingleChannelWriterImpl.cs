/*
 * Writes counter-output samples for one channel by converting the public CODataTicks, CODataTime
 * and CODataFrequency values into the interop structs CtrTick, CtrTime and CtrFreq and passing
 * them to the owning task's write calls with the stream's timeout. Single samples go through
 * scalar calls; arrays are first checked for null and single-channel use, then copied element by
 * element into a struct buffer. Asynchronous Begin methods build an async-result object; for the
 * three single-sample result classes here, the constructor queues a thread-pool work item that
 * runs the synchronous write and records success or the exception, and End later rethrows it.
 * EndWrite accepts only DaqAsyncWriteResult tokens.
 */
using System;
using System.ComponentModel;

using NationalInstruments.DAQmx.Api.Internal;

using NationalInstruments.DAQmx.Api;

namespace NationalInstruments.DAQmx.Internal
{
    //This object turns into the singlechannel data IO.
    internal class CounterSingleChannelWriterImpl : MarshalByRefObject, NationalInstruments.Restricted.ICounterSingleChannelWriter
    {
        public static int Id = 9;
        private Task m_owner;    //Object reference for the owning task.    
        private bool m_synchronizeCallbacks; // the flag to marshal callbacks across threads
        /// <summary>
        /// Captures the stream's owning task, which the synchronous writes use for both the task
        /// handle and the timeout and which the Begin methods pass to their result objects; the
        /// stream itself is not kept. Callback synchronization starts enabled and can be changed
        /// later through SynchronizeCallbacks.
        /// </summary>
        public CounterSingleChannelWriterImpl ( DaqStream stream)
        {
            if (stream == null)
                throw ExceptionBuilder.ArgumentNull("stream");
            m_owner = stream.m_owner;
            m_synchronizeCallbacks = true;
        }

        #region Sync Write methods
        /// <summary>
        /// Tick counts are copied from the UInt32 views of the high and low phases. autoStart
        /// becomes the integer 1 or 0 the task call expects, and the timeout is read from the
        /// owning task's stream at call time, so a change to it applies from the next write on.
        /// </summary>
        public virtual void WriteSingleSample ( bool autoStart, CODataTicks data)
        {
            CtrTick ctrTickInternal = new CtrTick();
            ctrTickInternal.HighTick = data.HighTicksUInt32;
            ctrTickInternal.LowTick = data.LowTicksUInt32;
            m_owner.m_pTask.WriteCtrTicksScalar(autoStart ? 1 : 0, m_owner.Stream.TimeoutAsDouble, ctrTickInternal);
        }

        public virtual void WriteSingleSample ( bool autoStart, CODataTime data)
        {
            CtrTime ctrTimeInternal = new CtrTime();
            ctrTimeInternal.HighTime = data.HighTime;
            ctrTimeInternal.LowTime = data.LowTime;
            m_owner.m_pTask.WriteCtrTimeScalar(autoStart ? 1 : 0, m_owner.Stream.TimeoutAsDouble, ctrTimeInternal);
        }

        /// <summary>
        /// Frequency and duty cycle are copied as they are; the single-sample writes call the task
        /// directly without the WriterUtilities.ValidateSingleChannel step used by
        /// WriteMultiSample.
        /// </summary>
        public virtual void WriteSingleSample ( bool autoStart, CODataFrequency data)
        {
            CtrFreq ctrFreqInternal = new CtrFreq();
            ctrFreqInternal.DutyCycle = data.DutyCycle;
            ctrFreqInternal.Freq = data.Frequency;
            m_owner.m_pTask.WriteCtrFreqScalar(autoStart ? 1 : 0, m_owner.Stream.TimeoutAsDouble, ctrFreqInternal);
        }

        public virtual void WriteMultiSample ( bool autoStart, CODataTicks[] data)
        {
            if (data == null)
                throw ExceptionBuilder.ArgumentNull("data");
            
            // The null check and channel validation run before any buffer is allocated, so if
            // either one throws, nothing has been passed to the task.
            WriterUtilities.ValidateSingleChannel(m_owner);
            
            int i;
              
            // The interop buffer has one CtrTick per input element: for three samples it has
            // length 3, and that same 3 is passed as the sample count. An empty array gives a
            // zero-length buffer and a count of 0.
            CtrTick[] ctrTickInternal = new CtrTick[data.GetLength(0)];
           
            for (i = 0; i < data.GetLength(0); i ++)
            {
                ctrTickInternal[i].HighTick = data[i].HighTicksUInt32;
                ctrTickInternal[i].LowTick = data[i].LowTicksUInt32;
            } 
                
                                    
            int sampsPerChanWritten = 0;
            // GroupByChannel lays out samples channel by channel; with the single channel this
            // writer targets, that is simply the array order built above.
            m_owner.m_pTask.WriteCtrTicks(data.GetLength(0), autoStart ? 1 : 0, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, ctrTickInternal, out sampsPerChanWritten);
        }

        public virtual void WriteMultiSample ( bool autoStart, CODataTime[] data)
        {
            if (data == null)
                throw ExceptionBuilder.ArgumentNull("data");
            
            WriterUtilities.ValidateSingleChannel(m_owner);
            
            int i;
              
            CtrTime[] ctrTimeInternal = new CtrTime[data.GetLength(0)];
           
            for (i = 0; i < data.GetLength(0); i ++)
            {
                ctrTimeInternal[i].HighTime = data[i].HighTime;
                ctrTimeInternal[i].LowTime = data[i].LowTime;
            } 
                
                                  
            int sampsPerChanWritten = 0;
            m_owner.m_pTask.WriteCtrTime(data.GetLength(0), autoStart ? 1 : 0, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, ctrTimeInternal, out sampsPerChanWritten);
        }

        public virtual void WriteMultiSample ( bool autoStart, CODataFrequency[] data)
        {
            if (data == null)
                throw ExceptionBuilder.ArgumentNull("data");
            
            WriterUtilities.ValidateSingleChannel(m_owner);
            
            int i;
              
            CtrFreq[] ctrFreqInternal = new CtrFreq[data.GetLength(0)];
           
            for (i = 0; i < data.GetLength(0); i ++)
            {
                ctrFreqInternal[i].DutyCycle = data[i].DutyCycle;
                ctrFreqInternal[i].Freq = data[i].Frequency;
            } 
                
                                  
            int sampsPerChanWritten = 0;
            m_owner.m_pTask.WriteCtrFreq(data.GetLength(0), autoStart ? 1 : 0, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, ctrFreqInternal, out sampsPerChanWritten);
        }
        #endregion Sync Write Methods

        #region Async Write Methods
        // The Begin Write methods are all nearly the same.  
        public virtual IAsyncResult BeginWriteSingleSample ( bool autoStart, CODataTicks data, System.AsyncCallback callback, object state)
        {
            // Each Begin passes the current SynchronizeCallbacks value, the owning task and this
            // writer to a result object; for this single-sample type the constructor queues the
            // write, so it may already be running when Begin returns.
            return new CounterSingleChannelUInt32TicksWriteAsyncResult(this.SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }

        public virtual IAsyncResult BeginWriteSingleSample ( bool autoStart, CODataTime data, System.AsyncCallback callback, object state)
        {
            return new CounterSingleChannelTimeWriteAsyncResult(this.SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }

        public virtual IAsyncResult BeginWriteSingleSample ( bool autoStart, CODataFrequency data, System.AsyncCallback callback, object state)
        {
            return new CounterSingleChannelFrequencyWriteAsyncResult(this.SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }

        /// <summary>
        /// The multi-sample Begin methods pass the same arguments in the same order, with the array
        /// types, to their own result classes.
        /// </summary>
        public virtual IAsyncResult BeginWriteMultiSample ( bool autoStart, CODataTicks[] data, System.AsyncCallback callback, object state)
        {
            return new CounterSingleChannelMultiUInt32TicksWriteAsyncResult(this.SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }

        public virtual IAsyncResult BeginWriteMultiSample ( bool autoStart, CODataTime[] data, System.AsyncCallback callback, object state)
        {
            return new CounterSingleChannelMultiTimeWriteAsyncResult(this.SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }

        public virtual IAsyncResult BeginWriteMultiSample ( bool autoStart, CODataFrequency[] data, System.AsyncCallback callback, object state)
        {
            return new CounterSingleChannelMultiFrequencyWriteAsyncResult(this.SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
                
        /// <summary>
        /// Any IAsyncResult that is not a DaqAsyncWriteResult, including null, is rejected with the
        /// exception from ExceptionBuilder.InvalidIAsyncResult. The integer returned by End is
        /// discarded, so EndWrite reports only through exceptions.
        /// </summary>
        public virtual void EndWrite (IAsyncResult asyncResult)
        { 
            DaqAsyncWriteResult result = asyncResult as DaqAsyncWriteResult;
            if(result == null)
            {  
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            result.End();
        }
        #endregion

        #region ISynchronizeInvoke implmenetation.
        /// <summary>
        /// Plain field-backed flag, true from construction; its value is read when each Begin call
        /// creates its result object, so a change applies only to operations begun afterwards.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            get { return m_synchronizeCallbacks; }
            set { m_synchronizeCallbacks = value; }
        }
        #endregion ISynchronizeInvoke implmenetation.

        #region String Conversion Method
        /// <summary>
        /// Returns only the runtime type name, so a subclass reports its own name.
        /// </summary>
        public override string ToString()
        {
            return this.GetType().Name;
        }
        #endregion
    }

    internal class CounterSingleChannelFrequencyWriteAsyncResult : DaqAsyncWriteResult
    {
        private bool m_autoStart;

        private CODataFrequency m_data; 
        
        private int m_writeResult;
        
        private CounterSingleChannelWriterImpl m_writer;

        /// <summary>
        /// Fields are assigned before QueueUserWorkItem because WorkItem may start on a pool thread
        /// as soon as it is queued, and it reads m_autoStart, m_data and m_writer.
        /// </summary>
        internal CounterSingleChannelFrequencyWriteAsyncResult(bool synchronizeCallbacks, Task task, CounterSingleChannelWriterImpl writer, bool autoStart, CODataFrequency data, System.AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_autoStart = autoStart;
            m_data = data;
            m_writer = writer;
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem));
        }

        /// <summary>
        /// Runs on a thread-pool thread and calls the writer's synchronous WriteSingleSample, a
        /// virtual method, so any override is used. An exception is caught and passed to
        /// AsyncOpDone rather than escaping, because an unhandled exception on a pool thread ends
        /// the process.
        /// </summary>
        internal void WorkItem ( object data)
        {
            try
            {
                m_writer.WriteSingleSample(m_autoStart, m_data);
                AsyncOpDone();
            }
            catch (Exception e)
            {
                AsyncOpDone(e);
            }

        }
        
        /// <summary>
        /// Wait is called before ThrowAsyncException; together they let an exception caught in
        /// WorkItem reach the caller of EndWrite instead of being lost on the pool thread.
        /// </summary>
        internal override int End ( )
        {
            Wait();
            ThrowAsyncException();
            return m_writeResult;
        }
        
    }

    internal class CounterSingleChannelTimeWriteAsyncResult : DaqAsyncWriteResult
    {
        private bool m_autoStart;

        private CODataTime m_data; 
        
        private int m_writeResult;
        
        private CounterSingleChannelWriterImpl m_writer;

        /// <summary>
        /// Same pattern as the frequency result, carrying a CODataTime so that the time overload of
        /// WriteSingleSample runs on the pool thread.
        /// </summary>
        internal CounterSingleChannelTimeWriteAsyncResult(bool synchronizeCallbacks, Task task, CounterSingleChannelWriterImpl writer, bool autoStart, CODataTime data, System.AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_autoStart = autoStart;
            m_data = data;
            m_writer = writer;
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem));
        }

        internal void WorkItem ( object data)
        {
            try
            {
                m_writer.WriteSingleSample(m_autoStart, m_data);
                AsyncOpDone();
            }
            catch (Exception e)
            {
                AsyncOpDone(e);
            }

        }
        
        internal override int End ( )
        {
            Wait();
            ThrowAsyncException();
            return m_writeResult;
        }
        
    }

    internal class CounterSingleChannelUInt32TicksWriteAsyncResult : DaqAsyncWriteResult
    {
        private bool m_autoStart;

        private CODataTicks m_data; 
        
        private int m_writeResult;
        
        private CounterSingleChannelWriterImpl m_writer;

        /// <summary>
        /// Ticks variant: overload resolution on the CODataTicks field selects the ticks
        /// WriteSingleSample, so the field's declared type decides which task call WorkItem ends up
        /// making.
        /// </summary>
        internal CounterSingleChannelUInt32TicksWriteAsyncResult(bool synchronizeCallbacks, Task task, CounterSingleChannelWriterImpl writer, bool autoStart, CODataTicks data, System.AsyncCallback callback, object state)
            : base(synchronizeCallbacks, task, callback, state)
        {
            m_autoStart = autoStart;
            m_data = data;
            m_writer = writer;
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem));
        }

        internal void WorkItem ( object data)
        {
            try
            {
                m_writer.WriteSingleSample(m_autoStart, m_data);
                AsyncOpDone();
            }
            catch (Exception e)
            {
                AsyncOpDone(e);
            }

        }
        
        internal override int End ( )
        {
            Wait();
            ThrowAsyncException();
            return m_writeResult;
        }
        
    }
}
