namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>Provides constants and properties for NI GPIB-USB-HS+ hardware.</summary>
    internal class GpibUsbHsPlusInfo : IGpibHardwareInfo
    {
        /// <summary>Provides the short name for NI GPIB-USB-HS+ hardware. This is the name that is displayed in the project and that is acceptable in code and storage.</summary>
        public const string ShortName = "GpibUsbHsPlus";

        /// <summary>Provides the discovery name for NI GPIB-USB-HS+ hardware. This value can be used to find the resource in MAX without using <see cref="NationalInstruments.VisaNS.ResourceManager"/>.</summary>
        public const string DiscoveryName = "NI GPIB-USB-HS+";

        /// <summary>Provides the product id for NI GPIB-USB-HS+ hardware.</summary>
        public const int ProductId0 = 0x7618;
        /// <summary>
        /// USB-HS+ can show up under either this product ID or ProductId0. Both keys in
        /// GpibHardwareByNumericInfo map to GpibUsbHsPlusInfo, so either ID resolves to the same
        /// hardware.
        /// </summary>
        public const int FirmwareLoaderProductId = 0x761E;

        /// <summary>Provides the product family name for NI GPIB-USB-HS+ hardware. This can be used to group similar programming interfaces together in the Intent Explorer and Intent Creator.</summary>
        public static readonly string ProductFamilyName = Resources.LocalizedStrings.GpibProductFamilyName_Device;

        /// <summary>Provides a name for display in the UI.</summary>
        public static readonly string DisplayName = Resources.LocalizedStrings.GpibDisplayName_UsbHsPlus;

        /// <summary>Provides the short name for NI GPIB-USB-HS+ hardware.</summary>
        string IGpibHardwareInfo.ShortName
        {
            // This returns the ShortName constant. Both the class and the interface expose the
            // same value.
            get { return ShortName; }
        }

        /// <summary>Provides the discovery name. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        string IGpibHardwareInfo.DiscoveryName
        {
            // This returns the DiscoveryName constant, including the trailing plus sign.
            get { return DiscoveryName; }
        }

        /// <summary>Provides the product family name. This value can be used to group similar programming interfaces together in Intent Explorer and Intent Creator.</summary>
        string IGpibHardwareInfo.ProductFamilyName
        {
            // The value comes from the shared device family string, so this groups with
            // ExpressCard and the ENET units.
            get { return ProductFamilyName; }
        }

        /// <summary>Provides the display name for the hardware.</summary>
        string IGpibHardwareInfo.DisplayName
        {
            // This returns the localized USB-HS+ display name. It is captured when the type is
            // first used.
            get { return DisplayName; }
        }
    }
}
