/*
 * Asks the native capabilities provider in nifgencapabilities.dll to fill a caller-supplied buffer
 * with capability text for a product ID. Two known error codes become managed exceptions.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.DrateMexCapabilities.Internal
{
    internal static class DrateMexCapabilitiesWrapper
    {
        const int CapabilitiesProviderMemoryFullError = -52000;
        const int CapabilitiesProviderInvalidParameterError = -52005;

        /// <summary>
        /// The [Out] StringBuilder is marshaled only from native back to managed, as ANSI text.
        /// </summary>
        [DllImport("nifgencapabilities.dll", EntryPoint = "drateMexCapabilities_GetCapabilities", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        static extern int DrateMexCapabilities_GetCapabilities(uint productID, uint size, ref uint actualSize, [Out] StringBuilder capabilitiesInfo);

        /// <summary>
        /// actualSize is passed by reference so the native call can write into it. Any error code
        /// other than the two checked, including zero, returns without an exception.
        /// </summary>
        public static void GetCapabilities(uint productID, uint size, ref uint actualSize, ref StringBuilder capabilitiesInfo)
        {
            int error = DrateMexCapabilities_GetCapabilities(productID, size, ref actualSize, capabilitiesInfo);
            if (error == CapabilitiesProviderInvalidParameterError)
            {
                throw new ArgumentException(string.Format("{0} is not a valid product ID", productID), nameof(productID));
            }
            else if (error == CapabilitiesProviderMemoryFullError)
            {
                throw new OutOfMemoryException("Not enough memory to generate capabilities");
            }
        }
    }
}
