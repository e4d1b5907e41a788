namespace NationalInstruments.Conversion.Classic
{
    using NationalInstruments.Core;

    /// <summary>
    /// Contains mapping to implementaion readiness for conversion
    /// </summary>
    public static class ConversionCodeReadiness
    {
        /// <summary>
        /// Code readiness of ActiveX conversion
        /// </summary>
        public const CodeReadiness ActiveXCodeReadiness = CodeReadiness.Partial;

        /// <summary>
        /// Code readiness of XML conversion
        /// </summary>
        public const CodeReadiness XmlCodeReadiness = CodeReadiness.Partial;

        /// <summary>
        /// Code readiness of flushing the event queue in target
        /// </summary>
        public const CodeReadiness FlushEventQueueCodeReadiness = CodeReadiness.Broken;

        /// <summary>
        /// Code readiness of path control's browse options
        /// </summary>
        public const CodeReadiness PathControlBrowseOptionsCodeReadiness = CodeReadiness.Partial;

        /// <summary>
        /// Code readiness of copy shared lib regardless of parameter/returns
        /// </summary>
        public const CodeReadiness CopySharedLibrariesCodeReadiness = CodeReadiness.Broken;

        /// <summary>
        /// Code readiness of copy/paste control with property node, etc.
        /// </summary>
        public const CodeReadiness CopyPasteConversionCodeReadiness = CodeReadiness.Broken;
    }
}
