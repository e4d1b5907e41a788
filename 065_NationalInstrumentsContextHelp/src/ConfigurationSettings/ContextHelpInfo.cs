using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ContextHelp.ConfigurationSettings
{
    /// <summary>
    /// Context Help information like Help Id, Broker Name, Content type of the help file and the pointer
    /// to the help content (like an url for html).
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal class ContextHelpInfo
    {
        /// <summary>
        /// Gets or sets HelpId
        /// </summary>
        public string HelpId { get; set; }
        /// <summary>
        /// Gets or sets HelpBroker or Broker Name
        /// </summary>
        public string Broker { get; set; }
        /// <summary>
        /// Gets or sets Content Type
        /// </summary>
        public string ContentType { get; set; }
        /// <summary>
        /// Gets or sets Location
        /// </summary>
        public string Location { get; set; }
    }

}
