using System;

namespace NationalInstruments.Max
{
    /// <summary>
    /// Specifies options for how and when MAX configuration reports are generated.
    /// </summary>
    [FlagsAttribute]
    public enum ReportOptions
    {
        /// <summary>
        /// No options specified - will overwrite the report if it already exists.
        /// </summary>
        Default = 0,
        
        /// <summary>
        /// If the report file you specify already exists, then fail.
        /// </summary>
        FailIfOverwritingReport = 32768
    }
}
