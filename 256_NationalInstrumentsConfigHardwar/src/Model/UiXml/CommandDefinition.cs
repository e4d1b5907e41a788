using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Repreents a command used to do something like updating the firmware, or a device, or browsing to an external
    /// website.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Can only subclass from CommandAction")]
    public class CommandDefinition : DefinitionBase
    {
        /// <summary>
        /// Gets the caption that should be used when presenting the command to the user
        /// </summary>
        public string Caption { get; internal set; }

        /// <summary>
        /// Gets what action the command should take when invoked
        /// </summary>
        public CommandAction Action { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this command's visibility property will be set by some rule.
        /// </summary>
        /// <c>true</c> if the command will show in the UI; otherwise, <c>false</c>.
        public bool IsVisible { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this command's enabled property will be set by some rule.
        /// </summary>
        /// <c>true</c> if the command will be clickable in the UI; otherwise, <c>false</c>.
        public bool IsEnabled { get; internal set; }

        /// <summary>
        /// Retrieves whether or not this command is the one specific by the given ID
        /// </summary>
        /// <param name="id">ID we're hoping this command is</param>
        /// <returns>True if it is, false if it's not</returns>
        public bool CommandIDMatches(string id)
        {
            // The match ignores case, so "reset" and "Reset" are the same command.
            return string.Equals(ID, id, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Retrieves whether or not we need to show the save dialog after this command executes
        /// </summary>
        /// <returns><c>true</c> if the command requires the save dialog; otherwise, false.</returns>
        public bool RequiresSave()
        {
            // Only these command IDs ask for the save dialog after running. Other commands never
            // do.
            return CommandIDMatches("UpdateFirmware") ||
                   CommandIDMatches("EraseFirmware") ||
                   CommandIDMatches("SelfCal") ||
                   CommandIDMatches("SelfTest") ||
                   CommandIDMatches("Reset");
        }
    }
}
