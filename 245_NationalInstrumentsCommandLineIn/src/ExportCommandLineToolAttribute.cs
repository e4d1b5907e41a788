using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.CommandLineInterface
{
    /// <summary>
    /// Represents a class that provides the ICommandLineToolMetadata interface. This is needed to place the metadata in the composition container.
    /// </summary>
    /// <seealso cref="System.ComponentModel.Composition.ExportAttribute"/>
    /// <seealso cref="ICommandLineToolMetadata"/>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportCommandLineToolAttribute : ExportAttribute, ICommandLineToolMetadata
    {
        /// <summary>
        /// Constructor for ExportCommandLineToolAttribute class. Implements a localization scheme for the parameters.
        /// </summary>
        /// <param name="typeToLocateResources">Any type in the assembly containing the string resources</param>
        /// <param name="commandName">The command line tool name used on the command line </param>
        /// <param name="commandHelpKey">The help string shows up when the user queries for help on the given command line tool.</param>
        /// <param name="optionsHelpKeys">
        /// The set of strings to be displayed for options help. These strings are displayed verbatim in the help screen.
        /// The first instance of this array should be split by spaces into two sections. The first is the set of commands separated by commas to trigger the functionality that is shown.
        /// The second is the help for this specific command.
        /// </param>
        public ExportCommandLineToolAttribute(Type typeToLocateResources, string commandName, string commandHelpKey, string[] optionsHelpKeys)
            : this(typeToLocateResources, null, commandName, commandHelpKey, optionsHelpKeys)
        {
        }

        /// <summary>
        /// Constructor for ExportCommandLineToolAttribute class. Implements a localization scheme for the parameters.
        /// </summary>
        /// <param name="typeToLocateResources">Any type in the assembly containing the string resources</param>
        /// <param name="resourceName">The resource name for the string resources (leave null to search for use the type's first resource)</param>
        /// <param name="commandName">The command line tool name used on the command line </param>
        /// <param name="commandHelpKey">The help string shows up when the user queries for help on the given command line tool.</param>
        /// <param name="optionsHelpKeys">The set of strings to be displayed for options help. These strings are displayed verbatim in the help screen.
        /// The first instance of this array should be split by spaces into two sections. The first is the set of commands separated by commas to trigger the functionality that is shown.
        /// The second is the help for this specific command.</param>
        public ExportCommandLineToolAttribute(Type typeToLocateResources, string resourceName, string commandName, string commandHelpKey, string[] optionsHelpKeys)
            : base(typeof(CommandLineTool))
        {
            // The raw keys are stored first, so they stay as the displayed text when no resources
            // are found.
            CommandName = commandName;
            CommandHelp = commandHelpKey;

            // A null or empty result means the assembly has no usable string resources. Both help
            // texts then stay as the raw keys.
            var localizedStringsFullName = LocalizationHelpers.GetValidatedLocalizedStringsResourcesName(typeToLocateResources.Assembly, resourceName);
            if (!string.IsNullOrEmpty(localizedStringsFullName))
            {
                var commandHelpLocalized = LocalizationHelpers.GetLocalizedString(typeToLocateResources.Assembly, commandHelpKey, localizedStringsFullName);
                // A key with no localized string keeps the key itself as the help text.
                if (!string.IsNullOrEmpty(commandHelpLocalized))
                {
                    CommandHelp = commandHelpLocalized;
                }
            }

            // Entries alternate prototype then description. LazyCommand rejects an odd count and
            // requires each description to equal the one the tool passes to AddOption, so
            // localized text here must match what the tool registers.
            OptionsHelp = optionsHelpKeys;
            if (!string.IsNullOrEmpty(localizedStringsFullName))
            {
                // optionsHelpKeys must be non-null when resources are found. Every entry,
                // prototypes included, is looked up and falls back to its key. ToArray makes the
                // lookups run once, here in the constructor.
                OptionsHelp = optionsHelpKeys.Select(optionsHelpKey =>
                {
                    var optionsHelpLocalized = LocalizationHelpers.GetLocalizedString(typeToLocateResources.Assembly, optionsHelpKey, localizedStringsFullName);
                    return string.IsNullOrEmpty(optionsHelpLocalized) ? optionsHelpKey : optionsHelpLocalized;
                }).ToArray();
            }
        }

        /// <summary>
        /// Constructor for ExportCommandLineToolAttribute class.
        /// </summary>
        /// <param name="commandName">The command line tool name used on the command line </param>
        /// <param name="commandHelp">The help string shows up when the user queries for help on the given command line tool.</param>
        /// <param name="optionsHelp">The set of strings to be displayed for options help. These strings are displayed verbatim in the help screen.
        /// The first instance of this array should be split by spaces into two sections. The first is the set of commands separated by commas to trigger the functionality that is shown.
        /// The second is the help for this specific command.</param>
        [Obsolete("Use the constructor that takes a localized string resources type", true)]
        public ExportCommandLineToolAttribute(string commandName, string commandHelp, string[] optionsHelp)
            : base(typeof(CommandLineTool))
        {
            // The Obsolete error flag makes any compiled use fail. The values would be taken
            // verbatim, with no localization.
            CommandName = commandName;
            CommandHelp = commandHelp;
            OptionsHelp = optionsHelp;
        }

        /// <summary>
        /// Accessor to the command name for this CommandLineTool.
        /// </summary>
        public string CommandName { get; }

        /// <summary>
        /// Accessor to the string that appears in the application's --help output for the command line tool
        /// </summary>
        public string CommandHelp { get; }

        /// <summary>
        /// Accessor to the set of metadata strings relevant to getting help on the set of commands. The strings are returned verbatim to the command line.
        /// The first instance of this array should be split by spaces into two sections. The first is the set of commands separated by commas to trigger the functionality that is shown.
        /// The second is the help for this specific command.
        /// </summary>
        public IEnumerable<string> OptionsHelp { get; }
    }
}
