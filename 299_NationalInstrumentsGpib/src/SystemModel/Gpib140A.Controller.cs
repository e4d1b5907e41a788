using NationalInstruments.Gpib.Resources;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>Provides constants and properties for GPIB-140A hardware.</summary>
    internal class Gpib140AInfo : IGpibHardwareInfo
    {
        /// <summary>Provides the short name for GPIB-140A hardware. This is the name that is displayed in the project and that is acceptable in code and storage.</summary>
        public const string ShortName = "GPIB140A";

        /// <summary>Provides the discovery name for GPIB-140A hardware. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        public const string DiscoveryName = "NI GPIB-140A";

        /// <summary>Provides the product family name for GPIB-140A hardware. This can be used to group similar programming interfaces together in the Intent Explorer and Intent Creator.</summary>
        public static readonly string ProductFamilyName = LocalizedStrings.GpibDisplayName_140A;

        /// <summary>Provides a name for display in the UI.</summary>
        public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_140A;

        /// <summary>Provides the short name for GPIB-140A hardware.</summary>
        string IGpibHardwareInfo.ShortName
        {
            // The explicit implementation returns the class constant, so code holding only
            // IGpibHardwareInfo sees the same short name as code that uses Gpib140AInfo.ShortName
            // directly.
            get { return ShortName; }
        }

        /// <summary>Provides the discovery name. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        string IGpibHardwareInfo.DiscoveryName
        {
            // This returns the same constant as the public DiscoveryName field. Changing that
            // field changes both paths at once.
            get { return DiscoveryName; }
        }

        /// <summary>Provides the product family name. This value can be used to group similar programming interfaces together in Intent Explorer and Intent Creator.</summary>
        string IGpibHardwareInfo.ProductFamilyName
        {
            // This value is the same localized string as DisplayName. It is read once, when the
            // type is first used, and stays fixed after that.
            get { return ProductFamilyName; }
        }

        /// <summary>Provides the display name for the hardware.</summary>
        string IGpibHardwareInfo.DisplayName
        {
            // This returns the static DisplayName field. That field is set from the localized
            // resources when the type is first used.
            get { return DisplayName; }
        }
    }
}
