using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using System.Diagnostics.CodeAnalysis;

using NationalInstruments.X3.BrickServerShared;

namespace NationalInstruments.X3.BrickServerService.Core
{
    /// <summary>
    /// Plain holder for one port's state; the fields carry no checks, so anything that fills them
    /// is responsible for keeping layer and port numbers in the form produced by
    /// ConvertPortStringToBytes.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    class DevicePort
    {
        public String Name;
        public byte LayerNumber;
        public byte PortNumber;
        public byte Type;
        public SByte Mode;
        public byte DatasetIndex;

        public DevicePort()
        {
        }
    }

    /// <summary>
    /// Every virtual member below does nothing or returns a fixed result, so a derived controller
    /// only overrides what its brick supports and callers still get a usable answer from the rest.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    abstract class Device: IDisposable
    {
        #region abstract methods

        public abstract void Dispose();

        #endregion

        #region virtual methods

        /// <summary>
        /// Add some hardware to the specified port in the file
        /// </summary>
        public virtual void
        AddRemovePortHardware(String portID, String inputHardware, SByte mode, byte datasetIndex)
        {
 
        }

        /// <summary>
        /// Clean the project directory of the specified storage location
        /// </summary>
        /// <param name="storageLocation"></param>
        public virtual void CleanProjectDirectory(FileStorageLocation? storageLocation, String projectDirectory,
            List<String> validList)
        {
            
        }

        /// <summary>
        /// Connect to the specified device through the specified transport.
        /// </summary>
        public virtual ConnectionResult Connect(String desiredTransport, String passkey)
        {
            // Connecting must be overridden to ever succeed; the base class always reports
            // failure.
            return ConnectionResult.Failure;
        }
        
        /// <summary>
        /// Move files about!
        /// </summary>
        public virtual void CopyFile(FileStorageLocation sourceStorageLocation, String sourcePath,
            FileStorageLocation destinationStorageLocation, String destinationPath)
        {
            
        }

        /// <summary>
        /// Delete a file (or directory contents) from the device
        /// </summary>
        public virtual Boolean DeleteFile(FileStorageLocation fileStorageLocation, String path)
        {
            // The base class reports success without deleting anything, so callers cannot tell a
            // missing override from a real delete.
            return true;
        }

        /// <summary>
        /// Called when the user clicks disconnect
        /// </summary>
        /// 
        /// <remarks>
        /// We can assume that we are already disconnected and do not need to send a packet
        /// to the device.
        /// 
        /// This method will most likely have to signal a thread to close the currently open
        /// USB or Bluetooth connection. Any resources associated with this
        /// </remarks>
        public virtual void Disconnect()
        {

        }

        /// <summary>
        /// Download a file to either the program storage or the configuration storage. This will
        /// NOT have to deal with writing into the PropertyCache
        /// </summary>
        /// <param name="storageLocation"></param>
        /// <param name="fileName"></param>
        /// <param name="data"></param>
        public virtual void DownloadFileToDevice(FileStorageLocation? storageLocation, String fileName, byte[] data,
            Boolean overwrite, ref DownloadFileToDeviceResponse response)
        {

        }

        /// <summary>
        /// Upload the device file from the device onto this controller so that we can send it back to Linx
        /// </summary>
        /// <param name="storageLocation">Location on the device that contains the program, configuration, or project file</param>
        /// <param name="fileName">the name of the program, configuration, or project file</param>
        /// <returns>The file that was uploaded as an array of bytes</returns>
        public virtual byte[] UploadFileFromDevice(FileStorageLocation? storageLocation, String fileName, ref Boolean success)
        {
            // Returns null and leaves success untouched, so callers must set success themselves
            // before the call and check the result for null.
            return null;
        }

        /// <summary>
        /// Download the firmware that was provided by the user to the device and either
        /// update the device or abort the download of this file
        /// </summary>
        public virtual void UpdateFirmware(String fileName, Boolean abort)
        {

        }

        /// <summary>
        /// Get the stroage info and put in the result argument
        /// </summary>
        public virtual void GetStorageInfo(ref GetStorageInfoResponse theResponse)
        {

        }

        /// <summary>
        /// Get the list of files based on a storage location
        /// </summary>
        public virtual void ListFiles(FileStorageLocation storageLocation, ListFilesResponse listFileResponse)
        {

        }

        /// <summary>
        /// Get the list of paired devices
        /// </summary>
        public virtual List<PairedDeviceInfo> PairedDevices()
        {
            // Returns a fresh empty list rather than null, so callers can enumerate the result
            // directly.
            return new List<PairedDeviceInfo>();
        }

        /// <summary>
        /// Play tone for specified duration
        /// </summary>
        public virtual void PlayTone(Int32 tone, Int32 duration)
        {

        }

        /// <summary>
        /// read vm memory from the device
        /// </summary>
        /// <param name="segmentOffset">the segment offset</param>
        /// <param name="targetOffset">the offset from the segment handle</param>
        /// <param name="offset">the offset within the data to start reading</param>
        /// <param name="count">the number of elements to read</param>
        /// <param name="isHandle">whether or not we are talking to the handle's memory or the targetOffset memory</param>
        /// <returns></returns>
        public virtual byte[] ReadVMMemory(Int32 segmentOffset, Int32 targetOffset, Int32 offset, Int32 count, bool isHandle)
        {
            // Returns an empty array rather than null whatever count is asked for, so callers must
            // check the length before reading.
            return new byte[0];
        }

        /// <summary>
        /// change the device name
        /// </summary>
        /// <param name="newname"></param>
        public virtual void RenameDevice(String newname)
        {
        }

        /// <summary>
        /// reset the port count to 0
        /// </summary>
        /// <param name="port"></param>
        public virtual void ResetPortCount(String port)
        {
        }

        /// <summary>
        /// Does nothing unless overridden.
        /// </summary>
        public virtual void PlayDownloadCompleteSound()
        {
        }



        /// <summary>
        /// Get the firmware version string
        /// </summary>
        public virtual String GetFirmwareVersionString()
        {
            // Null, not an empty string, means no version is known.
            return null;
        }

        /// <summary>
        /// Start a data log session
        /// </summary>
        public virtual HighRateDatalogSessionInfo StartDataLogSession(IList<DataLogPortConfigInfo> portSensorPairs,
                                                                      String deploymentFolderName,
                                                                      String logFileBaseName,
                                                                      Double samplingRate,
                                                                      Boolean isHighRate,
                                                                      Double duration)
        {
            // The default session reports no error and an empty log path, so a caller that only
            // checks Error will think logging started.
            return new HighRateDatalogSessionInfo {ResolvedLogFilePath = string.Empty,Error = false, StorageLocation = FileStorageLocation.Brick };
        }
        /// <summary>
        /// Stop a data log session
        /// </summary>
        public virtual void StopDataLogSession()
        {
        }

        /// <summary>
        /// Start a VM
        /// </summary>
        public virtual void StartProgram(String filename, IList<Int32> identifiers)
        {
        }

        /// <summary>
        /// Stop the VM
        /// </summary>
        public virtual void StopProgram()
        {
        }

        /// <summary>
        ///  Write data into the program VM. Return a slint to the just written memory
        /// </summary>
        public virtual Int32 WriteVMMemory(Int32 segmentOffset, Int32 targetOffset, byte[] data, Int32 offset,
                                           Int32 count)
        {
            // Zero is returned without writing anything, whatever the size of data.
            return 0;
        }
        #endregion

        /// <summary>
        /// Returns the first port whose name matches exactly, with a case-sensitive comparison, or
        /// null if none matches; throws if Ports has not been assigned.
        /// </summary>
        public DevicePort GetDevicePortByName(String name)
        {
            foreach (var port in Ports)
            {
                if (port.Name == name)
                {
                    return port;
                }
            }
            return null;
        }

        /// <summary>
        /// The timer to set a program to be scheduled
        /// </summary>
        internal System.Threading.Timer PollingBrickTimer { get; set; }

        /// <summary>
        /// Not set by this class, so it stays null until a derived class or caller assigns it.
        /// </summary>
        public List<DevicePort> Ports { get; set; }

        public AvailableDeviceInfo TheDeviceInfo { get; set; }

        /// <summary>
        /// Only this class and derived classes can set it.
        /// </summary>
        public String ActiveProgramName { get; protected set; }

        #region Brick Esque methods

        /// <summary>
        /// Turn a port and layer number into two bytes defining a port identifier
        /// </summary>
        internal static void ConvertPortStringToBytes(String portID, out byte layer, out byte port)
        {
            // The label must contain a dot with text on both sides, or indexing the tokens throws;
            // only the first two tokens are read, so "1.A.x" is treated like "1.A".
            var portTokens = portID.Split('.');

            // convert this from a logical to an index
            layer = (Byte) (Int32.Parse(portTokens[0], System.Globalization.CultureInfo.InvariantCulture) - 1);

            // The text after the first dot picks the port: the letters A to D map to 16 to 19, and
            // anything else is parsed as a 1-based number and made 0-based, so "1.A" gives layer
            // 0, port 16 and "2.3" gives layer 1, port 2.
            switch (portTokens[1])
            {
                case "A":
                    port = 16;
                    break;
                case "B":
                    port = 17;
                    break;
                case "C":
                    port = 18;
                    break;
                case "D":
                    port = 19;
                    break;
                default:
                    // A label of "0", or any text that is neither A to D nor an integer, makes
                    // this throw or wrap; only the four upper-case letters are treated as names.
                    port = (Byte) (Int32.Parse(portTokens[1], System.Globalization.CultureInfo.InvariantCulture) - 1);
                    break;
            }
        }

        #endregion
        /// <summary>
        /// The the wifi adapter on
        /// </summary>
        public virtual void WifiTurnWifiAdapterOn(WifiTurnAdapterOnResponse response)
        {
        }

        /// <summary>
        /// Search for wifi access points
        /// </summary>
        public virtual void WifiSearchForAccessPoints(WifiSearchForAccessPointsResponse response)
        {
        }

        /// <summary>
        /// Initiate a connection attempt to an access point
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pin"></param>
        /// <returns></returns>
        public virtual WifiConnectionStatus WifiConnectToAccessPoint(String name, String pin)
        {
            // The default reports a connection without trying one, so a brick without Wi-Fi
            // support will still look connected.
            return WifiConnectionStatus.Success;
        }

    }
}
