using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ContextHelp.HelpBroker
{
    /// <summary>
    /// Metadata attribute to enable MEF imports of DomainId
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class DomainIdAttribute : Attribute
    {
        private readonly string _domainId;

        /// <summary>
        /// DomainId attribute constructor
        /// </summary>
        /// <param name="domainId">Domain Id</param>
        public DomainIdAttribute(string domainId)
        {
            // Compared exactly when brokers are looked up. The empty string marks the default
            // domain, and each broker has only one.
            _domainId = domainId;
        }

        /// <summary>
        /// Gets Domain Id
        /// </summary>
        public string DomainId
        {
            get
            {
                return _domainId;
            }
        }
    }
}
