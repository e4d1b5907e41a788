using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
	/// <summary>Defines managed accessors for methods found in the zalvaren library.</summary>
	/// <remarks><para>To look up additional information, search the NI-DCPower documentation for the C API.</para></remarks>
	internal static class DcPowerNativeMethods
	{
		/// <summary>Returns a JSON formatted string describing the open handles to the instrument.</summary>
		/// <param name="resourceName">A resource descriptor designating which instrument to return a handle array for. This string should be in the format provided by ConstructResourceName.</param>
		/// <param name="json">A user-allocated buffer that the function fills with a JSON formatted string describing the open handles to the instrument. The caller can pass VI_NULL to indicate that the bufferSize is zero.</param>
		/// <param name="bufferSize">The number of bytes in the data buffer. If this value is set to 0, the function returns the number of bytes needed for the buffer in the bufferSizeNeeded parameter. </param>
		/// <param name="bufferSizeNeeded">Returns the number of bytes returned.</param>
		/// <returns>Error Code.</returns>
		[DllImport("zalvaren_64.dll", EntryPoint = "zalvaRen_GetOpenSessionsInformation", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, ExactSpelling = true)]
		public static extern int GetOpenSessionsInformation (string resourceName, StringBuilder json, uint bufferSize, out uint bufferSizeNeeded);
	}
}
