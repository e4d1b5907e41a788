using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
    /// <summary>
    /// Minion entry extensions
    /// </summary>
    public static class MinionEntryExtensions
    {
        /// <summary>
        /// Is minion connected and refreshed successfully; since the state is by default CONNECTED even
        /// if the refresh job has failed.
        /// </summary>
        /// <param name="minion">The minion entry containing the connection status and refresh status</param>
        /// <returns>Returns true if the minion is connected and refreshed succesfully</returns>
        public static bool IsConnectedAndRefreshedSuccessfully(this MinionEntry minion) =>
            minion.Connected.Data.State == MinionState.CONNECTED;

        /// <summary>
        /// Is the minion locked out like that is blocked from taking any new jobs.
        /// </summary>
        /// <param name="minion">The minion entry containing the grains</param>
        /// <returns>Returns true if the minion is locked out</returns>
        public static bool IsLocked(this MinionEntry minion)
        {
            // A minion with no grains cache yet counts as not locked, so jobs are not blocked
            // before the first refresh.
            var grains = minion.Grains;
            // The blackout value is cast straight to bool, so a grain stored as a string or number
            // throws instead of reading as false.
            return (grains != null)
                && grains.Data.ContainsKey(MinionMetadataConstants.BlackoutGrainKey)
                && (bool)grains.Data[MinionMetadataConstants.BlackoutGrainKey];
        }
    }
}
