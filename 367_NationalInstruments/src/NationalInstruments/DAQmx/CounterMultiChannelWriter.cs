/*
 * Wraps a counter multi-channel write service obtained from a DaqStream and forwards each call to
 * it. WriteSingleSample accepts ticks, time or frequency data, each with an autoStart flag. Each
 * BeginWriteSingleSample overload returns an IAsyncResult that the single EndWrite completes,
 * whichever data type was used, and the callback synchronization flag is stored on the
 * implementation.
 */
namespace NationalInstruments.DAQmx
{
   using System;
   using System.Runtime.InteropServices;
   using System.ComponentModel;
   using NationalInstruments.Restricted;

   public class CounterMultiChannelWriter : MarshalByRefObject, 
      ISynchronizeCallbacks, ISupportSynchronizationContext
   {
      // Methods
      public CounterMultiChannelWriter(DaqStream stream)
      {
         // Requests the service with identifier 7 from the stream and casts it. A null stream
         // fails here with NullReferenceException, and a service of another type fails with
         // InvalidCastException.
         this.m_pImpl = (ICounterMultiChannelWriter)stream.GetService(7);
      }

      /// <summary>
      /// No checks happen in this wrapper; null data and channel-count mismatches are handled by
      /// the implementation.
      /// </summary>
      public void WriteSingleSample(bool autoStart, CODataTicks[] data)
      {
         this.m_pImpl.WriteSingleSample(autoStart, data);
      }

      public void WriteSingleSample(bool autoStart, CODataTime[] data)
      {
         this.m_pImpl.WriteSingleSample(autoStart, data);
      }

      public void WriteSingleSample(bool autoStart, CODataFrequency[] data)
      {
         this.m_pImpl.WriteSingleSample(autoStart, data);
      }

      public IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTicks[] data, 
         AsyncCallback callback, object state)
      {
         return this.m_pImpl.BeginWriteSingleSample(autoStart, data, callback, state);
      }

      public IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTime[] data, 
         AsyncCallback callback, object state)
      {
         return this.m_pImpl.BeginWriteSingleSample(autoStart, data, callback, state);
      }

      public IAsyncResult BeginWriteSingleSample(bool autoStart, 
         CODataFrequency[] data, AsyncCallback callback, object state)
      {
         return this.m_pImpl.BeginWriteSingleSample(autoStart, data, callback, state);
      }

      /// <summary>
      /// One EndWrite serves all three BeginWriteSingleSample overloads.
      /// </summary>
      public void EndWrite(IAsyncResult asyncResult)
      {
         this.m_pImpl.EndWrite(asyncResult);
      }

      /// <summary>
      /// Reports the type name and does not consult the implementation.
      /// </summary>
      public override string ToString()
      {
         return this.GetType().Name;
      }

      // Properties
      [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately."), EditorBrowsable(EditorBrowsableState.Never)]
      public virtual ISynchronizeInvoke SynchronizingObject
      {
         // Marked obsolete without the error flag, so uses still compile, with a warning. The
         // getter returns null and the setter discards its value.
         get
         {
            return null;
         }
         set
         {
         }
      }


      public virtual bool SynchronizeCallbacks
      {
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
      private NationalInstruments.Restricted.ICounterMultiChannelWriter m_pImpl;
   }
}
