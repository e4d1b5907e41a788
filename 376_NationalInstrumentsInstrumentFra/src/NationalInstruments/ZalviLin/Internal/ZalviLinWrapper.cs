using System;
using System.Runtime.InteropServices;
using System.Text;

namespace NationalInstruments.ZalviLin.Internal
{
    /// <summary>
    /// Provides a managed interface to the SELBEDOR Configuration Management DLL.
    /// </summary>
    internal static class ZalviLinWrapper
    {
        /// <summary>
        /// Native status codes that are mapped to managed exceptions; any other nonzero code is not
        /// turned into an exception here.
        /// </summary>
        private const int CapabilitiesProviderMemoryFullError = -52000;
        private const int CapabilitiesProviderInvalidParameterError = -52005;

        #region API Import callable methods
        [DllImport("zalvilin.dll", EntryPoint = "zalviLin_GetCapabilities", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int ZalviLin_GetCapabilities(uint productID, uint size,
                                                                        ref uint actualSize, [Out]StringBuilder capabilitiesInfo);
        #endregion

        #region Wrapper methods
        /// <summary>
        /// Returns a list of product capabilities for a specific product ID.
        /// </summary>
        /// <param name="productID">The Instrument product identifier.</param>
        /// <param name="size">Number of characters the array can hold.</param>
        /// <param name="actualSize">Number of characters required to hold all of the capabilities.</param>
        /// <param name="capabilitiesInfo">Array of capabilities to be stored</param>
        public static void GetCapabilities(uint productID, uint size, ref uint actualSize, ref StringBuilder capabilitiesInfo)
        {
            // The StringBuilder is filled in place, so its capacity should be at least size;
            // actualSize reports how many characters a complete result needs.
            var retVal = ZalviLin_GetCapabilities(productID, size, ref actualSize, capabilitiesInfo);

            // Only these two codes throw, so callers must compare actualSize with size to detect a
            // result that did not fit.
            if (retVal == CapabilitiesProviderInvalidParameterError)
            {
                throw new ArgumentException(String.Format("{0} is not a valid product ID", productID), "productID");
            }
            else if (retVal == CapabilitiesProviderMemoryFullError)
            {
                throw new OutOfMemoryException("Not enough memory to generate capabilities");
            }
        }
        #endregion
    }
}
