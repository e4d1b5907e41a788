using NationalInstruments.Gpib.Resources;

namespace NationalInstruments.Gpib.SystemModel
{
    /// <summary>Provides constants and properties for GPIB-120B hardware.</summary>
    internal class Gpib120BInfo : IGpibHardwareInfo
    {
        /// <summary>Provides the short name for GPIB-120B hardware. This is the name that is displayed in the project and that is acceptable in code and storage.</summary>
        public const string ShortName = "GPIB120B";

        /// <summary>Provides the discovery name for GPIB-120B hardware. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        public const string DiscoveryName = "NI GPIB-120B";

        /// <summary>Provides the product family name for GPIB-120B hardware. This can be used to group similar programming interfaces together in the Intent Explorer and Intent Creator.</summary>
        public static readonly string ProductFamilyName = LocalizedStrings.GpibDisplayName_120B;

        /// <summary>Provides a name for display in the UI.</summary>
        public static readonly string DisplayName = LocalizedStrings.GpibDisplayName_120B;

        /// <summary>Provides the short name for GPIB-120B hardware.</summary>
        string IGpibHardwareInfo.ShortName
        {
            // This returns the ShortName constant, so both the class and the interface expose one
            // value.
            get { return ShortName; }
        }

        /// <summary>Provides the discovery name. This value can be used to find the resource in MAX without using NIVisaFindResource.</summary>
        string IGpibHardwareInfo.DiscoveryName
        {
            // This returns the same constant as the public DiscoveryName field. Changing that
            // field changes both paths.
            get { return DiscoveryName; }
        }

        /// <summary>Provides the product family name. This value can be used to group similar programming interfaces together in Intent Explorer and Intent Creator.</summary>
        string IGpibHardwareInfo.ProductFamilyName
        {
            // The product family and the display name share the GpibDisplayName_120B string. This
            // hardware is not grouped under the shared device family.
            get { return ProductFamilyName; }
        }

        /// <summary>Provides the display name for the hardware.</summary>
        string IGpibHardwareInfo.DisplayName
        {
            // This returns the static DisplayName field. It is fixed once the type is first used.
            get { return DisplayName; }
        }
    }
}
