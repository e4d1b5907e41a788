using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Trigger configuration metadata.
    /// </summary>
    public class TriggerConfigurationTypeMetadataImplementation : MetadataViewBase, ITriggerConfigurationTypeMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerConfigurationTypeMetadataImplementation"/> class.
        /// </summary>
        /// <param name="metadataValues">The metadata values.</param>
        public TriggerConfigurationTypeMetadataImplementation(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// Gets the name of the trigger.
        /// </summary>
        /// <value>
        /// The name of the trigger.
        /// </value>
        public string TriggerName { get; private set; }
    }
}
