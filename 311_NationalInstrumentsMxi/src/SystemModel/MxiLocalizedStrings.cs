/*
 * Formats MXI port display labels from localized resource templates using the current culture,
 * either with the port number alone or with a direction word as a second argument.
 */
using NationalInstruments.Mxi.Resources;
using NationalInstruments.SystemModel;
using System.Globalization;

namespace NationalInstruments.Mxi.SystemModel
{
    public static class MxiLocalizedStrings
    {
        public static string GetPortLabel(int portNumber)
        {
            return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.MxiConnector_DisplayName, portNumber);
        }

        public static string GetPortLabel(int portNumber, ConnectorDirection direction)
        {
            return string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.MxiConnector_DisplayName_WithDirection,
                portNumber,
                GetPortDirectionString(direction));
        }

        public static string GetPortDirectionString(ConnectorDirection direction)
        {
            // Only Upstream gets the upstream text; every other direction value, including an
            // undefined one, falls to the downstream text.
            return direction == ConnectorDirection.Upstream ? LocalizedStrings.MxiConnectorDirection_Upstream : LocalizedStrings.MxiConnectorDirection_Downstream;
        }
    }
}
