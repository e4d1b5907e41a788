using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Specification for connected device states.
    /// </summary>
    public class ConnectedDeviceInfo 
    {
        /// <summary>
        /// Integer from 0-100 representing battery level.
        /// </summary>
        public int BatteryLevel {get;set;}
        /// <summary>
        /// If true, SD card is present in the host device.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "TODO")]        
        public bool SDCardPresent { get; set; }
        
        /// <summary>
        /// If true, the brick is operating in recovery mode.
        /// </summary>
        public bool RecoveryMode { get; set; }

        /// <summary>
        /// True if the brick is manually scanning.
        /// </summary>
        public bool BluetoothScanRunning { get; set; }

        /// <summary>
        /// Creates a new instance of the device states. 
        /// </summary>
        public ConnectedDeviceInfo()
        {
            // Starts at 0, the bottom of the documented 0-100 range. Nothing here checks that
            // later values stay inside that range.
            BatteryLevel = 0;
        }
    }
}
