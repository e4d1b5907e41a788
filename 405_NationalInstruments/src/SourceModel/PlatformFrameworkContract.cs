namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (used by this assembly's elements, declared in no part): the contract names of the platform
    /// framework's stored elements.
    /// </summary>
    public static class PlatformFrameworkContract
    {
        /// <summary>The XML namespace of the platform framework's elements.</summary>
        public const string NamespaceName = "http://www.ni.com/PlatformFramework";
    }
}
