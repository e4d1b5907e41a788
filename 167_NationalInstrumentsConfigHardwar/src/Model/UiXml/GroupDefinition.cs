using System.Collections.Generic;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// The definition of a group of related items which are displayed in the user interface.
    /// </summary>
    public class GroupDefinition : DefinitionBase
    {
        /// <summary>
        /// Gets or sets the caption for the label that is shown above the group.
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// Gets or sets the group's sub-groups or properties.
        /// </summary>
        public List<ContentDefinition> Contents { get; set; }

        /// <summary>
        /// Gets or sets the group's commands (i.e. buttons).
        /// </summary>
        public List<CommandDefinition> Commands { get; set; }
    }
}
