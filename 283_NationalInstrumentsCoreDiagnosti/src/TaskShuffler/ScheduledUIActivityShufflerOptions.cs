using System.ComponentModel.Composition;

namespace NationalInstruments.Core.Diagnostics.TaskShuffler
{
    /// <summary>
    /// Class to hold Task Shuffling options for ScheduledActivities.
    /// </summary>
    public static class ScheduledUIActivityShufflerOptions
    {
        /// <summary>
        /// Gets/Sets the Shuffling State of ScheduledActivities.
        /// </summary>
        /// <remarks>
        /// This class is internal to avoid any misuse. Publicly exposed <code>IsShufflingEnabled</code> will handle the complete enable/disable of task shuffling.
        /// </remarks>
        public static TaskShuffleType ScheduledActivityShufflingState { get; private set; } = TaskShuffleType.None;

        /// <summary>
        /// Gets/Sets the mechanism to shuffle UI Tasks. 
        /// </summary>
        /// <remarks>One can select whether UI tasks should be interleaved along with background tasks or the whole UI queue should be shuffled.</remarks>
        public static UITaskShuffleMechanism UITaskShuffleMechanism { get; set;}

        /// <summary>
        /// Gets/Sets whether should shufffle ScheduledActivities. This will enable/disable the Diagnostics.TaskShuffling
        /// </summary>
        public static bool IsShufflingEnabled
        {
            // Shuffling counts as enabled when either state is on, so a background-only setting
            // also reports true.
            get { return ScheduledActivityShufflingState != TaskShuffleType.None || TaskShufflerOptions.BackgroundTaskShufflingState != TaskShuffleType.None; }
            set
            {
                if (value)
                {
                    // The UI state is set before the background queue is replaced, so both states
                    // are on together afterwards.
                    ScheduledActivityShufflingState = TaskShuffleType.Shuffle;

                    // Enable background task shuffling as its the only way to shuffle ScheduledActivities.
                    TaskShufflerOptions.EnableBackgroundTaskShuffling();
                }
                else
                {
                    // Turning off also restores a plain background queue; the old queue is not
                    // flushed here.
                    ScheduledActivityShufflingState = TaskShuffleType.None;

                    // Disable background task shuffling to return to the state.
                    TaskShufflerOptions.DisableBackgroundTaskShuffling();
                }
            }
        }
    }
}
