/*
 * Defines the base class that every brick server response derives from, plus a static AllClasses
 * property that lists the concrete response types by hand. Unlike BrickServerRequest, this base is
 * not abstract, yet it is not in its own list, which holds only the 28 subclasses. PingResponse
 * can carry other responses of this base type in its ResponseBuffer, so one reply may bundle
 * several of the listed types.
 */
using System;

namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// Base class for all brick server responses.
    /// </summary>
    public class BrickServerResponse : NationalInstruments.X3.ClientInterfaces.ClientResponse
    {
        /// <summary>
        ///   A collection of all concrete types inheriting from the
        ///   type BrickServerResponse.
        ///   note that these are all public and non-abstract.
        /// </summary>
        /// <returns>An array of types.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "It's fine")]
        public static Type[] AllClasses
        {
            // As with the request list, each read returns a freshly allocated array, so changes a
            // caller makes to the result never reach other callers.
            get
            {
                // The entries are added by hand and are not sorted. A response subclass left out
                // of this array is simply absent from AllClasses, and no error is raised.
                return new Type[]
                    {
                        typeof (BluetoothScanFinishedResponse),
                        typeof (ConnectDeviceResponse),
                        typeof (DataLogSessionDataResponse),
                        typeof (DetectedHardwareResponse),                        
                        typeof (DeviceListUpdateResponse),
                        typeof (GetCurrentProgramNameResponse),
                        typeof (GetConnectedDeviceInfoResponse),
                        typeof (GetStorageInfoResponse),                        
                        typeof (ErrorReportResponse),
                        typeof (ListFilesResponse),
                        typeof (LiveSensorResponse),                        
                        typeof (PairedDevicesResponse),
                        typeof (PingResponse),
                        typeof (RenameDeviceResponse),
                        typeof (ScanForDevicesResponse),
                        typeof (ReadVMMemoryResponse),                        
                        typeof (StartDataLogSessionResponse),
                        typeof (StopDataLogSessionResponse),
                        typeof (WriteVMMemoryResponse),                        
                        typeof (UploadFileFromDeviceResponse),
                        typeof (UpdateFirmwareResponse),                        
                        typeof (SpeechRecognizedResponse),
                        typeof (WifiTurnAdapterOnResponse),
                        typeof (WifiSearchForAccessPointsResponse),
                        typeof (WifiConnectToAccessPointResponse),
                        typeof (CopyFileOnBrickResponse),
                        typeof (DeleteFileFromBrickResponse),
                        typeof (DownloadFileToDeviceResponse),
                    };
            }
        }
    }
}
