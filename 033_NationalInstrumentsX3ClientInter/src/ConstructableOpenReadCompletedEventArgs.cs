/*
 * Holds the completion data for an asynchronous read. It can be built directly or copied from a
 * WebClient OpenReadCompletedEventArgs. Reading Result goes through RaiseExceptionIfNecessary
 * before any stream is returned.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;

namespace NationalInstruments.X3.ClientInterfaces
{
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Constructable", Justification = "TODO")]
    public class ConstructableOpenReadCompletedEventArgs : AsyncCompletedEventArgs
    {
        Stream _result;

        public Stream Result
        {
            get
            {
                // This throws InvalidOperationException if the read was cancelled, or
                // TargetInvocationException wrapping Error if the read failed.
                this.RaiseExceptionIfNecessary();
                return this._result;
            } 
            private set
            {
                this._result = value;
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "cancelled", Justification = "TODO")]
        public ConstructableOpenReadCompletedEventArgs(Stream result, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            this.Result = result;
        }

        public ConstructableOpenReadCompletedEventArgs(OpenReadCompletedEventArgs e)
            : base(e.Error, e.Cancelled, e.UserState)
        {
            // Reading e.Result on the source throws after a failure or cancellation, so it is read
            // only on success; in the other cases _result stays null.
            if (!e.Cancelled && e.Error == null)
                Result = e.Result;
        }
    }
}
