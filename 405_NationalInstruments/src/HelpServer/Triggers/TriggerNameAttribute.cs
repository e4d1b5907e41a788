using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Names the trigger that an exported <see cref="ITriggerConfigurationType"/> configures; the name is the export's
    /// <see cref="ITriggerConfigurationTypeMetadata.TriggerName"/> metadata.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class TriggerNameAttribute : Attribute, ITriggerConfigurationTypeMetadata
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TriggerNameAttribute"/> class.
        /// </summary>
        /// <param name="triggerName">The trigger's name.</param>
        public TriggerNameAttribute(string triggerName)
        {
            TriggerName = triggerName;
        }

        /// <inheritdoc/>
        public string TriggerName { get; }
    }
}
