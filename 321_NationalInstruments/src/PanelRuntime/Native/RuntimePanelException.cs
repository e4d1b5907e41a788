using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NationalInstruments.PanelRuntime.Native
{
   /// <summary>
   /// An exception that is thrown from the RuntimePanel when an error occurs.
   /// </summary>
   [Serializable]
   [Guid("ACA7A59E-03AE-438C-B77F-461DFC89CAF5")]
   public sealed class RuntimePanelException : Exception
   {
      /// <summary>
      /// Creates a RuntimePanelException.
      /// </summary>
      public RuntimePanelException()
      {
      }

      /// <summary>
      /// Creates a RuntimePanelException with the given message.
      /// </summary>
      /// <param name="message">The detail message.</param>
      public RuntimePanelException(string message) : base(message)
      {
      }

      /// <summary>
      /// Creates a RuntimePanelException with the given message and inner exception.
      /// </summary>
      /// <param name="message">The detail message.</param>
      /// <param name="innerException">The inner exception.</param>
      public RuntimePanelException(string message, Exception innerException) : base(message, innerException)
      {
      }

      /// <summary>
      /// Private constructor as required by Serialization rules.
      /// </summary>
      /// <param name="info">The serialization information object.</param>
      /// <param name="context">The streaming context.</param>
      private RuntimePanelException(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }
   }
}
