/*
 * Holds one pending port lookup, made up of a service, a protocol and the callback to run when the
 * lookup finishes; DoCallback invokes that callback with the stored service and a result status.
 */
namespace NationalInstruments.NetworkCommunication.LogosXT.Internal
{
    #pragma warning disable 1591

    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Encapsulates the data that must be known about an asynchronous service lookup in Portknox.
    /// </summary>
    internal class AsynchLookupPortRequest
    {
        internal AsynchLookupPortRequest(ServiceInfo service, ProtocolType protocol, OnServiceLookupCompleteCallback callback)
        {
            // Service holds its own ServiceInfo built from the argument rather than the argument
            // object itself.
            this.Service = new ServiceInfo(service);
            this.Protocol = protocol;
            _callback = callback;
        }

        internal ServiceInfo Service
        {
            get; private set;
        }

        internal ProtocolType Protocol
        {
            get; private set;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Exceptions are logged; Policy is to not accept exceptions from callbacks and not to leak exceptions into C# worker threads")]
        internal void DoCallback(string callingFunction, DSC.StatusChain queryResult)
        {
            // Any exception from the callback, including the one raised when the callback is null,
            // is logged under callingFunction and not rethrown, so the invoking thread carries on.
            try
            {
                // Invoke the callback passing back the info passed in
                _callback(this.Service, queryResult);
            }
            catch (Exception e)
            {
                TraceTags.UnhandledException(callingFunction, e);
            }
        }

        private OnServiceLookupCompleteCallback _callback;
    }

    #pragma warning restore 1591
}
