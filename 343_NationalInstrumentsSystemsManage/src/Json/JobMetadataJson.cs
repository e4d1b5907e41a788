/*
 * Job options; the nullable fields stay null when a key is absent, unlike false or zero.
 */
namespace NationalInstruments.SystemsManagement.Json
{
    internal class JobMetadataJson
    {
        public int? timeout { get; set; }

        public bool? queued { get; set; }

        public RefreshableMinionPropertiesJson refresh_minion_cache { get; set; }
    }
}
