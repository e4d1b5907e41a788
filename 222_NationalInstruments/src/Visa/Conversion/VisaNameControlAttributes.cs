using NationalInstruments.Visa.Runtime;

namespace NationalInstruments.Visa.Conversion
{
    /// <summary>
    /// The instance data keys of a VISA name control that the variant data filter knows (written new: no file holds the
    /// class). The lookup mode and the interface limits are 353's instance dictionary keys; the tree gives no key for
    /// the query, search and host attributes, which the filter passes on as it does an unknown key: each is its own name.
    /// </summary>
    internal static class VisaNameControlAttributes
    {
        public const string ResourceLookupMode = VisaRefnumInformation.LimitAliasesAndResourcesKey;
        public const string AlrirenLimit = VisaRefnumInformation.LimitInterfaceTypesKey;
        public const string AsrlAlrirenLimit = VisaRefnumInformation.SerialAlrirenKey;
        public const string GpibAlrirenLimit = VisaRefnumInformation.GpibAlrirenKey;
        public const string PxiAlrirenLimit = VisaRefnumInformation.PxiAlrirenKey;
        public const string TcpIpAlrirenLimit = VisaRefnumInformation.TcpipAlrirenKey;
        public const string UsbAlrirenLimit = VisaRefnumInformation.UsbAlrirenKey;
        public const string VxiAlrirenLimit = VisaRefnumInformation.VxiAlrirenKey;
        public const string AttributeQueryString = nameof(AttributeQueryString);
        public const string ExpressionQueryString = nameof(ExpressionQueryString);
        public const string InterfaceTypeQueryValue = nameof(InterfaceTypeQueryValue);
        public const string ResourceQueryRanges = nameof(ResourceQueryRanges);
        public const string SearchLocations = nameof(SearchLocations);
        public const string Hostname = nameof(Hostname);
        public const string MatchProperties = nameof(MatchProperties);
    }
}
