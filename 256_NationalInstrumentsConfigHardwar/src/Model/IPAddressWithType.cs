using System;
using NationalInstruments.Config.Constants;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Simple class to associate the IP Address with its Type
    /// </summary>
    public class IPAddressWithType
    {
        #region Properties

        /// <summary>
        /// Gets or sets IPAddress.
        /// </summary>
        public string IPAddress { get; set; }

        /// <summary>
        /// Gets or sets Type.
        /// </summary>
        public AdapterType Type { get; set; }

        #endregion

        /// <summary>
        /// Format as string.
        /// </summary>
        /// <returns>Formatted string.</returns>
        public override string ToString()
        {
            // Known adapter kinds are labelled by a format string that receives the address as its
            // single argument.
            switch (this.Type)
            {
                case AdapterType.Ethernet:
                    return string.Format(StringLibrary.EthernetIP, this.IPAddress);
                case AdapterType.Wlan: 
                    return string.Format(StringLibrary.WirelessIP, this.IPAddress);
                // Unknown, and any adapter kind not listed here, shows only the bare address with
                // no label.
                case AdapterType.Unknown:
                default:
                    return this.IPAddress;
            }
        }
    }
}
