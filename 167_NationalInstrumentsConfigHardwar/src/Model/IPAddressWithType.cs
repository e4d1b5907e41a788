/*
 * Pairs an IP address string with its adapter type and renders it for display, putting the address
 * into an Ethernet or wireless format string.
 */
using System;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.MAX.Binding;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Nimax.Binding;
using System.Net;
using NationalInstruments.Config.Constants;

namespace NationalInstruments.Config.Hardware.Model
{
    public class IPAddressWithType
    {
        /// <summary>
        /// IP address value
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// Adapter type
        /// </summary>
        public AdapterType Type { get; set; }


        public override string ToString()
        {
            switch(Type)
            {
                case AdapterType.Ethernet:
                    return string.Format(StringLibrary.EthernetIP, IPAddress);
                case AdapterType.Wlan:
                    return string.Format(StringLibrary.WirelessIP, IPAddress);
                // Any adapter type other than Ethernet or Wlan shows the bare address with no
                // label, and a null IPAddress returns null.
                default:
                    return IPAddress;
            }
        }
    }
}
