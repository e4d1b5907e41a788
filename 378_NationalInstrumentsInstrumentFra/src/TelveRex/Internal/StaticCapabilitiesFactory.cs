using NationalInstruments.TelveRexCapabilities.Internal;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// A singleton factory that produces <see cref="StaticCapabilities"/>
    /// </summary>
    internal sealed class StaticCapabilitiesFactory
    {
        /// <summary>
        /// The cache is static and shared between threads, so every access to it is made while
        /// holding a lock on the dictionary.
        /// </summary>
        private static IDictionary<ulong, StaticCapabilities> cache = new Dictionary<ulong, StaticCapabilities>();

        private static StaticCapabilitiesFactory instance = new StaticCapabilitiesFactory();

        private StaticCapabilitiesFactory()
        {
        }

        public static StaticCapabilitiesFactory Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Gets the static scope capabilities for the specified device.  Use the factory method to cache 
        /// capabilities and avoid re-requesting them.
        /// </summary>
        /// <param name="productID">The device product ID</param>
        /// <returns>The capabilities parsed from the JSON reported for the device</returns>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "Reviewed. Suppression is OK here.")]
        public StaticCapabilities GetCapabilities(ulong productID)
        {
            StaticCapabilities capabilities;
            lock (cache)
            {
                if (cache.TryGetValue(productID, out capabilities))
                {
                   return capabilities;
                }
            }

            // Make a zero length call to get the required buffer size.
            uint bufferSizeRequired = 0;
            StringBuilder deviceCapabilities = new StringBuilder();
            try
            {
                // This first call only learns the required size. When the DLL or entry point is
                // missing, the size stays 0.
                TelveRexCapabilitiesWrapper.GetCapabilities((uint)productID, 0, ref bufferSizeRequired, ref deviceCapabilities);
            }
            catch (DllNotFoundException)
            {
                // Ignore this exception because TelveRexCapabilities.dll may not be installed.
            }
            catch (EntryPointNotFoundException)
            {
                // Ignore this exception because TelveRexCapabilities.dll version may not support GetCapabilities().
            }

            // A required size of 0, whether from a missing library or an empty reply, yields an
            // empty string passed to the JSON converter.
            deviceCapabilities = new StringBuilder((int)bufferSizeRequired);

            uint bufferSizeReceived = 0;
            try
            {
                TelveRexCapabilitiesWrapper.GetCapabilities((uint)productID, bufferSizeRequired, ref bufferSizeReceived, ref deviceCapabilities);
            }
            catch (DllNotFoundException)
            {
                // Ignore this exception because TelveRexCapabilities.dll may not be installed.
            }
            catch (EntryPointNotFoundException)
            {
                // Ignore this exception because TelveRexCapabilities.dll version may not support GetCapabilities().
            }

            capabilities = JsonToStaticCapabilities.ConvertJsonToCapabilities(
                deviceCapabilities.ToString()
            );
            // The result is cached even when it came from empty input, so later calls do not query
            // the native library again for that ID.
            lock (cache)
            {
                StaticCapabilities cached;
                if (cache.TryGetValue(productID, out cached))
                {
                    return cached;
                }

                cache.Add(productID, capabilities);
            }

            return capabilities;
        }
    }
}
