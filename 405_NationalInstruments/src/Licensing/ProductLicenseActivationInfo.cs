using System;

namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Information describing the state of the product licenses activated.
    /// </summary>
    public class ProductLicenseActivationInfo
    {
        /// <summary>
        /// Returns the default (unlicensed) value. I.e.: IsDemo = false, CanExtendDemo = false, IsVolumeLicense = false, SerialNumber = null, ExpirationDate = null.
        /// </summary>
        public static ProductLicenseActivationInfo Default => new ProductLicenseActivationInfo();

        /// <summary>
        /// Whether the activated product serial number is a demo license.
        /// </summary>
        public bool IsDemo { get; set; }

        /// <summary>
        /// Relevant if the product is a demo license, this bool indicates whether
        /// the demo can be "re-activated" for an additional period of time (<see cref="ExpirationDate"/>, most often).
        /// </summary>
        public bool CanExtendDemo { get; set; }

        /// <summary>
        /// Whether the product is activated with a volume license.
        /// </summary>
        public bool IsVolumeLicense { get; set; }

        /// <summary>
        /// Serial number for the product.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// The date that a demo license expires. If this value is null, the demo license does not expire.
        /// </summary>
        public DateTime? ExpirationDate { get; set; }
    }
}
