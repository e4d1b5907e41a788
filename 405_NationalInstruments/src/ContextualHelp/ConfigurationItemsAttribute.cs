using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ContextualHelp
{
    /// <summary>
    /// Metadata attribute describing the help configuration items of a class.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ConfigurationItemsAttribute : Attribute
    {
        /// <summary>
        /// Only one group of fields is ever filled: the single-string constructor sets just this
        /// one, the others set the four ID fields and leave this null.
        /// </summary>
        private readonly string _configurationItems;
        private readonly string _domainId;
        private readonly string _helpId;
        private readonly string _contentType;
        private readonly string _location;

        /// <summary>
        /// Creates the attribute from a configuration items string.
        /// </summary>
        /// <param name="configurationItems">The configuration items.</param>
        public ConfigurationItemsAttribute(string configurationItems)
        {
            // With this constructor DomainId, HelpId, ContentType and Location all stay null, not
            // empty.
            _configurationItems = configurationItems;
        }

        /// <summary>
        /// Creates the attribute from a domain ID and a help ID.
        /// </summary>
        /// <param name="domainId">The domain ID.</param>
        /// <param name="helpId">The help ID.</param>
        public ConfigurationItemsAttribute(string domainId, string helpId)
            : this(domainId, helpId, string.Empty)
        {
        }

        /// <summary>
        /// Creates the attribute from a domain ID, a help ID and a content type.
        /// </summary>
        /// <param name="domainId">The domain ID.</param>
        /// <param name="helpId">The help ID.</param>
        /// <param name="contentType">The content type.</param>
        public ConfigurationItemsAttribute(string domainId, string helpId, string contentType)
            : this(domainId, helpId, contentType, string.Empty)
        {
        }

        /// <summary>
        /// Creates the attribute from a domain ID, a help ID, a content type and a location.
        /// </summary>
        /// <param name="domainId">The domain ID.</param>
        /// <param name="helpId">The help ID.</param>
        /// <param name="contentType">The content type.</param>
        /// <param name="location">The location.</param>
        public ConfigurationItemsAttribute(string domainId, string helpId, string contentType, string location)
        {
            // Omitted trailing values from the shorter constructors arrive here as empty strings,
            // so they are empty rather than null.
            _domainId = domainId;
            _helpId = helpId;
            _contentType = contentType;
            _location = location;
        }

        /// <summary>
        /// Gets the configuration items.
        /// </summary>
        public string ConfigurationItems
        {
            get { return _configurationItems; }
        }

        /// <summary>
        /// Gets the domain ID.
        /// </summary>
        public string DomainId
        {
            get { return _domainId; }
        }

        /// <summary>
        /// Gets the help ID.
        /// </summary>
        public string HelpId
        {
            get { return _helpId; }
        }

        /// <summary>
        /// Gets the content type.
        /// </summary>
        public string ContentType
        {
            get { return _contentType; }
        }

        /// <summary>
        /// Gets the location.
        /// </summary>
        public string Location
        {
            get { return _location; }
        }
    }
}
