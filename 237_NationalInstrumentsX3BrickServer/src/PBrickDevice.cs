using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

using NationalInstruments.Casper;
using NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick;
using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.LauncherBase;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.BrickServerService.Core
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "ToDo")]
    internal sealed class PBrickDevice : Device
    {
        /// <summary>
        /// Polling period in milliseconds for both due time and interval of the timer.
        /// </summary>
        private const int BrickPollingRate = 200;
        private const int DeviceInfoSkipCount = 5;
        private const string BrickProjectPrefix = "../prjs/";
        private const string BrickSdCardProjectPrefix = "../prjs/SD_Card/";
        private const string BrickApplicationPrefix = "../apps/";
        private int _autoIDHardwareInterlock;

        /// <summary>
        /// Stores a reference to the datalogger object that handles starting, stopping, and writing
        /// frames of data to a high-rate datalog.
        /// </summary>
        private PBrickDatalogEngine _pbrickDatalogger;

        /// <summary>
        /// The FileStorageLocation that will be used when communication with the brick does not explicitly specify
        /// the onBrickStorageLocation
        /// This is used by LVRuntime, which does not want to specify storage location and lets the brick choose what it
        /// thinks is the preferred default.
        /// </summary>
        private FileStorageLocation _defaultStorageLocation;

        /// <summary>
        /// Counts down the polling cycles until the device info is requested again.
        /// </summary>
        private int _checkDeviceInfoCounter;

        /// <summary>
        /// Initializes a new instance of the <see cref="PBrickDevice"/> class.
        /// </summary>
        /// <param name="deviceInfo">The device info.</param>
        public PBrickDevice(AvailableDeviceInfo deviceInfo)
        {
            this.TheDeviceInfo = deviceInfo;
            // The timer is created stopped; StartPollingBrickForStuff arms it once a connection
            // has been established.
            this.PollingBrickTimer = new Timer(this.PollingBrickTimer_OnTimer, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            this.InitializePorts();
        }

        /// <summary>
        /// Gets the casper device.
        /// </summary>
        /// <value>The casper device.</value>
        public CasperDevice CasperDevice { get; private set; }

        /// <summary>
        /// Gets the discovery manager.
        /// </summary>
        /// <value>The discovery manager.</value>
        public static DiscoveryManager DiscoveryManager { get; private set; }

        /// <summary>
        /// An instance of a BackgroundWorker object to scan for bluetooth brick in a background operation.
        /// </summary>
        private static BackgroundWorker _scanBluetoothWorker;

        /// <summary>
        /// Holds helper object to authenticate incoming bluetooth connection.
        /// </summary>
        private static AuthenticateTransport _authenticateTransport = Authenticate;

        /// <summary>
        /// Stores bluetooth authentication tokens by brick serial number.
        /// </summary>
        /// <remarks>
        /// In EV3-Classic, we use a 4-digit random number as a token.
        /// </remarks>
        private static Dictionary<string, string> _bluetoothAuthenticationTokens = new Dictionary<string, string>();

        /// <summary>
        /// Creates the ports of all four layers of the brick.
        /// </summary>
        private void InitializePorts()
        {
            // Each of the four layers gets inputs 1-4 at port numbers 0-3 and outputs A-D at
            // 16-19; ResetPortCount relies on outputs starting at 16.
            int layerCount = 4;
            this.Ports = new List<DevicePort>();
            // Rebuilt on every Connect, so per-port type, mode and dataset state starts fresh for
            // each session.
            for (byte layer = 0; layer < layerCount; layer++)
            {
                string layerName = (layer + 1).ToString(CultureInfo.InvariantCulture);
                this.Ports.Add(new DevicePort { Name = layerName + ".1", LayerNumber = layer, PortNumber = 0 });
                this.Ports.Add(new DevicePort { Name = layerName + ".2", LayerNumber = layer, PortNumber = 1 });
                this.Ports.Add(new DevicePort { Name = layerName + ".3", LayerNumber = layer, PortNumber = 2 });
                this.Ports.Add(new DevicePort { Name = layerName + ".4", LayerNumber = layer, PortNumber = 3 });
                this.Ports.Add(new DevicePort { Name = layerName + ".A", LayerNumber = layer, PortNumber = 16 });
                this.Ports.Add(new DevicePort { Name = layerName + ".B", LayerNumber = layer, PortNumber = 17 });
                this.Ports.Add(new DevicePort { Name = layerName + ".C", LayerNumber = layer, PortNumber = 18 });
                this.Ports.Add(new DevicePort { Name = layerName + ".D", LayerNumber = layer, PortNumber = 19 });
            }
        }

        /// <summary>
        /// Initializes the static attributes of the PBrick device.
        /// </summary>
        public static void StartDiscovery()
        {
            var services = new List<IDiscoveryService>();

            // TCP/ZRC (support Wi-Fi)
            services.Add(new TcpDeviceDiscoveryService());

            // USB (hid)
            services.Add(new HidApiDiscoveryService());

            // Bluetooth
            if (Shared.Helpers.IsMac)
            {
                services.Add(new MacBthDeviceDiscoveryService());
            }
            else
            {
                services.Add(new BthDeviceDiscoveryService());
            }

            DiscoveryManager = new DiscoveryManager(services.ToArray());
            DiscoveryManager.KnownDevicesChanged += DiscoveryManager_OnKnownDevicesChanged;
            DiscoveryManager.AuthenticateTransport = _authenticateTransport;

            // We enable the detection of ALL the transports except the BTH one.
            string[] transports = DiscoveryManager.GetKnownTransports();
            // Bluetooth is left out of passive scanning here and instead found by a forced active
            // scan, because passive scanning raises no notification when new devices appear.
            DiscoveryManager.EnablePassiveScan(transports.Except(new[] { "BTH" }));
            if (!Shared.Helpers.IsMac)
            {
                // Scan Bluetooth devices to enable passive scan next time.
                // We don't get notification when new devices are available
                // during passive scan.
                ThreadPool.QueueUserWorkItem(param => DiscoveryManager.ForceActiveScan(new[] { "BTH" }));
            }
        }

        /// <summary>
        /// Handles the discovery manager's KnownDeviceChanged events.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private static void DiscoveryManager_OnKnownDevicesChanged(object sender, EventArgs e)
        {
            // Add a response to the communication result buffer, telling it that it should give back a new Core Status Report
            // when the next update occurs.
            PingBuffer.AddResponse(new DeviceListUpdateResponse { DeviceListChanged = true });
        }

        private static void ReportError(string message)
        {
            string text = "Error: EV3 Brick did not reply to " + message;
            X3Log.DebugLog.WriteLine(text);

            Console.WriteLine(text); // Log it so that the user can see errors.
            PingBuffer.AddResponse(new ErrorReportResponse { Message = text });
        }

        /// <summary>
        /// Start polling the brick for sensor values and battery level.
        /// </summary>
        [SuppressMessage("Microsoft.Mobility", "CA1601:DoNotUseTimersThatPreventPowerStateChanges", Justification = "Need to poll faster than 1Hz")]
        public void StartPollingBrickForStuff()
        {
            this.PollingBrickTimer.Change(BrickPollingRate, BrickPollingRate);
        }

        /// <summary>
        /// Update the device's running status and send it to the.
        /// client if it has changed.
        /// </summary>
        /// <param name="currentStatus">A pbrick program status flag.</param>
        private void UpdateRunningStatus(NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick.ProgramStatus currentStatus)
        {
            // The client is told only on a transition, so an already idle brick with no active
            // name sends nothing.
            if ((currentStatus == NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick.ProgramStatus.Stopped) && !string.IsNullOrEmpty(this.ActiveProgramName))
            {
                this.ActiveProgramName = string.Empty;
                PingBuffer.AddResponse(new GetCurrentProgramNameResponse { FileName = string.Empty });
            }
            else if ((currentStatus == NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick.ProgramStatus.Running) && string.IsNullOrEmpty(this.ActiveProgramName))
            {
                // A program is running but we don't know it's name.  This can happen if there
                // is a program already running when we start up.
                this.ActiveProgramName = "UnknownUserProgram";
                PingBuffer.AddResponse(new GetCurrentProgramNameResponse { FileName = "UnknownUserProgram" });
            }
        }

        /// <summary>
        /// Update the device's running status and send it to the.
        /// client if it has changed.
        /// </summary>
        /// <param name="name">The name of the program.</param>
        private void UpdateRunningStatus(string name)
        {
            this.ActiveProgramName = name;
            PingBuffer.AddResponse(new GetCurrentProgramNameResponse { FileName = name });
        }

        /// <summary>
        /// Check the type and read of the hardware attached to the device's physical ports.
        /// </summary>
        private void CheckSensors()
        {
            // Each port contributes one type/mode command and one read command, plus one
            // program-status command, so the array needs Ports.Count * 2 + 1 slots; adding a
            // command to the batch means growing this size.
            byte[][] readValues = new byte[(this.Ports.Count() * 2) + 1][];
            int statusCount = 0;
            int totalReadLength = 0;

            // Get the type and mode of the hardware on each port.
            lock (this.Ports)
            {
                foreach (DevicePort port in this.Ports)
                {
                    // Type and mode land in two consecutive bytes of the global reply buffer, so
                    // each port advances the running offset by 2; with 32 ports the first 64 bytes
                    // after the status byte hold type/mode pairs in port order.
                    readValues[statusCount++] = DirectCommandBuilder.SensorGetType(port.LayerNumber, port.PortNumber, (byte)totalReadLength, (byte)(totalReadLength + 1));
                    totalReadLength += 2;
                }

                // Read the data from each port.
                foreach (DevicePort port in this.Ports)
                {
                    // DatasetIndex 0 means a single 4-byte float per port; a higher index asks for
                    // DatasetIndex + 1 values, so index 2 reserves 12 bytes.
                    if (port.DatasetIndex == 0)
                    {
                        readValues[statusCount++] = DirectCommandBuilder.SensorRead(port.LayerNumber, port.PortNumber, 0, -1, true, (byte)totalReadLength);
                        totalReadLength += 4;
                    }
                    else
                    {
                        byte readCount = (byte)(port.DatasetIndex + 1);
                        readValues[statusCount++] = DirectCommandBuilder.SensorReadyRead(port.LayerNumber, port.PortNumber, 0, -1, readCount, true, totalReadLength);
                        totalReadLength += 4 * readCount;
                    }
                }

                // Get the running status.
                readValues[statusCount++] = DirectCommandBuilder.GetProgramStatus(ProgramSlot.UserSlot, (byte)totalReadLength);
                totalReadLength += 1;

                // Build and send the message.
                byte[] thePingValue = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, totalReadLength, 0, readValues);

                lock (this.CasperDevice)
                {
                    byte[] rawValue;
                    bool success = this.CasperDevice.SendMessage(thePingValue, true).TryReceiveMessage(out rawValue);
                    if (success)
                    {
                        // Skip the echo.
                        int offset = 1;

                        // Gather the connected hardware.
                        foreach (DevicePort port in this.Ports)
                        {
                            byte type = rawValue[offset++];
                            sbyte mode = (sbyte)rawValue[offset++];

                            // Update the ports hardware and mode if they have changed and send a notification to the client.
                            if ((port.Type != type) || (port.Mode != mode))
                            {
                                port.Type = type;
                                port.Mode = mode;
                                // A change of hardware or mode drops back to a single value, but
                                // the read already sent for this cycle used the old DatasetIndex;
                                // the following loop then consumes only one value for this port,
                                // so offsets for later ports can shift for this one cycle.
                                port.DatasetIndex = 0; // Reset values.

                                var hr = new DetectedHardwareResponse
                                {
                                    PortID = port.Name,
                                    HardwareID = type.ToString(CultureInfo.InvariantCulture),
                                    ModeID = mode,
                                    DataSetIndex = port.DatasetIndex
                                };

                                PingBuffer.AddResponse(hr);
                            }
                        }

                        var hardwarePortValues = new List<HardwarePortValue>();
                        foreach (DevicePort port in this.Ports)
                        {
                            // For these two type codes no values are reported, but their reserved
                            // bytes must still be skipped to keep later ports aligned; only 4
                            // bytes are skipped, so this relies on such ports having DatasetIndex
                            // 0.
                            if ((port.Type != 0x7E) && (port.Type != 0x64))
                            {
                                for (int i = 0; i <= port.DatasetIndex; i++)
                                {
                                    // Get the four byte float from the current offset.
                                    float val = BitConverter.ToSingle(rawValue, offset);
                                    hardwarePortValues.Add(new HardwarePortValue { PortId = port.Name, Value = val, DataSetIndex = i });
                                    offset += 4;
                                }
                            }
                            else
                            {
                                offset += 4;
                            }
                        }

                        PingBuffer.AddResponse(new LiveSensorResponse { HardwarePortValues = hardwarePortValues });

                        // Read running status.
                        this.UpdateRunningStatus((ProgramStatus)rawValue[offset++]);
                    }
                    else
                    {
                        // The message does not name the ping as a whole; a failed poll reports
                        // under this label.
                        ReportError("AutoId connected hardware.");
                    }
                }
            }
        }

        /// <summary>
        /// Tries to connect to a device with the given transport type and passkey.
        /// </summary>
        /// <param name="desiredTransport">The desired transport. If null, the device will select an available transport.</param>
        /// <param name="passkey">The passkey or null if none has been provided.</param>
        /// <returns>A connection result with success or reason for failure.</returns>
        /// <exception cref="CasperTimeoutException">The device took too long to connect.</exception>
        /// <exception cref="CasperException">The device was not successfully connected.</exception>
        /// <remarks>
        /// See NationalInstruments.X3.Casper.CasperDevice.Connect for full information on error codes and pre-conditions.
        /// </remarks>
        public override ConnectionResult Connect(string desiredTransport, string passkey)
        {
            X3Log.DebugLog.WriteLine("PBR:---------------------");
            X3Log.DebugLog.WriteLine("PBR:Connect n:({0})  sn:({1}) tport:({2})", TheDeviceInfo.Name, TheDeviceInfo.SerialNumber, (desiredTransport == null) ? "any" : desiredTransport);

            // The brick is looked up by serial number; if discovery no longer knows it the result
            // is null and the next calls on it will throw.
            this.CasperDevice = DiscoveryManager.KnownDevices.FirstOrDefault(device => device.SerialNumber == this.TheDeviceInfo.SerialNumber);

            if (!string.IsNullOrEmpty(passkey))
            {
                // Stored under the serial so the Authenticate callback can hand the passkey to the
                // Bluetooth transport during this connection.
                _bluetoothAuthenticationTokens[this.CasperDevice.SerialNumber] = passkey;
            }

            CasperErrorCode result = this.CasperDevice.Connect(desiredTransport);
            X3Log.DebugLog.WriteLine("PBR:Result from connection {0}", result);

            switch (result)
            {
                case CasperErrorCode.NoError:
                    this.TheDeviceInfo.ConnectedTransport = this.CasperDevice.ConnectedTransport;
                    X3Log.DebugLog.WriteLine("PBR:Connected over {0} transport", this.TheDeviceInfo.ConnectedTransport);
                    break;

                case CasperErrorCode.AuthenticationNeeded:
                    X3Log.DebugLog.WriteLine("PBR:Pass key needed in order to connect");
                    return ConnectionResult.PromptForPasskey;

                default:
                    return ConnectionResult.Failure;
            }

            // Perform a bluetooth authentication handshake over USB.
            if (this.CasperDevice.ConnectedTransport == "USB")
            {
                if (!Shared.Helpers.IsMac)
                {
                    X3Log.DebugLog.WriteLine("PBR:Sending BTH authentication token");
                    SendAuthenticationToken();

                    // We're already connected via USB, so scan Bluetooth devices to
                    // enable passive scan next time from DiscoveryManager.
                    // We don't get notification when new devices are available during
                    // passive scan.
                    X3Log.DebugLog.WriteLine("PBR:Starting background scan for Bluetooth devices");
                    ThreadPool.QueueUserWorkItem(param => DiscoveryManager.ForceActiveScan(new[] { "BTH" }));
                }
            }

            X3Log.DebugLog.WriteLine("PBR:Initialize ports");

            // Ports are recreated so stale hardware state from a previous connection is not
            // reported.
            this.InitializePorts();

            // Sync the datalogging clock and get our initial name.
            lock (this.CasperDevice)
            {
                X3Log.DebugLog.WriteLine("PBR:Sync clock and get brick name");

                // The 24-byte reply holds 4 bytes for the sync result followed by 20 bytes of
                // brick name starting at offset 4.
                byte[] commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 24, 0, DirectCommandBuilder.SetDatalogSyncTimeAndTick(0), DirectCommandBuilder.GetBrickName(20, 4));
                PendingResponse syncRequest = this.CasperDevice.SendMessage(commandBuffer, true);

                byte[] response;
                bool success = syncRequest.TryReceiveMessage(out response);
                if (success)
                {
                    // The first five bytes of the returned value is useless.
                    string thisDeviceName = Encoding.UTF8.GetString(response.Skip(5).TakeWhile(t => t != 0).ToArray());
                    this.CasperDevice.Name = thisDeviceName;
                    this.TheDeviceInfo.Name = thisDeviceName;

                    X3Log.DebugLog.WriteLine("PBR:current name of brick is {0}", thisDeviceName);
                }
                else
                {
                    X3Log.DebugLog.WriteLine("PBR:Unable to get response to initial command");
                    // Polling and datalogging are not started when the name request fails,
                    // although the transport stays connected.
                    return ConnectionResult.ProtocolFailure;
                }
            }

            // Polling starts only after the initial command succeeds, so the first poll does not
            // race the name request.
            this.StartPollingBrickForStuff();

            this._pbrickDatalogger = new PBrickDatalogEngine(this.CasperDevice);

            X3Log.DebugLog.WriteLine("PBR:Connection successful");

            return ConnectionResult.Success;
        }

        /// <summary>
        /// Disconnects from the device.
        /// </summary>
        /// <remarks>
        /// <para>Any connection resources will be freed depending on the requirements of each plugin.</para>
        /// </remarks>
        public override void Disconnect()
        {
            // Change any polling timers to infinity so we don't risk raising an exception.
            if (this.PollingBrickTimer != null)
            {
                // Stopping the timer before disconnecting keeps a poll from sending on a closed
                // connection; a callback already running can still reach the lock afterward.
                this.PollingBrickTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }

            lock (this.CasperDevice)
            {
                this.CasperDevice.Disconnect();
            }
        }

        /// <summary>
        /// Updates the firmware.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="abort">if set to true [abort].</param>
        public override void UpdateFirmware(string fileName, bool abort)
        {
            // All transfers must be over USB for this command to work.
            using (var commandObject = new PBrickGenericCommandObject())
            {
                commandObject.Write((byte)0x81);
                commandObject.Write((byte)0xA0);

                lock (this.CasperDevice)
                {
                    var device = this.CasperDevice;
                    // Restricting to USB keeps the device from falling back to another transport
                    // while the brick resets into firmware update mode.
                    device.AllowedTransports = new[] { "USB" };
                    device.SendMessage(commandObject.ToArray(), false);

                    // The brick will reset and send back loads of data on
                    // IN endpoint 1. Since the PlayAndWaitForComplete we won't
                    // break this but will cause previous PlayAndWaits to timeout.
                    // Lets give some time for the brick to start coming back into operation.
                    Thread.Sleep(4000);

                    this.Disconnect();

                    ThreadPool.QueueUserWorkItem(
                        param =>
                        {
                            // AllowedTransports is restored only after this delay, on a pool
                            // thread, so the call returns without waiting for the update to
                            // finish.
                            Thread.Sleep(20000); // The BIOS takes about that long to update the screen.
                            device.AllowedTransports = null;
                        });
                }
            }
        }

        /// <summary>
        /// Start a direct download to the device.
        /// </summary>
        /// <param name="storageLocation">The location of where the file will be downloaded to. If null the device will choose a default.</param>
        /// <param name="fileName">The path of the file once downloaded.</param>
        /// <param name="data">The data that will be downloaded to the brick.</param>
        /// <param name="overwrite">if set to true the existing file will be overwritten.</param>
        /// <param name="response">Structure to report status of download.</param>
        public override void DownloadFileToDevice(FileStorageLocation? storageLocation, string fileName, byte[] data, bool overwrite, ref DownloadFileToDeviceResponse response)
        {
            bool success = true;
            response.Error = false;
            response.InsufficientStorage = false;
            response.ErrorCode = 0;

            // Convert the pretty path to the brick side path.
            if (!storageLocation.HasValue)
            {
                fileName = PrettyPathToBrickPath(fileName, this._defaultStorageLocation);
            }
            else
            {
                fileName = PrettyPathToBrickPath(fileName, storageLocation.Value);
            }

            lock (this.CasperDevice)
            {
                // Data goes out in sections of at most 900 bytes; a 2000-byte file is sent as 900,
                // 900 and 200.
                int chunkSize = 900;
                byte[] commandBuffer = SystemCommandBuilder.FileDownloadHeader(fileName, data);
                success = this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out commandBuffer);
                if (!success)
                {
                    ReportError("begin file.");
                    response.Error = true;
                    return;
                }

                // Byte 2 of the header reply is the file status and byte 3 the handle used for
                // every following section.
                FileHandlingStatus fileStatus = (FileHandlingStatus)commandBuffer[2];
                response.ErrorCode = (int)fileStatus;
                byte fileHandle = commandBuffer[3];
                switch (fileStatus)
                {
                    case FileHandlingStatus.Success:
                        // The loop stops at the first failed section, but a failed section still
                        // falls through to closing the handle and is not flagged in the response.
                        for (int i = 0; i < data.Length && success != false; i += chunkSize)
                        {
                            // Make sure we have 900 bytes left.
                            if (i + chunkSize > data.Length)
                            {
                                chunkSize = data.Length - i;
                            }

                            commandBuffer = SystemCommandBuilder.FileDownloadSection(data, chunkSize, i, fileHandle);
                            success = this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out commandBuffer);
                        }

                        break;

                    case FileHandlingStatus.SizeError:
                        response.InsufficientStorage = true;
                        response.Error = true;
                        break;

                    default:
                        ReportError("file section download: " + fileStatus);
                        response.Error = true;
                        break;
                }

                // The handle is closed on every path out of the switch, including disk full and
                // other errors, so the brick does not keep it open.
                commandBuffer = SystemCommandBuilder.FileDownloadCloseHandle(fileHandle);
                success = this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out commandBuffer);
                if (!success)
                {
                    ReportError("close file handle on download.");
                    response.Error = true;
                }
            }
        }

        /// <summary>
        /// Plays the download complete sound.
        /// </summary>
        public override void PlayDownloadCompleteSound()
        {
            byte[] readValues;
            byte[] commandBuffer;

            lock (this.CasperDevice)
            {
                // Build and send the message.
                commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 0, 0, DirectCommandBuilder.DownloadCompleteSound());
                this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues);
            }
        }

        /// <summary>
        /// Get the device info.
        /// </summary>
        /// <remarks>
        /// In EV3-Classic part of this info actually updates a local state variable in this object.
        /// It then requests the parent to package and send this info to the client at a later time.
        /// </remarks>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        public void GetDeviceInfo()
        {
            // A configuration switch can turn off battery and SD card polling entirely.
            if (ConfigTokens.Singleton.DisableGetDeviceInfo)
            {
                return;
            }

            ConnectedDeviceInfo di = new ConnectedDeviceInfo();
            lock (this.CasperDevice)
            {
                byte[] readValues;
                // The reply holds a 4-byte voltage at offset 0 and SD card status fields at 4, 8
                // and 12; as seen from the buffer, index 0 is the status byte so each is shifted
                // by one.
                byte[] commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 16, 0, DirectCommandBuilder.GetBrickPowerStatus(0), DirectCommandBuilder.GetBrickSDCardStatus(4, 8, 12));

                bool success = this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues);
                if (success && readValues[0] == (int)CommandType.DirectCommandResponse)
                {
                    double voltage = BitConverter.ToSingle(readValues, 1);

                    // The nominal state of charge is between 7.1 and 7.5 volts.
                    if (voltage < 7.1)
                    {
                        voltage = 7.1;
                    }
                    else if (voltage > 7.5)
                    {
                        voltage = 7.5;
                    }

                    // Voltage is clamped to 7.1-7.5 V and mapped linearly to 0-100; for example
                    // 7.3 V gives (0.2 / 0.4) * 100 = 50.
                    di.BatteryLevel = (int)(((voltage - 7.1) / .4) * 100.0);
                    // The default storage location follows SD card presence, so paths without an
                    // explicit location move to the SD card as soon as one is detected.
                    this._defaultStorageLocation = readValues[5] == 0x00 ? FileStorageLocation.Brick : FileStorageLocation.SDCard;
                    di.SDCardPresent = readValues[5] != 0x00;
                }
            }

            // A response is sent even when the request fails, carrying a default
            // ConnectedDeviceInfo.
            PingBuffer.AddResponse(new GetConnectedDeviceInfoResponse { DeviceInfoUpdate = di });
        }

        /// <summary>
        /// Requests the storage info fromt he brick.
        /// </summary>
        /// <param name="theResponse">Data members of response will be updated by this method.</param>
        public override void GetStorageInfo(ref GetStorageInfoResponse theResponse)
        {
            // SD card fields come first at 0, 4 and 8 and flash at 12 and 16; the reply indices
            // below are shifted by one for the leading status byte.
            byte[] commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 20, 0, DirectCommandBuilder.GetBrickSDCardStatus(0, 4, 8), DirectCommandBuilder.GetOnBrickStorageStatus(12, 16));
            byte[] readValues;
            bool success = this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues);
            if (success && readValues[0] == (int)CommandType.DirectCommandResponse)
            {
                theResponse.SDCardTotalKB = BitConverter.ToInt32(readValues, 5);
                theResponse.SDCardFreeKB = BitConverter.ToInt32(readValues, 9);
                theResponse.FlashTotalKB = BitConverter.ToInt32(readValues, 13);
                theResponse.FlashFreeKB = BitConverter.ToInt32(readValues, 17);
            }
        }

        /// <summary>
        /// Sets the device port's hardware and mode.
        /// </summary>
        /// <param name="portID">The port ID.</param>
        /// <param name="inputHardware">The hardware connected to the port.</param>
        /// <param name="mode">The mode that the hardware is using.</param>
        /// <param name="datasetIndex">Index of the dataset.</param>
        public override void AddRemovePortHardware(string portID, string inputHardware, sbyte mode, byte datasetIndex)
        {
            lock (this.Ports)
            {
                var port = this.GetDevicePortByName(portID);
                byte[] readValues;

                // The port is switched to the new mode with a single read before the local state
                // is updated, and the result of that read is not checked.
                byte[] commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 4, 0, DirectCommandBuilder.SensorReadyRead(port.LayerNumber, port.PortNumber, port.Type, mode, 0x01, true, 0));
                lock (this.CasperDevice)
                {
                    this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues);
                }

                port.Mode = mode;
                port.DatasetIndex = datasetIndex;
                PingBuffer.AddResponse(
                    new DetectedHardwareResponse
                    {
                        PortID = portID,
                        HardwareID = port.Type.ToString(CultureInfo.InvariantCulture),
                        ModeID = mode,
                        DataSetIndex = datasetIndex
                    });
            }
        }

        /// <summary>
        /// Copies the file.
        /// </summary>
        /// <param name="sourceStorageLocation">The source storage location.</param>
        /// <param name="sourcePath">The source path.</param>
        /// <param name="destinationStorageLocation">The destination storage location.</param>
        /// <param name="destinationPath">The destination path.</param>
        public override void CopyFile(FileStorageLocation sourceStorageLocation, string sourcePath, FileStorageLocation destinationStorageLocation, string destinationPath)
        {
            var pbrickSourcePath = PrettyPathToBrickPath(sourcePath, sourceStorageLocation);
            var pbrickDestinationPath = PrettyPathToBrickPath(destinationPath, destinationStorageLocation);
            byte[] commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 0, 0, DirectCommandBuilder.CopyFile(pbrickSourcePath, pbrickDestinationPath));
            byte[] readValues;
            lock (this.CasperDevice)
            {
                this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues);
            }
        }

        /// <summary>
        /// Deletes the file from the device.
        /// </summary>
        /// <param name="fileStorageLocation">The file storage location.</param>
        /// <param name="path">Specify either SDCard, or OnBrickStorage.</param>
        /// <returns>
        /// Returns true if the file was successfully deleted.
        /// </returns>
        public override bool DeleteFile(FileStorageLocation fileStorageLocation, string path)
        {
            var pbrickPath = PrettyPathToBrickPath(path, fileStorageLocation);
            byte[] commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 0, 0, DirectCommandBuilder.DeleteFile(pbrickPath));
            byte[] readValues;
            lock (this.CasperDevice)
            {
                // A longer 10-second timeout is used since deleting can take longer than ordinary
                // commands.
                if (!this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues, 10000) || readValues[0] != (int)CommandType.DirectCommandResponse)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Lists the files on our brick.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="devicePath">The device path.</param>
        /// <returns>The files and directories on the brick including the ../ dir.</returns>
        public static IList<string> ListDirectory(CasperDevice device, string devicePath)
        {
            bool result = false;
            var fileList = UploadFileFromDeviceLowLevel(device, true, devicePath, ref result);
            var fileListString = Encoding.UTF8.GetString(fileList);
            IList<string> linefeedTokens = fileListString.Split('\n');
            // Empty entries and entries starting with "." are removed, so "./" and "../" never
            // appear.
            var files = linefeedTokens.Where(x => !string.IsNullOrEmpty(x) && !x.StartsWith(".", StringComparison.Ordinal)).ToList();

            return files;
        }

        /// <summary>
        /// Lists the files.
        /// </summary>
        /// <param name="storageLocation">The storage location enum.</param>
        /// <param name="listFileResponse">The information will be added to this object.</param>
        public override void ListFiles(FileStorageLocation storageLocation, ListFilesResponse listFileResponse)
        {
            var prefix = "Projects/";
            var prjFileList = new List<DeviceFileFolderInfo>();
            var path = PrettyPathToBrickPath(prefix, storageLocation);
            var files = ListDirectory(this.CasperDevice, path + string.Empty);
            foreach (string file in files)
            {
                IList<string> metric = ListDirectory(this.CasperDevice, path + file);
                // A project is treated as read-only when its folder contains a CVS subfolder.
                bool projectReadOnly = metric.Contains("CVS" + "/");
                if (file.EndsWith("/", StringComparison.OrdinalIgnoreCase))  // Recurse 1 level.
                {
                    prjFileList.Add(
                            new DeviceFileFolderInfo
                            {
                                Name = prefix + file,
                                IsFolder = true,
                                ReadOnly = projectReadOnly
                            });
                }

                foreach (string metricfile in metric)
                {
                    // Each listing line is split into at most three parts: checksum, hex size and
                    // name, so names containing spaces stay whole.
                    string[] rawFileInfo = metricfile.Split(new[] { ' ' }, 3);
                    // Lines without a dot, such as subfolder entries, are skipped as files.
                    if (rawFileInfo.Length == 3 && metricfile.Contains("."))
                    {
                        try
                        {
                            var tempFileInfo = new DeviceFileFolderInfo
                            {
                                FileChecksum = Encoding.ASCII.GetBytes(rawFileInfo[0]),  // checksum
                                FileSize =
                                    int.Parse(rawFileInfo[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture),  // size
                                Name = prefix + file + rawFileInfo[2],  // path
                                ReadOnly = projectReadOnly
                            };
                            prjFileList.Add(tempFileInfo);
                        }
                        catch (FormatException)
                        {
                        }
                    }
                }
            }

            if (storageLocation == FileStorageLocation.Brick)
            {
                var applications = ListDirectory(this.CasperDevice, BrickApplicationPrefix + string.Empty);
                foreach (string file in applications)
                {
                    if (file.EndsWith("/", StringComparison.OrdinalIgnoreCase))  // Recurse 1 level.
                    {
                        var folders = ListDirectory(this.CasperDevice, BrickApplicationPrefix + file);
                        bool applicationReadOnly = folders.Contains("CVS" + "/");

                        var applicationInfo = new DeviceFileFolderInfo
                        {
                            Name = "Applications/" + file.Substring(0, file.Length - 1) + "/" + file.Substring(0, file.Length - 1) + ".rbf",
                            ReadOnly = applicationReadOnly,
                        };
                        foreach (string metricfile in folders)
                        {
                            string[] rawFileInfo = metricfile.Split(new[] { ' ' }, 3);
                            if (rawFileInfo.Length == 3 && metricfile.Contains("."))
                            {
                                try
                                {
                                    applicationInfo.FileSize += int.Parse(rawFileInfo[1], NumberStyles.HexNumber, CultureInfo.InvariantCulture);  // size
                                }
                                catch (FormatException)
                                {
                                }
                            }
                        }

                        prjFileList.Add(applicationInfo);
                    }
                }
            }

            listFileResponse.FileList = prjFileList;
        }

        /// <summary>
        /// Gets list of paired devices on PBrick LabVIEW device.
        /// </summary>
        /// <returns>
        /// Paired device info.
        /// </returns>
        public override List<PairedDeviceInfo> PairedDevices()
        {
            var returnList = new List<PairedDeviceInfo>();
            byte[] commandBuffer;
            byte[] rawValue;
            bool success;
            byte numItems;
            lock (this.CasperDevice)
            {
                commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 1, 0, DirectCommandBuilder.GetFavorItemsCount());
                success = this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out rawValue);
                if (success && rawValue[0] == (int)CommandType.DirectCommandResponse)
                {
                    // The count is one byte, so at most 255 favourite items are requested, each
                    // with its own round trip.
                    numItems = rawValue[1];
                    for (byte item = 0; item < numItems; item++)
                    {
                        commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 34, 0, DirectCommandBuilder.GetFavorItem(item));
                        success = this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out rawValue);
                        if (success && rawValue[0] == (int)CommandType.DirectCommandResponse)
                        {
                            var tempDeviceInfo = new PairedDeviceInfo();
                            var rawString = Encoding.UTF8.GetString(rawValue, 1, 30);
                            // The name field is 30 bytes and zero terminated; if no zero is found
                            // IndexOf returns -1 and Substring throws.
                            tempDeviceInfo.Name = rawString.Substring(0, rawString.IndexOf('\0'));
                            tempDeviceInfo.Paired = BitConverter.ToBoolean(rawValue, 31);
                            tempDeviceInfo.Connected = BitConverter.ToBoolean(rawValue, 32);
                            tempDeviceInfo.DeviceType = (byte)BitConverter.ToChar(rawValue, 33);
                            returnList.Add(tempDeviceInfo);
                        }
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Plays a tone at a given volume.
        /// </summary>
        /// <param name="tone">the tone to be play in Hz.</param>
        /// <param name="duration">the duration of the tone in ms.</param>
        public override void PlayTone(int tone, int duration)
        {
        }

        /// <summary>
        /// Called when [polling brick timer].
        /// </summary>
        /// <param name="state">The state.</param>
        private void PollingBrickTimer_OnTimer(object state)
        {
            try
            {
                // The counter guards against overlapping timer callbacks: only the caller that
                // raises it from 0 to 1 polls, any concurrent callback just increments and the
                // finally block always undoes its own increment.
                if (1 == Interlocked.Increment(ref this._autoIDHardwareInterlock))
                {
                    this.CheckSensors();
                    // Device info is fetched on the first tick (counter starts at 0) and then
                    // every DeviceInfoSkipCount ticks; at 200 ms that is once per second.
                    this._checkDeviceInfoCounter--;
                    if (this._checkDeviceInfoCounter <= 0)
                    {
                        this.GetDeviceInfo();
                        this._checkDeviceInfoCounter = DeviceInfoSkipCount;
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                X3Log.DebugLog.WriteLine("PollingBrickTimer_OnTimer fired after disposal.");
            }
            finally
            {
                Interlocked.Decrement(ref this._autoIDHardwareInterlock);
            }
        }

        /// <summary>
        /// Gets the data at a memory location in the virtual machine.
        /// </summary>
        /// <param name="targetSegment">The target segment of memory.</param>
        /// <param name="targetOffset">The target offset.</param>
        /// <param name="offset">The offset to write to in the destination buffer.</param>
        /// <param name="count">The count.</param>
        /// <param name="isHandle">if set to <c>true</c> then the memory object is a handle.</param>
        /// <returns>The data read from the virtual machine.</returns>
        public override byte[] ReadVMMemory(int targetSegment, int targetOffset, int offset, int count, bool isHandle)
        {
            // Reads are split into 900-byte chunks; for handles only one chunk is meaningful, so
            // larger requests are reported as an error but still attempted.
            int chunkSize = 900;
            byte[] data = new byte[count];

            if (isHandle && (count > chunkSize))
            {
                ReportError("ReadVMMemory");
            }

            for (int i = 0; i < count; i += chunkSize)
            {
                // Both the device offset and the destination offset advance by the same amount for
                // each chunk.
                this._readVMMemory(targetSegment, i + targetOffset, i + offset, Math.Min(chunkSize, count - i), isHandle, ref data);
            }

            return data;
        }

        /// <summary>
        /// Read From VM Memory.
        /// </summary>
        /// <param name="targetSegment">The target segment to read from.</param>
        /// <param name="targetOffset">The offset to target.</param>
        /// <param name="offset">The offset to read from.</param>
        /// <param name="count">The number of bytes to read.</param>
        /// <param name="isHandle">A value indicating whether the target memory is array data.</param>
        /// <param name="buffer">Where to copy data read to.</param>
        private void _readVMMemory(int targetSegment, int targetOffset, int offset, int count, bool isHandle, ref byte[] buffer)
        {
            byte[] readValues;
            byte[] commandBuffer;

            lock (this.CasperDevice)
            {
                if (isHandle)
                {
                    // The reply buffer is status at 0, array size at 4 and array content at 8,
                    // with count + 12 bytes in total; in the received message these are one byte
                    // further on.
                    commandBuffer = DirectCommandBuilder.BuildCommand(
                                                                      CommandType.DirectWithReply,
                                                                      count + 12,
                                                                      0,
                                                                      DirectCommandBuilder.GetProgramStatus(ProgramSlot.UserSlot, 0),
                                                                      DirectCommandBuilder.MemoryRead(ProgramSlot.UserSlot, targetSegment, targetOffset, 2, 2),
                                                                      DirectCommandBuilder.ReadArrayContent(ProgramSlot.UserSlot, 2, 0, count, 8),
                                                                      DirectCommandBuilder.ReadArraySize(ProgramSlot.UserSlot, 2, 4));
                }
                else
                {
                    commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, count + 1, 0, DirectCommandBuilder.GetProgramStatus(ProgramSlot.UserSlot, 0), DirectCommandBuilder.MemoryRead(ProgramSlot.UserSlot, targetSegment, targetOffset, count, 1));
                }

                bool success = this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues);

                if (success)
                {
                    // Byte 0 is status of the previous command.  Byte 2 is the run status of our program it will differ from Byte 0 is there was an overlapping build.
                    // require new command in read.
                    var runStatus = (ProgramStatus)readValues[1];

                    this.UpdateRunningStatus(runStatus);

                    // Memory is copied only while the program is running; otherwise the buffer
                    // keeps its zeros.
                    if (runStatus == ProgramStatus.Running)
                    {
                        if (isHandle)
                        {
                            int bufferLength = BitConverter.ToInt32(readValues, 5);
                            // When the handle holds fewer bytes than requested the buffer is
                            // shrunk to that length so the caller sees the actual array size.
                            if (bufferLength < count)
                            {
                                Array.Resize(ref buffer, bufferLength);
                                count = bufferLength;
                            }

                            Array.Copy(readValues, 9, buffer, offset, count);
                        }
                        else
                        {
                            Array.Copy(readValues, 2, buffer, offset, count);
                        }
                    }
                }
                else
                {
                    ReportError("read memory.");
                }
            }
        }

        /// <summary>
        /// Write the data to the virtual machine.
        /// </summary>
        /// <param name="targetSegment">The target segment of memory.</param>
        /// <param name="targetOffset">The target offset.</param>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>Number of bytes written.</returns>
        public override int WriteVMMemory(int targetSegment, int targetOffset, byte[] data, int offset, int count)
        {
            // Build a simple memory write direct command to write the data to the virtual machines buffer.
            byte[] readValues;

            // Build and send the message.
            lock (this.CasperDevice)
            {
                using (var commandObject = new PBrickDirectCommandObject(CommandType.DirectWithReply, 1, 2))
                {
                    commandObject.Write(DirectCommandBuilder.InitBytes(0, data));
                    commandObject.Write(DirectCommandBuilder.MemoryWrite(ProgramSlot.UserSlot, targetSegment, targetOffset, data.Length, 0));
                    this.CasperDevice.SendMessage(commandObject.ToArray(), true).TryReceiveMessage(out readValues);
                }
            }

            // The return value is always 1, whatever the brick replies.
            return 1;
        }

        /// <summary>
        /// Removes files and directories in the project space that are not in the validList.
        /// </summary>
        /// <param name="storageLocation">The location of the files to clean. If not set the device will choose a location.</param>
        /// <param name="projectDirectory">The directory on the device with the files to clean.</param>
        /// <param name="validList">The valid list contains files that should not be removed at the top level.</param>
        public override void CleanProjectDirectory(FileStorageLocation? storageLocation, string projectDirectory, List<string> validList)
        {
            if (!storageLocation.HasValue)
            {
                storageLocation = this._defaultStorageLocation;
            }

            var pbrickPath = PrettyPathToBrickPath(projectDirectory, storageLocation.Value);

            lock (this.CasperDevice)
            {
                byte[] readValues;
                var cleanCommand = DirectCommandBuilder.CleanDirectory(pbrickPath);
                byte[] commandBuffer = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 100, 0, cleanCommand);
                this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues);
            }
        }

        /// <summary>
        /// Convert between the pretty path and the brick side path by swapping the prefix.
        /// </summary>
        /// <param name="prettyPath">The pretty path.</param>
        /// <param name="storageLocation">The location of the file on the brick.</param>
        /// <returns>
        /// Returns a string representing the Brick side path of the file.
        /// </returns>
        public static string PrettyPathToBrickPath(string prettyPath, FileStorageLocation storageLocation)
        {
            var brickPath = prettyPath;
            // Only the "Projects/" and "Applications/" prefixes are replaced; any other path is
            // passed to the brick unchanged.
            if (prettyPath.StartsWith("Projects/", StringComparison.Ordinal))
            {
                // "Projects/a/b.rbf" becomes "../prjs/a/b.rbf" on the brick or
                // "../prjs/SD_Card/a/b.rbf" on the SD card.
                var prefix = storageLocation == FileStorageLocation.SDCard ? BrickSdCardProjectPrefix : BrickProjectPrefix;
                brickPath = prefix + prettyPath.Substring("Projects/".Length);
            }

            if (prettyPath.StartsWith("Applications/", StringComparison.Ordinal))
            {
                var prefix = BrickApplicationPrefix;
                brickPath = prefix + prettyPath.Substring("Applications/".Length);
            }

            return brickPath;
        }

        /// <summary>
        /// Converts a brick side file system path to a prettyPath.
        /// </summary>
        /// <param name="brickPath">Path of file on brick.</param>
        /// <returns>The path prepended witht the part that is visible to the user.</returns>
        public static string BrickPathToPrettyPath(string brickPath)
        {
            var prettyPath = brickPath;
            // The SD card prefix is tested first because it starts with the on-brick project
            // prefix and would otherwise map to the wrong path.
            if (prettyPath.StartsWith(BrickSdCardProjectPrefix, StringComparison.Ordinal))
            {
                prettyPath = "Projects/" + brickPath.Substring(BrickSdCardProjectPrefix.Length);
            }
            else if (prettyPath.StartsWith(BrickProjectPrefix, StringComparison.Ordinal))
            {
                prettyPath = "Projects/" + brickPath.Substring(BrickProjectPrefix.Length);
            }
            else if (prettyPath.StartsWith(BrickApplicationPrefix, StringComparison.Ordinal))
            {
                prettyPath = "Applications/" + brickPath.Substring(BrickApplicationPrefix.Length);
            }

            return prettyPath;
        }

        /// <summary>
        /// Uploads the file from device.
        /// </summary>
        /// <param name="storageLocation">The storage location enum.</param>
        /// <param name="path">The path of the file.</param>
        /// <param name="success">if set to <c>true</c> [success].</param>
        /// <returns>The contents of the file stored the given device.</returns>
        public override byte[] UploadFileFromDevice(FileStorageLocation? storageLocation, string path, ref bool success)
        {
            // Convert the pretty path to the brick side path.
            if (!storageLocation.HasValue)
            {
                path = PrettyPathToBrickPath(path, this._defaultStorageLocation);
            }
            else
            {
                path = PrettyPathToBrickPath(path, storageLocation.Value);
            }

            return UploadFileFromDeviceLowLevel(this.CasperDevice, false, path, ref success);
        }

        /// <summary>
        /// Uploads the file from device low level.
        /// </summary>
        /// <param name="device">The Casper device.</param>
        /// <param name="directoryList">if set to <c>true</c> a directory list will be requested instead of a file.</param>
        /// <param name="devicePath">The file path the device.</param>
        /// <param name="success">if set to <c>true</c>[success].</param>
        /// <returns>The contents of the file stored on the given device.</returns>
        public static byte[] UploadFileFromDeviceLowLevel(CasperDevice device, bool directoryList, string devicePath, ref bool success)
        {
            success = true;
            // Locking on the device itself shares the same lock as the instance methods, so a
            // static listing cannot interleave with polling.
            lock (device)
            {
                int chunkSize = 900;
                byte[] commandBuffer = SystemCommandBuilder.FileUploadHeader(devicePath, chunkSize, directoryList);
                byte[] readValues;
                bool success1 = device.SendMessage(commandBuffer, true).TryReceiveMessage(
                    out readValues,
                    10000);
                if (!success1)
                {
                    ReportError("start upload file.");
                    success = false;
                    return new byte[0];
                }

                // Only Success and EndOfFile return data; any other status falls through to the
                // failure return after the switch.
                var fileStatus = (FileHandlingStatus)readValues[2];
                switch (fileStatus)
                {
                    case FileHandlingStatus.Success:
                    case FileHandlingStatus.EndOfFile:
                    {
                        // The header reply holds the total length at offset 3 and the handle at 7,
                        // with the first data chunk beginning at 8.
                        var fileHandle = readValues[7];
                        var totalFileLength = BitConverter.ToInt32(readValues, 3);

                        var result = new byte[totalFileLength];
                        int writePointer = 0;
                        int firstPacketSize = readValues.Length - 8;
                        if (firstPacketSize > 0)
                        {
                            Array.Copy(readValues, 8, result, 0, firstPacketSize);
                            writePointer += firstPacketSize;
                        }

                        // A section that returns no data keeps the loop going until a receive
                        // fails, since only success and length end it.
                        while (success1 && writePointer < totalFileLength)
                        {
                            commandBuffer = SystemCommandBuilder.FileUploadSection(fileHandle, chunkSize, directoryList);
                            success1 = device.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues);

                            if (success1)
                            {
                                fileStatus = (FileHandlingStatus)readValues[2];
                                // Section replies carry data from offset 4; the copy is capped at
                                // the bytes still missing so an over-long reply cannot overrun the
                                // result.
                                int copyCount = Math.Min(readValues.Length - 4, totalFileLength - writePointer);
                                Array.Copy(readValues, 4, result, writePointer, copyCount);
                                writePointer += copyCount;
                            }
                        }

                        if (!success1)
                        {
                            ReportError("upload file section.");
                            success = false;
                            return new byte[0];
                        }

                        return result;
                    }
                }
            }

            success = false;
            return new byte[0];
        }

        public static void RefreshBluetooth()
        {
            // The worker is created once and reused; a second refresh while a scan runs is ignored
            // rather than queued.
            if (_scanBluetoothWorker == null)
            {
                _scanBluetoothWorker = new BackgroundWorker();
                _scanBluetoothWorker.DoWork += ScanBluetooth_DoWork;
            }

            // If the thread is already running don't start it again.
            if (!_scanBluetoothWorker.IsBusy)
            {
                _scanBluetoothWorker.RunWorkerAsync();
            }
        }

        private static void ScanBluetooth_DoWork(object sender, DoWorkEventArgs e)
        {
            DiscoveryManager.ForceActiveScan(new[] { "BTH" });
            // The client is notified when the active Bluetooth scan has finished.
            PingBuffer.AddResponse(new BluetoothScanFinishedResponse());
        }

        /// <summary>
        /// Changes the name of the brick.
        /// </summary>
        /// <param name="name">New name.</param>
        public override void RenameDevice(string name)
        {
            // Renaming to the current name sends nothing to the brick.
            if (name == this.CasperDevice.Name)
            {
                return;
            }

            lock (this.CasperDevice)
            {
                using (var commandObject = new PBrickDirectCommandObject(CommandType.DirectWithReply, 0, 0))
                {
                    commandObject.Write(DirectCommandBuilder.RenameBrick(name));
                    byte[] readValues;
                    bool success = this.CasperDevice.SendMessage(commandObject.ToArray(), true).TryReceiveMessage(out readValues);
                    if (!success)
                    {
                        ReportError("rename brick.");
                    }
                }
            }

            // The local names are updated even if the brick did not reply.
            this.TheDeviceInfo.Name = name;
            this.CasperDevice.Name = name;
        }

        /// <summary>
        /// Gets a list of Bthpbr devices.
        /// </summary>
        /// <param name="searchBluetooth">A flag that indicates whether to search bluetooth or not.</param>
        /// <returns>Returns a state one list of devices.</returns>
        public static List<AvailableDeviceInfo> ScanForDevices(bool searchBluetooth)
        {
            var known = DiscoveryManager.KnownDevices;
            var list = new List<AvailableDeviceInfo>();
            foreach (CasperDevice item in known)
            {
                DeviceTransportStatus status = item.GetState();
                // Devices in a broken state are still listed so the user can see them; other
                // unworkable devices are left out.
                if (status.IsWorkable() || status == DeviceTransportStatus.Broken)
                {
                    if (status == DeviceTransportStatus.Broken)
                    {
                        X3Log.DebugLog.WriteLine("PBR:Brick with communication in broken state detected");
                    }

                    var newModel = new AvailableDeviceInfo();
                    newModel.SerialNumber = item.SerialNumber;
                    newModel.ConnectedTransport = item.ConnectedTransport;
                    newModel.AvailableTransports = string.Join(",", item.GetAvailableTransports());
                    newModel.ResourceId = item.SerialNumber;
                    newModel.Name = item.Name;
                    newModel.TransportState = status.ToString();

                    // Both normal and recovery-mode bricks report runtime type PBR, with
                    // RecoveryMode marking the latter.
                    if (item.DeviceType == "EV3" || item.DeviceType == "EV3:Recovery")
                    {
                        newModel.RecoveryMode = item.DeviceType == "EV3:Recovery";
                        newModel.RuntimeType = "PBR";
                        newModel.PhysicalBrickType = "PBR";
                    }
                    else
                    {
                        newModel.RuntimeType = item.DeviceType;
                        newModel.PhysicalBrickType = item.DeviceType;
                    }

                    // If this device is an LVRT device check to see if it is virtual.
                    if (item.SerialNumber.StartsWith("VIVM", StringComparison.Ordinal))
                    {
                        newModel.RuntimeType = "LVM";
                    }

                    // Inserting at the front reverses the discovery order.
                    list.Insert(0, newModel);
                }
            }

            return list;
        }

        /// <summary>
        /// Starts a program on the brick.
        /// </summary>
        /// <param name="fileName">Name of the file in the user project directory.</param>
        /// <param name="startBlockOffsets">List of offsets pointing to the start blocks in main.</param>
        public override void StartProgram(string fileName, IList<int> startBlockOffsets)
        {
            // Programs always start from the default storage location, whichever location they
            // were downloaded to.
            fileName = PrettyPathToBrickPath(fileName, this._defaultStorageLocation);

            lock (this.CasperDevice)
            {
                // Send a stop to the bootup VI and any previous program.  Don't care about the response because we force a download.  This is fire and forget communication.
                using (var stopCommand = new PBrickDirectCommandObject(CommandType.DirectNoReply, 0, 0))
                {
                    stopCommand.Write(DirectCommandBuilder.ProgramStop(ProgramSlot.GuiSlot));
                    stopCommand.Write(DirectCommandBuilder.ProgramStop(ProgramSlot.UserSlot));
                    // Stopping both the shell and the user slot first clears any program left
                    // running; the reply is not awaited.
                    this.CasperDevice.SendMessage(stopCommand.ToArray(), false);
                }

                using (var startCommand = new PBrickDirectCommandObject(CommandType.DirectWithReply, 0, 10))
                {
                    startCommand.Write(DirectCommandBuilder.PutInMruList(fileName));
                    startCommand.Write(DirectCommandBuilder.LoadImage(fileName, 1, 0, 4));

                    // Use our special start mode rather than plain old start to save state from previous run.
                    startCommand.Write(DirectCommandBuilder.ProgramStart(ProgramSlot.UserSlot, 0, 4, ProgramStartMode.LoadOnly));

                    // Default to top panel only opening.
                    startCommand.Write(DirectCommandBuilder.InitBytes(8, new byte[] { 0x01 }));

                    // Now patch starts based on which panels were opened.
                    foreach (var startBlockOffset in startBlockOffsets)
                    {
                        startCommand.Write(DirectCommandBuilder.MemoryWrite(ProgramSlot.UserSlot, 0, startBlockOffset, 1, 8));
                    }

                    // close shell vi start it again in run mode.
                    startCommand.Write(DirectCommandBuilder.ProgramObjectStart(ProgramSlot.UserSlot, 1));
                    byte[] readValues;
                    PendingResponse outstandingRequest = this.CasperDevice.SendMessage(startCommand.ToArray(), true);
                    var success = outstandingRequest.TryReceiveMessage(out readValues);
                    if (!success)
                    {
                        ReportError("start program.");
                    }
                }
            }

            // The program is recorded as running even if the brick did not acknowledge the start.
            this.UpdateRunningStatus(fileName);
        }

        /// <summary>
        /// Stops a program on the brick.
        /// </summary>
        public override void StopProgram()
        {
            lock (this.CasperDevice)
            {
                byte[] commandBuffer = DirectCommandBuilder.BuildCommand(
                    CommandType.DirectWithReply,
                    0,
                    0,
                    DirectCommandBuilder.ProgramStop(ProgramSlot.UserSlot),
                    DirectCommandBuilder.OutputStop(0, PortId.AllOutputs, false));

                byte[] readValues;
                bool success = this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out readValues);
                if (!success)
                {
                    ReportError("stop program.");
                }
            }

            // Local state is set to idle even if the brick did not reply to the stop.
            this.UpdateRunningStatus(ProgramStatus.Stopped);
        }

        /// <summary>
        /// Resets the port count.
        /// </summary>
        /// <param name="port">The port.</param>
        public override void ResetPortCount(string port)
        {
            lock (this.CasperDevice)
            {
                byte[] cmd;

                if (string.IsNullOrEmpty(port))
                {
                    cmd = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 0, 0, DirectCommandBuilder.InputClearAll(-1));
                }
                else
                {
                    var devicePort = this.GetDevicePortByName(port);

                    // Motor or other output.
                    if (devicePort.PortNumber >= 16)
                    {
                        // Outputs use a bit mask: A (16) is 1, B is 2, C is 4, D is 8.
                        byte ouputPort = (byte)Math.Pow(2, devicePort.PortNumber - 16);
                        cmd = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 0, 0, DirectCommandBuilder.OutputClearCount(0, ouputPort));
                    }
                    else
                    {
                        switch (devicePort.Type)
                        {
                            // Type 32 is reset by a one-value read followed by writing 0x11 to the
                            // sensor instead of the generic clear.
                            case 32:  // Accelerometer
                                cmd = DirectCommandBuilder.BuildCommand(
                                        CommandType.DirectWithReply,
                                        0x04,
                                        0x00,
                                        DirectCommandBuilder.SensorReadyRead(devicePort.LayerNumber, devicePort.PortNumber, 0x20, 0x00, 0x01, true, 0x0),
                                        DirectCommandBuilder.InputWrite(devicePort.LayerNumber, devicePort.PortNumber, new byte[] { 0x11 }));
                                break;

                            default:
                                cmd = DirectCommandBuilder.BuildCommand(CommandType.DirectWithReply, 0, 0, DirectCommandBuilder.InputClear(devicePort.LayerNumber, devicePort.PortNumber));
                                break;
                        }
                    }
                }

                byte[] readValues;
                bool success = this.CasperDevice.SendMessage(cmd, true).TryReceiveMessage(out readValues);
                if (!success)
                {
                    ReportError("Clear Port");
                }
            }
        }

        private static string GetAuthenticationToken(string serialNumber)
        {
            lock (_bluetoothAuthenticationTokens)
            {
                // Check if we already have token for this serial
                if (_bluetoothAuthenticationTokens.ContainsKey(serialNumber))
                {
                    // An existing token is reused so the brick and Authenticate agree on the same
                    // value for this serial.
                    return _bluetoothAuthenticationTokens[serialNumber];
                }

                // The token is a four-digit number from a cryptographic generator: for example a
                // value of 123456789 gives 123456789 % 10000 = 6789, and 42 gives "0042" after
                // padding.
                var randomBytes = new byte[4];
                using (var generator = RandomNumberGenerator.Create())
                {
                    generator.GetBytes(randomBytes);
                }

                var tokenBuilder = (BitConverter.ToUInt32(randomBytes, 0) % 10000).ToString(CultureInfo.InvariantCulture).PadLeft(4, '0');

                _bluetoothAuthenticationTokens[serialNumber] = tokenBuilder;
                return tokenBuilder;
            }
        }

        /// <summary>
        /// Sends the bluetooth authentication token.
        /// </summary>
        private bool SendAuthenticationToken()
        {
            // Only need to send a token if connected over USB
            if (this.CasperDevice.ConnectedTransport != "USB")
            {
                return false;
            }

            // For this version assumes that the bluetooth interface
            // is on the same computer and we don't need to know their MAC address.
            string hostAddress;
            if (Shared.Helpers.IsMac)
            {
                // On this platform no host address is sent; a zero address is used in its place.
                hostAddress = "000000000000";
            }
            else
            {
                // Make sure host adapter if known.
                hostAddress = BthDeviceDiscoveryService.HostAddress;
            }

            if (hostAddress == null)
            {
                return false;
            }

            lock (this.CasperDevice)
            {
                // Save allowed transport.
                string[] originalTransports = null;
                try
                {
                    originalTransports = this.CasperDevice.AllowedTransports;
                    // The token exchange is pinned to USB and the previous allowed transports are
                    // put back in the finally block even if sending throws.
                    this.CasperDevice.AllowedTransports = new[] { "USB" };

                    var serialNumber = this.CasperDevice.SerialNumber;
                    string authenticationToken = GetAuthenticationToken(serialNumber);

                    byte[] commandBuffer;
                    using (var commandObject = new PBrickGenericCommandObject())
                    {
                        commandObject.Write((byte)0x01); // BYTE 0, CHANGE BLUETOOTH STATUS
                        commandObject.Write((byte)0x9F); // BYTE 1, Pin code response

                        // Each string is sent with a length byte that counts its terminating zero.
                        commandObject.Write((byte)(hostAddress.Length + 1));
                        commandObject.Write(Encoding.UTF8.GetBytes(hostAddress));
                        commandObject.Write((byte)0); // end of string marker.

                        commandObject.Write((byte)(authenticationToken.Length + 1));
                        commandObject.Write(Encoding.UTF8.GetBytes(authenticationToken));
                        commandObject.Write((byte)0); // end of string marker.

                        commandBuffer = commandObject.ToArray();
                    }

                    byte[] keyResponse;
                    if (this.CasperDevice.SendMessage(commandBuffer, true).TryReceiveMessage(out keyResponse))
                    {
                        // check if EOM
                        if (keyResponse[0] == 0x03)
                        {
                            byte a1 = keyResponse[1];
                            byte a2 = keyResponse[2];
                            byte a3 = keyResponse[3];
                            byte status = keyResponse[17];
                            string st = Encoding.UTF8.GetString(keyResponse, 4, 12);
                            string handle = Encoding.UTF8.GetString(keyResponse, 18, 4);
                        }
                    }
                }
                finally
                {
                    // Restore allowed transports
                    this.CasperDevice.AllowedTransports = originalTransports;
                }
            }

            // True means the token was sent, not that the brick confirmed it.
            return true;
        }

        private static string Authenticate(string transport, string serial)
        {
            if (transport != "BTH")
            {
                throw new NotImplementedException("Only BTH at this point.");
            }

            // Get token set during previous exchange.
            string result;
            bool tokenExists = _bluetoothAuthenticationTokens.TryGetValue(serial, out result);
            if (tokenExists)
            {
                // A token is handed out once and then removed, so a later Bluetooth connection
                // needs a fresh USB exchange or passkey.
                _bluetoothAuthenticationTokens.Remove(serial);
                return result;
            }

            // Null means no token is known for this brick.
            return null;
        }

        /// <summary>
        /// Tells the device to start logging data.
        /// </summary>
        /// <param name="portSensorPairs">The port sensor pairs.</param>
        /// <param name="deploymentFolderName">Name of the deployment folder within the project folder.</param>
        /// <param name="logFileBaseName">The name for the data log file without the extension.</param>
        /// <param name="samplingRate">The sampling rate.</param>
        /// <param name="isHighFrequencyRate">if set to <c>true</c> then normal x3 datalog rules.</param>
        /// <param name="duration">The duration of the session.</param>
        /// <returns>An object with all the information needed for the client to begin the log session.</returns>
        public override HighRateDatalogSessionInfo StartDataLogSession(IList<DataLogPortConfigInfo> portSensorPairs, string deploymentFolderName, string logFileBaseName, double samplingRate, bool isHighFrequencyRate, double duration)
        {
            deploymentFolderName = PrettyPathToBrickPath("Projects/" + deploymentFolderName, this._defaultStorageLocation);
            // The log folder is always placed under the default storage location and the returned
            // path is translated back to the client's view.
            var sessionDescriptor = this._pbrickDatalogger.StartDataLogSession(portSensorPairs, deploymentFolderName, logFileBaseName, samplingRate, isHighFrequencyRate);
            sessionDescriptor.ResolvedLogFilePath = BrickPathToPrettyPath(sessionDescriptor.ResolvedLogFilePath);
            sessionDescriptor.StorageLocation = this._defaultStorageLocation;
            return sessionDescriptor;
        }

        /// <summary>
        /// Tells the device to stop logging data.
        /// </summary>
        public override void StopDataLogSession()
        {
            // The field is copied once so a concurrent Dispose that clears it cannot cause a null
            // dereference between the check and the call.
            PBrickDatalogEngine datalogger = this._pbrickDatalogger;
            if (datalogger != null)
            {
                datalogger.StopDataLogSession();
            }
        }

        /// <summary>
        /// Turns the wifi adapter on.
        /// </summary>
        /// <param name="response">here the data members will be populated.</param>
        public override void WifiTurnWifiAdapterOn(WifiTurnAdapterOnResponse response)
        {
            response.WifiAdapterOn = false;
            response.WifiAdapterConnected = false;

            if (PBrickWifi.IsPresent(this.CasperDevice))
            {
                response.WifiAdapterConnected = true;
                if (PBrickWifi.IsEnabled(this.CasperDevice))
                {
                    response.WifiAdapterOn = true;
                }
                else
                {
                    // After enabling the adapter its state is read again, because the enable
                    // request itself reports no result.
                    PBrickWifi.SetEnabled(this.CasperDevice, true);

                    if (PBrickWifi.IsEnabled(this.CasperDevice))
                    {
                        response.WifiAdapterOn = true;
                    }
                }
            }
        }

        /// <summary>
        /// Searches for all the access points the brick can currently see.
        /// </summary>
        /// <param name="response">Where the list of the access points will be placed.</param>
        public override void WifiSearchForAccessPoints(WifiSearchForAccessPointsResponse response)
        {
            var accessPoints = new List<AccessPoint>();
            PBrickWifi.StartSearch(this.CasperDevice);
            // The search waits up to 30 seconds; the results are read whether or not the wait
            // succeeded.
            PBrickWifi.WaitBusy(this.CasperDevice, 30000);
            var pbrickReturnedAccessPoints = PBrickWifi.ResultsFromSearch(this.CasperDevice);
            foreach (var pbrickReturnedAccessPoint in pbrickReturnedAccessPoints)
            {
                accessPoints.Add(
                                 new AccessPoint
                                 {
                                     SSID = pbrickReturnedAccessPoint.SSID,
                                     Connected = (pbrickReturnedAccessPoint.State & WifiStates.Connected) != 0,
                                     Encrypted = (pbrickReturnedAccessPoint.State & WifiStates.Encrypted) != 0
                                 });
            }

            response.AccessPoints = accessPoints;
        }

        /// <summary>
        /// Connects the brick to a certain access point.
        /// </summary>
        /// <param name="name">The name of the access point.</param>
        /// <param name="pin">The pin of the access point.</param>
        /// <returns>Connection result as an enum.</returns>
        public override WifiConnectionStatus WifiConnectToAccessPoint(string name, string pin)
        {
            if (PBrickWifi.ConnectTo(this.CasperDevice, name, pin))
            {
                bool success = false;
                // Up to three 10-second waits, about 30 seconds in all, are allowed for the
                // connection to finish.
                for (int i = 0; i < 3; i++)
                {
                    success = PBrickWifi.WaitBusy(this.CasperDevice, 10000);
                    if (success)
                    {
                        break;
                    }
                }

                if (!success)
                {
                    return WifiConnectionStatus.UnknownFailure;
                }

                return WifiConnectionStatus.Success;
            }

            return WifiConnectionStatus.CommandFailure;
        }

        /// <summary>
        /// Dispose of resources held by the device.
        /// </summary>
        /// <param name="disposing">Are we in the process of explicitly disposing this object (vs destruction)?</param>
        /// <remarks>This implements the Dispose pattern.</remarks>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is disposed before the datalogger; a callback still running then ends
                // in the ObjectDisposedException handler.
                if (this.PollingBrickTimer != null)
                {
                    this.PollingBrickTimer.Dispose();
                    this.PollingBrickTimer = null;
                }

                if (this._pbrickDatalogger != null)
                {
                    this._pbrickDatalogger.Dispose();
                    this._pbrickDatalogger = null;
                }
            }
        }

        /// <summary>
        /// Dispose of resources held by the device.
        /// </summary>
        /// <remarks>This implements the Dispose pattern.</remarks>
        public override void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
