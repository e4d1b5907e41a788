/*
 * Wraps a counter multi-channel read service obtained from a DaqStream and forwards every read
 * call to it. The constructor fetches the implementation once. Each synchronous, memory-optimized
 * and Begin/End asynchronous method then passes its arguments straight through, so all buffering,
 * validation and threading happen in the implementation. Overloads without a ReallocationPolicy
 * supply ReallocationPolicy.ToGrow. Each Begin call pairs with the End method of the same data
 * type and shape, and the callback synchronization flag and ToString also come from the
 * implementation.
 */
namespace NationalInstruments.DAQmx
{
   using System;
   using System.Runtime.InteropServices;
   using System.ComponentModel;
   using NationalInstruments.Restricted;

   public class CounterMultiChannelReader : MarshalByRefObject, 
      ISynchronizeCallbacks, ISupportSynchronizationContext
   {
      // Methods
      public CounterMultiChannelReader(DaqStream stream)
      {
         // Requests the service with identifier 15 from the stream and casts it to the reader
         // interface. A null stream raises NullReferenceException and a service of another type
         // raises InvalidCastException, in both cases before the field is set.
         this.m_pImpl = (ICounterMultiChannelReader)stream.GetService(15);
      }

      /// <summary>
      /// Each plain Read method returns whatever array the implementation builds; this wrapper adds
      /// no checks or copying of its own.
      /// </summary>
      public double[] ReadSingleSampleDouble()
      {
         return this.m_pImpl.ReadSingleSampleDouble();
      }

      public int[] ReadSingleSampleInt32()
      {
         return this.m_pImpl.ReadSingleSampleInt32();
      }
      /// <summary>
      /// UInt32 is not a CLS-compliant type, so each member that takes or returns it is marked
      /// CLSCompliant(false).
      /// </summary>
      [CLSCompliant(false)]
      public UInt32[] ReadSingleSampleUInt32()
      {
         return this.m_pImpl.ReadSingleSampleUInt32();
      }

      /// <summary>
      /// samplesPerChannel is passed unchanged; its range checks and the layout of the
      /// two-dimensional result are decided by the implementation.
      /// </summary>
      public double[,] ReadMultiSampleDouble(int samplesPerChannel)
      {
         return this.m_pImpl.ReadMultiSampleDouble(samplesPerChannel);
      }

      public int[,] ReadMultiSampleInt32(int samplesPerChannel)
      {
         return this.m_pImpl.ReadMultiSampleInt32(samplesPerChannel);
      }

      [CLSCompliant(false)]
      public UInt32[,] ReadMultiSampleUInt32(int samplesPerChannel)
      {
         return this.m_pImpl.ReadMultiSampleUInt32(samplesPerChannel);
      }

      /// <summary>
      /// The out count is set to 0 first because C# requires an out parameter to be definitely
      /// assigned before it can be passed on by ref. The implementation then gives it its final
      /// value through the ref argument. data is also passed by ref, so the implementation can
      /// replace the caller's buffer as the policy allows.
      /// </summary>
      public double[,] MemoryOptimizedReadMultiSampleDouble(int samplesPerChannel, 
         ref double[,] data, ReallocationPolicy policy, 
         out int actualNumberOfSamplesPerChannelRead)
      {
         actualNumberOfSamplesPerChannelRead = 0;
         return this.m_pImpl.ReadMultiSampleDouble(samplesPerChannel, ref data, 
            policy, ref actualNumberOfSamplesPerChannelRead);
      }

      /// <summary>
      /// Same read as the overload above, with ReallocationPolicy.ToGrow as the fixed policy.
      /// </summary>
      public double[,] MemoryOptimizedReadMultiSampleDouble(int samplesPerChannel, 
         ref double[,] data, out int actualNumberOfSamplesPerChannelRead)
      {
         actualNumberOfSamplesPerChannelRead = 0;
         return this.m_pImpl.ReadMultiSampleDouble(samplesPerChannel, ref data, 
            ReallocationPolicy.ToGrow, 
            ref actualNumberOfSamplesPerChannelRead);
      }

      public int[,] MemoryOptimizedReadMultiSampleInt32(int samplesPerChannel, 
         ref int[,] data, ReallocationPolicy policy, 
         out int actualNumberOfSamplesPerChannelRead)
      {
         actualNumberOfSamplesPerChannelRead = 0;
         return this.m_pImpl.ReadMultiSampleInt32(samplesPerChannel, ref data, 
            policy, ref actualNumberOfSamplesPerChannelRead);
      }

      public int[,] MemoryOptimizedReadMultiSampleInt32(int samplesPerChannel, 
         ref int[,] data, out int actualNumberOfSamplesPerChannelRead)
      {
         actualNumberOfSamplesPerChannelRead = 0;
         return this.m_pImpl.ReadMultiSampleInt32(samplesPerChannel, ref data, 
            ReallocationPolicy.ToGrow, 
            ref actualNumberOfSamplesPerChannelRead);
      }

      /// <summary>
      /// Same zero-then-ref pattern as the double overloads, for UInt32 elements.
      /// </summary>
      [CLSCompliant(false)]
      public UInt32[,] MemoryOptimizedReadMultiSampleUInt32(int samplesPerChannel, 
         ref UInt32[,] data, ReallocationPolicy policy, 
         out int actualNumberOfSamplesPerChannelRead)
      {
         actualNumberOfSamplesPerChannelRead = 0;
         return this.m_pImpl.ReadMultiSampleUInt32(samplesPerChannel, ref data, 
            policy, ref actualNumberOfSamplesPerChannelRead);
      }

      [CLSCompliant(false)]
      public UInt32[,] MemoryOptimizedReadMultiSampleUInt32(int samplesPerChannel, 
         ref UInt32[,] data, out int actualNumberOfSamplesPerChannelRead)
      {
         actualNumberOfSamplesPerChannelRead = 0;
         return this.m_pImpl.ReadMultiSampleUInt32(samplesPerChannel, ref data, 
            ReallocationPolicy.ToGrow, 
            ref actualNumberOfSamplesPerChannelRead);
      }

      /// <summary>
      /// Starts an asynchronous single-sample read; the returned IAsyncResult is handed to
      /// EndReadSingleSampleDouble, which returns the data.
      /// </summary>
      public IAsyncResult BeginReadSingleSampleDouble(AsyncCallback callback, object state)
      {
         return this.m_pImpl.BeginReadSingleSampleDouble(callback, state);
      }

      public double[] EndReadSingleSampleDouble(IAsyncResult asyncResult)
      {
         return this.m_pImpl.EndReadSingleSampleDouble(asyncResult);
      }

      public IAsyncResult BeginReadSingleSampleInt32(AsyncCallback callback, object state)
      {
         return this.m_pImpl.BeginReadSingleSampleInt32(callback, state);
      }

      public int[] EndReadSingleSampleInt32(IAsyncResult asyncResult)
      {
         return this.m_pImpl.EndReadSingleSampleInt32(asyncResult);
      }

      public IAsyncResult BeginReadSingleSampleUInt32(AsyncCallback callback, object state)
      {
         return this.m_pImpl.BeginReadSingleSampleUInt32(callback, state);
      }
      [CLSCompliant(false)]
      public UInt32[] EndReadSingleSampleUInt32(IAsyncResult asyncResult)
      {
         return this.m_pImpl.EndReadSingleSampleUInt32(asyncResult);
      }

      /// <summary>
      /// samplesPerChannel is fixed when the read begins; EndReadMultiSampleDouble receives only
      /// the IAsyncResult.
      /// </summary>
      public IAsyncResult BeginReadMultiSampleDouble(int samplesPerChannel, 
         AsyncCallback callback, object state)
      {
         return this.m_pImpl.BeginReadMultiSampleDouble(samplesPerChannel, callback, 
            state);
      }

      public double[,] EndReadMultiSampleDouble(IAsyncResult asyncResult)
      {
         return this.m_pImpl.EndReadMultiSampleDouble(asyncResult);
      }

      public IAsyncResult BeginReadMultiSampleInt32(int samplesPerChannel, 
         AsyncCallback callback, object state)
      {
         return this.m_pImpl.BeginReadMultiSampleInt32(samplesPerChannel, callback, 
            state);
      }

      public int[,] EndReadMultiSampleInt32(IAsyncResult asyncResult)
      {
         return this.m_pImpl.EndReadMultiSampleInt32(asyncResult);
      }

      public IAsyncResult BeginReadMultiSampleUInt32(int samplesPerChannel, 
         AsyncCallback callback, object state)
      {
         return this.m_pImpl.BeginReadMultiSampleUInt32(samplesPerChannel, callback, 
            state);
      }
      [CLSCompliant(false)]
      public UInt32[,] EndReadMultiSampleUInt32(IAsyncResult asyncResult)
      {
         return this.m_pImpl.EndReadMultiSampleUInt32(asyncResult);
      }

      /// <summary>
      /// Unlike the synchronous memory-optimized reads, data is passed by value here, so the
      /// caller's variable is never reassigned. The result array comes back from
      /// EndMemoryOptimizedReadMultiSampleDouble instead.
      /// </summary>
      public IAsyncResult BeginMemoryOptimizedReadMultiSampleDouble(
         int samplesPerChannel, AsyncCallback callback, object state, 
         double[,] data, ReallocationPolicy policy)
      {
         return this.m_pImpl.BeginReadMultiSampleDouble(samplesPerChannel, callback, 
            state, data, policy);
      }

      /// <summary>
      /// Delegates to the five-argument overload with ReallocationPolicy.ToGrow, so both overloads
      /// share one path into the implementation.
      /// </summary>
      public IAsyncResult BeginMemoryOptimizedReadMultiSampleDouble(
         int samplesPerChannel, AsyncCallback callback, object state, 
         double[,] data)
      {
         return this.BeginMemoryOptimizedReadMultiSampleDouble(
            samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
      }

      public IAsyncResult BeginMemoryOptimizedReadMultiSampleInt32(
         int samplesPerChannel, AsyncCallback callback, object state, 
         int[,] data, ReallocationPolicy policy)
      {
         return this.m_pImpl.BeginReadMultiSampleInt32(samplesPerChannel, callback, 
            state, data, policy);
      }

      public IAsyncResult BeginMemoryOptimizedReadMultiSampleInt32(
         int samplesPerChannel, AsyncCallback callback, object state, int[,] data)
      {
         return this.BeginMemoryOptimizedReadMultiSampleInt32(
            samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
      }

      [CLSCompliant(false)]
      public IAsyncResult BeginMemoryOptimizedReadMultiSampleUInt32(
         int samplesPerChannel, AsyncCallback callback, object state, 
         UInt32[,] data, ReallocationPolicy policy)
      {
         return this.m_pImpl.BeginReadMultiSampleUInt32(samplesPerChannel, callback, 
            state, data, policy);
      }
      [CLSCompliant(false)]
      public IAsyncResult BeginMemoryOptimizedReadMultiSampleUInt32(
         int samplesPerChannel, AsyncCallback callback, object state, 
         UInt32[,] data)
      {
         return this.BeginMemoryOptimizedReadMultiSampleUInt32(
            samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
      }

      /// <summary>
      /// Pairs with BeginMemoryOptimizedReadMultiSampleDouble. The out count is zeroed so it can be
      /// passed by ref, and the implementation then sets its final value along with the returned
      /// array.
      /// </summary>
      public double[,] EndMemoryOptimizedReadMultiSampleDouble(IAsyncResult asyncResult, 
         out int actualNumberOfSamplesPerChannelRead)
      {
         actualNumberOfSamplesPerChannelRead = 0;
         return this.m_pImpl.EndReadMultiSampleDouble(asyncResult, 
            ref actualNumberOfSamplesPerChannelRead);
      }

      public int[,] EndMemoryOptimizedReadMultiSampleInt32(IAsyncResult asyncResult, 
         out int actualNumberOfSamplesPerChannelRead)
      {
         actualNumberOfSamplesPerChannelRead = 0;
         return this.m_pImpl.EndReadMultiSampleInt32(asyncResult, 
            ref actualNumberOfSamplesPerChannelRead);
      }
      [CLSCompliant(false)]
      public UInt32[,] EndMemoryOptimizedReadMultiSampleUInt32(IAsyncResult asyncResult, 
         out int actualNumberOfSamplesPerChannelRead)
      {
         actualNumberOfSamplesPerChannelRead = 0;
         return this.m_pImpl.EndReadMultiSampleUInt32(asyncResult, 
            ref actualNumberOfSamplesPerChannelRead);
      }

      /// <summary>
      /// Returns the implementation's text, unlike CounterMultiChannelWriter, which reports its own
      /// type name.
      /// </summary>
      public override string ToString()
      {
         return m_pImpl.ToString();
      }

      // Properties
      [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.", true), EditorBrowsable(EditorBrowsableState.Never)]
      public virtual ISynchronizeInvoke SynchronizingObject
      {
         // Obsolete with the error flag set, so any compiled use of this property fails; the
         // getter returns null.
         get
         {
            return null;
         }
         // Assigned values are discarded.
         set
         {
         }
      }

      /// <summary>
      /// The flag lives on the implementation; this property keeps no copy of it.
      /// </summary>
      public virtual bool SynchronizeCallbacks
      {
         // MarshalAs(UnmanagedType.U1) marshals the bool as a one-byte value at interop boundaries
         // rather than as the default four-byte Win32 BOOL.
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return this.m_pImpl.SynchronizeCallbacks;
         }
         [param: MarshalAs(UnmanagedType.U1)]
         set
         {
            this.m_pImpl.SynchronizeCallbacks = value;
         }
      }

      // Fields
      private NationalInstruments.Restricted.ICounterMultiChannelReader m_pImpl;
   }
}
