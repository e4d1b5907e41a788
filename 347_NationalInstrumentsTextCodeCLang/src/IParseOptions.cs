using System;
using System.Collections.Generic;

namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// A class that holds options necessary to parse a C file.
    /// </summary>
    public interface IParseOptions
    {

        /// <summary>
        /// A List of Include Directories necessary to properly parse this file.  They must
        /// be listed with the absolute path. Relative paths are allowed in the filenames
        /// of the files passed to the LibClang interface.
        /// </summary>
        IEnumerable<String> IncludeDirectories { get; }

        /// <summary>
        /// A List of ALL preprocessor defines necessary to properly compile this.
        /// </summary>
        IEnumerable<String> CompilerDefines { get; }

        /// <summary>
        /// All options necessary to the target platform, besides the defines.
        /// </summary>
        IEnumerable<String> ParseOptions { get; }

        /// <summary>
        /// All of the defines the user has entered as properties of the files.
        /// </summary>
        IEnumerable<String> UsersCompilerDefinitions { get; }
        /// <summary>
        /// Location of files the user has set as well.
        /// </summary>
        IEnumerable<String> UsersIncludeDirectories { get; }
    }
}
