using System;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// XmlCommandTemplate represents a command template defintion under a 
    /// commandTemplates element.
    /// </summary>
    class CommandTemplate : IVersioned
    {
        public string ID { get; set; }

        /// <summary>
        /// Carries the version that IVersioned requires.
        /// </summary>
        public CustomVersion Version { get; set; }

        public string Caption { get; set; }

        public string Description { get; set; }

        public CommandAction Action { get; set; }
    }
}
