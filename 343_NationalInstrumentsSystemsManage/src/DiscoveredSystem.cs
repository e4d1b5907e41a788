using NationalInstruments.SystemsManagement.MessageObjects;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents a system that was discovered through Systems Management.
    /// </summary>
    public class DiscoveredSystem
    {
        /// <summary>
        /// Initializes a new instance of the DiscoveredSystem class.
        /// </summary>
        /// <param name="hostname">The name of this system as reported by the OS.</param>
        /// <param name="ipAddresses">All IP addresses associated with the host.</param>
        /// <param name="minionId">The minioin Id for this system. This value is set by the system as reported by the agent.</param>
        /// <param name="master">The name of the Master controlling this device.</param>
        /// <param name="deviceClass">Security class of the device.</param>
        /// <param name="modelNumber">A 2-byte hex value which uniquely identifies the device hardware model. 
        /// Together with VendorName, ModelNumber can be used to uniquely identify the hardware configuration of the device.</param>
        /// <param name="modelName">The name of the device model.</param>
        /// <param name="comments">User-supplied comments about the system.</param>
        /// <param name="operatingSystemFamily">The name of OS as reported by the OS.</param>
        /// <param name="operatingSystemRelease">The OS release name as reported by the OS.</param>
        /// <param name="cpuArchitecture">The processor architecture (the most native of the possible architectures) as reported by the OS</param>
        /// <param name="vendorName">Hex value that identifies the manufacturer (vendor ID).</param>
        /// <param name="serialNumber">The serial number of the controller.</param>
        /// <param name="saltVersion">The installed version of the agent.</param>
        /// <param name="lastUpdatedTime">The last time this system was discovered.</param>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "hostname")]
        public DiscoveredSystem(string hostname,
                                IEnumerable<string> ipAddresses,
                                string minionId,
                                string master,
                                string deviceClass,
                                int modelNumber,
                                string modelName,
                                string comments,
                                string operatingSystemFamily,
                                string operatingSystemRelease,
                                string cpuArchitecture,
                                string vendorName,
                                string serialNumber,
                                string saltVersion,
                                DateTime lastUpdatedTime)
        {
            Hostname = hostname;
            IPAddresses = ipAddresses;
            MinionId = minionId;
            Master = master;
            DeviceClass = deviceClass;
            ModelNumber = modelNumber;
            ModelName = modelName;
            Comments = comments;
            OperatingSystemFamily = operatingSystemFamily;
            OperatingSystemRelease = operatingSystemRelease;
            CpuArchitecture = cpuArchitecture;
            VendorName = vendorName;
            SerialNumber = serialNumber;
            SaltVersion = saltVersion;
            LastUpdatedTimestamp = lastUpdatedTime;
        }

        /// <summary>
        /// Initializes a new instance of the DiscoveredSystem class from a <see cref="SystemData"/> object.
        /// </summary>
        /// <param name="system"></param>
        internal DiscoveredSystem(SystemData system)
        {
            Hostname = system.Hostname;
            var ipAddresses = system.IpAddress;
            IPAddresses = string.IsNullOrEmpty(ipAddresses) ? Array.Empty<string>() : ipAddresses.Split(',');
            MinionId = system.MinionId;
            Master = system.Master;
            DeviceClass = system.DeviceClass;
            // A model number that is missing or can't be parsed becomes 0 instead of failing the
            // whole system.
            ModelNumber = ParseModelNumber(system.ModelNumber);
            ModelName = system.ModelName;
            Comments = system.Comments;
            OperatingSystemFamily = system.OsFamily;
            OperatingSystemRelease = system.OsRelease;
            CpuArchitecture = system.CpuArch;
            VendorName = system.VendorName;
            SerialNumber = system.SerialNumber;
            SaltVersion = system.Version;
            LastUpdatedTimestamp = system.LastUpdatedTimestamp;
        }

        /// <summary>
        /// The "0x" prefix check ignores case, so "0X" is stripped too.
        /// </summary>
        [SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.StartsWith(System.String,System.StringComparison)")]
        private static int ParseModelNumber(string modelNumberStr)
        {
            if (string.IsNullOrEmpty(modelNumberStr))
            {
                return 0;
            }

            var modelNumberHexRepresentation = modelNumberStr;
            // int.Parse with AllowHexSpecifier rejects a "0x" prefix, so it is removed first. For
            // example, "0x7744" becomes "7744", which parses to 30532.
            if (modelNumberStr.StartsWith("0x", StringComparison.InvariantCultureIgnoreCase))
            {
                modelNumberHexRepresentation = modelNumberHexRepresentation.Substring(2);
            }

            try
            {
                // Hex is parsed as a signed 32-bit value: "FFFFFFFF" gives -1, and more than eight
                // hex digits throws OverflowException, which is not caught here.
                return int.Parse(modelNumberHexRepresentation, NumberStyles.AllowHexSpecifier);
            }
            catch (FormatException)
            {
                // Non-hex text such as "N/A" falls back to 0, the same value used for a missing
                // model number.
                return 0;
            }
        }

        /// <summary>
        /// User-supplied comments about the system.
        /// </summary>
        public string Comments { get; private set; }

        /// <summary>
        /// The hardware architecture of the system's CPU as reported by the OS.
        /// </summary>
        public string CpuArchitecture { get; private set; }

        /// <summary>
        /// Security class of the device.
        /// </summary>
        public string DeviceClass { get; private set; }

        /// <summary>
        /// The name of the hardware device as reported by the OS.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Hostname")]
        public string Hostname { get; private set; }

        /// <summary>
        /// All IP addresses associated with the host.
        /// </summary>
        public IEnumerable<string> IPAddresses { get; private set; }

        /// <summary>
        /// The last time this system was discovered.
        /// </summary>
        public DateTime LastUpdatedTimestamp { get; private set; }

        /// <summary>
        /// The name of the configured master for the system.
        /// </summary>
        public string Master { get; private set; }

        /// <summary>
        /// The minion Id that was generated by the system as reported by the agent.
        /// This minion Id can be used to invoke other methods in this library.
        /// </summary>
        public string MinionId { get; private set; }

        /// <summary>
        /// The name of the device model.
        /// </summary>
        public string ModelName { get; private set; }

        /// <summary>
        /// A 2-byte hex value which uniquely identifies the device hardware model.
        /// Together with VendorName, ModelNumber can be used to uniquely identify the hardware configuration of the device.
        /// </summary>
        public int ModelNumber { get; private set; }

        /// <summary>
        /// The name of OS as reported by the OS.
        /// </summary>
        public string OperatingSystemFamily { get; private set; }

        /// <summary>
        /// The OS release name as reported by the OS.
        /// </summary>
        public string OperatingSystemRelease { get; private set; }

        /// <summary>
        /// The serial number of the controller.
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// Hex value that identifies the manufacturer (vendor ID).
        /// </summary>
        public string VendorName { get; private set; }

        /// <summary>
        /// The installed version of salt.
        /// </summary>
        public string SaltVersion { get; private set; }
    }
}
