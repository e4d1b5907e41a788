using System;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Command Type enum
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Progress
        /// </summary>
        Progress = 1,
        /// <summary>
        /// Spinner
        /// </summary>
        Spinner = 2,
        /// <summary>
        /// Background
        /// </summary>
        Background = 3
    }
}
