/*
 * Declares one P/Invoke entry point into the native DRATEMEX library, passing a resource name and
 * a StringBuilder buffer of bufferSize characters, with a size returned through the out parameter
 * bufferSizeNeeded.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    /// <summary>
    /// Exposes native functions for DRATEMEX.
    /// </summary>
    internal static class FgenNativeMethods
    {
        #region Constants

        private const string _fgenDriverDllx64 = "dratemex_64.dll";

        #endregion

        #region Internal Methods

        /// <summary>
        /// With BestFitMapping off and ThrowOnUnmappableChar on, ANSI marshaling throws instead of
        /// silently substituting characters that have no ANSI equivalent.
        /// </summary>
        [DllImport(_fgenDriverDllx64, EntryPoint = "drateMex_GetOpenSessionsInformation", ExactSpelling = true, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
        public static extern int GetOpenSessionsInformation(string resourceName, StringBuilder json, uint bufferSize, out uint bufferSizeNeeded);

        #endregion
    }
}
