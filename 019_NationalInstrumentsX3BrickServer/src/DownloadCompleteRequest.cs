namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This request tells the mci transport to end download mode.
    /// </summary>
    /// <example>
    /// Download steps:
    /// 1- Connect to device.
    /// 2- Send DownloadModeRequest.
    /// 3- Send DownloadFileToDeviceRequest for each file.
    /// 4- Send DownloadCompleteRequest.
    /// </example>
    public class DownloadCompleteRequest : BrickServerRequest
    {        
    }
}
