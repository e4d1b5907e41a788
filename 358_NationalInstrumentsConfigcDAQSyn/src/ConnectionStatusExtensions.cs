/*
 * Maps a ConnectionStatus to its display text from the StringLibrary resources; Unknown and any
 * value outside the named cases both give the unknown text.
 */
using NationalInstruments.Config.cDAQSync.Resources;

namespace NationalInstruments.Config.cDAQSync
{
    public static class ConnectionStatusExtensions
    {
        public static string ToLocalString(this ConnectionStatus connectionStatus)
        {
            switch (connectionStatus)
            {
                case ConnectionStatus.Connected:
                    return StringLibrary.ConnectionStatusConnected;
                case ConnectionStatus.Disconnected:
                    return StringLibrary.ConnectionStatusDisconnected;
                case ConnectionStatus.Unknown:
                default:
                    return StringLibrary.ConnectionStatusUnknown;
            }
        }
    }
}
