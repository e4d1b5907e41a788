/*
 * Holds the whole diagram input: all chassis, all connections between modules, and the selected
 * device. ViewModelToNetworksConverter splits this input into networks.
 */
namespace NationalInstruments.Config.cDAQSync
{
    public class DiagramSystem
    {
        private ChassisList _chassis = new ChassisList();

        public ChassisList Chassis
        {
            get { return _chassis; }
            set { _chassis = value; }
        }

        private ConnectionList _connections = new ConnectionList();

        public ConnectionList Connections
        {
            get { return _connections; }
            set { _connections = value; }
        }

        /// <summary>
        /// Starts as a new blank device rather than null.
        /// </summary>
        private cDAQDevice _selectedDevice = new cDAQDevice();

        public cDAQDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set { _selectedDevice = value; }
        }
    }
}
