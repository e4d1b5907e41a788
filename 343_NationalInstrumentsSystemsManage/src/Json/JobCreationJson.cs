/*
 * Request body for creating a job; tgt_type has no setter, so every request sends its targets as a
 * list.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SystemsManagement.Json
{
    internal class JobCreationJson
    {
        public string[] tgt { get; set; }

        public object fun { get; set; }

        public string tgt_type { get { return "list"; } }

        public object[] arg { get; set; }

        public JobMetadataJson metadata { get; set; }

        /// <summary>
        /// The getter is internal, so serializing through public getters leaves jid out, while it
        /// can still be set.
        /// </summary>
        public string jid { internal get; set; }
    }
}
