/// <summary>
/// This request is used to update the firmware on the device.
/// </summary>
namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request is used to update the firmware on the device.
    /// </summary>
    public class UpdateFirmwareRequest : BrickServerRequest
    {
        /// <summary>
        /// The file to upgrade the firmware with. If the file is 
        /// null or the file does not exist the ServiceHost needs
        /// to send the UpdateFirmwareResponse with Problems set
        /// explaining why the request didn't start the firmware
        /// update.
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// If set, stops the current firmware update in progress.
        /// </summary>
        public bool Abort { get; set; }        
    }
}
