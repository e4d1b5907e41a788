using System;
using System.ComponentModel;
using NationalInstruments.VI.FloatToFixed;

namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Indicates that a class publicly exposes progress notifications and is capable of knowing when it's complete.
    /// </summary>
    public interface INotifyProgress
    {
        /// <summary>
        /// Gets a value indicating if processing has been completed.
        /// </summary>
        bool IsComplete { get; }
        /// <summary>
        /// Gets the progress percentage, 0 - 100.
        /// </summary>
        int ProgressPercentage { get; }
        /// <summary>
        /// Occurs when progress changes.
        /// </summary>
        event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        /// <summary>
        ///  Occurs when progress is complete.
        /// </summary>
        event EventHandler ProgressCompleted;
        /// <summary>
        /// Gets the total amount of time this action took in seconds.
        /// </summary>
        /// <remarks>
        /// This is a total number of seconds so it's a double, i.e. 1.272 is 1 second and 272 milliseconds.
        /// </remarks>
        double TimeTakenInSeconds { get; }
    }
}
