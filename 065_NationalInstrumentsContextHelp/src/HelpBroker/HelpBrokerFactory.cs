/*
 * Picks one of the brokers collected by MEF by matching its name and domain id. Brokers are
 * imported lazily along with their metadata, so only the matched broker gets created.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;

namespace NationalInstruments.ContextHelp.HelpBroker
{
    [Export(typeof(HelpBrokerFactory))]
    public class HelpBrokerFactory
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification="TODO")]
        [ImportMany(typeof(IHelpBroker), AllowRecomposition = true)]
        public Collection<Lazy<IHelpBroker, IHelpBrokerMetadata>> HelpBrokers { get; set; }

        public IHelpBroker GetHelpBroker(string helpBrokerName, string domainId)
        {
            // A null domain id is treated as the empty domain, where brokers registered with an
            // empty DomainId are found.
            domainId = domainId == null ? String.Empty : domainId;
            
            if (HelpBrokers == null)
            {
                return null;
            }

            IHelpBroker returnValue = null;

            foreach (var helpBroker in HelpBrokers)
            {
                // The name comparison is case-sensitive, and the first broker in collection order
                // whose name and domain both match wins; the result is null if none match.
                if (helpBroker.Metadata.Name.Equals(helpBrokerName) &&
                    helpBroker.Metadata.DomainId == domainId)
                {
                    // Lazy caches its value, so repeated lookups return the same broker instance.
                    returnValue = helpBroker.Value;
                    break;
                }
            }
            return returnValue;
        }
    }
}
