/*
 * JSON shape of IPv6 settings; each field is a string array holding several values.
 */
namespace NationalInstruments.SystemsManagement.Ip.Json
{
    internal class Ipv6ConfigurationJson
    {
        public string[] address { get; set; }

        public string[] netmask { get; set; }

        public string[] gateway { get; set; }

        public string[] dns { get; set; }
    }
}
