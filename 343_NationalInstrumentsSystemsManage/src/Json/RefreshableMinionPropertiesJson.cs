/*
 * JSON refresh switches; Utilities converts them to and from RefreshableMinionProperties, and a
 * true all overrides the others.
 */
namespace NationalInstruments.SystemsManagement.Json
{
    internal class RefreshableMinionPropertiesJson
    {
        public bool all { get; set; }

        public bool grains { get; set; }

        public bool feeds { get; set; }

        public bool packages { get; set; }

        public bool sysapi { get; set; }
    }
}
