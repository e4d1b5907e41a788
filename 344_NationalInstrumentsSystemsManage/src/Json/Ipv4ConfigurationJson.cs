/*
 * JSON shape of IPv4 settings; request modes travel as strings like "static", which Utilities maps
 * to and from RequestModes flags.
 */
namespace NationalInstruments.SystemsManagement.Ip.Json
{
    internal class Ipv4ConfigurationJson
    {
        public string address { get; set; }

        public string netmask { get; set; }

        public string gateway { get; set; }

        public string[] dns { get; set; }

        public string requestmode { get; set; }

        public string[] supportedrequestmodes { get; set; }
    }
}
