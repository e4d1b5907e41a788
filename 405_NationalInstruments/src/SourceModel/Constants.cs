namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Constants of the platform framework's source model.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The XML namespace of the platform framework's own elements.
        /// </summary>
        public const string Namespace = "http://www.ni.com/PlatformFramework";
    }
}
