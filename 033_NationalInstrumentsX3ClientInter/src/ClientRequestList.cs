/*
 * Carries a batch of requests as one settable array. The parameterless constructor leaves List
 * null, and the other wraps a single request.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.ClientInterfaces
{
    public class ClientRequestList
    {
        public ClientRequestList()
        {
        }

        public ClientRequestList(ClientRequest request)
        {
            // A null argument still gives an array of length one that holds null.
            this.List = new ClientRequest[] { request };
        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        public ClientRequest[] List { get; set; }
    }
}
