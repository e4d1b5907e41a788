/*
 * Routes client requests about bricks to one DevicesManager and turns each request into a call on
 * the currently connected device. The static constructor registers two scan functions and starts
 * discovery for both device families once, before any instance exists. RegisterCallbacks must be
 * called with the dispatcher before any request can reach the private callbacks. Most callbacks
 * take a read lock, check for a connection, call the device and return a response that keeps its
 * default values when nothing is connected; connect, disconnect and scan take the write lock
 * instead. Ping drains a shared buffer, and Dispose waits on the NXT side before it releases the
 * manager and the PBrick discovery manager.
 */
#define CODE_ANALYSIS

using NationalInstruments.X3.BrickServerShared;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.ServerInterfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace NationalInstruments.X3.BrickServerService.Core
{
    /// <summary>
    /// The handler to invoke device related functions.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class DeviceHandler : IDisposable
    {
        /// <summary>
        /// BrickEnumerator represents a method used to discover device.
        /// </summary>
        /// <param name="extendedSearch">True if extented search should be performed.</param>
        /// <returns>The list of discovered brick infos.</returns>
        private delegate List<AvailableDeviceInfo> BrickEnumerator(bool extendedSearch);

        /// <summary>
        /// Stores the callbacks associated with discovering devices.
        /// </summary>
        private static List<BrickEnumerator> _brickEnumerators;

        /// <summary>
        /// Initializes the static members of the <see cref="DeviceHandler"/> class.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "TODO")]
        static DeviceHandler()
        {
            // The static constructor runs once per application domain, before the first instance
            // or static use of the class. The enumerator list and discovery are set up once,
            // however many handlers are created.
            _brickEnumerators = new List<BrickEnumerator>();
            _brickEnumerators.Add(PBrickDevice.ScanForDevices);
            _brickEnumerators.Add(NativeMethods.NXTDevice.ScanForDevices);
            // NXT discovery starts before PBrick discovery. Both start only after the enumerators
            // are in the list, so a scan never finds the list half built.
            NativeMethods.NXTDevice.StartDiscovery();
            PBrickDevice.StartDiscovery();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceHandler"/> class.
        /// </summary>
        public DeviceHandler()
        {
            // Each instance owns its own DevicesManager and disposes it in Dispose, while the
            // enumerators and discovery stay static and shared.
            _devicesManager = new DevicesManager();
        }

        /// <summary>
        /// Registers the device callbacks.
        /// </summary>
        /// <param name="requestProcessing">The IRequestProcessing object.</param>
        public void RegisterCallbacks(IRequestProcessing requestProcessing)
        {
            // Each request type maps to one callback, which the dispatcher invokes with the
            // ClientRequest and whose BrickServerResponse it sends back. Registering a second
            // handler on the same IRequestProcessing would register these types again; what that
            // does depends on RegisterCallback.
            requestProcessing.RegisterCallback(typeof(AddRemovePortHardwareRequest), new RequestCallback(AddRemovePortHardwareCallback));
            requestProcessing.RegisterCallback(typeof(CleanProjectDirectoryRequest), new RequestCallback(CleanProjectDirectoryCallback));
            requestProcessing.RegisterCallback(typeof(ConnectDeviceRequest), new RequestCallback(ConnectDeviceCallback));
            requestProcessing.RegisterCallback(typeof(DisconnectDeviceRequest), new RequestCallback(DisconnectDeviceCallback));
            requestProcessing.RegisterCallback(typeof(DownloadFileToDeviceRequest), new RequestCallback(DownloadFileCallback));
            requestProcessing.RegisterCallback(typeof(DownloadCompleteRequest), new RequestCallback(DownloadCompleteCallback));
            requestProcessing.RegisterCallback(typeof(UploadFileFromDeviceRequest), new RequestCallback(UploadFileCallback));
            requestProcessing.RegisterCallback(typeof(UpdateFirmwareRequest), new RequestCallback(UpdateFirmwareCallback));
            requestProcessing.RegisterCallback(typeof(ListFilesRequest), new RequestCallback(ListFilesCallback));
            requestProcessing.RegisterCallback(typeof(PairedDevicesRequest), new RequestCallback(PairedDevicesCallback));
            requestProcessing.RegisterCallback(typeof(PingRequest), new RequestCallback(PingCallback));
            requestProcessing.RegisterCallback(typeof(PlayToneRequest), new RequestCallback(PlayToneCallback));
            requestProcessing.RegisterCallback(typeof(RefreshBluetoothRequest), new RequestCallback(RefreshBluetoothCallback));
            requestProcessing.RegisterCallback(typeof(RenameDeviceRequest), new RequestCallback(RenameDeviceCallback));
            requestProcessing.RegisterCallback(typeof(ScanForDevicesRequest), new RequestCallback(ScanForDevicesCallback));
            requestProcessing.RegisterCallback(typeof(ReadVMMemoryRequest), new RequestCallback(ReadVMMemoryCalback));
            requestProcessing.RegisterCallback(typeof(ResetPortCountRequest), new RequestCallback(ResetPortCountCallback));
            requestProcessing.RegisterCallback(typeof(StartDataLogSessionRequest), new RequestCallback(StartDataLogSessionCallback));
            requestProcessing.RegisterCallback(typeof(StartProgramRequest), new RequestCallback(StartProgramCallback));
            requestProcessing.RegisterCallback(typeof(GetCurrentProgramNameRequest), new RequestCallback(GetCurrentProgramNameCallback));
            requestProcessing.RegisterCallback(typeof(StopDataLogSessionRequest), new RequestCallback(StopDataloggingSessionCallback));
            requestProcessing.RegisterCallback(typeof(StopProgramRequest), new RequestCallback(StopProgramCallback));
            requestProcessing.RegisterCallback(typeof(WriteVMMemoryRequest), new RequestCallback(WriteVMMemoryCallback));
            requestProcessing.RegisterCallback(typeof(WifiTurnAdapterOnRequest), new RequestCallback(WifiTurnAdapterOnCallback));
            requestProcessing.RegisterCallback(typeof(WifiSearchForAccessPointsRequest), new RequestCallback(WifiSearchForAccessPointsCallback));
            requestProcessing.RegisterCallback(typeof(WifiConnectToAccessPointRequest), new RequestCallback(WifiConnectToAccessPointCallback));
            requestProcessing.RegisterCallback(typeof(CopyFileOnBrickRequest), new RequestCallback(CopyFileCallback));
            requestProcessing.RegisterCallback(typeof(DeleteFileFromBrickRequest), new RequestCallback(DeleteFileCallback));
            requestProcessing.RegisterCallback(typeof(GetStorageInfoRequest), new RequestCallback(GetStorageInfoCallback));
        }

        /// <summary>
        /// The callback for AddRemovePortHardware command
        /// </summary>
        /// <param name="request">The AddRemovePortHardwareRequest object.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse AddRemovePortHardwareCallback(ClientRequest request)
        {
            // The as cast depends on the dispatcher passing only the registered type. Any other
            // type yields null here, and that null is only dereferenced when a device is
            // connected.
            AddRemovePortHardwareRequest req = request as AddRemovePortHardwareRequest;

            // The using block releases the read lock even if the device call throws. Callbacks
            // that change which device is connected or known take the write lock instead.
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                // With no connected device, the call is skipped and a plain BrickServerResponse
                // still returns, the same as on success.
                if (autoReadLock.IsConnected)
                {
                    autoReadLock.ConnectedDevice.AddRemovePortHardware(req.PortID, req.InputHardware, req.Mode, req.DatasetIndex);
                }
            }

            return new BrickServerResponse();
        }

        /// <summary>
        /// The callback for cleaning project directory.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse CleanProjectDirectoryCallback(ClientRequest request)
        {
            CleanProjectDirectoryRequest req = request as CleanProjectDirectoryRequest;
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // The storage location, project directory and file name list pass straight to
                    // the device, which decides what cleaning means.
                    autoReadLock.ConnectedDevice.CleanProjectDirectory(req.StorageLocation, req.ProjectDirectory, req.FileNames);
                }
            }

            return new BrickServerResponse();
        }

        /// <summary>
        /// The callback for connecting to a device.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse ConnectDeviceCallback(ClientRequest request)
        {
            ConnectDeviceRequest req = request as ConnectDeviceRequest;
            ConnectDeviceResponse resp = new ConnectDeviceResponse();

            // The write lock is needed because Connect changes the manager's connected device. The
            // firmware query below also runs while that lock is held.
            using (DevicesManager.AutoWriteLock autoWriteLock = _devicesManager.CreateAutoWriteLock())
            {
                // Result is stored whatever the outcome, so a failed connect still returns a
                // ConnectDeviceResponse carrying the failure code.
                resp.Result = autoWriteLock.Connect(req.DeviceID, req.DesiredTransport, req.BluetoothPasskey);
                // IsConnected is checked apart from Result. If a device is connected but Result is
                // not Success, only ConnectedTransport is filled and FirmwareVersionString keeps
                // its default.
                if (autoWriteLock.IsConnected)
                {
                    resp.ConnectedTransport = autoWriteLock.ConnectedDevice.TheDeviceInfo.ConnectedTransport;

                    if (resp.Result == ConnectionResult.Success)
                    {
                        resp.FirmwareVersionString = autoWriteLock.ConnectedDevice.GetFirmwareVersionString();
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for disconnect request.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse DisconnectDeviceCallback(ClientRequest request)
        {
            using (DevicesManager.AutoWriteLock autoWriteLock = _devicesManager.CreateAutoWriteLock())
            {
                // Disconnect is called with no IsConnected check, so the manager must handle a
                // disconnect when nothing is connected.
                autoWriteLock.Disconnect();
            }

            return new BrickServerResponse();
        }

        /// <summary>
        /// The callback for copying file on brick.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse CopyFileCallback(ClientRequest request)
        {
            CopyFileOnBrickRequest req = request as CopyFileOnBrickRequest;
            CopyFileOnBrickResponse resp = new CopyFileOnBrickResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // The response carries only its defaults, because CopyFile's outcome is not
                    // written into it.
                    autoReadLock.ConnectedDevice.CopyFile(req.SourceStorageLocation, req.SourcePath, req.DestinationStorageLocation, req.DestinationPath);
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for deleting file on Brick.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse DeleteFileCallback(ClientRequest request)
        {
            DeleteFileFromBrickRequest req = request as DeleteFileFromBrickRequest;
            DeleteFileFromBrickResponse resp = new DeleteFileFromBrickResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // Error is the inverse of the device's success flag. When nothing is
                    // connected, Error keeps its default value.
                    bool success = autoReadLock.ConnectedDevice.DeleteFile(req.StorageLocation, req.FilePath);
                    resp.Error = !success;
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for getting the amount of space left on the Brick.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse GetStorageInfoCallback(ClientRequest request)
        {
            GetStorageInfoResponse resp = new GetStorageInfoResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // resp is passed by ref, so the device may fill it or replace it; the method
                    // returns whatever resp refers to after the call.
                    autoReadLock.ConnectedDevice.GetStorageInfo(ref resp);
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for downloading file request.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse DownloadFileCallback(ClientRequest request)
        {
            DownloadFileToDeviceRequest req = request as DownloadFileToDeviceRequest;
            DownloadFileToDeviceResponse resp = new DownloadFileToDeviceResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // The Overwrite flag and the data pass through unchanged. As with storage
                    // info, resp is passed by ref and may be replaced by the device.
                    autoReadLock.ConnectedDevice.DownloadFileToDevice(req.StorageLocation, req.FilePath, req.Data, req.Overwrite, ref resp);
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for download complete.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse DownloadCompleteCallback(ClientRequest request)
        {
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // Only plays the download-complete sound on the brick and transfers no data.
                    autoReadLock.ConnectedDevice.PlayDownloadCompleteSound();
                }
            }

            return new BrickServerResponse();
        }

        /// <summary>
        /// The callback for updating firmware.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse UpdateFirmwareCallback(ClientRequest request)
        {
            UpdateFirmwareRequest req = request as UpdateFirmwareRequest;
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // Starting and aborting a firmware update go through the same call, told apart
                    // only by req.Abort.
                    autoReadLock.ConnectedDevice.UpdateFirmware(req.FileName, req.Abort);
                }
            }

            return new BrickServerResponse();
        }

        /// <summary>
        /// The callback for uploading file.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse UploadFileCallback(ClientRequest request)
        {
            UploadFileFromDeviceRequest req = request as UploadFileFromDeviceRequest;
            UploadFileFromDeviceResponse resp = new UploadFileFromDeviceResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // success starts as true and is passed by ref. If the device leaves it
                    // untouched, Error ends up false whatever contents holds.
                    bool success = true;
                    byte[] contents = autoReadLock.ConnectedDevice.UploadFileFromDevice(req.StorageLocation, req.FileName, ref success);
                    resp.Data = contents;
                    resp.Error = !success;
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for list files.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse ListFilesCallback(ClientRequest request)
        {
            ListFilesRequest req = request as ListFilesRequest;
            ListFilesResponse resp = new ListFilesResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // resp is an object reference that the device fills in place, unlike the
                    // storage info and download calls, which pass resp by ref.
                    autoReadLock.ConnectedDevice.ListFiles(req.StorageLocation, resp);
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for getting paired devices.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse PairedDevicesCallback(ClientRequest request)
        {
            PairedDevicesResponse response = new PairedDevicesResponse();
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // When nothing is connected, PairedDevices keeps the default of a new
                    // PairedDevicesResponse.
                    response.PairedDevices = autoReadLock.ConnectedDevice.PairedDevices();
                }
            }

            return response;
        }

        /// <summary>
        /// The callback for ping request.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse PingCallback(ClientRequest request)
        {
            PingResponse response = new PingResponse();
            // ResponseBuffer is always a fresh empty list, so a ping that skips the drain below
            // still returns an empty buffer rather than null.
            response.ResponseBuffer = new List<BrickServerResponse>();

            // The counter lets only the caller that raises it from 0 to 1 drain the buffer.
            // Example: two pings overlap; the first raises it to 1 and drains, the second raises
            // it to 2, skips the drain with an empty buffer and lowers it to 1, then the first
            // lowers it to 0.
            if(Interlocked.Increment(ref _pingRequestSemaphore) == 1)
            {
                // Copying and clearing happen under one lock on PingBuffer.Buffer. Code that adds
                // to the buffer under the same lock therefore cannot slip an entry in between the
                // copy and the clear and lose it.
                lock (PingBuffer.Buffer)
                {
                    foreach (BrickServerResponse singleResponse in PingBuffer.Buffer)
                    {
                        response.ResponseBuffer.Add(singleResponse);
                    }

                    PingBuffer.ClearBuffer();
                }
            }

            // The decrement runs whether or not this caller drained, which puts the counter back
            // to its earlier value.
            Interlocked.Decrement(ref _pingRequestSemaphore);

            // The timestamp is local time taken when the response is built, after any drain.
            response.Timestamp = DateTime.Now;
                
            return response;
        }

        /// <summary>
        /// The callback for play tone request.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse PlayToneCallback(ClientRequest request)
        {
            PlayToneRequest req = request as PlayToneRequest;
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    autoReadLock.ConnectedDevice.PlayTone(req.Tone, req.Duration);
                }
            }

            return new BrickServerResponse();
        }

        /// <summary>
        /// Read VM memory within a brick
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse ReadVMMemoryCalback(ClientRequest request)
        {
            ReadVMMemoryRequest req  = request as ReadVMMemoryRequest;
            ReadVMMemoryResponse resp = new ReadVMMemoryResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // The count read from the device is stored in BytesRead. When nothing is
                    // connected, BytesRead keeps its default.
                    resp.BytesRead = autoReadLock.ConnectedDevice.ReadVMMemory(req.Segment, req.Offset, 0, req.NumberBytesToRead, req.IsHandle);
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for refreshing bluetooth.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse RefreshBluetoothCallback(ClientRequest request)
        {
            // A static call that needs neither a connected device nor a lock, so it runs even when
            // nothing is connected.
            PBrickDevice.RefreshBluetooth();

            return new BrickServerResponse();
        }

        /// <summary>
        /// The callback for renaming the device.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse RenameDeviceCallback(ClientRequest request)
        {
            RenameDeviceRequest req = request as RenameDeviceRequest;
            RenameDeviceResponse resp = new RenameDeviceResponse();
            // NewName is set to empty and no path shown assigns it again, so the client always
            // receives an empty NewName.
            resp.NewName = string.Empty;

            // A null or empty name skips the lock and the device entirely, and the response still
            // returns normally.
            if (!string.IsNullOrEmpty(req.NewName))
            {
                using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
                {
                    if (autoReadLock.IsConnected)
                    {
                        autoReadLock.ConnectedDevice.RenameDevice(req.NewName);
                    }
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for resetting the port count.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse ResetPortCountCallback(ClientRequest request)
        {
            ResetPortCountRequest req = request as ResetPortCountRequest;

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // Only the port number passes through; what gets reset is up to the device.
                    autoReadLock.ConnectedDevice.ResetPortCount(req.Port);
                }
            }

            return new BrickServerResponse();
        }

        /// <summary>
        /// The callback for scanning for devices.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse ScanForDevicesCallback(ClientRequest request)
        {
            // This callback uses a direct cast, so a request of the wrong type throws
            // InvalidCastException here instead of yielding null.
            bool searchBluetooth = ((ScanForDevicesRequest)request).SearchBluetooth;
            List<AvailableDeviceInfo> scannedDevices = new List<AvailableDeviceInfo>();
            // The enumerators run before any lock is taken, so the write lock covers only the
            // update and the read of AvailableDevices, not the scan itself.
            foreach (BrickEnumerator enumerator in _brickEnumerators)
            {
                scannedDevices.AddRange(enumerator(searchBluetooth));
            }

            using (DevicesManager.AutoWriteLock autoWriteLock = _devicesManager.CreateAutoWriteLock())
            {
                // Update receives the PBrick and NXT results combined in enumerator order.
                autoWriteLock.Update(scannedDevices);

                ScanForDevicesResponse response = new ScanForDevicesResponse();
                // The response takes the manager's AvailableDevices after Update rather than
                // scannedDevices. The return inside the using block releases the write lock only
                // after the response is built.
                response.AvailableDevices = autoWriteLock.AvailableDevices;
                return response;
            }
        }

        /// <summary>
        /// The callback for start data log session.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse StartDataLogSessionCallback(ClientRequest request)
        {
            StartDataLogSessionRequest req = request as StartDataLogSessionRequest;
            // Set up front so that a disconnected brick still returns a HighRateDatalogSessionInfo
            // object instead of null.
            HighRateDatalogSessionInfo sessionInfo = new HighRateDatalogSessionInfo();
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // Rate, duration and the high-rate flag pass through as given. The device
                    // builds the session info that the client receives.
                    sessionInfo = autoReadLock.ConnectedDevice.StartDataLogSession(req.PortSensorPairs, req.DeploymentFolderName, req.LogFileBaseName, req.Rate, req.IsHighRate, req.Duration);
                }
            }

            return new StartDataLogSessionResponse { SessionInfo = sessionInfo };
        }

        /// <summary>
        /// The callback for start program.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse StartProgramCallback(ClientRequest request)
        {
            StartProgramRequest req = request as StartProgramRequest;
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // StartBlockOffsets passes through with the file name. The response carries
                    // nothing back about whether the program started.
                    autoReadLock.ConnectedDevice.StartProgram(req.FileName, req.StartBlockOffsets);
                }
            }

            return new BrickServerResponse();
        }

        /// <summary>
        /// Callback for getting the name around the currently running program
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The GetCurrentProgramNameResponse object.</returns>
        private BrickServerResponse GetCurrentProgramNameCallback(ClientRequest request)
        {
            GetCurrentProgramNameResponse response = new GetCurrentProgramNameResponse();
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // Reads the device's ActiveProgramName property under the read lock. When
                    // nothing is connected, FileName is left unset.
                    response.FileName = autoReadLock.ConnectedDevice.ActiveProgramName;
                }
            }

            return response;
        }

        /// <summary>
        /// The callback for stoping the datalogging session.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse StopDataloggingSessionCallback(ClientRequest request)
        {
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    autoReadLock.ConnectedDevice.StopDataLogSession();
                }
            }

            // Returns the specific StopDataLogSessionResponse type whether or not a device was
            // connected or a session was running.
            return new StopDataLogSessionResponse();
        }

        /// <summary>
        /// The callback for stop program.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse StopProgramCallback(ClientRequest request)
        {
            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // No program name is needed; the device stops whatever program it is running.
                    autoReadLock.ConnectedDevice.StopProgram();
                }
            }

            return new BrickServerResponse();
        }

        /// <summary>
        /// The callback for write VM memory.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse WriteVMMemoryCallback(ClientRequest request)
        {
            WriteVMMemoryRequest req = request as WriteVMMemoryRequest;
            WriteVMMemoryResponse resp = new WriteVMMemoryResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected)
                {
                    // The whole req.Data array is passed, from index 0 to its length; for example,
                    // a 16-byte array passes 0 and 16. A null Data throws here, before the device
                    // call.
                    resp.CountBytesWritten = autoReadLock.ConnectedDevice.WriteVMMemory(req.Segment, req.Offset, req.Data, 0, req.Data.Length);
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for WifiTurnAdapterOn.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse WifiTurnAdapterOnCallback(ClientRequest request)
        {
            WifiTurnAdapterOnRequest req = request as WifiTurnAdapterOnRequest;
            WifiTurnAdapterOnResponse resp = new WifiTurnAdapterOnResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                // The Wi-Fi calls go through ConnectedDevice only when its runtime type is
                // PBrickDevice. Any other connected device gets an unfilled response.
                if (autoReadLock.IsConnected && autoReadLock.ConnectedDevice is PBrickDevice)
                {
                    autoReadLock.ConnectedDevice.WifiTurnWifiAdapterOn(resp);
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for WifiSearchForAccessPoints.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse WifiSearchForAccessPointsCallback(ClientRequest request)
        {
            WifiSearchForAccessPointsRequest req = request as WifiSearchForAccessPointsRequest;
            WifiSearchForAccessPointsResponse resp = new WifiSearchForAccessPointsResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                // Same PBrickDevice check as the adapter call, and the device fills resp in place.
                if (autoReadLock.IsConnected && autoReadLock.ConnectedDevice is PBrickDevice)
                {
                    autoReadLock.ConnectedDevice.WifiSearchForAccessPoints(resp);
                }
            }

            return resp;
        }

        /// <summary>
        /// The callback for WifiConnectToAccessPoint.
        /// </summary>
        /// <param name="request">The Request parameters.</param>
        /// <returns>The BrickServerResponse object.</returns>
        private BrickServerResponse WifiConnectToAccessPointCallback(ClientRequest request)
        {
            // A direct cast, like the scan callback, so a wrong request type throws here instead
            // of producing null.
            WifiConnectToAccessPointRequest req = (WifiConnectToAccessPointRequest)request;
            WifiConnectToAccessPointResponse resp = new WifiConnectToAccessPointResponse();

            using (DevicesManager.AutoReadLock autoReadLock = _devicesManager.CreateAutoReadLock())
            {
                if (autoReadLock.IsConnected && autoReadLock.ConnectedDevice is PBrickDevice)
                {
                    WifiConnectionStatus status = autoReadLock.ConnectedDevice.WifiConnectToAccessPoint(req.SSID, req.Pin);
                    // Success is true only for WifiConnectionStatus.Success, while Status keeps
                    // the exact value for the client to inspect.
                    resp.Success = (status == WifiConnectionStatus.Success);
                    resp.Status = status;
                }
            }

            return resp;
        }

        /// <summary>
        /// Disposes of the device handler.
        /// </summary>
        /// <param name="disposing">True if managed resources should be released.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Everything is released only on the disposing path. A call with false does nothing.
            if (disposing)
            {
                // The NXT wait runs before the manager is disposed, so the manager and its device
                // are torn down only after this call returns.
                NativeMethods.NXTDevice.WaitTillItsSafeToQuit();

                // The null check and the reset make a second Dispose skip the manager.
                if (_devicesManager != null)
                {
                    _devicesManager.Dispose();
                    _devicesManager = null;
                }

                // DiscoveryManager is reached through the type, so it is shared by all handlers.
                // It is disposed on every call that passes true, including repeated calls, and
                // this affects every DeviceHandler at once.
                PBrickDevice.DiscoveryManager.Dispose();
            }
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        public void Dispose()
        {
            // Dispose(true) releases the resources, and SuppressFinalize then tells the garbage
            // collector that this object needs no finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #region Data members

        /// <summary>
        /// Set to null by Dispose. After that, any callback that calls CreateAutoReadLock or
        /// CreateAutoWriteLock throws NullReferenceException.
        /// </summary>
        private DevicesManager _devicesManager;
        /// <summary>
        /// A counter changed only through Interlocked, not a semaphore object. It is 0 when no ping
        /// is running and belongs to each instance, so every handler drains the ping buffer on its
        /// own.
        /// </summary>
        private int _pingRequestSemaphore;

        #endregion
    }
}
