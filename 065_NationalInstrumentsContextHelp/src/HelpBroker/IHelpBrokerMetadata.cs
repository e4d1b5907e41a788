using System.Collections.Generic;
using System.ComponentModel;

#pragma warning disable 1591
namespace NationalInstruments.ContextHelp.HelpBroker
{
    /// <summary>
    /// IHelpBrokerMetadata Exported interface 
    /// </summary>
    public interface IHelpBrokerMetadata
    {
        /// <summary>
        /// The name of the HelpBroker.
        /// </summary>
        /// <remarks>Display names and HelpBroker names have no relationship.  Display shown to user
        /// is in the instructions generated for actual help brokers.</remarks>
        string Name { get; }

        /// <summary>
        /// A string representing the Domain that the help manatger represents.
        /// </summary>
        [DefaultValue("")]
        string DomainId { get; }

        /// <summary>
        /// A collection of Help items to which the help manager is interested in.
        /// </summary>
        [DefaultValue(null)]
        IEnumerable<string> ConfigurationItems { get; }
    }
}
#pragma warning restore 1591
