using System.Text.RegularExpressions;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.NameValidation
{
    // Written new: the DAQmx name rules the plug-in's hardware alias checks call (285/368's DaqHardwareAliasChecker and
    // DaqHardwareAliasService); no part holds them. A device name follows the system designer's hardware-name rule.

    /// <summary>
    /// The kind of name a DAQmx name validation checks.
    /// </summary>
    public enum NameValidationType
    {
        /// <summary>A device name (a hardware alias).</summary>
        Device
    }

    /// <summary>
    /// The outcome of a DAQmx name validation.
    /// </summary>
    public enum NameValidationResult
    {
        /// <summary>The name may be used.</summary>
        Valid,

        /// <summary>The name is empty or holds a character hardware names cannot hold.</summary>
        Invalid
    }

    /// <summary>
    /// Validates the names DAQmx gives its devices.
    /// </summary>
    public static class NameValidator
    {
        /// <summary>
        /// Validates <paramref name="name"/> as a name of the given type: not empty, and none of the characters
        /// hardware names cannot hold (<see cref="ValidateNameServiceBuilder.HardwareInvalidCharacters"/>).
        /// </summary>
        public static NameValidationResult ValidateName(string name, NameValidationType type)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, ValidateNameServiceBuilder.HardwareInvalidCharactersRegex)
                ? NameValidationResult.Valid
                : NameValidationResult.Invalid;
        }
    }
}
