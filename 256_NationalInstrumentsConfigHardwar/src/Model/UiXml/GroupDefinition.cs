using System.Collections.Generic;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Represents a Group Definition element parsed from xml.
    /// </summary>
    public class GroupDefinition : DefinitionBase
    {
        /// <summary>
        /// Gets the caption for the group.
        /// </summary>
        public string Caption { get; internal set; }

        /// <summary>
        /// Gets the properties, separators and subgroups contained in this group.
        /// </summary>
        public List<ContentDefinition> Contents { get; internal set; }

        /// <summary>
        /// Gets the commands contained in this group.
        /// </summary>
        public List<CommandDefinition> Commands { get; internal set; }

        /// <summary>
        /// Gets the messages.
        /// </summary>
        public List<MessageDefinition> Messages { get; internal set; }
    }
}
