using System;

namespace NationalInstruments.ContextHelp.ConfigurationSettings
{
    /// <summary>
    /// One configuration line: a help id namespace pattern and the broker, content type and
    /// location used for ids under it.
    /// </summary>
    public class ContextHelpConfigurationItem
    {
        /// <summary>
        /// Gets or sets HelpId Namespace
        /// </summary>
        public string HelpIdNamespace { get; set; }
        /// <summary>
        /// Gets or sets Broker or HelpBrokerName
        /// </summary>
        public string Broker { get; set; }
        /// <summary>
        /// Gets or sets Content Type
        /// </summary>
        public string ContentType { get; set; }
        /// <summary>
        /// Gets or sets location
        /// </summary>
        public string Location { get; set; }


        /// <summary>
        /// Constructor
        /// </summary>
        public ContextHelpConfigurationItem()
        {
        }
    }
}
