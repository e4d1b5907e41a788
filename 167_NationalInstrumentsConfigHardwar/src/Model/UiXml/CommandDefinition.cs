using System;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A command which is used to perform some operation on a resource in the hardware system.
    /// </summary>
    public class CommandDefinition
        : DefinitionBase
    {
        /// <summary>
        /// Gets or sets the caption of the definition.
        /// </summary>
        public string Caption
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        public CommandAction Action
        {
            get;
            set;
        }

        /// <summary>
        /// Evaluates if the specified command action id matches the provided value.
        /// </summary>
        /// <remarks>Equality is case-insensitive.</remarks>
        /// <param name="id">The id to test.</param>
        /// <returns><c>true</c> if when evaluated equality applies; false otherwise.</returns>
        public bool CommandIDMatches(string id)
        {
            // A null ID matches only a null id.
            return string.Equals(ID, id, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines if the command action requires a re-save of the device after it is executed.
        /// </summary>
        /// <returns>True if a user should click save after this command has executed; otherwise, false.</returns>
        public bool RequiresSave()
        {
            // These commands can change the device's state, so a save is asked for afterwards;
            // matching ignores case.
            return this.CommandIDMatches("updatefirmware") ||
                   this.CommandIDMatches("erasefirmware") ||
                   this.CommandIDMatches("selfcal") ||
                   this.CommandIDMatches("selftest") ||
                   this.CommandIDMatches("reset");
        }
    }
}
