using System.Runtime.InteropServices; //allows the access methods in unmanaged libraries like dll
using System.Text; //allows to build string

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
	/// <summary>
	/// This implements the interop to selbedor_64.
	/// </summary>
	static class DmmNativeMethods
	{
		/// <summary>
		/// Return the complete JSON object associated with all open sessions. You can use the output of this VI to debug your Teststand sequence and find open sessions.
		/// </summary>
		/// <param name="resourceName">Specifies the resource name of the SELBEDOR device to use in the open sessions information. To use all SELBEDOR devices, pass an empty string.</param>
		/// <param name="bufferSize">Indicates the length of the value you specify in the json buffer parameter .</param>
		/// <param name="json"> If bufferSize is 0, the function returns the number of bytes required, including the terminating null byte. Otherwise, the function returns the JSON object, up to the size specified in the bufferSize parameter.</param>
		/// <param name="bufferSizeNeeded">If bufferSize is 0, the function returns the number of bytes required, including the terminating null byte. Otherwise, the function returns the JSON object, up to the size specified in the bufferSize parameter.</param>
		/// <returns>Returns the status code of the calls. Status codes that are greater than or equal to 0 indicate the success of the call. Status codes that are less than 0 indicate that the call was unsuccessful.</returns>
		[DllImport("selbedor_64.dll", EntryPoint = "selbeDor_GetOpenSessionsInformation",
			CharSet = CharSet.Ansi, SetLastError = false, ExactSpelling = true, BestFitMapping = false, ThrowOnUnmappableChar = true)]
		public static extern int GetOpenSessionsInformation(string resourceName, StringBuilder json, uint bufferSize, out uint bufferSizeNeeded);
	}
}
