/*
 * Forwards each registration call to a fixed set of strategies and merges the namespaces they
 * report.
 */
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Registration strategy that forwards to several other registration strategies.
    /// </summary>
    internal sealed class AggregateRegistrationStrategy : IRegistrationStrategy
    {
        private readonly IEnumerable<IRegistrationStrategy> _strategies;

        public AggregateRegistrationStrategy(params IRegistrationStrategy[] strategies)
        {
            _strategies = strategies;
        }

        /// <summary>
        /// Calls the strategies in the order they were given to the constructor; an exception from
        /// one stops the ones after it.
        /// </summary>
        public void Register(XName name1, XName name2)
        {
            foreach (var strategy in _strategies)
            {
                strategy.Register(name1, name2);                
            }
        }

        public void RegisterAll()
        {
            foreach (var strategy in _strategies)
            {
                strategy.RegisterAll();
            }
        }
        
        public IEnumerable<XNamespace> Namespaces
        {
            get
            {
                // Namespaces repeated across strategies appear once. The query is lazy, so it runs
                // again on each enumeration.
                return _strategies.SelectMany(x => x.Namespaces).Distinct();
            }
        }
    }
}
