using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ContextHelp.HelpBroker
{
    /// <summary>
    /// Metadata attribute to enable MEF imports of Configuration Items
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
    public sealed class ConfigurationItemsAttribute : Attribute
    {
        private readonly string _configurationItems;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="configurationItems">Configuration Items</param>
        public ConfigurationItemsAttribute(string configurationItems)
        {
            // One string per attribute, in the form "namespace[,contentType[,location]]".
            // AllowMultiple lets a broker declare several, which are read as its
            // ConfigurationItems metadata during initialization.
            _configurationItems = configurationItems;
        }

        /// <summary>
        /// Gets Configuration items
        /// </summary>
        public string ConfigurationItems
        {
            get
            {
                return _configurationItems;
            }
        }
    }
}
