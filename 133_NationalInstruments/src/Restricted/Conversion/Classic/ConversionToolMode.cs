using System;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Represents the mode ClassicConversionTool is to run in
    /// </summary>
    internal enum ConversionToolMode
    {
        /// <summary>
        /// Conversion tool is in Convert mode
        /// </summary>
        Convert,

        /// <summary>
        /// Conversion tool is in MigrateAPI mode
        /// </summary>
        MigrateAPI,

        /// <summary>
        /// Conversion tool is in MigrateMapping mode
        /// </summary>
        [Obsolete("This functionality is no longer supported.", true)]
        MigrateMapping,

        /// <summary>
        /// Conversion tool is in ValidateMapping mode
        /// </summary>
        ValidateMapping,

        /// <summary>
        /// Conversion tool is in ScriptBasicObjects mode.
        /// </summary>
        ScriptBasicObjects
    }
}
