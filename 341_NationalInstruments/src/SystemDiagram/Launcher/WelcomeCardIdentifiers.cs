using System;

namespace NationalInstruments.SystemDiagram.Launcher
{
    /// <summary>
    /// public static class hosting all shared known welcome card identifiers
    /// </summary>
    public static class WelcomeCardIdentifiers
    {
        /// <summary>
        /// Welcome card ID for the system wizard Discovered System card for targets discovered via dns-sd.
        /// </summary>
        public static readonly Guid CreateDiscoveredSystemWelcomeCardId = new Guid("{DE78DBAB-2137-412D-BA9C-CBA63B4A97E9}");
    }
}
