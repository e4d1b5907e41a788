/*
 * Carries a batch of responses as one settable array. The parameterless constructor leaves List
 * null, and the other wraps a single response.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.ClientInterfaces
{
    public class ClientResponseList
    {
        public ClientResponseList()
        {
        }

        public ClientResponseList(ClientResponse response)
        {
            // A null argument still gives an array of length one that holds null.
            this.List = new ClientResponse[] { response };
        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        public ClientResponse[] List { get; set; }
    }
}
