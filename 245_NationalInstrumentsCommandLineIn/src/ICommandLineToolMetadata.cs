using System.Collections.Generic;

namespace NationalInstruments.CommandLineInterface
{
    // Written new (no part declares it): the metadata view of an exported CommandLineTool, the members that
    // ExportCommandLineToolAttribute gives it.

    /// <summary>The metadata of an exported command-line tool.</summary>
    public interface ICommandLineToolMetadata
    {
        /// <summary>Gets the command's name on the command line.</summary>
        string CommandName { get; }

        /// <summary>Gets the command's help.</summary>
        string CommandHelp { get; }

        /// <summary>Gets the help of the command's options: prototype, then description, for each option.</summary>
        IEnumerable<string> OptionsHelp { get; }
    }
}
