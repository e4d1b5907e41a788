/*
 * Holds the completion data for an issued request and carries its ClientResponse. Reading Response
 * rethrows a stored error or cancellation first.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.ClientInterfaces
{
   public class RequestCompletedEventArgs : AsyncCompletedEventArgs
   {
      ClientResponse _response;

      /// <summary>
      /// When cancelled is true the error is dropped before it reaches the base class. For example,
      /// passing (ex, true, state, r) leaves Error null, so Response throws
      /// InvalidOperationException for the cancellation.
      /// </summary>
      [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "cancelled", Justification = "TODO")]
      public RequestCompletedEventArgs(Exception error, bool cancelled, object userState, ClientResponse response)
         : base(cancelled ? null : error, cancelled, userState)
      {
         this._response = response;
      }

      public ClientResponse Response
      {
         get
         {
            this.RaiseExceptionIfNecessary();
            return _response;
         }
      }
   }
}
