using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.X3.BrickServerShared;

namespace NationalInstruments.X3.Model
{
    public delegate void SuccessAction(Boolean brickSuccess);

    /// <summary>
    /// The nullable flag leaves room for a brick-only result, where no software import outcome is
    /// reported.
    /// </summary>
    public delegate void ImportSuccessAction(Boolean brickSuccess, bool? softwareImportSuccess);

	/// <summary>
	/// The nullable flag leaves room for a result with no file I/O outcome; the bytes travel
	/// alongside both flags.
	/// </summary>
	public delegate void UploadSuccessAction(Boolean brickSuccess, bool? fileIOSuccess, Byte[] data);

    public delegate void ParseImportedDatalogFile(Byte[] fileData);

    /// <summary>
    /// The callback to be invoked when a data logging value is updated.
    /// </summary>
	public delegate void UpdateDataLogValue(IList<DataLogDataPoint> dataPoints);

	public delegate void X3SettingsChanger(X3DocumentSettings x3DocumentSettings);

	/// <summary>
	/// The callback to be invoked when a failed download occurs.
	/// </summary>
	public delegate void FailedDatalogSession();

	public delegate void WifiAccessPointsAction(List<AccessPoint> accessPoints);

	/// <summary>
	/// The first flag reports an error or cancellation, kept apart from whether the adapter is
	/// connected and whether it is on.
	/// </summary>
	public delegate void WifiTurnWifiAdapterOnAction(Boolean errorOrCanceled, Boolean wifiAdapterConnected, Boolean wifiAdapterOn);

	public delegate void ShowBluetoothPairDialog(String DeviceID);

	public delegate void ExportComplete(bool success, Exception errorInfo, string fileNameIfSingleImageSoundFile, MemoryStream memoryStream);

}
