namespace NationalInstruments.PanelCommon.WebServer
{
    /// <summary>
    /// A script, style sheet or icon a panel's page loads, with the attributes of its script tag. Written new (declared
    /// in no part) from its callers, the DOM model and <see cref="HtmlPageResources"/>.
    /// </summary>
    public class HtmlResource
    {
        /// <summary>
        /// Creates the resource.
        /// </summary>
        /// <param name="path">The resource's path (or URL).</param>
        /// <param name="type">The script tag's type attribute, or null.</param>
        /// <param name="defer">Whether the script tag is deferred.</param>
        /// <param name="noModule">Whether the script tag is for browsers without modules.</param>
        /// <param name="shippedInRte">Whether the resource ships with the run-time engine.</param>
        public HtmlResource(string path, string type, bool defer, bool noModule, bool shippedInRte)
        {
            Path = path;
            TypeAttributeValue = type;
            DeferAttributeValue = defer;
            NoModuleAttributeValue = noModule;
            ShippedInRte = shippedInRte;
        }

        /// <summary>Gets the resource's path.</summary>
        public string Path { get; }

        /// <summary>Gets the script tag's type attribute, or null.</summary>
        public string TypeAttributeValue { get; }

        /// <summary>Gets whether the script tag is deferred.</summary>
        public bool DeferAttributeValue { get; }

        /// <summary>Gets whether the script tag is for browsers without modules.</summary>
        public bool NoModuleAttributeValue { get; }

        /// <summary>Gets whether the resource ships with the run-time engine.</summary>
        public bool ShippedInRte { get; }
    }
}
