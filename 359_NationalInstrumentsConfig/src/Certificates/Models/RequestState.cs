/*
 * Carries the web request and an optional parameter of an asynchronous call, plus the
 * synchronization context captured when the state is constructed.
 */
using System.Net;
using System.Threading;

namespace NationalInstruments.Config.Certificates.Models
{
    public class RequestState
    {
        public RequestState()
        {
            // Read on the constructing thread, so it is null if that thread has no context.
            SyncContext = SynchronizationContext.Current;
        }

        public WebRequest Request { get; set; }
        public SynchronizationContext SyncContext { get; private set; }
        public object Param { get; set; }
    }
}
