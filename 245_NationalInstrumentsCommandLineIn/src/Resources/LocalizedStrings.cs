// Written new: the string table of the command-line host (the tree holds none of its text).
namespace NationalInstruments.CommandLineInterface.Resources
{
    /// <summary>
    /// Holds the host's message texts as compile-time constants, so they are not looked up by
    /// culture. Texts with {0} or {1} are filled through string.Format by their callers;
    /// OptionCollection.Parse, for one, puts the missing option's name into MissingRequiredOption.
    /// </summary>
    internal static class LocalizedStrings
    {
        internal const string ApplicationNotLicensedMessage = "{0} is not licensed. Activate its licence and run the command again.";
        internal const string LoadingCLIMessage = "Loading the {0} command line interface...";
        /// <summary>
        /// The non-verbose text stands alone, while the verbose one ends in a colon so that the
        /// details can follow it.
        /// </summary>
        internal const string AssertionFailureNonVerbose = "An internal error occurred. Run again with --verbose for details.";
        internal const string AssertionFailureVerbose = "An internal error occurred:";
        internal const string DialogEncountered_Text = "A dialog was shown and answered with its default:";
        internal const string DialogShowing_Message = "{0}";
        internal const string Help_Usage_General = "Usage: {0}";
        internal const string Help_Usage_Help = "Help on a command: {0} or {1}";
        internal const string GlobalOptionsHelp_Header = "Global options:";
        internal const string GlobalOptionsHelp_VerboseDescription = "Writes detailed output.";
        internal const string Help_AvailableCommandsHeader = "Available commands:";
        internal const string ExtraCharactersFound = "Arguments not used: {0}";
        internal const string Help_CommandHeader = "Command:";
        internal const string Help_CommandOptionsHeader = "Options:";
        /// <summary>
        /// Both this text and the next concern the exported OptionsHelp. That list gives a
        /// prototype and then a description for each option, so a well-formed list always has an
        /// even number of entries.
        /// </summary>
        internal const string ToolHasOddNumberOfOptionsInMetadata = "The command's exported options help has an odd number of entries (each option needs a prototype and a description).";
        internal const string ToolOptionsDoNotMatch = "The command's exported options help does not match the options it parses.";
        internal const string MissingRequiredOption = "Missing required option '{0}'.";
    }
}
