namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the behavior for opening a log file.
    /// </summary>
    internal enum LoggingOperation
    {
        /// <summary>
        /// Opens an existing log file for modification. 
        /// If the log file does not exist, NI-DAQmx returns an error.
        /// </summary>
        Open = 10437,

        /// <summary>
        /// Opens an existing log file for modification or creates a 
        /// new log file if the file does not exist.
        /// </summary>
        OpenOrCreate = 15846,

        /// <summary>
        /// Creates a new log file. If a log file already exists, 
        /// NI-DAQmx overwrites the log file.
        /// </summary>
        CreateOrReplace = 15847,

        /// <summary>
        /// Creates a new log file. If a log file already exists, 
        /// NI-DAQmx returns an error.
        /// </summary>
        Create = 15848
    }
}
