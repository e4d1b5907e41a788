//WARNING: This file is auto-generated.  Do not manually change its contents.
namespace NationalInstruments.DAQmx
{
   using System;
   using System.Runtime.CompilerServices;
   using System.Security.Permissions;
   using System.Runtime.Serialization;
   using NationalInstruments.Internal;
   using Internal = NationalInstruments.DAQmx.Internal;

   /// <summary>
   /// Supplies additional information for counter events.
   /// </summary>
   [Serializable()]
   public class CounterOutputEventArgs : EventArgs, ISerializable
   {
      #region Serialization Implementation
      /// <summary>
      /// Serialization constructor that rejects a null info and then reads nothing from it, since
      /// the class carries no state to restore. The LinkDemand requires the immediate caller to
      /// hold unmanaged-code permission.
      /// </summary>
      [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
      protected CounterOutputEventArgs(SerializationInfo info, StreamingContext context)
      {
         if (info == null)
         {
            throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("info");
         }
      }

      /// <summary>
      /// The same LinkDemand applies to the public constructor and is checked when a calling method
      /// is JIT-linked.
      /// </summary>
      [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode=true)]
      public CounterOutputEventArgs()
      {
      }

      /// <summary>
      /// Writes nothing beyond the null check; derived classes override it to add their own fields.
      /// </summary>
      [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
      protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
      {
         if (info == null)
         {
            throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("info");
         }
      }

      /// <summary>
      /// Explicit interface member that forwards to the virtual method, so serializers reach any
      /// override.
      /// </summary>
      [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter=true)]
      void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
      {
         this.GetObjectData(info, context);
      }
      #endregion
   }
}
