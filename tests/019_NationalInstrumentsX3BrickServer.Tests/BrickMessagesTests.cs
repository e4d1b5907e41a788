/*
 * Sends brick-server request and response objects through XmlSerializer pairs built over the type
 * lists the two ends use, and checks what comes back. SendToBrickServer and AnswerToApp each wrap
 * one message in its list type and build a writer and a reader. They hand both to Pass, which
 * serializes into memory and deserializes from a fresh stream. Each helper then demands exactly
 * one message back. The tests cover the completeness of the type lists, a data-log session
 * request, file transfer messages, and a ping whose buffer mixes many derived responses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using NationalInstruments.X3.ClientInterfaces;
using Xunit;

namespace NationalInstruments.X3.BrickServerShared.Tests
{
    /// <summary>
    /// The brick server's messages as they travel: the app's BrickServerClient (118, through 104's SocketClientBase)
    /// serializes a ClientRequestList over BrickServerRequest.AllClasses, the brick service (237) reads it over its
    /// HandledRequestTypes (the same list) and answers over BrickServerResponse.AllClasses, which the client reads
    /// with ExceptionResponse added.
    /// </summary>
    public class BrickMessagesTests
    {
        /// <summary>
        /// Both serializers get the same AllClasses array. XmlSerializer must be told each derived
        /// type it meets, so a request type left out of the list can't be written. Assert.Single
        /// fails if the list comes back with more or fewer entries than one.
        /// </summary>
        private static ClientRequest SendToBrickServer(ClientRequest request)
        {
            var appSide = new XmlSerializer(typeof(ClientRequestList), BrickServerRequest.AllClasses);
            var serviceSide = new XmlSerializer(typeof(ClientRequestList), BrickServerRequest.AllClasses);
            return Assert.Single(((ClientRequestList)Pass(appSide, serviceSide, new ClientRequestList(request))).List);
        }

        /// <summary>
        /// Only the reading side adds ExceptionResponse to its types. What the service writes over
        /// BrickServerResponse.AllClasses must therefore still read on the app side with the longer
        /// list.
        /// </summary>
        private static ClientResponse AnswerToApp(ClientResponse response)
        {
            var appTypes = BrickServerResponse.AllClasses.Concat(new[] { typeof(ExceptionResponse) }).ToArray();
            var serviceSide = new XmlSerializer(typeof(ClientResponseList), BrickServerResponse.AllClasses);
            var appSide = new XmlSerializer(typeof(ClientResponseList), appTypes);
            return Assert.Single(((ClientResponseList)Pass(serviceSide, appSide, new ClientResponseList(response))).List);
        }

        /// <summary>
        /// Returns the deserialized object. The caller casts it to the list type it expects.
        /// </summary>
        private static object Pass(XmlSerializer writer, XmlSerializer reader, object value)
        {
            using (var byteStream = new MemoryStream())
            {
                writer.Serialize(byteStream, value);
                // ToArray copies the written bytes into a new stream positioned at zero. Reading
                // byteStream itself would start at its end.
                using (var readStream = new MemoryStream(byteStream.ToArray()))
                using (var xmlReader = XmlReader.Create(readStream, new XmlReaderSettings { CheckCharacters = false }))
                {
                    // CanDeserialize checks that the reader sits on a root element this serializer
                    // knows. A mismatch fails here instead of inside Deserialize.
                    Assert.True(reader.CanDeserialize(xmlReader));
                    return reader.Deserialize(xmlReader);
                }
            }
        }

        [Fact]
        public void EveryBrickRequestAndResponseOfTheAssemblyIsListedAndTravels()
        {
            // A concrete type missing from the lists can't be carried by the client or the service.
            var assemblyTypes = typeof(BrickServerRequest).Assembly.GetTypes().Where(type => type.IsPublic && !type.IsAbstract).ToList();
            var requests = BrickServerRequest.AllClasses;
            var responses = BrickServerResponse.AllClasses;
            // Both sides are sorted by name, so the order of AllClasses does not matter. A missing
            // type, an extra type or a listed duplicate still makes the sequences differ.
            // Subclasses at any depth count, while abstract and non-public types are left out.
            Assert.Equal(assemblyTypes.Where(type => type.IsSubclassOf(typeof(BrickServerRequest))).OrderBy(type => type.Name), requests.OrderBy(type => type.Name));
            Assert.Equal(assemblyTypes.Where(type => type.IsSubclassOf(typeof(BrickServerResponse))).OrderBy(type => type.Name), responses.OrderBy(type => type.Name));

            foreach (var request in requests)
            {
                // Activator.CreateInstance needs a public parameterless constructor on every
                // listed type. Assert.IsType checks the exact type, so a message read back as a
                // base class fails.
                Assert.IsType(request, SendToBrickServer((ClientRequest)Activator.CreateInstance(request)));
            }

            foreach (var response in responses)
            {
                // Responses travel from the service side to the app side, the direction
                // AnswerToApp models.
                Assert.IsType(response, AnswerToApp((ClientResponse)Activator.CreateInstance(response)));
            }

            // Each call hands out its own array, so the service's copy can't be changed by another caller.
            requests[0] = null;
            responses[0] = null;
            // Reading element zero again after nulling the earlier arrays shows that a fresh array
            // came back.
            Assert.NotNull(BrickServerRequest.AllClasses[0]);
            Assert.NotNull(BrickServerResponse.AllClasses[0]);
        }

        [Fact]
        public void DataLogSessionStartReachesTheServiceWithItsPortsAndComesBackWithItsLogFile()
        {
            // As 077's DeviceModel.StartDataLogSession builds it.
            var sent = new StartDataLogSessionRequest
            {
                DeploymentFolderName = "Projects/Robot",
                LogFileBaseName = "Log <1> & 2",
                Duration = 12.5,
                Rate = 1000,
                IsHighRate = true,
                PortSensorPairs = new List<DataLogPortConfigInfo>
                {
                    new DataLogPortConfigInfo { DataSetId = "1.A", Port = "1.A", SensorID = 7, ModeID = 2, ReadSI = true },
                    new DataLogPortConfigInfo { DataSetId = "1.1", Port = "1.1", SensorID = 255, ModeID = 0 }
                },
                IPAddress = "localhost"
            };

            // IsType both checks that the derived request survived and casts it so its fields can
            // be read.
            var received = Assert.IsType<StartDataLogSessionRequest>(SendToBrickServer(sent));

            Assert.Equal("Projects/Robot", received.DeploymentFolderName);
            // The name holds '<', '>' and '&', so this checks that the XML escapes them on writing
            // and restores them on reading.
            Assert.Equal("Log <1> & 2", received.LogFileBaseName);
            Assert.Equal(12.5, received.Duration);
            Assert.Equal(1000, received.Rate);
            Assert.True(received.IsHighRate);
            Assert.Equal("localhost", received.IPAddress);
            Assert.Equal(new[] { "1.A", "1.1" }, received.PortSensorPairs.Select(pair => pair.Port));
            // SensorID 255 is the top of the byte range. Both ID lists are compared as byte
            // sequences.
            Assert.Equal(new byte[] { 7, 255 }, received.PortSensorPairs.Select(pair => pair.SensorID));
            Assert.Equal(new byte[] { 2, 0 }, received.PortSensorPairs.Select(pair => pair.ModeID));
            // ReadSI was never set on the second pair, so it has to read back as false.
            Assert.Equal(new[] { true, false }, received.PortSensorPairs.Select(pair => pair.ReadSI));

            // The session info 077 keeps to import the high-rate log file later.
            var answer = Assert.IsType<StartDataLogSessionResponse>(AnswerToApp(new StartDataLogSessionResponse
            {
                SessionInfo = new HighRateDatalogSessionInfo { StorageLocation = FileStorageLocation.SDCard, ResolvedLogFilePath = "../prjs/SD_Card/Log.rdf" }
            }));
            // Error was never set on the session info, so its default false has to survive the
            // trip.
            Assert.False(answer.SessionInfo.Error);
            Assert.Equal(FileStorageLocation.SDCard, answer.SessionInfo.StorageLocation);
            Assert.Equal("../prjs/SD_Card/Log.rdf", answer.SessionInfo.ResolvedLogFilePath);
        }

        [Fact]
        public void FilesTravelAsBytesAndAnUnsetStorageLocationStaysUnset()
        {
            // 077 sends a download without a location (the service then picks one) and with one.
            var data = new byte[] { 0, 1, 0x7F, 0x80, 0xFF, (byte)'<' };
            // The data bytes include 0x00, 0x7F, 0x80, 0xFF and '<'. XmlSerializer writes a byte[]
            // as base64, so they need no escaping. StorageLocation is left unset and must read
            // back as null, not as a default enum value.
            var withoutLocation = Assert.IsType<DownloadFileToDeviceRequest>(SendToBrickServer(new DownloadFileToDeviceRequest { FilePath = "Projects/A/Program.rbf", Data = data, Overwrite = true }));
            Assert.Null(withoutLocation.StorageLocation);
            Assert.Equal(data, withoutLocation.Data);
            Assert.True(withoutLocation.Overwrite);
            var withLocation = Assert.IsType<UploadFileFromDeviceRequest>(SendToBrickServer(new UploadFileFromDeviceRequest { FileName = "Log.rdf", StorageLocation = FileStorageLocation.Computer }));
            Assert.Equal(FileStorageLocation.Computer, withLocation.StorageLocation);

            // A copy carries two independent locations, and each must keep its own value.
            var copy = Assert.IsType<CopyFileOnBrickRequest>(SendToBrickServer(new CopyFileOnBrickRequest
            {
                SourcePath = "a.rbf", SourceStorageLocation = FileStorageLocation.SDCard, DestinationPath = "b.rbf", DestinationStorageLocation = FileStorageLocation.Brick
            }));
            Assert.Equal(FileStorageLocation.SDCard, copy.SourceStorageLocation);
            Assert.Equal(FileStorageLocation.Brick, copy.DestinationStorageLocation);

            // The file names come back in the order sent. A StorageLocation that was not given
            // stays null here too.
            var clean = Assert.IsType<CleanProjectDirectoryRequest>(SendToBrickServer(new CleanProjectDirectoryRequest { ProjectDirectory = "Robot", FileNames = new List<string> { "a.rbf", "b.rgf" } }));
            Assert.Equal(new[] { "a.rbf", "b.rgf" }, clean.FileNames);
            Assert.Null(clean.StorageLocation);

            // One folder entry and one file entry check that IsFolder, the size, the checksum
            // bytes and ReadOnly come back per entry.
            var listing = Assert.IsType<ListFilesResponse>(AnswerToApp(new ListFilesResponse
            {
                FileList = new List<DeviceFileFolderInfo>
                {
                    new DeviceFileFolderInfo { Name = "Robot", IsFolder = true },
                    new DeviceFileFolderInfo { Name = "Program.rbf", FileSize = 1234, FileChecksum = new byte[] { 0xDE, 0xAD }, ReadOnly = true }
                }
            }));
            Assert.False(listing.Error);
            Assert.Equal(new[] { true, false }, listing.FileList.Select(file => file.IsFolder));
            Assert.Equal(1234, listing.FileList[1].FileSize);
            Assert.Equal(new byte[] { 0xDE, 0xAD }, listing.FileList[1].FileChecksum);
            Assert.True(listing.FileList[1].ReadOnly);

            var upload = Assert.IsType<UploadFileFromDeviceResponse>(AnswerToApp(new UploadFileFromDeviceResponse { Data = data }));
            Assert.Equal(data, upload.Data);
            // A refused download keeps both flags and a negative ErrorCode.
            var refused = Assert.IsType<DownloadFileToDeviceResponse>(AnswerToApp(new DownloadFileToDeviceResponse { Error = true, InsufficientStorage = true, ErrorCode = -5 }));
            Assert.True(refused.Error && refused.InsufficientStorage);
            Assert.Equal(-5, refused.ErrorCode);
        }

        [Fact]
        public void PingBringsTheBufferedDeviceEventsBackInOrderAsTheirOwnTypes()
        {
            // 237's ping drains its buffer into ResponseBuffer; 077 dispatches each entry by its exact type.
            var stamp = new DateTime(2013, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            // ResponseBuffer is a list of the base type BrickServerResponse. It holds nine derived
            // types, and each must be written with its own type and read back as it.
            var ping = new PingResponse
            {
                Timestamp = stamp,
                ResponseBuffer = new List<BrickServerResponse>
                {
                    new DetectedHardwareResponse { PortID = "1.A", HardwareID = "7", ModeID = -1, DataSetIndex = 3 },
                    new DataLogSessionDataResponse { Data = new List<DataLogDataPoint> { new DataLogDataPoint { X = 0.5, Y = -2.25, DataSetId = "1.A" } } },
                    new LiveSensorResponse { HardwarePortValues = new List<HardwarePortValue> { new HardwarePortValue { PortId = "1.1", Value = double.NaN, DataSetIndex = 1 } } },
                    new GetCurrentProgramNameResponse { FileName = SharedStrings.UnknownUserProgramName },
                    new GetConnectedDeviceInfoResponse { DeviceInfoUpdate = new ConnectedDeviceInfo { BatteryLevel = 80, SDCardPresent = true } },
                    new DeviceListUpdateResponse { DeviceListChanged = true },
                    new StopDataLogSessionResponse(),
                    new UpdateFirmwareResponse { BytesSoFar = 10, BytesTotal = 20, Message = "Writing", Aborted = true },
                    new ScanForDevicesResponse
                    {
                        BluetoothScanning = true,
                        AvailableDevices = new List<AvailableDeviceInfo> { new AvailableDeviceInfo { Name = "EV3", SerialNumber = "0016533F0C1E", AvailableTransports = "USB,BT", Connected = true } }
                    }
                }
            };

            var received = Assert.IsType<PingResponse>(AnswerToApp(ping));

            // The types are compared element by element, so both the order and the exact type of
            // every entry have to survive.
            Assert.Equal(ping.ResponseBuffer.Select(response => response.GetType()), received.ResponseBuffer.Select(response => response.GetType()));
            // The read value is converted to UTC first, so it still matches if it comes back in
            // local time.
            Assert.Equal(stamp, received.Timestamp.ToUniversalTime());
            var hardware = (DetectedHardwareResponse)received.ResponseBuffer[0];
            Assert.Equal("1.A", hardware.PortID);
            Assert.Equal("7", hardware.HardwareID);
            Assert.Equal(-1, hardware.ModeID);
            Assert.Equal(3, hardware.DataSetIndex);
            var point = Assert.Single(((DataLogSessionDataResponse)received.ResponseBuffer[1]).Data);
            Assert.Equal(0.5, point.X);
            Assert.Equal(-2.25, point.Y);
            Assert.Equal("1.A", point.DataSetId);
            // NaN never equals itself, so the value is checked with IsNaN and not with Equal.
            Assert.True(double.IsNaN(Assert.Single(((LiveSensorResponse)received.ResponseBuffer[2]).HardwarePortValues).Value));
            // Comparing with a literal also fixes the text of
            // SharedStrings.UnknownUserProgramName.
            Assert.Equal("UnknownUserProgram", ((GetCurrentProgramNameResponse)received.ResponseBuffer[3]).FileName);
            var deviceInfo = ((GetConnectedDeviceInfoResponse)received.ResponseBuffer[4]).DeviceInfoUpdate;
            Assert.Equal(80, deviceInfo.BatteryLevel);
            Assert.True(deviceInfo.SDCardPresent);
            // RecoveryMode was never set, so it must read back as false.
            Assert.False(deviceInfo.RecoveryMode);
            Assert.True(((DeviceListUpdateResponse)received.ResponseBuffer[5]).DeviceListChanged);
            // Entry six, the StopDataLogSessionResponse, carries nothing to check beyond its type.
            // The firmware progress is entry seven.
            var firmware = (UpdateFirmwareResponse)received.ResponseBuffer[7];
            Assert.Equal(10, firmware.BytesSoFar);
            Assert.True(firmware.Aborted);
            // Done was never set, so it reads back as false even though Aborted is true.
            Assert.False(firmware.Done);
            var scan = (ScanForDevicesResponse)received.ResponseBuffer[8];
            Assert.True(scan.BluetoothScanning);
            var device = Assert.Single(scan.AvailableDevices);
            Assert.Equal("0016533F0C1E", device.SerialNumber);
            Assert.Equal("USB,BT", device.AvailableTransports);
            Assert.True(device.Connected);
        }
    }
}
