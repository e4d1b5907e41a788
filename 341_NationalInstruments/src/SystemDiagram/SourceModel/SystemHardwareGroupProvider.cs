/*
 * Maps a persisted group id to a shared group instance from SystemHardwareConstants, or builds a
 * new group for any other id.
 */
namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal static class SystemHardwareGroupProvider
    {
        public static SystemHardwareGroup CreateOrRetrieveSystemHardwareGroup(string uniqueId, string groupName)
        {
            // Matching is exact and case-sensitive, and "Cable Connectors" and "Ports" share one
            // group. An unknown or null id falls to the default case, which returns a fresh
            // instance on each call with the middle weight 0.5, so two calls with the same unknown
            // id do not return the same object.
            switch (uniqueId)
            {
                case "Default":
                    {
                        return SystemHardwareConstants.DefaultSystemHardwareGroup;
                    }
                case "Cable Connectors":
                case "Ports":
                    {
                        return SystemHardwareConstants.CableConnectorHardwareGroup;
                    }
                case "Hardware":
                    {
                        return SystemHardwareConstants.HardwareSystemHardwareGroup;
                    }
                case "Software":
                    {
                        return SystemHardwareConstants.SoftwareSystemHardwareGroup;
                    }
                case "Clocks":
                    {
                        return SystemHardwareConstants.ClockSystemHardwareGroup;
                    }
                case "I/O":
                    {
                        return SystemHardwareConstants.IoSystemHardwareGroup;
                    }
                default:
                    {
                        return new SystemHardwareGroup(uniqueId, groupName);
                    }
            }
        }
    }
}
