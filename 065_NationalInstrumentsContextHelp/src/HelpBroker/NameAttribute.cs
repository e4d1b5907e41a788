using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ContextHelp.HelpBroker
{
    /// <summary>
    /// Metadata attribute to enable MEF imports of Name
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
    public sealed class NameAttribute : Attribute
    {
        private readonly string _name;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name</param>
        public NameAttribute(string name)
        {
            // The name that configuration entries resolve to. Together with the domain id, it
            // selects a broker in HelpBrokerFactory, compared case-sensitively.
            _name = name;
        }

        /// <summary>
        /// Gets Name
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
        }
    }
}
