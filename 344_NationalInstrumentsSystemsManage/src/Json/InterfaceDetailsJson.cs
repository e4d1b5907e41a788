/*
 * JSON shape of one interface; InterfaceDetails reads label or else name and hwaddr or else
 * hwaddress, but writes back only label and hwaddr.
 */
namespace NationalInstruments.SystemsManagement.Ip.Json
{
    internal class InterfaceDetailsJson
    {
        public string name { get; set; }

        public string label { get; set; }

        public string connectionid { get; set; }

        public string hwaddress { get; set; }

        public string hwaddr { get; set; }

        public bool wireless { get; set; }

        public bool up { get; set; }

        public Ipv4ConfigurationJson ipv4 { get; set; }

        public Ipv6ConfigurationJson ipv6 { get; set; }
    }
}
