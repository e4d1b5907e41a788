namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>Provides constants and properties for NI ExpressCard-GPIB hardware.</summary>
    internal class GpibExpressCardInfo : IGpibHardwareInfo
    {
        /// <summary>Provides the short name for NI ExpressCard-GPIB hardware. This is the name that is displayed in the project and that is acceptable in code and storage.</summary>
        public const string ShortName = "GpibExpressCard";

        /// <summary>Provides the discovery name for NI ExpressCard-GPIB hardware. This value can be used to find the resource in MAX without using <see cref="NationalInstruments.VisaNS.ResourceManager"/>.</summary>
        public const string DiscoveryName = "NI ExpressCard-GPIB";

        /// <summary>Provides the product id for NI ExpressCard-GPIB hardware.</summary>
        public const int ProductId0 = 0x7169;

        /// <summary>Provides the product family name for NI ExpressCard-GPIB hardware. This can be used to group similar programming interfaces together in the Intent Explorer and Intent Creator.</summary>
        public static readonly string ProductFamilyName = Resources.LocalizedStrings.GpibProductFamilyName_Device;

        /// <summary>Provides a name for display in the UI.</summary>
        public static readonly string DisplayName = Resources.LocalizedStrings.GpibDisplayName_ExpressCard;

        /// <summary>Provides the short name for NI ExpressCard-GPIB hardware.</summary>
        string IGpibHardwareInfo.ShortName
        {
            // This returns the ShortName constant. Unlike the boards in the 100 series, this name
            // is mixed case.
            get { return ShortName; }
        }

        /// <summary>Provides the discovery name. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        string IGpibHardwareInfo.DiscoveryName
        {
            // This returns the DiscoveryName constant. It is the same text used in the catalog
            // item's hardware identifier attribute.
            get { return DiscoveryName; }
        }

        /// <summary>Provides the product family name. This value can be used to group similar programming interfaces together in Intent Explorer and Intent Creator.</summary>
        string IGpibHardwareInfo.ProductFamilyName
        {
            // Unlike the 100-series info classes, this value comes from the shared
            // GpibProductFamilyName_Device string. That groups it with the other device-family
            // hardware.
            get { return ProductFamilyName; }
        }

        /// <summary>Provides the display name for the hardware.</summary>
        string IGpibHardwareInfo.DisplayName
        {
            // The display name uses its own resource, GpibDisplayName_ExpressCard, which is
            // separate from the family name.
            get { return DisplayName; }
        }
    }
}
