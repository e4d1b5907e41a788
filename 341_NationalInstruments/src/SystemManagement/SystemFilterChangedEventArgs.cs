using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents an event arguments class giving information about filter options changing
    /// </summary>
    internal sealed class SystemFilterChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oldOption">Old option</param>
        /// <param name="newOption">New option</param>
        public SystemFilterChangedEventArgs(SystemFilterOption oldOption, SystemFilterOption newOption)
        {
            // Both values are stored as given; no check is made that they differ.
            OldOption = oldOption;
            NewOption = newOption;
        }

        /// <summary>
        /// Old filter option
        /// </summary>
        public SystemFilterOption OldOption { get; }

        /// <summary>
        /// New filter option
        /// </summary>
        public SystemFilterOption NewOption { get; }
    }
}
