using NationalInstruments.Skyline.MessageBus;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.SkylineUtilities.HealthMonitoring
{
    public static class SystemParameterUtilities
    {
        /// <summary>
        /// The server's own ids "localhost" and "master" in any case get a fixed name before the
        /// map is consulted; the map must not be null for other ids.
        /// </summary>
        public static string GetSystemDisplayString(string minionId, Dictionary<string, string> minionIdToNameMap)
        {
            if (string.IsNullOrEmpty(minionId))
            {
                return "Unknown System";
            }

            // Check for the display string of the System Link Server and return.
            if (minionId.EqualsIgnoringCase("localhost") || minionId.EqualsIgnoringCase("master"))
            {
                return "SystemLink Server";
            }

            // A missing or empty name falls back to the id itself, so the result is never empty
            // for a non-empty id.
            if (!minionIdToNameMap.TryGetValue(minionId, out var systemDisplayString) || string.IsNullOrEmpty(systemDisplayString))
            {
                // Fall back to the the minionId as the displayString if the displayName isn't available for some reason.
                systemDisplayString = minionId;
            }

            return systemDisplayString;
        }
    }
}
