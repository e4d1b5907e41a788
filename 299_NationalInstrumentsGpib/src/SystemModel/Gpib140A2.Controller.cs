using NationalInstruments.Gpib.Resources;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>Provides constants and properties for GPIB-140A/2 hardware.</summary>
    internal class Gpib140A2Info : IGpibHardwareInfo
    {
        /// <summary>Provides the short name for GPIB-140A/2 hardware. This is the name that is displayed in the project and that is acceptable in code and storage.</summary>
        public const string ShortName = "GPIB140A2";

        /// <summary>Provides the discovery name for GPIB-140A/2 hardware. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        public const string DiscoveryName = "NI GPIB-140A/2";

        /// <summary>Provides the product family name for GPIB-140A/2 hardware. This can be used to group similar programming interfaces together in the Intent Explorer and Intent Creator.</summary>
        public static readonly string ProductFamilyName = LocalizedStrings.GpibDisplayName_140A2;

        /// <summary>Provides a name for display in the UI.</summary>
        public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_140A2;

        /// <summary>Provides the short name for GPIB-140A/2 hardware.</summary>
        string IGpibHardwareInfo.ShortName
        {
            // This returns the ShortName constant. Code that uses the interface and code that uses
            // the class constant therefore always agree.
            get { return ShortName; }
        }

        /// <summary>Provides the discovery name. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        string IGpibHardwareInfo.DiscoveryName
        {
            // This returns the same constant as the public DiscoveryName field. The slash in the
            // product name is kept exactly as written.
            get { return DiscoveryName; }
        }

        /// <summary>Provides the product family name. This value can be used to group similar programming interfaces together in Intent Explorer and Intent Creator.</summary>
        string IGpibHardwareInfo.ProductFamilyName
        {
            // The product family and the display name both come from GpibDisplayName_140A2. This
            // product is not grouped under the shared device family.
            get { return ProductFamilyName; }
        }

        /// <summary>Provides the display name for the hardware.</summary>
        string IGpibHardwareInfo.DisplayName
        {
            // This returns the static DisplayName field. It holds the localized value captured
            // when the type is first used.
            get { return DisplayName; }
        }
    }
}
