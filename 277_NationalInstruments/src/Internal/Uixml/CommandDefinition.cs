/*
 * Holds a command's parsed caption, description, action and flags, and matches its ID without
 * regard to case. RequiresSave picks out the firmware and diagnostic commands.
 */
using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// XmlCommandDefinition represents a command child element under a XmlItem or 
    /// or a Command Template.
    /// </summary>
    public class CommandDefinition : DefinitionBase
    {
        public string Caption { get; internal set; }

        public string Description { get; internal set; }

        public CommandAction Action { get; internal set; }

        public bool RunAsDefault { get; internal set; }

        public bool IsVisible { get; internal set; }

        public bool IsEnabled { get; internal set; }

        public bool CommandIDMatches(string id)
        {
            // Ordinal ignore-case comparison, so "SelfTest" matches "selftest" under any culture.
            // A null ID matches only a null argument.
            return string.Equals(ID, id, StringComparison.OrdinalIgnoreCase);
        }

        public bool RequiresSave()
        {
            // True for five IDs: update firmware, erase firmware, self-calibration, self-test and
            // reset. The change-calibration-password ID is not among them.
            return CommandIDMatches(ItemXmlConstants.UpdateFirmwareCommandID) ||
                CommandIDMatches(ItemXmlConstants.EraseFirmwareCommandID) ||
                CommandIDMatches(ItemXmlConstants.DiagnosticSelfCalCommandID) ||
                CommandIDMatches(ItemXmlConstants.DiagnosticSelfTestCommandID) ||
                CommandIDMatches(ItemXmlConstants.DiagnosticResetCommandID);
        }
    }
}
