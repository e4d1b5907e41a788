using System.Collections.Generic;
using System.Text;
using NationalInstruments.InstrumentFramework;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Tests
{
    /// <summary>The host's side, handed to the plug-in: a device list that answers with one product name.</summary>
    internal sealed class FakeDeviceManager : IDeviceManager
    {
        /// <summary>
        /// Filled in call order, so a test can read Asked[0] to see which device and product
        /// identifier the plug-in looked up.
        /// </summary>
        public readonly List<DeviceIdentificationInformation> Asked = new List<DeviceIdentificationInformation>();

        public string ProductName { get; set; } = "PXIe-4139";

        public IDeviceInformation GetDeviceInformation(DeviceIdentificationInformation deviceIdentificationInformation)
        {
            Asked.Add(deviceIdentificationInformation);
            // A new object on each call. Only ProductName is set: Name stays null and
            // ProductIdentifier stays 0.
            return new Info { ProductName = ProductName };
        }

        // The framework's device lookups by name and by filter, which this plug-in does not make.
        public IDeviceInformation GetDeviceInformation(string deviceName) => null;

        public IDeviceInformation GetDeviceInformation(System.Func<IDeviceInformation, bool> predicate, DeviceType deviceType) => null;

        public IDeviceCapabilities GetDeviceCapabilities(DeviceIdentificationInformation deviceIdentificationInformation) => null;

        public IDeviceCapabilities GetDeviceCapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return null;
        }

        /// <summary>
        /// The model name is always the current ProductName, and there is never an accessory.
        /// </summary>
        public void GetModelNamesForSource(SourceIdentificationInformation sourceIdentificationInformation, out string deviceModelName, out string accessoryModelName)
        {
            deviceModelName = ProductName;
            accessoryModelName = string.Empty;
        }

        private sealed class Info : IDeviceInformation
        {
            public string Name { get; set; }

            public string ProductName { get; set; }

            public ulong ProductIdentifier { get; set; }
        }
    }

    /// <summary>
    /// Keeps every notification in the order it was added, so a test can inspect what the plug-in
    /// posted.
    /// </summary>
    internal sealed class FakeNotifications : IInstrumentNotificationCollection
    {
        public readonly List<InstrumentNotification> Items = new List<InstrumentNotification>();

        public void Add(InstrumentNotification notification)
        {
            Items.Add(notification);
        }
    }

    internal sealed class FakeCreationInformation : IDeviceCreationInformation
    {
        public string DeviceName { get; set; } = "Dev1";

        public ulong ProductIdentifier { get; set; }

        public string ProductName { get; set; } = "NI PXIe-4139";

        public DevicePresence DevicePresence { get; set; } = DevicePresence.Present;

        public string SerialNumber { get; set; }

        public IHelpSource HelpSource { get; set; }

        public string ChassisOrParentName { get; set; }

        public ulong ChassisNumber { get; set; }

        public ulong ChassisOrParentSlot { get; set; }
    }

    /// <summary>
    /// Plays the driver's open-session function: a size query (zero buffer) then a fetch. It can report the resize
    /// warning a given number of times first, as the driver does when sessions open between the two calls.
    /// </summary>
    internal sealed class FakeSessionInformationFunction
    {
        /// <summary>
        /// The code returned in place of data while ResizeWarnings is above zero.
        /// </summary>
        private const int RequireToResizeBuffer = -1074134954;

        public string Json { get; set; } = string.Empty;

        /// <summary>
        /// Counts down by one on each fetch only, so a value of 9 means nine fetches fail before
        /// the tenth succeeds.
        /// </summary>
        public int ResizeWarnings { get; set; }

        /// <summary>
        /// Counts size queries and fetches alike.
        /// </summary>
        public int Calls { get; private set; }

        public int GetOpenSessionsInformation(string resourceName, StringBuilder json, uint bufferSize, out uint bufferSizeNeeded)
        {
            Calls++;
            // The needed size is set on every call, even on a warning, and is the JSON's length in
            // characters; with the default empty Json it is 0.
            bufferSizeNeeded = (uint)Json.Length;
            // A zero buffer means a size query: it always succeeds and never uses up a warning.
            if (bufferSize == 0)
            {
                return 0;
            }
            if (ResizeWarnings > 0)
            {
                ResizeWarnings--;
                return RequireToResizeBuffer;
            }
            // Appends rather than replaces, so the caller's StringBuilder must start empty.
            json.Append(Json);
            return 0;
        }
    }
}
