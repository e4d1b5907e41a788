namespace NationalInstruments.SystemModel
{
    using System;
    using System.Xml.Linq;
    using NationalInstruments.Core;
  
    /// <summary>
    /// Define the slot connector information.
    /// </summary>
    [StableApi]
    public class SlotConnectorInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SlotConnectorInfo" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="definitionName">The definition name.</param>
        public SlotConnectorInfo(string name, XName definitionName)
        {
            // Only the definition name is required; the name may be null and is stored as given.
            if (definitionName == null)
            {
                throw new ArgumentNullException("definitionName");
            }

            // Both values are fixed here, since the setters are private.
            this.Name = name;
            this.DefinitionName = definitionName;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the definition name.
        /// </summary>
        public XName DefinitionName
        {
            get;
            private set;
        }
    }
}
