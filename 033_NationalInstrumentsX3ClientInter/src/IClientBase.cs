/*
 * Defines the contract for sending requests. Each IssueRequest overload takes a request and a
 * completion handler, and may also take user state and a flag for whether the response can arrive
 * on any thread. A polling request is registered under a string ID with an IP address and an
 * interval. It is then started, stopped or removed by that same ID.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.ClientInterfaces
{
    public interface IClientBase
    {
        void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler);
        void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState);
        void IssueRequest(ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState, bool responseCanBeOnAnyThread);

        /// <summary>
        /// The attribute only silences the analyzer's casing rule for "ID" and has no effect at run
        /// time.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        void CreatePollingRequest(string pollingRequestID, string ipAddress, TimeSpan interval, ClientRequest request, EventHandler<RequestCompletedEventArgs> handler, object userState);

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        void RemovePollingRequest(string pollingRequestID);

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        void StartPollingRequest(string pollingRequestID);

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        void StopPollingRequest(string pollingRequestID);
    }
}
