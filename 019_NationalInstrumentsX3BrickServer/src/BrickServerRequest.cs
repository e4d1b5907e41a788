/*
 * Defines the abstract base that every brick server request derives from, plus a static AllClasses
 * property that lists the concrete request types by hand rather than by reflection. A new subclass
 * of BrickServerRequest appears in AllClasses only after a typeof entry for it is added here. At
 * present the list holds all 30 request messages declared in this namespace, each exactly once,
 * and none of them is abstract.
 */
using System;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Base class for all brick server requests.
    /// </summary>
    public abstract class BrickServerRequest : NationalInstruments.X3.ClientInterfaces.ClientRequest
    {
        /// <summary>
        ///   A collection of all concrete types inheriting from the abstract type BrickServerRequest.
        ///   note that these are all public and non-abstract.
        /// </summary>
        /// <returns>an array of types.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "It's Fine.")]        
        public static Type[] AllClasses
        {
            // Each read builds and returns a new array, so a caller that sorts or overwrites
            // entries changes only its own copy, and every call allocates again.
            get
            {
                // The entries follow no sorting order. WifiSearchForAccessPointsRequest is
                // declared beside AccessPoint and WifiSearchForAccessPointsResponse, not under its
                // own name, so it is easy to miss when auditing this list.
                return new Type[]
                    {
                        typeof (AddRemovePortHardwareRequest),
                        typeof (CleanProjectDirectoryRequest),
                        typeof (ConnectDeviceRequest),                        
                        typeof (DeleteFileFromBrickRequest),
                        typeof (DownloadCompleteRequest),                        
                        typeof (CopyFileOnBrickRequest),
                        typeof (DisconnectDeviceRequest),
                        typeof (DownloadFileToDeviceRequest),
                        typeof (GetCurrentProgramNameRequest),                        
                        typeof (GetStorageInfoRequest),
                        typeof (ListFilesRequest),
                        typeof (LiveSensorRequest),                        
                        typeof (PairedDevicesRequest),
                        typeof (PingRequest),
                        typeof (PlayToneRequest),
                        typeof (RenameDeviceRequest),
                        typeof (ScanForDevicesRequest),
                        typeof (ReadVMMemoryRequest),
                        typeof (ResetPortCountRequest),
                        typeof (RefreshBluetoothRequest),
                        typeof (StartDataLogSessionRequest),
                        typeof (StartProgramRequest),
                        typeof (StopDataLogSessionRequest),
                        typeof (StopProgramRequest),
                        typeof (UploadFileFromDeviceRequest),
                        typeof (UpdateFirmwareRequest),
                        typeof (WriteVMMemoryRequest),
                        typeof (WifiTurnAdapterOnRequest),
                        typeof (WifiSearchForAccessPointsRequest),
                        typeof (WifiConnectToAccessPointRequest),
                    };
            }
        }
    }
}
