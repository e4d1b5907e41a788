/*
 * Answers terminal queries by opening a fresh MXLCSession on each call, creating its native
 * session synchronously, refreshing and copying its device cache, and then flattening each
 * device's public terminals into "/device/terminal" names. Advanced terminals are left out.
 */
namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Class that supplies terminal information for the specified devices and optionally
    /// all available terminals in the system.
    /// </summary>
    internal sealed class TerminalsInformation : ITerminalsInformation
    {
        /// <inheritdoc />
        public IReadOnlyCollection<string> GetAvailableTerminals()
        {
            using (var session = new MXLCSession())
            {
                // CreateSession must run before RefreshTerminalCache. If the native library is
                // missing, it leaves an invalid handle, so the refresh does nothing and the result
                // is empty.
                session.CreateSession();
                session.RefreshTerminalCache();
                return session.GetTerminalCache()
                    .SelectMany(terminal => terminal.PublicTerminals)
                    .Select(terminal => terminal.FullyQualifiedName)
                    .ToList();
            }
        }

        /// <inheritdoc />
        public IReadOnlyCollection<string> GetTerminalsForDevices(IEnumerable<string> deviceNames)
        {
            IList<DeviceInfo> cacheCopy;
            using (var session = new MXLCSession())
            {
                session.CreateSession();
                session.RefreshTerminalCache();
                cacheCopy = session.GetTerminalCache();
            }

            // Runs on the copied list after the session is disposed; device names not in the
            // system match nothing.
            return cacheCopy.Where(device => deviceNames.Contains(device.DeviceName)).SelectMany(
                    device => device.PublicTerminals.Select(terminal => terminal.FullyQualifiedName))
                .ToList();
        }
    }
}
