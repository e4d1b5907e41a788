namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>Provides constants and properties for NI GPIB-ENET/100 hardware.</summary>
    internal class GpibEnet100Info : IGpibHardwareInfo
    {
        /// <summary>Provides the short name for NI GPIB-ENET/100 hardware. This is the name that is displayed in the project and that is acceptable in code and storage.</summary>
        public const string ShortName = "GpibEnet100";

        /// <summary>Provides the discovery name for NI GPIB-ENET/100 hardware. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        public const string DiscoveryName = "NI GPIB-ENET/100";

        /// <summary>Provides the product id for NI GPIB-ENET/100 hardware.</summary>
        public const int ProductId0 = 0xc930;

        /// <summary>Provides the product family name for NI GPIB-ENET/100 hardware. This can be used to group similar programming interfaces together in the Intent Explorer and Intent Creator.</summary>
        public static readonly string ProductFamilyName = Resources.LocalizedStrings.GpibProductFamilyName_Device;

        /// <summary>Provides a name for display in the UI.</summary>
        public static readonly string DisplayName = Resources.LocalizedStrings.GpibDisplayName_Enet100;

        /// <summary>Provides the short name for NI GPIB-ENET/100 hardware.</summary>
        string IGpibHardwareInfo.ShortName
        {
            // This returns the ShortName constant. The ENET/100 catalog item builds with this info
            // object.
            get { return ShortName; }
        }

        /// <summary>Provides the discovery name. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        string IGpibHardwareInfo.DiscoveryName
        {
            // This returns the DiscoveryName constant. It matches the name in
            // GpibEnet100CatalogItem's hardware identifier attribute.
            get { return DiscoveryName; }
        }

        /// <summary>Provides the product family name. This value can be used to group similar programming interfaces together in Intent Explorer and Intent Creator.</summary>
        string IGpibHardwareInfo.ProductFamilyName
        {
            // The value comes from the shared device family string. It is fixed once the type is
            // first used.
            get { return ProductFamilyName; }
        }

        /// <summary>Provides the display name for the hardware.</summary>
        string IGpibHardwareInfo.DisplayName
        {
            // This returns the localized ENET/100 display name.
            get { return DisplayName; }
        }
    }
}
