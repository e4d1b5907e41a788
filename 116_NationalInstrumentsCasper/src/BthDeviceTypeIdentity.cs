/*
 * Matches a Bluetooth device to a device type by name prefix and an inclusive address range.
 */
using System;
using InTheHand.Net.Sockets;

namespace NationalInstruments.Casper
{
	class BthDeviceTypeIdentity
    {
        private String _deviceType;
        private String _namePrefix;
        private Int64 _addressStart;
        private Int64 _addressEnd;
        
        public BthDeviceTypeIdentity(String deviceType, String namePrefix, Int64 addressStart, Int64 addressEnd)
		{
			_deviceType = deviceType;
			_namePrefix = namePrefix;
			_addressStart = addressStart;
			_addressEnd = addressEnd;
		}


		/// <summary>
		/// Returns _deviceType only when the name starts with the prefix (ordinal) and the address
		/// lies within the bounds; otherwise null. An empty prefix matches every name.
		/// </summary>
		public String Identify(BluetoothDeviceInfo info)
		{
            Int64 addressLong = info.DeviceAddress.ToInt64();
            if ((info.DeviceName.StartsWith(_namePrefix, StringComparison.Ordinal)) &&
                (addressLong >= _addressStart) && (addressLong <= _addressEnd))
            {
                return _deviceType;
            }
			
            return null;
        }
    }
}
