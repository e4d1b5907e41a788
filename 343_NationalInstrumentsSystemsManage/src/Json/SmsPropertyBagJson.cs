/*
 * One property bag: its resource uri and its property entries.
 */
namespace NationalInstruments.SystemsManagement.Json
{
    internal class SmsPropertyBagJson
    {
        public string resource_uri { get; set; }

        public SmsPropertyJson[] properties { get; set; }
    }
}
