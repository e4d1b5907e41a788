namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The XML namespace of the elements this assembly (NationalInstruments.PlatformFramework) persists.
    /// </summary>
    public static class PlatformFrameworkNamespace
    {
        /// <summary>
        /// The namespace name.
        /// </summary>
        public const string NamespaceName = "http://www.ni.com/PlatformFramework";
    }
}
