/*
 * Device data shared by chassis and modules: aliases and names, the presence and device type read
 * by the colour converters, and a model number. All are plain settable properties with no checks.
 */
namespace NationalInstruments.Config.cDAQSync
{
    public class cDAQDevice
    {
        public string UserAlias
        {
            get;
            set;
        }

        public string DeviceModelName
        {
            get;
            set;
        }

        public string DriverItemName
        {
            get;
            set;
        }

        public DevicePresence Presence
        {
            get;
            set;
        }

        public DeviceType DeviceType
        {
            get;
            set;
        }

        public uint ModelNumber
        {
            get;
            set;
        }
    }
}
