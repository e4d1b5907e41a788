// The web-server settings written to a system's pillar (namespace Model.Minion, kept with the stored system that holds it).
using System;

namespace NationalInstruments.SystemsManagementService.Model.Minion
{
    /// <summary>
    /// The web-server settings last written to a system's pillar.
    /// </summary>
    public class PillarConfigurationEntry
    {
        public PillarConfigurationEntry()
        {
        }

        public PillarConfigurationEntry(Uri serverUri, bool uriIsOverridden, string serverCertificate, string minionWorkspace)
        {
            ServerUri = serverUri;
            UriIsOverridden = uriIsOverridden;
            ServerCertificate = serverCertificate;
            MinionWorkspace = minionWorkspace;
        }

        public Uri ServerUri { get; set; }

        public bool UriIsOverridden { get; set; }

        public string ServerCertificate { get; set; }

        public string MinionWorkspace { get; set; }
    }
}
