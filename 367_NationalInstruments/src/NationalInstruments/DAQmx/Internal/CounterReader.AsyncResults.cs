/*
 * Runs each counter read on a thread-pool thread and hands its result back through the
 * DaqAsyncResult base, one class per read shape and sample type. Every constructor stores its
 * arguments and then queues WorkItem, so the read starts as soon as the object exists. WorkItem
 * calls one CounterReaderImpl read method, stores the result in m_data and reports completion with
 * AsyncOpDone, or passes any exception to AsyncOpDone(ex). End calls Wait, then
 * ThrowAsyncException, and only then reads the stored fields. The memory-optimized classes also
 * hand a caller array and a ReallocationPolicy to the reader and return the count of samples
 * actually read.
 */
using System;
using System.Threading;
using System.Runtime.InteropServices;

namespace NationalInstruments.DAQmx.Internal
{
    //------------------------------------------------------------------------------------
    // SingleSample Asynchronous Operations
    //------------------------------------------------------------------------------------

    #region CHT Async Support
    internal class CounterSingleSampleDoubleReadAsyncResult : DaqAsyncResult
    {
        /// <summary>
        /// Written only by WorkItem on the pool thread and read by End after Wait returns; it stays
        /// 0.0 if the read throws.
        /// </summary>
        private double m_data;
        /// <summary>
        /// The reader whose single-sample read WorkItem calls; it is set before the work item is
        /// queued.
        /// </summary>
        private CounterReaderImpl m_reader;
        
        /// <summary>
        /// Starts the read right away. No separate begin call is needed, and the read cannot be
        /// started again on the same object.
        /// </summary>
        internal CounterSingleSampleDoubleReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
        	// This must stay the last statement: if WorkItem ran before m_reader was assigned, it
        	// would call the read on a null reference.
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
                // The result is stored before AsyncOpDone so that anyone woken by completion sees
                // the value already in place.
                m_data = m_reader.ReadSingleSampleDouble();
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				// Catching every exception keeps it off the pool thread, where an unhandled
				// exception would end the process; the base stores it for End to rethrow.
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Blocks the caller until the worker has reported, raises any stored read error, and
        /// otherwise returns the sample read.
        /// </summary>
        internal double End()
        {
            Wait();
            // This runs before the return so that a failed read surfaces as an exception instead
            // of the default 0.0 in m_data.
            ThrowAsyncException();
            return m_data;
        }
    }

    #endregion CHT Async Support
    #region CIT Async Support
    /// <summary>
    /// Follows the same pattern as the double single-sample class but calls ReadSingleSampleInt32;
    /// keep the three steps of End in the same order.
    /// </summary>
    internal class CounterSingleSampleInt32ReadAsyncResult : DaqAsyncResult
    {
        private int m_data;
        private CounterReaderImpl m_reader;
        
        internal CounterSingleSampleInt32ReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
                // If this throws, m_data keeps its default of 0 and End rethrows instead of
                // returning it.
                m_data = m_reader.ReadSingleSampleInt32();
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns the Int32 sample only when ThrowAsyncException returns normally.
        /// </summary>
        internal int End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }

    /// <summary>
    /// Unsigned variant of the single-sample counter read; only the field type and the reader call
    /// differ from the Int32 class.
    /// </summary>
    internal class CounterSingleSampleUInt32ReadAsyncResult : DaqAsyncResult
    {
        private uint m_data;
        private CounterReaderImpl m_reader;
        
        internal CounterSingleSampleUInt32ReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
                // On failure m_data stays 0u, so callers must rely on the exception from End
                // rather than on the value.
                m_data = m_reader.ReadSingleSampleUInt32();
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Wait, then rethrow, then return; reading m_data before Wait could return the default
        /// before the worker has written it.
        /// </summary>
        internal uint End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }
    #endregion CIT 

    #region PERIOD
    /// <summary>
    /// Single-sample read that returns a CIDataFrequency value from ReadSingleSamplePulseFrequency.
    /// </summary>
    internal class CounterSingleSampleFrequencyReadAsyncResult : DaqAsyncResult
    {
        private CIDataFrequency m_data;
        private CounterReaderImpl m_reader;
        
        internal CounterSingleSampleFrequencyReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
                // The value is held in a local and then assigned, so m_data is written only if the
                // read returns.
                CIDataFrequency data = m_reader.ReadSingleSamplePulseFrequency();
                m_data = data;
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns the CIDataFrequency stored by WorkItem; if the read failed, ThrowAsyncException
        /// raises the error first.
        /// </summary>
        internal CIDataFrequency End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }

    /// <summary>
    /// Single-sample read that returns a CIDataTime value from ReadSingleSamplePulseTime.
    /// </summary>
    internal class CounterSingleSampleTimeReadAsyncResult : DaqAsyncResult
    {
        private CIDataTime m_data;
        private CounterReaderImpl m_reader;
        
        internal CounterSingleSampleTimeReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
                // m_data changes only when this call returns normally; an exception goes to the
                // catch below with the field untouched.
                CIDataTime data = m_reader.ReadSingleSamplePulseTime();
                m_data = data;
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Same completion order as the other End methods: wait, rethrow, return the time sample.
        /// </summary>
        internal CIDataTime End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }

    /// <summary>
    /// Single-sample read that returns a CIDataTicks value from ReadSingleSamplePulseTicks.
    /// </summary>
    internal class CounterSingleSampleTicksReadAsyncResult : DaqAsyncResult
    {
        private CIDataTicks m_data;
        private CounterReaderImpl m_reader;
        
        internal CounterSingleSampleTicksReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
                // The read result is copied into m_data only after the call succeeds.
                CIDataTicks data = m_reader.ReadSingleSamplePulseTicks();
                m_data = data;
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns the ticks sample once the worker has reported and no error was stored.
        /// </summary>
        internal CIDataTicks End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }

    #endregion PERIOD
    //-----------------------------------------------------------------------------------
    // MultiSample Asynchronous Operations
    //-----------------------------------------------------------------------------------
    #region Normal MultiSample Read
    #region CHT Async Support
    internal class CounterMultiSampleDoubleReadAsyncResult : DaqAsyncResult
    {
        /// <summary>
        /// Holds the array returned by the reader; it remains null if the read throws.
        /// </summary>
        private double[] m_data;
        /// <summary>
        /// The requested sample count, passed to the reader unchanged; this class does no range
        /// check.
        /// </summary>
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        
        internal CounterMultiSampleDoubleReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            // Both fields are assigned before queueing because WorkItem reads them on another
            // thread.
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
                // The array comes from the reader, so its length is whatever that method produced
                // for m_numberOfSamples.
                m_data = m_reader.ReadMultiSampleDouble(m_numberOfSamples);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns the reader's array itself, not a copy; on failure ThrowAsyncException raises the
        /// error before the null field could be returned.
        /// </summary>
        internal double[] End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }

    #endregion CHT Async Support
    #region CIT Async Support
    /// <summary>
    /// Multi-sample Int32 counterpart of the double class: it stores a count, calls
    /// ReadMultiSampleInt32 with it and returns the resulting array.
    /// </summary>
    internal class CounterMultiSampleInt32ReadAsyncResult : DaqAsyncResult
    {
        private int[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        
        internal CounterMultiSampleInt32ReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
                // m_numberOfSamples is read here on the pool thread, which is why the constructor
                // sets it before queueing.
                m_data = m_reader.ReadMultiSampleInt32(m_numberOfSamples);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns null only if nothing was stored, a case that ThrowAsyncException should raise
        /// before it is reached.
        /// </summary>
        internal int[] End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }

    /// <summary>
    /// Multi-sample unsigned variant; it matches the Int32 class except for the element type and
    /// ReadMultiSampleUInt32.
    /// </summary>
    internal class CounterMultiSampleUInt32ReadAsyncResult : DaqAsyncResult
    {
        private uint[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        
        internal CounterMultiSampleUInt32ReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
            ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
        {
            try
            {   
                // A failure here leaves m_data null and passes the exception to AsyncOpDone(ex).
                m_data = m_reader.ReadMultiSampleUInt32(m_numberOfSamples);
                AsyncOpDone();
            }
            catch (Exception ex)
            {
                AsyncOpDone(ex);
            }
        }
        
        /// <summary>
        /// Wait must come first: the array reference is assigned on the worker thread only when the
        /// read finishes.
        /// </summary>
        internal uint[] End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }
    #endregion CIT
    #region PERIOD
    /// <summary>
    /// Multi-sample read that returns an array of CIDataFrequency from
    /// ReadMultiSamplePulseFrequency.
    /// </summary>
    internal class CounterMultiSampleFrequencyReadAsyncResult : DaqAsyncResult
    {
        private CIDataFrequency[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        
        internal CounterMultiSampleFrequencyReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
				// The requested count goes to the reader as given; the returned array replaces the
				// null default of m_data.
				m_data = m_reader.ReadMultiSamplePulseFrequency(m_numberOfSamples);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns the frequency array after completion, or raises the stored read error.
        /// </summary>
        internal CIDataFrequency[] End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }

    /// <summary>
    /// Multi-sample read that returns an array of CIDataTime from ReadMultiSamplePulseTime.
    /// </summary>
    internal class CounterMultiSampleTimeReadAsyncResult : DaqAsyncResult
    {
        private CIDataTime[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        
        internal CounterMultiSampleTimeReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
				// Only a successful return assigns m_data; exceptions fall through to
				// AsyncOpDone(ex).
				m_data = m_reader.ReadMultiSamplePulseTime(m_numberOfSamples);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        internal CIDataTime[] End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }

    /// <summary>
    /// Multi-sample read that returns an array of CIDataTicks from ReadMultiSamplePulseTicks.
    /// </summary>
    internal class CounterMultiSampleTicksReadAsyncResult : DaqAsyncResult
    {
        private CIDataTicks[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        
        internal CounterMultiSampleTicksReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem));
        }	
        
        internal void WorkItem(object dummyState)
		{
			try
			{   
				// Same flow as the other multi-sample workers: read, store, then signal
				// completion.
				m_data = m_reader.ReadMultiSamplePulseTicks(m_numberOfSamples);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns the ticks array once the read has completed without a stored error.
        /// </summary>
        internal CIDataTicks[] End()
        {
            Wait();
            ThrowAsyncException();
            return m_data;
        }
    }

    #endregion
    #endregion
    #region MemoryOptimized MultiSample Read
    //-----------------------------------------------------------------------------------
    // MemoryOptimized MultiSample Asynchronous Operations
    //-----------------------------------------------------------------------------------
    #region CHT Async Support
    internal class CounterMemoryOptimizedMultiSampleDoubleReadAsyncResult : DaqAsyncResult
    {
        /// <summary>
        /// Starts as the caller's array, passed in through the work-item state, and after the read
        /// holds whatever array the reader left in the ref argument.
        /// </summary>
        private double[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        /// <summary>
        /// Passed to the reader with the array; the reader decides from it how to handle the
        /// caller's buffer.
        /// </summary>
        private ReallocationPolicy m_policy;
        /// <summary>
        /// Filled by the reader through a ref argument and copied out by End; it stays 0 if the
        /// read throws before assigning it.
        /// </summary>
        private int m_actualNumberOfSamplesRead;        
        
        /// <summary>
        /// Unlike the plain multi-sample classes, this takes a caller buffer and a policy; the
        /// buffer is not stored here but travels as the queued item's state.
        /// </summary>
        internal CounterMemoryOptimizedMultiSampleDoubleReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state,
            double[] data,
            ReallocationPolicy policy) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
            m_policy = policy;
        	// The array goes in as the WaitCallback state, so WorkItem recovers it from its
        	// parameter instead of from a field.
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem), data);
        }	
        
        internal void WorkItem(object state)
		{
			try
			{   
			    // The "as" cast yields null if the state is null, and that null is what the reader
			    // receives by ref.
			    m_data = state as double[];
                // Passing m_data by ref lets the reader put a different array into the field, so
                // End may return an array other than the one the caller supplied.
                m_reader.ReadMultiSampleDouble(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns the array the reader left in m_data and writes the sample count read into the
        /// caller's ref argument.
        /// </summary>
        internal double[] End(ref int actualNumberOfSamplesRead)
        {
            Wait();
            ThrowAsyncException();
            // If ThrowAsyncException throws, this line is skipped and the caller's count is left
            // as it was.
            actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
            return m_data;
        }
    }

    #endregion CHT Async Support
    #region CIT Async Support
    /// <summary>
    /// Memory-optimized Int32 read; it matches the double class, with int[] as the buffer type and
    /// ReadMultiSampleInt32.
    /// </summary>
    internal class CounterMemoryOptimizedMultiSampleInt32ReadAsyncResult : DaqAsyncResult
    {
        private int[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        private ReallocationPolicy m_policy;
        private int m_actualNumberOfSamplesRead;        
        
        internal CounterMemoryOptimizedMultiSampleInt32ReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state,
            int[] data,
            ReallocationPolicy policy) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
            m_policy = policy;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem), data);
        }	
        
        internal void WorkItem(object state)
		{
			try
			{   
			    // Recovers the caller's int[] from the state object; a null state gives a null
			    // buffer.
			    m_data = state as int[];
                // The reader may swap in another array through the ref argument and reports the
                // count it read through the second ref.
                m_reader.ReadMultiSampleInt32(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// The caller should use actualNumberOfSamplesRead rather than the array length, since the
        /// returned array may hold more slots than samples read.
        /// </summary>
        internal int[] End(ref int actualNumberOfSamplesRead)
        {
            Wait();
            ThrowAsyncException();
            actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
            return m_data;
        }
    }

    /// <summary>
    /// Memory-optimized unsigned read; it matches the Int32 class except for the uint[] buffer and
    /// ReadMultiSampleUInt32.
    /// </summary>
    internal class CounterMemoryOptimizedMultiSampleUInt32ReadAsyncResult : DaqAsyncResult
    {
        private uint[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        private ReallocationPolicy m_policy;
        private int m_actualNumberOfSamplesRead;        
        
        internal CounterMemoryOptimizedMultiSampleUInt32ReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state,
            uint[] data,
            ReallocationPolicy policy) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
            m_policy = policy;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem), data);
        }	
        
        internal void WorkItem(object state)
		{
			try
			{   
			    // The cast target must match the array type handed to QueueUserWorkItem in the
			    // constructor, or m_data becomes null.
			    m_data = state as uint[];
                // Both m_data and m_actualNumberOfSamplesRead are written through ref here before
                // AsyncOpDone signals completion.
                m_reader.ReadMultiSampleUInt32(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// The count is copied out only after Wait and a normal return from ThrowAsyncException.
        /// </summary>
        internal uint[] End(ref int actualNumberOfSamplesRead)
        {
            Wait();
            ThrowAsyncException();
            actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
            return m_data;
        }
    }
    #endregion CIT
    //-----------------------------------------------------------------------------------
    // MemoryOptimized Implicit Timing MultiSample Asynchronous Operations
    //-----------------------------------------------------------------------------------
    #region PERIOD
    internal class CounterMemoryOptimizedMultiSampleFrequencyReadAsyncResult : DaqAsyncResult
    {
        /// <summary>
        /// Caller buffer for CIDataFrequency samples; the reader may replace it through ref
        /// depending on m_policy.
        /// </summary>
        private CIDataFrequency[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        private ReallocationPolicy m_policy;
        private int m_actualNumberOfSamplesRead;        
        
        /// <summary>
        /// The constructor takes the same arguments as the other memory-optimized classes, with
        /// CIDataFrequency[] as the buffer type.
        /// </summary>
        internal CounterMemoryOptimizedMultiSampleFrequencyReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state,
            CIDataFrequency[] data,
            ReallocationPolicy policy) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
            m_policy = policy;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem), data);
        }	
        
        internal void WorkItem(object state)
		{
			try
			{   
			    // Recovers the frequency buffer passed as work-item state.
			    m_data = state as CIDataFrequency[];
                // The frequency read fills or replaces m_data and records the count read before
                // completion is signalled.
                m_reader.ReadMultiSamplePulseFrequency(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns the possibly replaced frequency array and sets the caller's count from the value
        /// the reader recorded.
        /// </summary>
        internal CIDataFrequency[] End(ref int actualNumberOfSamplesRead)
        {
            Wait();
            ThrowAsyncException();
            actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
            return m_data;
        }
    }
    
    /// <summary>
    /// Memory-optimized read of CIDataTime samples into a caller buffer under a ReallocationPolicy.
    /// </summary>
    internal class CounterMemoryOptimizedMultiSampleTimeReadAsyncResult : DaqAsyncResult
    {
        private CIDataTime[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        private ReallocationPolicy m_policy;
        private int m_actualNumberOfSamplesRead;        
        
        internal CounterMemoryOptimizedMultiSampleTimeReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state,
            CIDataTime[] data,
            ReallocationPolicy policy) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
            m_policy = policy;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem), data);
        }	
        
        internal void WorkItem(object state)
		{
			try
			{   
			    // A null or mismatched state becomes a null buffer here, and that null is what the
			    // reader is given.
			    m_data = state as CIDataTime[];
                // The time read writes its results through both ref arguments.
                m_reader.ReadMultiSamplePulseTime(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Same order as the other End methods; the out count is assigned before the array is
        /// returned.
        /// </summary>
        internal CIDataTime[] End(ref int actualNumberOfSamplesRead)
        {
            Wait();
            ThrowAsyncException();
            actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
            return m_data;
        }
    }

    /// <summary>
    /// Memory-optimized read of CIDataTicks samples; it follows the same buffer, policy and count
    /// flow as the time and frequency classes.
    /// </summary>
    internal class CounterMemoryOptimizedMultiSampleTicksReadAsyncResult : DaqAsyncResult
    {
        private CIDataTicks[] m_data;
        private int m_numberOfSamples;
        private CounterReaderImpl m_reader;
        private ReallocationPolicy m_policy;
        private int m_actualNumberOfSamplesRead;        
        
        internal CounterMemoryOptimizedMultiSampleTicksReadAsyncResult(
            [MarshalAs(UnmanagedType.U1)] bool SynchronizeCallbacks, 
            Task task,
            CounterReaderImpl reader, 
            int numberOfSamples, 
            AsyncCallback callback, 
            object state,
            CIDataTicks[] data,
            ReallocationPolicy policy) : 
            base(SynchronizeCallbacks, task, callback, state)
        {
            m_numberOfSamples = numberOfSamples;
            m_reader = reader;
            m_policy = policy;
        	ThreadPool.QueueUserWorkItem(new WaitCallback(WorkItem), data);
        }	
        
        internal void WorkItem(object state)
		{
			try
			{   
			    // The ticks buffer travels from the constructor to here only through the
			    // QueueUserWorkItem state argument.
			    m_data = state as CIDataTicks[];
                // The reader may fill the given buffer or replace it, and reports the number of
                // samples read through the second ref argument.
                m_reader.ReadMultiSamplePulseTicks(m_numberOfSamples, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
				AsyncOpDone();
			}
			catch (Exception ex)
			{
				AsyncOpDone(ex);
			}
        }
        
        /// <summary>
        /// Returns the final ticks array and the actual sample count, or raises the stored error
        /// and leaves the ref argument unchanged.
        /// </summary>
        internal CIDataTicks[] End(ref int actualNumberOfSamplesRead)
        {
            Wait();
            ThrowAsyncException();
            actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
            return m_data;
        }
    }


    #endregion PERIOD
    #endregion MemoryOptimized MultiSample Read
}
