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

        /// <summary>
        /// The XML local name of a native front panel element: the extended name of content copied with its panel carries
        /// it in its extra information (the content's XML name), which tells a pasted panel reference.
        /// </summary>
        public const string NativeFrontPanel = "NativeFrontPanel";
    }
}
