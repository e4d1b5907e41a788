/*
 * Holds one device's name, serial number, runtime type, transport availability and connection
 * state, and raises PropertyChanged so bound views refresh. The per-transport connection flags are
 * derived from the connected transport code ("USB", "BTH" or "TCP") together with Connected, and
 * the availability flags from substring checks on AvailableTransports. Setters that feed derived
 * flags also raise notifications for those dependents. Update copies an AvailableDeviceInfo
 * snapshot through the setters, so only values that really changed notify.
 */
using System.ComponentModel;
using NationalInstruments.X3.BrickServerShared;

namespace NationalInstruments.X3.Model
{
    /// <summary>
    /// Encapsulates basic information about a device.
    /// </summary>
    public sealed class DeviceDescription : INotifyPropertyChanged
    {
        bool _connected;
        string _name;
        bool _updatingFirmware;
        string _availableTransports;
        string _connectedTransport;

        public bool Connected
        {
            get { return _connected; }
            set
            {
                // Only a real change raises events; the three transport flags are notified as well
                // because each of them ANDs in _connected.
                if (value != _connected)
                {
                    _connected = value;
                    NotifyPropertyChanged("Connected");
                    NotifyPropertyChanged("USBConnected");
                    NotifyPropertyChanged("BTConnected");
                    NotifyPropertyChanged("WIFIConnected");
                }
            }
        }

        public bool USBConnected
        {
            // For example, with ConnectedTransport "USB" and Connected true this is true; once
            // Connected turns false, all three connection flags read false.
            get { return _connectedTransport == "USB" && _connected;  }
        }

        public bool BTConnected
        {
            get { return _connectedTransport == "BTH" && _connected; }
        }

        public bool WIFIConnected
        {
            get { return _connectedTransport == "TCP" && _connected; }
        }

        public string ConnectedTransport
        {
            get { return _connectedTransport; }
            set
            {
                // "Connected" is not raised here because it does not depend on the transport code.
                if (value != _connectedTransport)
                {
                    _connectedTransport = value;
                    NotifyPropertyChanged("USBConnected");
                    NotifyPropertyChanged("BTConnected");
                    NotifyPropertyChanged("WIFIConnected");
                }
            }
        }

        public bool USBAvailable
        {
            // Contains is a substring test, so a value holding both "USB" and "TCP" makes
            // USBAvailable and WIFIAvailable true and BTAvailable false.
            get { return _availableTransports.Contains("USB"); }
        }

        public bool BTAvailable
        {
            get { return _availableTransports.Contains("BTH"); }
        }

        public bool WIFIAvailable
        {
            get { return _availableTransports.Contains("TCP"); }
        }


        public string Name
        {
            get { return _name; }
            set
            {
                if (value != _name)
                {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        public string AvailableTransports
        {
            get { return _availableTransports; }
            set
            {
                if (_availableTransports != value)
                {
                    _availableTransports = value;
                    NotifyPropertyChanged("USBAvailable");
                    NotifyPropertyChanged("BTAvailable");
                    NotifyPropertyChanged("WIFIAvailable");
                }
            }
        }

        //this device description relates to a device where selection of mode selector can
        //not be executed. User will be switched to device view in order to select the port
        //for device.
        public bool SwitchToPortView { get; set; }
        public string TransportState { get; set; }

        public string SerialNumber { get; set; }

        public string RuntimeType { get; set; }

        public bool StillValid { get; set; }

        public bool UpdatingFirmware 
        { 
            get 
            {
                return _updatingFirmware;
            }
            
            set
            {
                if (value != _updatingFirmware)
                {
                    _updatingFirmware = value;
                    NotifyPropertyChanged("UpdatingFirmware");
                }
            }
        }

        private void NotifyPropertyChanged(string name)
        {
            // With no subscribers the notification is simply skipped.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        
        public DeviceDescription()
        {
            // The strings start as empty so the Available getters and comparisons have a value to
            // work on; ConnectedTransport stays null, which makes every connection flag false.
            Connected = false;
            AvailableTransports = string.Empty;
            SerialNumber = string.Empty;
            Name = string.Empty;
            RuntimeType = string.Empty;
            UpdatingFirmware = false;
        }

        /// <summary>
        /// Connected is not set here, so a snapshot changes transport and availability flags
        /// without changing the connection itself; RecoveryMode is what drives UpdatingFirmware.
        /// </summary>
        public void Update(AvailableDeviceInfo info)
        {
            Name = info.Name;
            TransportState = info.TransportState;
            SerialNumber = info.SerialNumber;
            RuntimeType = info.RuntimeType;
            AvailableTransports = info.AvailableTransports;
            UpdatingFirmware = info.RecoveryMode;
            ConnectedTransport = info.ConnectedTransport;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
