/*
 * Exposes counter-input reads of one channel as public methods that each forward unchanged to an
 * implementation object obtained once from a DaqStream in the constructor. Samples come back as
 * double, Int32, UInt32, or the CIDataFrequency, CIDataTime and CIDataTicks types, either one at a
 * time or as arrays of a requested count. Three call styles are offered: blocking reads,
 * memory-optimized reads that reuse a caller array under a ReallocationPolicy, and Begin/End
 * asynchronous pairs where each End receives the IAsyncResult from its matching Begin. The
 * callback-marshalling flag and ToString are also passed straight through, so the reader's only
 * state is the single implementation reference.
 */
using System;
using System.ComponentModel;

using NationalInstruments.Restricted;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx
{
    // This class turns into the reader for the given stream 
    public class CounterSingleChannelReader : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        // This is the implementor of the stream.
        private NationalInstruments.Restricted.ICounterSingleChannelReader m_pImpl;  
        /// <summary>
        /// Asks the stream for a service by the id 14 and casts it to the restricted reader
        /// interface; every other member calls through this one reference, which is never
        /// reassigned. A null stream fails here with NullReferenceException, and a service of
        /// another type fails the cast with InvalidCastException. A null service passes the cast
        /// and only surfaces, as NullReferenceException, on the first call through m_pImpl.
        /// </summary>
        public CounterSingleChannelReader ( DaqStream stream)
        { 
            m_pImpl = (NationalInstruments.Restricted.ICounterSingleChannelReader)stream.GetService(14);
        }

        #region SpecificCode Methods
        
        /// <summary>
        /// Single-sample reads return one value per call and add nothing of their own: any
        /// validation, waiting or error reporting happens in the implementation, so these six
        /// methods differ only in return type.
        /// </summary>
        public  double ReadSingleSampleDouble ()
        {
            return m_pImpl.ReadSingleSampleDouble();
        }

        public  int ReadSingleSampleInt32 ()
        {
            return m_pImpl.ReadSingleSampleInt32();
        }

        /// <summary>
        /// CLSCompliant(false) is needed because uint is not part of the Common Language
        /// Specification; callers in languages without unsigned types can use the Int32 or double
        /// reads instead.
        /// </summary>
        [CLSCompliant(false)]
        public  uint ReadSingleSampleUInt32 ()
        {
            return m_pImpl.ReadSingleSampleUInt32();
        }

        /// <summary>
        /// Pulse reads return a structured sample rather than a scalar, and otherwise follow the
        /// same pass-through contract as the numeric reads above.
        /// </summary>
        public  CIDataFrequency ReadSingleSamplePulseFrequency ()
        {
            return m_pImpl.ReadSingleSamplePulseFrequency();
        }

        public  CIDataTime ReadSingleSamplePulseTime ()
        {
            return m_pImpl.ReadSingleSamplePulseTime();
        }

        public  CIDataTicks ReadSingleSamplePulseTicks ()
        {
            return m_pImpl.ReadSingleSamplePulseTicks();
        }

        /// <summary>
        /// Multi-sample reads hand numberOfSamples through without any check here, so zero,
        /// negative or oversized counts are judged by the implementation. Unlike the
        /// memory-optimized forms below, no caller buffer is involved and the array returned is
        /// whatever the implementation produces.
        /// </summary>
        public  double[] ReadMultiSampleDouble (int numberOfSamples)
        {
            return m_pImpl.ReadMultiSampleDouble(numberOfSamples);
        }

        public  int[] ReadMultiSampleInt32 (int numberOfSamples)
        {
            return m_pImpl.ReadMultiSampleInt32(numberOfSamples);
        }

        [CLSCompliant(false)]
        public  uint[] ReadMultiSampleUInt32 (int numberOfSamples)
        {
            return m_pImpl.ReadMultiSampleUInt32(numberOfSamples);
        }

        /// <summary>
        /// The pulse array reads follow the same count rules as the numeric arrays, returning one
        /// structured element per sample.
        /// </summary>
        public  CIDataFrequency[] ReadMultiSamplePulseFrequency (int numberOfSamples)
        {
            return m_pImpl.ReadMultiSamplePulseFrequency(numberOfSamples);
        }

        public  CIDataTime[] ReadMultiSamplePulseTime (int numberOfSamples)
        {
            return m_pImpl.ReadMultiSamplePulseTime(numberOfSamples);
        }

        public  CIDataTicks[] ReadMultiSamplePulseTicks (int numberOfSamples)
        {
            return m_pImpl.ReadMultiSamplePulseTicks(numberOfSamples);
        }

        #endregion

        #region Specific Code Memory Optimized Method(s)

        /// <summary>
        /// The out parameter is set to 0 first because C# requires a variable to be definitely
        /// assigned before it is passed by ref; the implementation then sets it through that ref to
        /// the count it actually read. Because data is also passed by ref, the implementation is
        /// able to replace the caller's array variable, with the given ReallocationPolicy handed
        /// along to govern that.
        /// </summary>
        public double[] MemoryOptimizedReadMultiSampleDouble(int numberOfSamples, ref double[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSampleDouble(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Overloads without a policy argument fix it at ReallocationPolicy.ToGrow; this pairing of
        /// a policy form and a ToGrow form repeats for every sample type in this region and in the
        /// asynchronous memory-optimized region.
        /// </summary>
        public double[] MemoryOptimizedReadMultiSampleDouble(int numberOfSamples, ref double[] data, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSampleDouble(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Int32 buffer variant with the same contract as the double form: numberOfSamples, data
        /// and the policy pass through untouched, and only the sample count is reset locally before
        /// the call.
        /// </summary>
        public int[] MemoryOptimizedReadMultiSampleInt32(int numberOfSamples, ref int[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSampleInt32(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public int[] MemoryOptimizedReadMultiSampleInt32(int numberOfSamples, ref int[] data, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSampleInt32(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        [CLSCompliant(false)]
        public uint[] MemoryOptimizedReadMultiSampleUInt32(int numberOfSamples, ref uint[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSampleUInt32(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        [CLSCompliant(false)]
        public uint[] MemoryOptimizedReadMultiSampleUInt32(int numberOfSamples, ref uint[] data, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSampleUInt32(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Pulse measurements use the same ref-buffer scheme as the scalar types, so a caller
        /// reading in a loop can keep passing the same CIDataFrequency array variable from call to
        /// call.
        /// </summary>
        public CIDataFrequency[] MemoryOptimizedReadMultiSamplePulseFrequency(int numberOfSamples, ref CIDataFrequency[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseFrequency(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public CIDataFrequency[] MemoryOptimizedReadMultiSamplePulseFrequency(int numberOfSamples, ref CIDataFrequency[] data, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseFrequency(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        public CIDataTime[] MemoryOptimizedReadMultiSamplePulseTime(int numberOfSamples, ref CIDataTime[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseTime(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public CIDataTime[] MemoryOptimizedReadMultiSamplePulseTime(int numberOfSamples, ref CIDataTime[] data, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseTime(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        public CIDataTicks[] MemoryOptimizedReadMultiSamplePulseTicks(int numberOfSamples, ref CIDataTicks[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseTicks(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public CIDataTicks[] MemoryOptimizedReadMultiSamplePulseTicks(int numberOfSamples, ref CIDataTicks[] data, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseTicks(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }
        #endregion

        #region Async Methods
        // The BeginRead and EndRead methods should all just correctly forward off to the implementation.
        public IAsyncResult BeginReadSingleSampleDouble ( System.AsyncCallback callback, object state)
        {
            // The returned IAsyncResult is the token the caller later hands to the End method of
            // the same sample type; callback and state are forwarded unchanged to the
            // implementation.
            return m_pImpl.BeginReadSingleSampleDouble(callback, state);
        }

        public double EndReadSingleSampleDouble (System.IAsyncResult asyncResult)
        {
           // Takes the IAsyncResult from the matching Begin call and returns the sample the
           // implementation produces; any waiting or error reporting for the operation happens
           // inside the implementation.
           return m_pImpl.EndReadSingleSampleDouble(asyncResult);
        }

        public IAsyncResult BeginReadSingleSampleInt32 ( System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSampleInt32(callback, state);
        }

        public int EndReadSingleSampleInt32 (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadSingleSampleInt32(asyncResult);
        }

        public IAsyncResult BeginReadSingleSampleUInt32 ( System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSampleUInt32(callback, state);
        }

        [CLSCompliant(false)]
        public uint EndReadSingleSampleUInt32 (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadSingleSampleUInt32(asyncResult);
        }

        public IAsyncResult BeginReadSingleSamplePulseFrequency ( System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSamplePulseFrequency(callback, state);
        }

        public CIDataFrequency EndReadSingleSamplePulseFrequency (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadSingleSamplePulseFrequency(asyncResult);
        }

        public IAsyncResult BeginReadSingleSamplePulseTime ( System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSamplePulseTime(callback, state);
        }

        public CIDataTime EndReadSingleSamplePulseTime (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadSingleSamplePulseTime(asyncResult);
        }

        public IAsyncResult BeginReadSingleSamplePulseTicks ( System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadSingleSamplePulseTicks(callback, state);
        }

        public CIDataTicks EndReadSingleSamplePulseTicks (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadSingleSamplePulseTicks(asyncResult);
        }

        /// <summary>
        /// Multi-sample Begin forms add numberOfSamples ahead of callback and state; the requested
        /// count travels with the asynchronous operation and the array arrives later from the
        /// matching End call.
        /// </summary>
        public IAsyncResult BeginReadMultiSampleDouble (int numberOfSamples, System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSampleDouble(numberOfSamples, callback, state);
        }

        public double[] EndReadMultiSampleDouble (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadMultiSampleDouble(asyncResult);
        }

        public IAsyncResult BeginReadMultiSampleInt32 (int numberOfSamples, System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSampleInt32(numberOfSamples, callback, state);
        }

        public int[] EndReadMultiSampleInt32 (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadMultiSampleInt32(asyncResult);
        }

        public IAsyncResult BeginReadMultiSampleUInt32 (int numberOfSamples, System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSampleUInt32(numberOfSamples, callback, state);
        }

        [CLSCompliant(false)]
        public uint[] EndReadMultiSampleUInt32 (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadMultiSampleUInt32(asyncResult);
        }

        public IAsyncResult BeginReadMultiSamplePulseFrequency (int numberOfSamples, System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSamplePulseFrequency(numberOfSamples, callback, state);
        }

        public CIDataFrequency[] EndReadMultiSamplePulseFrequency (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadMultiSamplePulseFrequency(asyncResult);
        }

        public IAsyncResult BeginReadMultiSamplePulseTime (int numberOfSamples, System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSamplePulseTime(numberOfSamples, callback, state);
        }

        public CIDataTime[] EndReadMultiSamplePulseTime (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadMultiSamplePulseTime(asyncResult);
        }

        public IAsyncResult BeginReadMultiSamplePulseTicks (int numberOfSamples, System.AsyncCallback callback, object state)
        {
            return m_pImpl.BeginReadMultiSamplePulseTicks(numberOfSamples, callback, state);
        }

        public CIDataTicks[] EndReadMultiSamplePulseTicks (System.IAsyncResult asyncResult)
        {
           return m_pImpl.EndReadMultiSamplePulseTicks(asyncResult);
        }

        #endregion

        #region Async Memory Optimized Methods
        /// <summary>
        /// Unlike the synchronous memory-optimized reads, data is passed by value here, so the
        /// caller's variable cannot be replaced; the array the operation ends with is obtained from
        /// the return value of EndMemoryOptimizedReadMultiSampleDouble.
        /// </summary>
        public IAsyncResult BeginMemoryOptimizedReadMultiSampleDouble(int numberOfSamples, System.AsyncCallback callback, object state, double[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSampleDouble(numberOfSamples, callback, state, data, policy);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSampleDouble(int numberOfSamples, System.AsyncCallback callback, object state, double[] data)
        {
            return m_pImpl.BeginReadMultiSampleDouble(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSampleInt32(int numberOfSamples, System.AsyncCallback callback, object state, int[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSampleInt32(numberOfSamples, callback, state, data, policy);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSampleInt32(int numberOfSamples, System.AsyncCallback callback, object state, int[] data)
        {
            return m_pImpl.BeginReadMultiSampleInt32(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSampleUInt32(int numberOfSamples, System.AsyncCallback callback, object state, uint[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSampleUInt32(numberOfSamples, callback, state, data, policy);
        }

        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSampleUInt32(int numberOfSamples, System.AsyncCallback callback, object state, uint[] data)
        {
            return m_pImpl.BeginReadMultiSampleUInt32(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseFrequency(int numberOfSamples, System.AsyncCallback callback, object state, CIDataFrequency[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePulseFrequency(numberOfSamples, callback, state, data, policy);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseFrequency(int numberOfSamples, System.AsyncCallback callback, object state, CIDataFrequency[] data)
        {
            return m_pImpl.BeginReadMultiSamplePulseFrequency(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseTime(int numberOfSamples, System.AsyncCallback callback, object state, CIDataTime[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePulseTime(numberOfSamples, callback, state, data, policy);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseTime(int numberOfSamples, System.AsyncCallback callback, object state, CIDataTime[] data)
        {
            return m_pImpl.BeginReadMultiSamplePulseTime(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseTicks(int numberOfSamples, System.AsyncCallback callback, object state, CIDataTicks[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePulseTicks(numberOfSamples, callback, state, data, policy);
        }

        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseTicks(int numberOfSamples, System.AsyncCallback callback, object state, CIDataTicks[] data)
        {
            return m_pImpl.BeginReadMultiSamplePulseTicks(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// actualNumberOfSamplesRead starts at 0 to satisfy definite assignment for the ref
        /// argument and is then set by the implementation. This calls the implementation's
        /// EndReadMultiSampleDouble overload that takes a count, a different overload from the one
        /// EndReadMultiSampleDouble uses, so each asyncResult should be ended through the End
        /// method paired with the Begin method that created it.
        /// </summary>
        public double[] EndMemoryOptimizedReadMultiSampleDouble(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.EndReadMultiSampleDouble(asyncResult, ref actualNumberOfSamplesRead);
        }

        public int[] EndMemoryOptimizedReadMultiSampleInt32(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
           return m_pImpl.EndReadMultiSampleInt32(asyncResult, ref actualNumberOfSamplesRead);
        }

        [CLSCompliant(false)]
        public uint[] EndMemoryOptimizedReadMultiSampleUInt32(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
           return m_pImpl.EndReadMultiSampleUInt32(asyncResult, ref actualNumberOfSamplesRead);
        }

        public CIDataFrequency[] EndMemoryOptimizedReadMultiSamplePulseFrequency(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
           return m_pImpl.EndReadMultiSamplePulseFrequency(asyncResult, ref actualNumberOfSamplesRead);
        }

        public CIDataTime[] EndMemoryOptimizedReadMultiSamplePulseTime(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
           return m_pImpl.EndReadMultiSamplePulseTime(asyncResult, ref actualNumberOfSamplesRead);
        }

        public CIDataTicks[] EndMemoryOptimizedReadMultiSamplePulseTicks(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
           return m_pImpl.EndReadMultiSamplePulseTicks(asyncResult, ref actualNumberOfSamplesRead);
        }

        #endregion

        #region ISynchronizeCallbacks (Was ISynchronizeInvoke) implmenetation.

        /// <summary>
        /// Declared Obsolete with error set to true, so any caller that names this property fails
        /// to compile, and EditorBrowsable(Never) hides it from editor member lists. The getter
        /// always yields null and the setter discards its value, leaving SynchronizeCallbacks as
        /// the only working control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)] // Hide the Synchronizing object
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.", true)]
        public virtual System.ComponentModel.ISynchronizeInvoke SynchronizingObject
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Both accessors go straight to the implementation's flag, so the value read back is
        /// always the implementation's current value and this reader keeps no copy that could fall
        /// out of step with it.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            get { return m_pImpl.SynchronizeCallbacks; }

            set { m_pImpl.SynchronizeCallbacks = value; }
        }
        #endregion ISynchronizeInvoke implmenetation.

        #region String Conversion Method
        /// <summary>
        /// Returns the implementation's string rather than this wrapper's type name, so text output
        /// describes the underlying reader object.
        /// </summary>
        public override string ToString()
        {
            return  m_pImpl.ToString();
        }
        #endregion
    }
}
