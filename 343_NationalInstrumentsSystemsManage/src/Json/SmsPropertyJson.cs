/*
 * One property entry; Utilities.JsonToSysApiType converts value according to type, and tag picks
 * the attribute it is stored under.
 */
namespace NationalInstruments.SystemsManagement.Json
{
    internal class SmsPropertyJson
    {
        public int tag { get; set; }

        public string type { get; set; }

        public object value { get; set; }

        public bool persist { get; set; }
    }
}
