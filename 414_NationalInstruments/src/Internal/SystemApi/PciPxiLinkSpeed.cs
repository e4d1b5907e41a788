using System;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Enum used to identify when PCIePXIe or PXIe Link Speed.
    /// </summary>
    public enum PciPxiLinkSpeed : int
    {
        /// <summary>
        /// Link Speed is Unknown.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Link Speed is GT/s2.5.
        /// </summary>
        GT2_5 = 0,
        /// <summary>
        /// Link Speed is GT/s5.0.
        /// </summary>
        GT5_0 = 1,
        /// <summary>
        /// Link Speed is GT/s8.0.
        /// </summary>
        GT8_0 = 2
    }
}
