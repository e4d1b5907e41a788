using System;
using NationalInstruments.SystemsManagementService.Infrastructure.Minion;
using NationalInstruments.SystemsManagementService.WebApi.Core.Reports;

#nullable enable

namespace NationalInstruments.SystemsManagementService.WebApi.Core.Minions
{
    public static class MinionEntryExtensions
    {
        /// <summary>
        /// Is minion "healthy" mean is minion connected and refreshed its status within predefined period.
        /// </summary>
        /// <param name="minion"></param>
        /// <returns>true if minion is in "healthy" state, false otherwise</returns>
        public static bool IsConnectedAndRefreshedSuccessfully(this MinionEntry minion)
        {
            // Healthy only when state is Connected and the last presence falls within
            // MinionHealthyPeriod of the local clock.
            return (minion.Connected.Data.State == MinionState.Connected) &&
                (minion.Connected.LastPresentTimestamp >
                    DateTime.Now.Subtract(MinionConnectionConstants.MinionHealthyPeriod));
        }

        /// <summary>
        /// Is minion "locked" or not. Locking prevents destructive remote operations on minion.
        /// </summary>
        /// <param name="minion"></param>
        /// <returns>true if minion is in "locked" state, false otherwise</returns>
        public static bool IsLocked(this MinionEntry minion)
        {
            // The unboxing cast throws InvalidCastException if the grain is present but not a
            // bool.
            return ((minion.Grains != null) &&
                minion.Grains.Data.ContainsKey(SystemConstants.SYSTEM_KEY_LOCKED) &&
                (bool)minion.Grains.Data[SystemConstants.SYSTEM_KEY_LOCKED]);
        }
    }
}
