// Written for this part: the managed side of the scope capabilities provider (the native library stays a DllImport;
// without it the call reports the missing library).
using System;
using System.Runtime.InteropServices;
using System.Text;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;

namespace NationalInstruments.TelveRexCapabilities.Internal
{
    internal static class TelveRexCapabilitiesWrapper
    {
        [DllImport("TelveRexCapabilities.dll", EntryPoint = "telveRexCapabilities_GetCapabilities", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int TelveRexCapabilities_GetCapabilities(uint productID, uint size, ref uint actualSize, [Out] StringBuilder capabilitiesInfo);

        /// <summary>
        /// Fills the buffer with the product's capabilities JSON; actualSize gets the length the whole text needs.
        /// </summary>
        public static void GetCapabilities(uint productID, uint size, ref uint actualSize, ref StringBuilder capabilitiesInfo)
        {
            int error = TelveRexCapabilities_GetCapabilities(productID, size, ref actualSize, capabilitiesInfo);
            if (error == CapabilitiesProviderErrorCodes.CapabilitiesProviderInvalidParameterError)
            {
                throw new ArgumentException(string.Format("{0} is not a valid product ID", productID), nameof(productID));
            }
            if (error == CapabilitiesProviderErrorCodes.CapabilitiesProviderMemroyFullError)
            {
                throw new OutOfMemoryException("Not enough memory to generate capabilities");
            }
        }
    }
}
